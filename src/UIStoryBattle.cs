/*
 * Fades the background in. Alpha is set to 0.2 on open, then grows by 0.015 each frame while it is
 * below 1. That takes about 54 frames, and the last step can end slightly above 1.
 */
using UnityEngine;

public class UIStoryBattle : BaseUIStoryBattleView {

	protected override void OnOpened() {
		mBg.color = new Color( mBg.color.r, mBg.color.g, mBg.color.b, 0.2f );
	}

	protected void Update() {
		Color color = mBg.color;
		if ( color.a < 1 ) {
			mBg.color = new Color( mBg.color.r, mBg.color.g, mBg.color.b, mBg.color.a + 1.5f * 0.01f );
		}
	}
}
