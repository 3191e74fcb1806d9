/*
 * Static helpers used across the game. The path and platform strings are worked out from
 * Application.platform on the first call and kept in static fields for later calls. The rest
 * covers finding children by path under a GameObject, formatting clock strings and switching
 * scenes. changeScene stores the target scene and a wait flag, which the loading screen reads
 * later. There is also DES string encryption with Base64 text, and parsers that turn
 * slash-separated config strings into lists, expanding a single value to three copies.
 */
using UnityEngine;
using System.Security.Cryptography;
using System.IO;
using System.Text;
using System.Globalization;
using System;
using System.Collections.Generic;
using DG.Tweening;
using VALRARIX;

public class Helper
{
	// ----------------------------------------     common
	static string __streamPath = null;
	/// <summary>
	/// Each cache stays null until its getter first runs; after that the stored string is returned
	/// unchanged.
	/// </summary>
	static string __bundlePath=null;
  	static string __bundlePlatfrom=null;

	public static string getStreamingAssetsPath() {
		if (__streamPath == null) {
			//大部分情况下 这2个平台里面不需要加file://
			if(Application.platform == RuntimePlatform.Android){
				__streamPath = Application.streamingAssetsPath+Path.DirectorySeparatorChar;
			}else if(Application.platform == RuntimePlatform.WebGLPlayer){
				__streamPath = Application.streamingAssetsPath+Path.DirectorySeparatorChar;
			}else if(Application.platform == RuntimePlatform.IPhonePlayer){
				__streamPath = "file://"+Application.streamingAssetsPath+Path.DirectorySeparatorChar;
			}else{
				__streamPath = "file://"+Application.streamingAssetsPath+Path.DirectorySeparatorChar;
			}
		}
		return __streamPath;
	}

	/// 获取包文件的路径
	public static string getBundlePathByPlatform() {
       
		if (__bundlePath == null) {
			// Builds on the streaming path and adds a platform folder. The switch sits inside the
			// null check, so the suffix is added only once. Platforms not listed, such as the
			// editor, get the streaming path unchanged.
			__bundlePath = getStreamingAssetsPath ();

      
		switch (Application.platform) {
		case RuntimePlatform.Android:
		 	__bundlePath += "android" + Path.DirectorySeparatorChar;
		 	break;
		case RuntimePlatform.IPhonePlayer:
		 	__bundlePath += "ios" + Path.DirectorySeparatorChar;
		 	break;
		case RuntimePlatform.WebGLPlayer:
			__bundlePath += "web" + Path.DirectorySeparatorChar;
			break;
		}
		}
		return __bundlePath;
	}
	/// <summary>
	///  返回 可以连接的字符
	/// </summary>
	/// <returns></returns>
	public static string getBundleRunPlatform() {
		// Returns "android" or "ios", and "e_" for any other platform. ResManager uses this value
		// as the key into its bundle hash tables.
		if (__bundlePlatfrom == null) {
			if (Application.platform == RuntimePlatform.Android) {
				__bundlePlatfrom="android";
			}
			else if (Application.platform == RuntimePlatform.IPhonePlayer) {
				__bundlePlatfrom="ios";
			}
			else {
				__bundlePlatfrom="e_";
			}
		}
		return __bundlePlatfrom;
	}	
    /// <summary>
    /// 在gameObject，通过位置childPath,查找相应的GameObject
    /// 注意GameObject要是在Active情况下，否则在preview情况下都找不到
    /// </summary>
    /// <returns>The game object.</returns>
    public static GameObject findGameObject(GameObject gameObject, string childPath){
        // Transform.Find takes a slash-separated path relative to this object and returns null
        // when nothing matches.
        Transform childTransform = gameObject.transform.Find(childPath);
        return childTransform == null ? null : childTransform.gameObject;
    }
	
	/// <summary>
	/// 通过T,在相应的物体上查找Component
	/// </summary>
	/// <returns>The game object.</returns>
	public static T findComponent<T>(GameObject gameObject, string childPath)where T:Component
	{
        Transform childTransform = gameObject.transform.Find(childPath);
        GameObject childGameObject = childTransform == null ? null : childTransform.gameObject;
        if (childGameObject != null) {
            return childGameObject.GetComponent<T>();
        }
        return null;
	}


    public static string getPrefabName(GameObject gameObject) {
        // Cuts the name at the first "(", so "Slime(Clone)" gives "Slime". A name with no "("
        // makes IndexOf return -1, and Substring then throws.
        string realPrefabName = gameObject.name.Substring(0, gameObject.name.IndexOf("("));
        return realPrefabName;
    }

    public static string getTimeStr(int sec, bool withHour) {
        // Splits the seconds into hours and minutes, then into leftover seconds, and pads each
        // field to two digits. For example, 3725 gives "01:02:05", or "02:05" without the hour;
        // the hour is then dropped, not folded into the minutes.
        int hour = sec/3600;
        
        sec -= hour*3600;
        int minute = sec/60;
        
        sec -= minute * 60;
        
        StringBuilder builder = new StringBuilder();
        
        if(withHour) {
            if(hour<10) {
                builder.Append("0");
            }
            builder.Append(hour);
            builder.Append(":");
        }
        
        if(minute<10) {
            builder.Append("0");
        }
        builder.Append(minute);
        builder.Append(":");
        
        if(sec<10) {
            builder.Append("0");
        }
        builder.Append(sec);
        
        return builder.ToString();
    }


    public static bool isActorDead(GameObject go) {
        // A null object, a missing GameActorData or a dead monster all count as dead. The checks
        // short-circuit in that order, so no null is dereferenced.
        if (go == null || go.GetComponent<GameActorData>()==null || go.GetComponent<GameActorData>().gameMonster.isDead)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// change the scene, and show the trans layer
    /// </summary>
    /// <param name="name">Name.</param>
    public static void changeScene(string name, bool showSwitchScene=true,bool waitForTrigger=false) {
		// LoadScene.Start reads this name to decide which scene to load.
		GameData.getInst().sceneName = name;
		// LoadScene.loadAll keeps yielding while this flag is true, so the load is held until
		// other code clears it.
		Helper.waitForTrigger = waitForTrigger;
		if (showSwitchScene) {
			Application.LoadLevel("gameSwitch");
		}
		else {
			ViewMgr.Open<UILoading>(null, true);
		}
		//如果之前由于某种情况被暂停 别的场景还会受到影响 那么这个地方需要解决
		Time.timeScale = 1.0f;
	}

    private static bool _waitForTrigger = false;
    public static bool waitForTrigger
    {
        get { return _waitForTrigger; }
        set { _waitForTrigger = value; }
    }

    
    private static byte []_EncryptKeys = {0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00};
    public static string _EncryptKey = "KEY_HERE";

	/// <summary>
	/// The key is the UTF-8 bytes of the first eight characters of _EncryptKey, since DES takes an
	/// 8-byte key, and the IV comes from _EncryptKeys. The ciphertext is returned as Base64 text.
	/// </summary>
	public static string EncryptDES(string encryptString)
    {
		try
		{
            byte[] rgbKey = System.Text.Encoding.UTF8.GetBytes(_EncryptKey.Substring(0, 8));
			byte[] rgbIV = _EncryptKeys;
            byte[] inputByteArray = System.Text.Encoding.UTF8.GetBytes(encryptString);
			DESCryptoServiceProvider dCSP = new DESCryptoServiceProvider();
			MemoryStream mStream = new MemoryStream();
			CryptoStream cStream = new CryptoStream(mStream, dCSP.CreateEncryptor(rgbKey, rgbIV), CryptoStreamMode.Write);
			cStream.Write(inputByteArray, 0, inputByteArray.Length);
			cStream.FlushFinalBlock();
			return Convert.ToBase64String(mStream.ToArray());
		}catch
		{
			// 任何处理失败都返回原来的串
			return encryptString;
		}
    }

	/// <summary>
	/// Reverses EncryptDES by Base64-decoding the input, running it through a DES decryptor and
	/// decoding the bytes as UTF-8. The key here is the UTF-8 bytes of the whole _EncryptKey
	/// string.
	/// </summary>
	public static string DecryptDES(string decryptString)
    {
		try
		{
            byte[] rgbKey = System.Text.Encoding.UTF8.GetBytes(_EncryptKey);
			byte[] rgbIV = _EncryptKeys;
			byte[] inputByteArray = Convert.FromBase64String(decryptString);
			DESCryptoServiceProvider DCSP = new DESCryptoServiceProvider();
			MemoryStream mStream = new MemoryStream();
			CryptoStream cStream = new CryptoStream(mStream, DCSP.CreateDecryptor(rgbKey, rgbIV), CryptoStreamMode.Write);
			cStream.Write(inputByteArray, 0, inputByteArray.Length);
			cStream.FlushFinalBlock();
			return System.Text.Encoding.UTF8.GetString(mStream.ToArray());
		}
		catch
		{
			// 任何处理失败都返回原来的串
			return decryptString;
		}
    }

    /// <summary>
    /// A null or empty value gives three copies of defaultStr, and a value with no "/" gives three
    /// copies of itself. Otherwise there is one entry per token: "a/b" gives [a, b].
    /// </summary>
    public static List<string> parseStringListFromString(string value, string defaultStr)
    {
        List<string> result = new List<string> { defaultStr, defaultStr, defaultStr};
        if (!String.IsNullOrEmpty(value))
        {
            string[] list = value.Split('/');
            result = new List<string>();
            if (list.Length == 1)
            {
                string val = list[0];
                result.Add(val);
                result.Add(val);
                result.Add(val);
            }
            else
            {
                for (int i = 0; i < list.Length; i++)
                {
                    result.Add(list[i]);
                }
            }
        }
        return result;
    }

	/// <summary>
	/// Uses the same expansion rules as the string version, so "2" gives [2, 2, 2]. The invariant
	/// culture makes "1.5" parse on any device locale. A malformed token throws FormatException,
	/// which is not caught here.
	/// </summary>
	public static List<float> parseListFromString(string value, float defaultValue = 1f)
	{
		List<float> result = new List<float>{defaultValue, defaultValue, defaultValue};
		if (!String.IsNullOrEmpty(value))
		{
			string[] list = value.Split('/');
			result = new List<float>();
			if (list.Length == 1)
			{
				float val = float.Parse(list[0], CultureInfo.InvariantCulture);
				result.Add(val);
				result.Add(val);
				result.Add(val);
			}
			else
			{
				for (int i = 0; i < list.Length; i++)
				{
					result.Add(float.Parse(list[i], CultureInfo.InvariantCulture));
				}
			}
		}
		return result;
	} 
    
    /// <summary>
    /// Uses the same expansion rules, with int.Parse in the current culture. A malformed token
    /// throws, and the exception reaches the caller.
    /// </summary>
    public static List<int> parseIntListFromString(string value, int defaultValue=0)
    {
        List<int> result = new List<int>{defaultValue, defaultValue, defaultValue};
        if (!String.IsNullOrEmpty(value))
        {
            string[] list = value.Split('/');
            result = new List<int>();
            if (list.Length == 1)
            {
                int val = int.Parse(list[0]);
                result.Add(val);
                result.Add(val);
                result.Add(val);
            }
            else
            {
                for (int i = 0; i < list.Length; i++)
                {
                    result.Add(int.Parse(list[i]));
                }
            }
        }
        return result;
    }

}
