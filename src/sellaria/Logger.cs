/*
 * Logging that writes to the Unity console in the Windows and macOS editors. Elsewhere it goes to
 * android.util.Log under a fixed tag, through a Java object created once and cached. DebugMsg and
 * ErrorMsg carry Conditional("DEBUG_LOG"), so calls to them are removed unless that symbol is
 * defined. ErrorMsg writes only in the editor.
 */
using UnityEngine;
using System.Diagnostics;

namespace sellaria {
public class Logger {
    private static AndroidJavaObject androidLogObject = null;
    

    private static bool IsEditor(){
        return Application.platform == RuntimePlatform.WindowsEditor  ||
                Application.platform == RuntimePlatform.OSXEditor;
    }

    public static void ReleaseMsg(string msg)
    {
        if (IsEditor())
        {
            UnityEngine.Debug.Log(msg);
        }else{
            androidLog(msg);
        }
    }

    public static void androidLog(string log)
    {
        if ( null == androidLogObject) {
            androidLogObject = new AndroidJavaObject("android.util.Log");
        }
        androidLogObject.CallStatic<int>("d", "RMonster", log);
    }

    [Conditional("DEBUG_LOG")]
    public static void DebugMsg(string msg, params object[] args)
    {
        string result;
        // Formats only when arguments are given, so braces in a plain message are not parsed as
        // placeholders.
        if (args.Length>0) {
            result = string.Format(msg, args);
        } else {
            result = msg;
        }
        if (IsEditor())
        {
            UnityEngine.Debug.Log(result);
        } else {
            androidLog(result);
        }
    }

    [Conditional("DEBUG_LOG")]
    public static void ErrorMsg(string msg, params object[] args)
    {
        if (IsEditor())
        {
            UnityEngine.Debug.LogError(string.Format(msg, args));
        }
    }
  }

}
