/*
 * Drives login in stages. Stored credentials or a platform sign-in yield a network id, uid and
 * token, which getGameDataByToken posts as a form to GameVersion.serverUrl, and the JSON reply
 * becomes accountData. When account creation is requested, loadGameWithData stores the returned
 * local credentials, initialises RpcProxy and issues server-time and current-user RPCs; the
 * current-user reply completes the login. logInState records the stage and _logInCallback holds
 * the one pending result; most asynchronous handlers return early on the canceled state, and
 * goCallback clears the callback before invoking it.
 */
using System.Collections.Generic;
using UnityEngine;
using Newtonsoft.Json;
using BestHTTP;
using System;
using System.IO;
using ProtoBuf;

using VALRARIX;

public class IdentityHelper
{
    /// <summary>
    /// Reassigned by every constructor call, so it refers to the most recently created helper.
    /// </summary>
    public static IdentityHelper currentActiveHelper;

    public enum LogInState
    {
        inited,
        connectingPlatform,
        connectingGameServer,
        errorPlatform,
        errorGameServer,
        success,
        canceled,
    }
    public LogInState logInState { get; private set; }

    /// <summary>
    /// Field names of the form that getGameDataByToken posts to the game server.
    /// </summary>
    public const string FORM_FIELD_PLATFORM_ID = "platform";
    public const string FORM_FIELD_PLATFORM_UID = "uid";
    public const string FORM_FIELD_PLATFORM_TOKEN = "token";
    public const string FORM_FIELD_DEVICE = "device";
    public const string FORM_FIELD_AUTO_CREATE = "autoCreate";

    public AccountData accountData { get; private set; }

    /// <summary>
    /// Pending result callback; goCallback clears it after one use, so later results for the same
    /// login are dropped.
    /// </summary>
    System.Action<bool> _logInCallback;
    /// <summary>
    /// When true, the request sends autoCreate=true and a successful reply continues into
    /// loadGameWithData instead of reporting success at once; goCallback resets it to false.
    /// </summary>
    bool _goCreateAccount = false;
    float _secStart;
    /// <summary>
    /// Seconds since the current stage began; _secStart is reset when a login starts and again when
    /// the game-server request is sent.
    /// </summary>
    public float runningSec { get { return Time.realtimeSinceStartup - _secStart; } }
    public IdentityHelper()
    {
        logInState = LogInState.inited;
        currentActiveHelper = this;
    }
    /// <summary>
    /// Only changes the state: requests already sent still complete, but the handlers and
    /// goCallback return on seeing canceled, so the callback is not invoked. getGameDataByToken
    /// overwrites the state whenever it starts a new request.
    /// </summary>
    public void cancel()
    {
        logInState = LogInState.canceled;
    }

    /// <summary>
    /// True when either the local game credentials or a platform network's credentials are stored.
    /// </summary>
    public static bool hasProfileInLocal()
    {
        return Session.credentials.HasCaldalioCredentials() || Session.credentials.HasNetworkCredentials();
    }

    /// <summary>
    /// Signs in to the given platform and then queries the game server; with doCreate false, the
    /// callback reports true as soon as the server replies without one of the four token errors,
    /// and no profile is loaded.
    /// </summary>
    public void LogInPlatform(NetworkId networkId, System.Action<bool> loginCallback, bool doCreate)
    {
        _secStart = Time.realtimeSinceStartup;
        logInState = LogInState.connectingPlatform;
        this._logInCallback = loginCallback;
        accountData = null;
        _goCreateAccount = doCreate;
        Network.LogInPlatform(networkId, LoginResponded);

    }

    /// <summary>
    /// Prefers stored local game credentials, then stored network credentials, and falls back to an
    /// interactive platform login only when neither exists; every branch requests account creation.
    /// </summary>
    public void LoginAndLoadProfile(System.Action<bool> loginCallback)
    {
        _secStart = Time.realtimeSinceStartup;
        this._logInCallback = loginCallback;
        accountData = null;
         _goCreateAccount = true;
        
        // Check what credentials is available
        if (Session.credentials.HasCaldalioCredentials())
        {
            getGameDataByToken(NetworkId.caldalio,
                Session.credentials.caldalioUid,
                Session.credentials.caldalioToken);
        }
        else if (Session.credentials.HasNetworkCredentials())
        {
            getGameDataByToken(Session.credentials.currentNetworkId,
                Session.credentials.currentNetworkUid,
                Session.credentials.currentNetworkToken);
        }
        else
        {
            logInState = LogInState.connectingPlatform;
            Network.LoginForPlatform(LoginResponded);
        }
    }

    /// <summary>
    /// On success the credentials are saved first, and the game-server request then reads them back
    /// from Session.credentials.
    /// </summary>
    void LoginResponded(bool success, NetworkId networkId, string userId, string userToken)
    {
        if (logInState == LogInState.canceled)
        {
            return;
        }
        if (success)
        {
            Session.credentials.SaveCurrentNetworkCredentials(networkId, userId, userToken);
            getGameDataByToken(Session.credentials.currentNetworkId,
                Session.credentials.currentNetworkUid,
                Session.credentials.currentNetworkToken);
        }
        else
        {
            logInState = LogInState.errorPlatform;
            goCallback(false);
        }

    }

    void getGameDataByToken(NetworkId platformID, string platformUid, string platformToken)
    {
        // An unknown network sends no request and leaves the state as it was, so no callback comes
        // from this call.
        if (platformID == NetworkId.unknown) return;

        _secStart = Time.realtimeSinceStartup;
        logInState = LogInState.connectingGameServer;

        WWWForm form = new WWWForm();
        form.AddField(FORM_FIELD_PLATFORM_ID, (int)platformID);
        form.AddField(FORM_FIELD_PLATFORM_UID, platformUid);
        form.AddField(FORM_FIELD_PLATFORM_TOKEN, platformToken);
        form.AddField(FORM_FIELD_AUTO_CREATE, _goCreateAccount ? "true" : "false");
        // Any platform other than iOS reports as android.
        string deviceName = Platform.IOS ? "ios" : "android";
        form.AddField(FORM_FIELD_DEVICE, deviceName);
        BestHTTP.OnRequestFinishedDelegate callback = ((r, res) =>
        {
            if (logInState == LogInState.canceled)
            {
                return;
            }

            if (r.State == HTTPRequestStates.Finished && res != null && res.IsSuccess)
            {
                // This is set before the error code is examined. With _goCreateAccount false, a
                // reply carrying any other non-zero code still reports true, so callers must read
                // accountData.getErrorCode().
                logInState = LogInState.success;
                Dictionary<string, string> jsonResult = JsonConvert.DeserializeObject<Dictionary<string, string>>(res.DataAsText);
                accountData = new AccountData(jsonResult, platformID, platformUid, platformToken);
                // Fallbacks used when the server omits the client address or country.
                Session.clientIP = accountData.getInfoByKey(AccountData.CLIENT_IP, "127.0.0.1");
                Session.clientCountry = accountData.getInfoByKey(AccountData.CLIENT_COUNTRY, "NA");

                
                //Analytics
                string uid = accountData.getInfoByKey(AccountData.UID,string.Empty);
                // The value must be text bool.Parse accepts, such as true or False; a missing key
                // counts as false. A first play is reported to analytics with the server uid.
                bool   isFirstPlay = bool.Parse(accountData.getInfoByKey(AccountData.FIRST_PLAY,"false"));
                if( isFirstPlay )
                {
                    MonoBehaviorSingleton<CaldalioAnalytics>.Instance.TrackUser(uid, new Dictionary<string, object>());
                }
                
                string errorCode = accountData.getErrorCode();
                // These four codes mean the platform identity is unusable, so stored credentials
                // are wiped and the next LoginAndLoadProfile goes back to platform login.
                if (errorCode == AccountData.ERROR_CODE_INVALID_NETWORK
                    || errorCode == AccountData.ERROR_CODE_INVALID_TOKEN
                    || errorCode == AccountData.ERROR_CODE_EXPIRED_TOKEN
                    || errorCode == AccountData.ERROR_CODE_NOT_LOGGED_ON_FACEBOOK)
                {
                    logInState = LogInState.errorGameServer;
                    MonoBehaviorSingleton<CaldalioAnalytics>.Instance.TrackRemoveToken(platformID.ToString(), platformUid, platformToken);
                    Session.credentials.Reset();
                    goCallback(false);
                }
                else if (_goCreateAccount)
				{                    
                    loadGameWithData(accountData);
                }
				else {
                    goCallback(true);
                }
            }
            else
            {
                // Transport failure or a non-success status. An empty AccountData is built so
                // callers still get an error code; for example, status 404 becomes HTTP404 and a
                // missing response becomes HTTPEMPTY.
                logInState = LogInState.errorGameServer;
                Dictionary<string, string> jsonResult = new Dictionary<string, string>();
                
                accountData = new AccountData(jsonResult, platformID, platformUid, platformToken);
                accountData.setError(AccountData.ERROR_HTTP + (res == null ? "EMPTY" : res.StatusCode.ToString()));
                goCallback(false);
            }
        });

        BestHTTP.HTTPRequest request = new HTTPRequest(new Uri(GameVersion.serverUrl),
            HTTPMethods.Post, callback);

        request.SetFields(form);
        request.Send();
    }

    /// <summary>
    /// Resumes from an AccountData obtained earlier. Code 3 (user not found) sends a new request
    /// with autoCreate on, using that data's network id, uid and token; any other code goes to
    /// loadGameWithData, which proceeds only on code 0.
    /// </summary>
    public void LoadAccount(AccountData data, System.Action<bool> callback)
    {
        _logInCallback = callback;
        accountData = data;
        if (accountData.getErrorCode() != AccountData.ERROR_CODE_USER_NOT_FOUND)
        {
            loadGameWithData(accountData);
        }
        else
        {
            _goCreateAccount = true;
            getGameDataByToken(data.networkId, data.platformUid, data.token);
        }
    }

    void loadGameWithData(AccountData data)
    {
        if (logInState == LogInState.canceled)
        {
            return;
        }

        if (data.getErrorCode() == AccountData.ERROR_CODE_NONE)
        {
            string uid = data.getInfoByKey(AccountData.UID, string.Empty);
            string gsToken = data.getInfoByKey(AccountData.LOCAL_TOKEN, string.Empty);
            // Local game credentials replace the network ones, so the next LoginAndLoadProfile
            // takes its first branch.
            Session.credentials.SaveCaldalioAndClearNetworkCredentials(uid, gsToken);
            Session.announcementsMd5 = data.getInfoByKey(AccountData.ANNOUNCEMENTS_MD5, string.Empty);
            Session.announcementsUrl = data.getInfoByKey(AccountData.ANNOUNCEMENTS_URL, string.Empty);
            
            // RpcProxy must have the session id and URL before the commands below are executed.
            RpcProxy.inst.initServer(data.getInfoByKey(AccountData.RPC_SESSION_ID, string.Empty),
                data.getInfoByKey(AccountData.RPC_URL, string.Empty));

            // Both commands are sent without waiting for each other, and either failure calls
            // goCallback(false). Because goCallback drops the callback after one use, whichever
            // result arrives first is the one reported.
            RpcCommandGetServerTime getServerTimeCmd = new RpcCommandGetServerTime(onGetTime, onRpcFail);
            getServerTimeCmd.execute();

            RpcCommandGetCurrentUser currentUserCommand = 
                new RpcCommandGetCurrentUser(onGetCurrentUser, onRpcFail);
            currentUserCommand.execute();
        }
        else
        {
            goCallback(false);
        }
    }

    void onGetTime(RpcSuccessParam response)
    {
        // A bad payload reports failure through onRpcFail and then rethrows the exception.
        try
        {
            ResponseGetServerTime r = response.getBean<ResponseGetServerTime>();
            RpcProxy.inst.initServerTime(r.time);
        }
        catch(Exception e)
        {
            onRpcFail(-1);
            throw (e);
        }
    }
    
    void onGetCurrentUser(RpcSuccessParam response)
    {
        if (logInState == LogInState.canceled)
        {
            return;
        }

        try
        {
            // The payload is protobuf bytes. GameUser is initialised before success is reported,
            // so the callback can rely on it.
            MemoryStream stream = new MemoryStream(response.data);
            ResponseGetCurrentUser r =
                ProtoBuf.Serializer.Deserialize<ResponseGetCurrentUser>(stream);

            GameUser.inst.init(r.user);

            goCallback(true);
        }
        catch(Exception e)
        {
            onRpcFail(-1);
            throw (e);
        }
    }

    void onRpcFail(int error)
    {
        if (logInState == LogInState.canceled)
        {
            return;
        }

        goCallback(false);
    }


    /// <summary>
    /// Skips the game server: it sets the static hasLocalProfile flag on RpcCommandGetCurrentUser
    /// and reuses the online current-user handlers.
    /// </summary>
    void loadOffline(System.Action<bool> loginCallback)
    {
        _logInCallback = loginCallback;

        RpcCommandGetCurrentUser.hasLocalProfile = true;

        RpcCommandGetCurrentUser currentUserCommand = 
            new RpcCommandGetCurrentUser(onGetCurrentUser, onRpcFail);
        currentUserCommand.execute();
    }

    /// <summary>
    /// Resets _goCreateAccount and empties the stored callback before calling it. A login started
    /// from inside the callback therefore keeps its own callback, and the same callback is not
    /// invoked twice.
    /// </summary>
    void goCallback(bool success)
    {
        if (logInState == LogInState.canceled)
        {
            return;
        }

        _goCreateAccount = false;
        if (_logInCallback != null)
        {
            var savedCallback = _logInCallback;
            _logInCallback = null;
            savedCallback(success);
        }
    }
}
