/*
 * Fades a background image in from transparent to opaque white over 0.3 seconds when set, and
 * fades it back out after a given delay on forceClose.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class ComBackgroundOverlay : ComponentBase {
		
		public Image bgImg;
		
		public void SetBackgroundImage(string bgAsset) {

			IconMgr.setIconInImage(bgImg, bgAsset);
			bgImg.color = new Color ( 1f, 1f, 1f, 0f );
			bgImg.DOColor ( Color.white, 0.3f ).SetEase(Ease.Linear);
		}
	
		public void forceClose(float delay) {
			bgImg.color = new Color ( 1f, 1f, 1f, 1f );
			bgImg.DOColor ( new Color ( 1f, 1f, 1f, 0f ), 0.3f ).SetEase(Ease.Linear).SetDelay( delay );
		}
}
