/*
 * Loads a sprite by the name typed into a text field and builds a new sprite from that sprite's
 * whole texture into an image after a 0.2-second delay. _canClick blocks further clicks from the
 * load until createImage runs.
 */
using UnityEngine;

public class UISpriteTest : BaseUISpriteTestView {
    private string _name;
    private Texture2D _t;
    private bool _canClick = true;

    protected override void OnButtonClick(GameObject go) {
        if ( !_canClick )
            return;
        if ( go == mBtnOK.gameObject ) {
            string spriteName = mTxtName.text;
            // If the lookup returns null, only "Not Find" is shown and no delayed call is
            // scheduled.
            Sprite sp = ResManager.instance.loadAsset<Sprite>(spriteName);
            Texture2D t = sp != null ? sp.texture : null;
            if ( sp != null ) {
                    mInfo.text = "Creating...";
                _t = t;
                // Clearing _canClick here is also what lets createImage run its body.
                _canClick = false;
                RpcProxyDelegator.getInst().delayCall(0.2f, createImage);
            }
            else {
                mInfo.text = "Not Find";
            }
        }
    }

    void createImage() {
        if ( !_canClick ) {
            // The rect covers the full texture, from (0,0) to width by height.
            mImage.sprite = Sprite.Create(_t, new Rect(0, 0, _t.width, _t.height), new Vector2(_t.width / 2, _t.height / 2));
            _canClick = true;
            mInfo.text = "Done";
        }
    }
}
