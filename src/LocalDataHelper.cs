using UnityEngine;

public class LocalDataHelper
{
	private static LocalDataHelper _instance; 
	/// <summary>
	/// The first instance built becomes the singleton, and later constructions do not replace it.
	/// </summary>
	public LocalDataHelper(){
		if (_instance != null) {
			return;
		}
		_instance = this;
	}
	/// <summary>
	/// 取得实例
	/// </summary>
	/// <value>The instance.</value>
	public static LocalDataHelper instance {
		get {
			if (_instance == null) {
				new LocalDataHelper();
			}
			return _instance;
		}
	}

	/// <summary>
	///  通过键获得JSON数据
	/// </summary>
	/// <returns>The user data.</returns>
	/// <param name="key">Key.</param>
	/// <param name="defaultValue">Default value.</param>
	public T getDataByKey<T>(string key,T defaultValue) {
        string json = PlayerPrefs.GetString(key, string.Empty);
        // A missing key and a stored empty string both return defaultValue.
        if (json == string.Empty)
        {
            return defaultValue;
        }

        return Newtonsoft.Json.JsonConvert.DeserializeObject<T>(json);
		}

	/// <summary>
	/// save type local object data
	/// </summary>
	/// <param name="key">Key.</param>
	/// <param name="value">Value.</param>
	/// <param name="saveImmediately">If set to <c>true</c> save immediately.</param>
	public void saveData(string key, object value,bool saveImmediately = false){
		string json = Newtonsoft.Json.JsonConvert.SerializeObject(value);
		PlayerPrefs.SetString(key, json);
		// Without saveImmediately, the value stays in memory until PlayerPrefs.Save runs or the
		// app quits normally.
		if (saveImmediately) {
			PlayerPrefs.Save ();
		}
	}
	/// <summary>
	/// 强制存储
	/// </summary>
	public void forceSave(){
		PlayerPrefs.Save ();
	}

}
