/*
 * Platform flags read from Application.platform or Application.isEditor on every access. Web is
 * true for any runtime that is neither Android, iOS nor the editor.
 */
using UnityEngine;

public class Platform
{
    public static bool Android
    {
        get
        {
            return Application.platform == RuntimePlatform.Android;
        }

    }
    public static bool IOS
    {
        get
        {
            return Application.platform == RuntimePlatform.IPhonePlayer;
        }
    }
    public static bool Mobile
    {
        get
        {
            return Application.platform == RuntimePlatform.Android ||
                Application.platform == RuntimePlatform.IPhonePlayer;
        }
    }
    public static bool Editor
    {
        get
        {
            return Application.isEditor;
        }
    }
    public static bool Web
    {
        get
        {
            return !Mobile && !Editor;
        }
    }
    
}
