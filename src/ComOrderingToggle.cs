/*
 * Switches between ascending and descending order when its button or background is clicked,
 * raising ToggledAsAsc with the new state and updating its arrow. Start sets ascending order with
 * no animation, so listeners receive true once at startup. With doTween false, as initialized, the
 * arrow sprite is swapped; with it true, the arrow image is rotated between 0 and 180 degrees.
 */
using UnityEngine;
using UnityEngine.UI;
using PB;
using DG.Tweening;

public class ComOrderingToggle : ComponentBase
{

    public GameObject toggleBtn;
    public Image toggleImg;
    public GameObject bgImg;
    public GameObject valueTxt;

    bool _isAsc = false;

    /// <summary>
    /// Starts with an empty handler so it can be raised without a null check.
    /// </summary>
    public event BoolDelegate ToggledAsAsc = delegate (bool a){};

    void Start()
    {
        if (toggleBtn != null)
        {
            EventTriggerListener.Get(toggleBtn).onClick = OnButtonClick;
        }
        if (bgImg != null)
        {
            EventTriggerListener.Get(bgImg).onClick = OnButtonClick;
        }

        OrderAsc(0);
    }
    protected void OnButtonClick(GameObject go)
    {
        // Either the button or the background flips the current state.
        if (go == toggleBtn || go == bgImg)
        {
            if (_isAsc){
                OrderDesc();

            }else{
                OrderAsc();
            }
        }
    }

    bool doTween = false;
    void OrderAsc(float animationDuration = 0.3f)
    {
        _isAsc = true;
        ToggledAsAsc(_isAsc);

        if (doTween){
            if (animationDuration > 0){
                DOTween.To((x) => { tweening(x); } , 0f, 1f, animationDuration);
            }else{
                tweening(1f);
            }

        }else{
            IconMgr.setIconInImage(toggleImg, "btn_list_up", false);
        }
    }
    void OrderDesc(float animationDuration = 0.3f)
    {
        _isAsc = false;
        ToggledAsAsc(_isAsc);

        if (doTween){
            if (animationDuration > 0){
                DOTween.To((x) => { tweening(x); } , 1f, 0f, animationDuration);
            }else{
                tweening(0f);
            }
            
        }else{
            IconMgr.setIconInImage(toggleImg, "btn_list", false);
        }
    }

    void tweening(float value){
        // Maps the tween value to a z rotation; for example, 0.5 gives 90 degrees and 1 gives 180.
        toggleImg.transform.localRotation = Quaternion.Euler(0,0,value*180);
    }

}
