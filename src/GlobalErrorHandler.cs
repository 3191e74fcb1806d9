/*
 * Turns the first logged error or exception into an on-screen error dialog that restarts the game.
 * handleLog, subscribed to Unity's log callback, records an error code and resets the RPC proxy;
 * Update then shows the dialog once a UI root or an active load scene is available. errorState
 * goes -1 idle, 0 waiting to show, 1 shown, and only onResetAndRestart returns it to -1.
 */
using UnityEngine;

public class GlobalErrorHandler : MonoBehaviour
{
    public const string RpcServerBatchErrorPrefix = "RpcBatchError";
    public const string RpcServerBatchMaintenance = "RpcMaintenance";
    public const string RpcServerResponsePrefix = "RpcResponseError";
    public const string RpcDataProtoError = "RpcDataProtoError";
    public const string RpcHttpError = "RpcHttpError";
    public const string GameVersionError = "GameVersionError";
    public const string DebugBillingError = "debugBillingError";
    const string ExceptionPrefix = "Exception: ";
    public const string ErrorUnknown = "Error:-1";

    UIInfoPanel _errorShownPanel;
    GameObject _errorLoadingPanel;
    public static GlobalErrorHandler inst { get;private set; }
    string _errorCode = ErrorUnknown;
    string errorMsg;
    string errorTitle;
    int errorState = -1;
   

    /// <summary>
    /// The static constructor runs on first use of the class, for example reading inst to call the
    /// empty init, and creates the handler on its own object kept across scene loads.
    /// </summary>
    static GlobalErrorHandler()
    {
        GameObject go = new GameObject("GlobalErrorHandler");
        DontDestroyOnLoad(go);
        inst = go.AddComponent<GlobalErrorHandler>();
    }

    void Start()
    {
        Application.logMessageReceived += handleLog;
    }

    void Update()
    {
        // If both dialogs are gone while in state 1, the state goes back to 0 and the dialog shows
        // again; only the restart button leaves the error state.
        if (errorState == 1)
        {
            if (_errorShownPanel == null && _errorLoadingPanel == null)
            {
                errorState = 0;
            }
        }
        if (errorState == 0)
        {
            // To show 
            if (ViewMgr.root != null)
            {
                // If showing throws, errorState stays 0 and the next frame tries again.
                try
                {
                    _errorShownPanel = UIInfoPanel.show(
                    LangManager.inst.getText("GAME_ERROR_TITLE"),
                    UIInfoPanel.getErrorDesc(_errorCode),
                    LangManager.inst.getText("CONFIRM_OK"),
                    onResetAndRestart, false);
                    errorState = 1;
                    // Delayed RPC calls are cleared so nothing scheduled earlier runs behind the
                    // dialog.
                    RpcProxyDelegator.getInst().clearAllDelayCall();
                }
                catch (System.Exception)
                {
                   
                }

            }
            else if (LoadScene.inst != null && LoadScene.inst.isActiveAndEnabled)
            {
                // Without a UI root the load scene's own dialog is used and watched as the panel
                // for state 1.
                errorState = 1;
                LoadScene.inst.showError(-1, LangManager.inst.getText("GAME_ERROR_TITLE"), UIInfoPanel.getErrorDesc(_errorCode));
                _errorLoadingPanel = LoadScene.inst.dialog;
            }
        }
    }

    public void onResetAndRestart()
    {
        LoadScene.errorState = 0;
        errorState = -1;
        Session.ReloadGame();
    }

    public void init() 
    {

    }

    void handleLog(string logString, string stackTrace, LogType type)
    {
        if (type == LogType.Exception || type == LogType.Error)
        {
            if (logString == "Profiler is not supported in this build")
            {
                return;
            }
            // Only the first error while idle is recorded; later ones are ignored until the
            // restart.
            if (errorState == -1)
            {
                errorState = 0;
             
                errorMsg = stackTrace;
                errorTitle = type + ":" + logString;
                if (logString != null)
                {
                    // The code is the text after "Exception: ", so "Exception: RpcDataProtoError"
                    // gives RpcDataProtoError; the last branch drops that many characters whatever
                    // the text starts with, and a string shorter than the prefix is kept whole.
                    if (logString == ExceptionPrefix + RpcDataProtoError)
                    {
                        _errorCode = GlobalErrorHandler.RpcDataProtoError;
                    }
                    else if (logString.IndexOf(ExceptionPrefix + RpcServerBatchErrorPrefix) == 0)
                    {
                        _errorCode = logString.Substring(ExceptionPrefix.Length);
                    }
                    else
                    {
                        _errorCode = logString.Length >= ExceptionPrefix.Length ? logString.Substring(ExceptionPrefix.Length) : logString;
                    }
                }
                else
                {
                    _errorCode = GlobalErrorHandler.ErrorUnknown;
                }
                sellaria.Logger.ReleaseMsg("Error type:" + type + ":" + logString + ",stack:" + stackTrace);
                MonoBehaviorSingleton<CaldalioAnalytics>.Instance.TrackError("Client", logString, stackTrace);
                // The proxy reset happens right away, before the dialog appears in a later Update.
                RpcProxy.inst.resetWhenError();
            }

        }
    }


}
