#define _BUNDLE_MANAGER
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.IO;
using sellaria.bestiaSpell;
using Newtonsoft.Json;
using BestHTTP;

public class BundleMap{
	public string bundleName;
	public string assetName;
	public string key;
}
	
public class ResManager{
	public const int LOAD_STATE_INIT = 0;
	public const int LOAD_STATE_DOWNLOADING = 1;
	public const int LOAD_STATE_LOADING = 2;
	public const int LOAD_STATE_DONE = 3;

	public const string BUNDLE_NAME = "bundles";
	public const string BUNDLE_HASH = "hash.bytes";
	public const string LANG_PATH = "lang";

	public const string PLATFORM_ANDROID = "android";
	public const string PLATFORM_IOS = "ios";
	public const string PLATFORM_EDIATOR = "e_";

	public const string BUNDLE_IN_LOCAL = "_bl_";

	public const short INFO_HASH = 0;
	public const short INFO_CRC = 1;
	public const short INFO_SIZE = 2;

	public static string BUNDLE_VERSION{
		get{
			return "v_"+GameVersion.CurrentVersion+".txt";
		}
	}

	private Dictionary<string,BundleInfo> _bundlesLoaded = new Dictionary<string,BundleInfo>();
	private Dictionary<string,BundleMap> _assetNames = new Dictionary<string,BundleMap>();

	private List<BundleLoader> _bundleLoadList = new List<BundleLoader>();
	private PrefabCache _prefabCache = new PrefabCache();

	private string _currentBundleURL;

	public int loadState{
		get;
		private set;
	}

	private bool _mainfestReady = false;
    private bool _mainfestStart = false;
	private Dictionary<string, Dictionary<string,string>> _bundleHash;
	private Dictionary<string, Dictionary<string,string>> _bundleHashLocal;
	private string[] _allBundles;

	private static bool _hideLoadingLog = false;
	
	private static ResManager _instance = null;
    private static string path = Helper.getBundlePathByPlatform() + BUNDLE_NAME + Path.DirectorySeparatorChar;

    private float fileSizeTotal = -1;
	private float fileSizeDownloaded = 0;
	private float fileSizeRealDownloaded = 0;
	private float fileSizeDownloading = 0;

	private char[] _separator = new char[]{'/'};
	private char[] _exSeparator = new char[]{'.'};

	private String versionInfo;
	
	public static ResManager instance{
		get{
			if(_instance == null){
				new ResManager();
			}
			
			return _instance;
		}
	}
	
	public bool mainfestReady{ get{return _mainfestReady;} }
	
	public ResManager(){
		if(_instance != null) return;
		_instance = this;
	}

    private void onVersionGet(BestHTTP.HTTPRequest request, BestHTTP.HTTPResponse response)
    {
		this.versionInfo = (response != null && response.IsSuccess && response.DataAsText != null) ? response.DataAsText : "";
    }

	public IEnumerator loadMainfest(){
		loadState = LOAD_STATE_DOWNLOADING;
		
		if(_mainfestReady == false){
			fileSizeTotal = 1;
			fileSizeDownloaded = 0;
			fileSizeRealDownloaded = 0;

			ServerVersion serverVersion = null;

			string platform = Helper.getBundleRunPlatform();

			if(this._currentBundleURL == null){
				this._currentBundleURL = GameVersion.BUNDLE_URL + platform + "/";
			}
			
			HTTPRequest versionRequest = new HTTPRequest(new Uri(this._currentBundleURL + BUNDLE_VERSION + "?cache=" + UnityEngine.Random.Range(0, 2147482647)), HTTPMethods.Get, onVersionGet);
			versionRequest.Send();
			sellaria.Logger.ReleaseMsg("GameVersion:" + GameVersion.CurrentVersion);
			sellaria.Logger.ReleaseMsg("Bundle info url:" + versionRequest.Uri.ToString());

			while(this.versionInfo == null)
			{
				yield return false;
			}
			if(this.versionInfo == ""){
				this.versionInfo = null;
				throw new Exception("Bundle version Load Error");
			}
			Dictionary<string,ServerVersion> configDic = JsonConvert.DeserializeObject<Dictionary<string,ServerVersion>> (this.versionInfo);
			serverVersion = configDic[platform];

			string file = this._currentBundleURL + "config";

			if (serverVersion == null)
            {
                throw new System.Exception("GameVersionError");
            }

			sellaria.Logger.ReleaseMsg("Bundle info serverinfo:" + JsonConvert.SerializeObject(serverVersion));

			#if UNITY_ANDROID
			_bundleHashLocal = JsonConvert.DeserializeObject<Dictionary<string, Dictionary<string,string>>>(TemporaryStringAssets.BUNDLE_CONFIG_ON_ANDROID);
			#elif UNITY_IOS
			_bundleHashLocal = JsonConvert.DeserializeObject<Dictionary<string, Dictionary<string,string>>>(TemporaryStringAssets.BUNDLE_CONFIG_ON_IOS);
			#else
			string[] paths = Application.dataPath.Split('/');
			string editorInfo = paths[paths.Length-2];
			editorInfo = editorInfo.Split('-')[2];
			Dictionary<string, Dictionary<string,string>> tempLocalBundleInfo = JsonConvert.DeserializeObject<Dictionary<string, Dictionary<string,string>>>(TemporaryStringAssets.GetBUNDLE_CONFIG_ON_EDITOR());
			_bundleHashLocal = new Dictionary<string, Dictionary<string, string>>{
				{GameVersion.PLATFORM_EDIATOR, tempLocalBundleInfo[editorInfo]}
			};
			#endif


			sellaria.Logger.ReleaseMsg("Bundle config local:" + TemporaryStringAssets.BUNDLE_CONFIG_ON_ANDROID);

			string hashValue;
			if(serverVersion != null){
				GameVersion.serverMinVersion = serverVersion.v;
				GameVersion.initServerMap(serverVersion.sm);
				while(GameVersion.serverMinVersion > GameVersion.CurrentVersion){
					yield return false;
				}
				if(serverVersion.sm.ContainsKey(GameVersion.CurrentVersion))
				{
					GameVersion.serverType = serverVersion.sm[GameVersion.CurrentVersion];
				}
				string[] configInfoArra = serverVersion.h.Split(',');
				hashValue = configInfoArra[0];
			}else{
				GameVersion.serverMinVersion = 1;
				
				string bundlePlatform = Helper.getBundleRunPlatform();
				string hashConfigLocal = _bundleHashLocal[bundlePlatform]["config"];
				hashValue = hashConfigLocal.Split(',')[0];
				while(GameVersion.serverMinVersion > GameVersion.CurrentVersion){
					yield return false;
				}
			}

			Hash128 hashConfig = Hash128.Parse(hashValue);
			string configUrl = file + "_" + hashValue;
			WWW hashLoader = WWW.LoadFromCacheOrDownload (configUrl, hashConfig);

			sellaria.Logger.ReleaseMsg("Bundle info config url:" + configUrl);
			sellaria.Logger.ReleaseMsg("Bundle info config hash:" + hashConfig.ToString());

			yield return hashLoader;
			if(!string.IsNullOrEmpty(hashLoader.error)){
				throw new Exception("Bundle mainfest Load Error:" + hashLoader.error);
			}

			AssetBundle hashBundle = hashLoader.assetBundle;
			TextAsset text = hashBundle.LoadAsset<TextAsset> (BUNDLE_HASH);
			_bundlesLoaded.Add("config", new BundleInfo("config", hashConfig, hashBundle, file));
			_bundleHash = JsonConvert.DeserializeObject<Dictionary<string, Dictionary<string,string>>>(text.text);
			string runPlatform = Helper.getBundleRunPlatform();
			
			_allBundles = new string[_bundleHash[runPlatform].Count];
			_bundleHash[runPlatform].Keys.CopyTo(_allBundles, 0);
			
			_mainfestReady = true;
            
			sellaria.Logger.ReleaseMsg("Bundle config server:" + text.text);
			sellaria.Logger.ReleaseMsg("Bundle mainfest load completed.");
		}
	}
	
	public IEnumerator loadBundles(string[] bundleToLoad){
		loadState = LOAD_STATE_DOWNLOADING;
		
		while(!_mainfestReady){
			yield return _mainfestReady;
		}

		if(bundleToLoad == null){
			bundleToLoad = _allBundles;
		}
		
		int totalCount = bundleToLoad.Length;
		
		fileSizeTotal = 0;
		fileSizeDownloaded = 0;
		fileSizeRealDownloaded = 0;

		string bundlePlatform = Helper.getBundleRunPlatform();
		List<string> toLoad = new List<string>();
		for(int i=0; i<totalCount; i++){
			string bundleName = bundleToLoad[i];
			if(!_bundlesLoaded.ContainsKey(bundleName)){
				string bundleInfo = _bundleHash[bundlePlatform][bundleName];
				string sizeString = bundleInfo.Split(',')[2];
				fileSizeTotal += uint.Parse(sizeString);
				toLoad.Add(bundleName);
			}else{
				_bundlesLoaded[bundleName].updateCache();
			}
		}

		string[] bundleInLocal = _bundleHashLocal[bundlePlatform][BUNDLE_IN_LOCAL].Split(',');
		foreach(string bundleName in toLoad){
			if(!_bundlesLoaded.ContainsKey(bundleName)){

				string infoLocal = null;
				if(_bundleHashLocal != null && _bundleHashLocal.ContainsKey(bundlePlatform) && _bundleHashLocal[bundlePlatform].ContainsKey(bundleName)){
					infoLocal = _bundleHashLocal[bundlePlatform][bundleName];
				}
				string infoServer = _bundleHash[bundlePlatform][bundleName];

				string[] infoArray = infoServer.Split(',');
				string fileHash = infoArray[0];
				string fileCRC = infoArray[1];
				long fileSize = uint.Parse(infoArray[2]);

				string file = path + bundleName;

				bool isFindInLocal = false;
				
				if(infoLocal == infoServer){
					for(int i=0; i<bundleInLocal.Length; i++){
						if(bundleInLocal[i] == bundleName){
							isFindInLocal = true;
							break;
						}
					}
				}

				if(!isFindInLocal){
					infoLocal = null;
				}

				if(infoLocal != infoServer){
					file = _currentBundleURL + bundleName;
				} 
				
				sellaria.Logger.ReleaseMsg("Bundle will Load " + bundleName + "from " + file);
				Hash128 hashFromC = Hash128.Parse(fileHash);
				uint crc = uint.Parse(fileCRC);
				fileSizeDownloading = 0;
				_bundleLoadList.Add(new BundleLoader(bundleName, file, hashFromC, crc, (int)fileSize));
			}
		}
		
		_bundleLoadList.Sort(sortByCache);

		int downloadCount = 0;
		float timeStart = Time.realtimeSinceStartup;
		while(_bundleLoadList.Count > 0){
            fileSizeDownloading = 0;
			for(int i=_bundleLoadList.Count-1; i>=0; i--){
				BundleLoader bundleLoader = _bundleLoadList[i];
				int loaderState = bundleLoader.state;
				if(loaderState == BundleLoader.STATE_INIT){
					if(downloadCount < 3){
						downloadCount++;
						bundleLoader.startDownload();
						
						bool hasDownloading = false;
						for(int j=0; j<_bundleLoadList.Count; j++){
							if(_bundleLoadList[j].state == BundleLoader.STATE_DOWNLOADING && _bundleLoadList[j].file.StartsWith("http") && !_bundleLoadList[j].isCached()){
								hasDownloading = true;
								break;
							}
						}
						
						if(hasDownloading){
							loadState = LOAD_STATE_DOWNLOADING;
						}else{
							loadState = LOAD_STATE_LOADING;
						}
					}
				}else if(loaderState == BundleLoader.STATE_DOWNLOADING){
					if(bundleLoader.loader.isDone){
						if(!string.IsNullOrEmpty(bundleLoader.loader.error)){
							throw new Exception("Bundle Load Error:" + bundleLoader.bundleName + " " + bundleLoader.loader.error);
						}
						if(bundleLoader.markLoading){
							fileSizeRealDownloaded += bundleLoader.fileSize;
						}
						fileSizeDownloaded += bundleLoader.fileSize;
						AssetBundle ab = bundleLoader.loader.assetBundle;
						BundleInfo info = new BundleInfo(bundleLoader.bundleName, bundleLoader.hash, ab, bundleLoader.file);
						_bundlesLoaded.Add(bundleLoader.bundleName, info);
						info.updateCache();
						
						string[] assetNames = ab.GetAllAssetNames ();
						for(int num=0; num<assetNames.Length; num++){
							string[] p = assetNames[num].Split(_separator);
							string name = p[p.Length-1];
							name = name.Split(_exSeparator)[0];
							BundleMap bm = new BundleMap();
							bm.key = name;
							bm.bundleName = bundleLoader.bundleName;
							bm.assetName = assetNames[num];
							_assetNames[name] = bm;
						}
						
						bundleLoader.setHandled();
						_bundleLoadList.RemoveAt(i);
						downloadCount--;
					}else{
						if(bundleLoader.loader.progress > 0){
							bundleLoader.setMarkLoading();
						}
						fileSizeDownloading += bundleLoader.getSizeDownload();
					}
				}
			}
			
			if(!_hideLoadingLog && Time.realtimeSinceStartup - timeStart > GameVersion.updateTime + 2)
			{
				timeStart = Time.realtimeSinceStartup;
			}
			yield return false;
			yield return false;
		}
		
		loadState = LOAD_STATE_DONE;
	}

	private int sortByCache(BundleLoader a, BundleLoader b){
		if(a.isCached() && !b.isCached()){
			return 1;
		}else if(!a.isCached() && b.isCached()){
			return -1;
		}else{
			if(a.file.StartsWith("http") && !b.file.StartsWith("http")){
				return -1;
			}else if(!a.file.StartsWith("http") && b.file.StartsWith("http")){
				return 1;
			}else{
				return 0;
			}
		}
	}
	
	public T loadAsset<T>(string assetName, int tag=PrefabCache.TagDefault) where T : UnityEngine.Object{
		string lowKey = assetName.ToLower();
		T asset = _prefabCache.get<T>(assetName);
		if(asset != null){
			return asset;
		}
		
		BundleMap bm = _assetNames[lowKey];
		AssetBundle ab = _bundlesLoaded[bm.bundleName].bundle;
		asset = ab.LoadAsset<T>(bm.assetName);
		_prefabCache.add(assetName, asset,tag);
		return asset;
	}

	public bool contain(string assetName){
		string lowKey = assetName.ToLower();
		return _assetNames.ContainsKey(lowKey);
	}

	public float getProgress(){
		if(fileSizeTotal > 0){
			return (fileSizeDownloaded + fileSizeDownloading) / fileSizeTotal;
		}else if(fileSizeTotal < 0){
			return 0;
		}else{
			if(isLoadDone){
				return 1;
			}else{
				return 0;
			}
		}
	}
	
	public bool isLoadDone{
		get{
			return this.loadState == ResManager.LOAD_STATE_DONE;
		}
	}
	
	public string[] getAssetNames(string bundleName){
		string[] assetNames = null;
		
		if(assetNames == null && _bundlesLoaded.ContainsKey(bundleName) && _bundlesLoaded[bundleName] != null){
			assetNames = _bundlesLoaded[bundleName].bundle.GetAllAssetNames();
		}
		
		if(assetNames != null){
			string[] retAssetNames = new string[assetNames.Length];
			int index = 0;
			foreach(string name in assetNames){
				//Android 下这里是区分大小写的  NGUILoadDesc 和 ngui_LoadDesc ngui_LoadDesc能找到，NGUILoadDesc找不到
				// 将区分大小写的变为小写来解决这个问题
				int locationOf = name.LastIndexOf(".");
				int locationB0 = name.LastIndexOf("/");
				string newName = name.Substring(locationB0 + 1, locationOf - locationB0 - 1).ToLower();
				retAssetNames[index++] = newName;
			}
			return retAssetNames;
		}
		
		return null;
	}
}

public class BundleInfo{
	public Hash128 hash;
	public string name;
	public AssetBundle bundle;
	public string url;

	public BundleInfo(string name, Hash128 hash, AssetBundle bundle, string url){
		this.name = name;
		this.hash = hash;
		this.bundle = bundle;
		this.url = url;
	}

	public void updateCache(){
		Caching.MarkAsUsed (url, hash);
	}
}

public class BundleLoader{
	public const int STATE_INIT = 0;
	public const int STATE_DOWNLOADING = 1;
	public const int STATE_HANDLED = 2;
	
	public WWW loader;
	public string bundleName;
	public string file;
	public Hash128 hash;
	public uint crc;
	public int fileSize;
	public int state;

	public bool markLoading;

	public BundleLoader(string bundleName, string file, Hash128 hash, uint crc, int fileSize){
		this.bundleName = bundleName;
		this.file = file + "_" + hash.ToString();
		this.hash = hash;
		this.crc = crc;
		this.fileSize = fileSize;

		state = STATE_INIT;
	}

	public void startDownload(){
		this.state = STATE_DOWNLOADING;
		this.loader = WWW.LoadFromCacheOrDownload (file, hash);
	}

	public bool isCached(){
		return Caching.IsVersionCached(file, hash);
	}

	public void setHandled(){
		state = STATE_HANDLED;
	}

	public void setMarkLoading(){
		this.markLoading = true;
	}

	public long getSizeDownload(){
		if(loader != null){
            return (int)(loader.progress * fileSize);
		}
		return 0;
	}
}

public class PrefabCache{
	public const int TagDefault = 0;
	private Dictionary<string, UnityEngine.Object> _pool = new Dictionary<string, UnityEngine.Object>();
	private Dictionary<int, List<string>> _group = new Dictionary<int, List<string>>();

	public void add(string name, UnityEngine.Object asset, int tag = TagDefault){
		if(!_pool.ContainsKey(name)){
			_pool.Add(name, asset);

			if(!_group.ContainsKey(tag)){
				_group.Add(tag, new List<string>());
			}
			_group[tag].Add(name);
		}
	}

	public T get<T>(string assetName) where T : UnityEngine.Object{
		if(_pool.ContainsKey(assetName)){
			return (T)_pool[assetName];
		}
		return null;
	}

	public void clear(int tag){

		foreach(string key in _group[tag]){
			_pool[key] = null;
		}
		_group[tag].Clear();
	}
}

public class CallbackInfo
{
	public string obj_name;
	public BundleReadyCallback callback_;
	public CallbackInfo(string n, BundleReadyCallback c)
	{
		obj_name = n;
		callback_ = c;
	}
}

public class ResMgr
{
	private List<Loader> loader_list = new List<Loader>();

	static public ResMgr inst = null;

	public ResMgr()
	{
		if (inst != null)
		{
			return;
		}
		inst = this;
	}
	
	private static Dictionary<string, string> bundle_idx = new Dictionary<string, string>();
    private static List<string> bundleNameList = new List<string>();

    public static List<string> BundleList
    {
        get
        {
            return bundleNameList;
        }
    }
	
	public static AssetBundle shared_bundle_ = null;
	
	public static bool EmptyIndex()
	{
		return bundle_idx.Count == 0;
	}
	
	public static void LoadBundleIdx(byte[] buffer)
	{
		BundleIndex index = BundleIndex.ReadBundleIndex(buffer);
		foreach (BundleDesc bd in index.bundle_list)
		{
			foreach (string uri in bd.res_list)
			{
				bundle_idx[uri] = bd.name;
			}
            bundleNameList.Add(bd.name);
		}
	}
	
	public bool LoadersReady(out float progress)
	{
		if (loader_list.Count == 0)
		{
			progress = 0;
			return false;
		}
		int readyCount = 0;
		for (int i = 0; i < loader_list.Count; ++i)
		{
			if (loader_list[i].IsDone())
			{
				++readyCount;
			}
		}
		progress = (float)readyCount / loader_list.Count;
		if (readyCount >= loader_list.Count)
		{
			return true;
		}
		return false;
	}
	
	public IEnumerator PreloadAllBundles()
	{
		if (shared_bundle_ == null)
		{
			string sharedPath = Helper.getStreamingAssetsPath() + "shared.bundle";
			WWW www = new WWW(sharedPath);
			yield return www;
			shared_bundle_ = AssetBundle.LoadFromMemory(www.bytes);
		}
		int idx = 0;
        while (idx < bundleNameList.Count)
		{
            PreloadBundle(bundleNameList[idx]);
            ++idx;
		}
	}
	
	public void PreloadBundle(string bundle)
	{
		for (int i = 0; i < loader_list.Count; ++i)
		{
			if (loader_list[i].uri_ == bundle)
			{
				return;
			}
		}
		Loader loader = new WWWLoader(bundle);
		loader_list.Add(loader);
	}
	
	public T Load<T>(string obj) where T : UnityEngine.Object
	{
		if (!bundle_idx.ContainsKey(obj))
		{
			return null;
		}
		string bundle = bundle_idx[obj];
		for (int i = 0; i < loader_list.Count; ++i)
		{
			Loader loader = loader_list[i];
			if (loader.uri_ == bundle)
			{
				AssetBundle b = loader.Bundle();
				T o = b.LoadAsset<T>(obj);
				return o;
			}
		}
		return null;
	}

    public UnityEngine.Object Load(string obj)
    {
        if (!bundle_idx.ContainsKey(obj))
        {
            return null;
        }
        string bundle = bundle_idx[obj];
        for (int i = 0; i < loader_list.Count; ++i)
        {
            Loader loader = loader_list[i];
            if (loader.uri_ == bundle)
            {
                AssetBundle b = loader.Bundle();
                UnityEngine.Object o = b.LoadAsset(obj);
                return o;
            }
        }
        return null;
    }
	
	public void Load(string obj, BundleReadyCallback callback)
	{
        if (!bundle_idx.ContainsKey(obj))
		{
			return;
		}
		string bundle = bundle_idx[obj];
		for (int i = 0; i < loader_list.Count; ++i)
		{
			Loader loader = loader_list[i];
			if (loader.uri_ == bundle)
			{
				loader.callbacks_.Add(new CallbackInfo(obj, callback));
				return;
			}
		}
		Loader ld_new = new WWWLoader(bundle);
		ld_new.callbacks_.Add(new CallbackInfo(obj, callback));
		loader_list.Add(ld_new);
	}
	
    public Sprite LoadSprite(string spriteName)
    {
       return (Load(spriteName) as GameObject).GetComponent<SpriteRenderer>().sprite;
    }

    public RuntimeAnimatorController LoadAnimatorController(string animatorName)
    {
        return (Load(animatorName) as GameObject).GetComponent<Animator>().runtimeAnimatorController;
    }
	
	public void Update()
	{
        for (int i = 0; i < loader_list.Count; ++i)
		{
			Loader ld = loader_list[i];
			if (ld.IsDone())
			{
				for (int j = 0; j < ld.callbacks_.Count; ++j)
				{
					CallbackInfo cbi = ld.callbacks_[j];
					AssetBundle b = ld.Bundle();
					UnityEngine.Object o = b.LoadAsset(cbi.obj_name);
                    cbi.callback_(cbi.obj_name, o);
                }
				ld.callbacks_.Clear();
			}
		}
	}
	
	public void Release()
	{
		for (int i = 0; i < loader_list.Count; ++i)
		{
			loader_list[i].Release();
		}
		loader_list.Clear();
	}
}
