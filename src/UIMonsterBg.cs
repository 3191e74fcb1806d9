/*
 * Cross-fades backgrounds using two images, mBg1 and mBg2, that take turns. show fades the current
 * image out and the other in with the new asset, or fades the current one back in when the asset
 * is unchanged; hide fades out, then deactivates both.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
public class UIMonsterBg : BaseUIMonsterBgView
{
	private Image _currentBg;
	private string _currentAsset;

	public UIMonsterBg()
	{

	}

	protected override void OnCreated()
	{
		base.OnCreated ();
	}

	protected override void OnOpened ()
	{
		base.OnOpened ();
		hideComplete ();
	}

	protected override void OnButtonClick (GameObject go)
	{

	}

	public void show(string assetName, float duration = 1)
	{
		// Killing pending tweens first keeps an earlier hide from deactivating the images after
		// this show.
		this.mBg1.DOKill ();
		this.mBg2.DOKill ();
		if (_currentAsset == assetName) {
			this._currentBg.gameObject.SetActive (true);
			this._currentBg.DOColor (new Color (1, 1, 1, 1), duration);
		} else {
			if (this._currentBg != null) {
				this._currentBg.DOColor (new Color (1, 1, 1, 0), duration);
			}
			// On the first call no image is current, so mBg1 is used; after that the two
			// alternate.
			if (this._currentBg == mBg1) {
				_currentBg = mBg2;
			} else {
				_currentBg = this.mBg1;
			}
			this._currentAsset = assetName;
			this._currentBg.gameObject.SetActive (true);
			IconMgr.setIconInImage (_currentBg, _currentAsset,false,false);
			_currentBg.DOColor (Color.white, duration);
		}
	}

	public void hide(float duration = 0.3f)
	{
		if (this._currentBg != null) {
			this._currentBg.DOColor (new Color (1, 1, 1, 0), duration).OnComplete (this.hideComplete);	
		} else {
			hideComplete ();
		}
	}

	private void hideComplete(){
		this.mBg2.gameObject.SetActive (false);
		this.mBg1.gameObject.SetActive (false);
	}


	protected override void OnStarted ()
	{

	}

	void Update(){

	}
}
