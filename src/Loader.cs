using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using System.IO;
using DG.Tweening;
using sellaria;

/// <summary>
/// Loader.
/// </summary>
abstract class Loader
{
    public readonly string uri_ = null;

    //game load the result str callback and the progress of bundle relevant callback will be checked too
    public readonly List<CallbackInfo> callbacks_ = new List<CallbackInfo>();
	
	//get the loader status , if success return true,else return false
    public abstract bool IsDone();

	//if the result str successfully, get the assetBundle return a ref,else return null
    public abstract AssetBundle Bundle();

    public abstract void Release();

    public Loader(string uri) { uri_ = uri; }

}
/// <summary>
/// Wwwloader.
/// </summary>
class WWWLoader : Loader
{
    AssetBundle ab_;
    WWW www_;

    public WWWLoader(string uri) : base(uri)
    {
        uri = Helper.getStreamingAssetsPath() + uri;
        www_ = new WWW(uri);

      
    }

    public override bool IsDone() { return www_.isDone; }

    public override AssetBundle Bundle() {
        if (ab_ == null ) {
            ab_ = www_.assetBundle;
        }
        return ab_;
    }
    public override void Release()
    {
        if ( www_.isDone && www_.assetBundle != null )
        {

            www_.assetBundle.Unload(true);

        }

      

        www_.Dispose();
        www_ = null;
    }
}

class FileLoader : Loader
{
    AssetBundle ab_ = null;

    public FileLoader(string uri) : base(uri)
    {
        uri = Helper.getStreamingAssetsPath() + uri;

        if (!File.Exists(uri))
        {
            return;
        }

        ab_ = AssetBundle.LoadFromFile(uri);

    }

    public override bool IsDone() { return true; }

    public override AssetBundle Bundle() { return ab_; }
    public override void Release()
    {

        if (ab_ != null)
        {
            ab_.Unload(true);
        }
       
        ab_ = null;
    }
}
