/*
 * Binds the top-right battle controls of the UINormalBattleRightTop asset. The setting, speed and
 * auto buttons each route clicks to the shared OnButtonClick handler. The view also binds the
 * speed text inside the speed button and the image inside the auto button.
 */
using UnityEngine;
using UnityEngine.UI;

public class BaseUINormalBattleRightTopView : ViewBase
{
    protected Button mSettingBtn;
    protected Button mSpeedBtn;
    protected Text mSpeedTxt;
    protected Button mAutoBtn;
    protected Image mAutoImg;

    internal override GameObject GetViewPrefab()
    {
        return AllPrefabs.inst.getAsset<GameObject>("UINormalBattleRightTop");
    }

    protected override void OnCreated()
    {
        base.OnCreated();
        Transform xform = this.transform;
        // On the root transform the method returns before any button is wired, so clicks there
        // reach no handler set by this class.
        if (xform == ViewMgr.root.transform)
            return;
        mSettingBtn = BaseTools.FindProperty<Button>(xform, "settingBtn");
        EventTriggerListener.Get(mSettingBtn.gameObject).onClick = OnButtonClick;
        mSpeedBtn = BaseTools.FindProperty<Button>(xform, "speedBtn");
        EventTriggerListener.Get(mSpeedBtn.gameObject).onClick = OnButtonClick;
        mSpeedTxt = BaseTools.FindProperty<Text>(xform, "speedBtn/speedTxt");
        mSpeedTxt.text = "x1";
        mAutoBtn = BaseTools.FindProperty<Button>(xform, "autoBtn");
        EventTriggerListener.Get(mAutoBtn.gameObject).onClick = OnButtonClick;
        mAutoImg = BaseTools.FindProperty<Image>(xform, "autoBtn/autoImg");
    }

}
