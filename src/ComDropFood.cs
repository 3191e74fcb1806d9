/*
 * Shows a dropped food icon that falls and then removes itself. setFood must be called before
 * Start, which loads the icon and tweens the holder from y 0.5 down to −270 over 0.3 seconds.
 * Update adds up elapsed time and destroys the object once the total passes 0.4 seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ComDropFood : ComponentBase
{
    public Image icon;
    public Transform mc;

    private float time;
    private float fadeTime;


    private int _foodID;

    void Start()
    {
        startAnim();
    }

    public void setFood(int foodID)
    {
        _foodID = foodID;
    }

    private void startAnim()
    {
        IconMgr.setIconInImage(icon, _foodID, true, true);

        var pos = mc.transform.localPosition;
        pos.y = 0.5f;
        mc.transform.localPosition = pos;
        fadeTime = 0.4f;

        Sequence mq = DOTween.Sequence();
        var twe = mc.DOLocalMoveY(-270f, 0.3f).SetEase(Ease.OutCirc);
        mq.Append(twe);
    }

    void Update()
    {
        time += Time.deltaTime;

        if (time > fadeTime)
        {
            toDestory();
        }
    }

    private void toDestory()
    {
        Object.Destroy(this.gameObject);
    }
}
