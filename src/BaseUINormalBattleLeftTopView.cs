/*
 * Binds the top-left battle HUD of the UINormalBattleLeftTop asset. It holds a time-left text,
 * monster and role skill areas, a debug text, two groups of three party heads, and one head for
 * the last attacked monster. OnCreated runs the base setup and then resolves every widget by its
 * path under the view's transform into a protected field, giving each Text a placeholder. Each
 * party head carries an icon, hp and sp images, level text, and leader and attribute images. The
 * last attacked head has the same parts except the leader image. No click handlers are attached
 * here.
 */
using UnityEngine;
using UnityEngine.UI;

public class BaseUINormalBattleLeftTopView : ViewBase
{
    protected Text mTimeLeft;
    protected RectTransform mSkillMonster;
    protected RectTransform mSkillRole;
    protected Text mDebug;
    protected RectTransform mPartHeadAndHP;
    /// <summary>
    /// Each group node holds three heads. The per-head fields are numbered by position across both
    /// groups, not by the head's own node name.
    /// </summary>
    protected RectTransform mGroup0;
    protected RectTransform mHead0;
    /// <summary>
    /// The icon, hp, sp, level, leader and attribute fields follow one suffix rule: index = group *
    /// 3 + head, with no suffix for index 0. For example, group1/head1 gives 1 * 3 + 1 = 4, so its
    /// bars are mHp4 and mSp4. Index 6 belongs to the last attacked monster's head.
    /// </summary>
    protected Image mIcon;
    protected Image mHp;
    protected Image mSp;
    /// <summary>
    /// Level text for each head; OnCreated sets every one of them to the placeholder lv.10.
    /// </summary>
    protected Text mTextLv;
    protected Image mLeader;
    protected Image mAttrIcon;
    protected RectTransform mHead1;
    protected Image mIcon1;
    protected Image mHp1;
    protected Image mSp1;
    protected Text mTextLv1;
    protected Image mLeader1;
    protected Image mAttrIcon1;
    protected RectTransform mHead2;
    protected Image mIcon2;
    protected Image mHp2;
    protected Image mSp2;
    protected Text mTextLv2;
    protected Image mLeader2;
    protected Image mAttrIcon2;
    protected RectTransform mGroup1;
    /// <summary>
    /// Group 1's head nodes reuse the names head0 to head2, so their fields take an extra 1.
    /// mHead01, mHead11 and mHead21 point at group1/head0, head1 and head2, while mHead0 to mHead2
    /// belong to group 0.
    /// </summary>
    protected RectTransform mHead01;
    protected Image mIcon3;
    protected Image mHp3;
    protected Image mSp3;
    protected Text mTextLv3;
    protected Image mLeader3;
    protected Image mAttrIcon3;
    protected RectTransform mHead11;
    protected Image mIcon4;
    protected Image mHp4;
    protected Image mSp4;
    protected Text mTextLv4;
    protected Image mLeader4;
    protected Image mAttrIcon4;
    protected RectTransform mHead21;
    protected Image mIcon5;
    protected Image mHp5;
    protected Image mSp5;
    protected Text mTextLv5;
    protected Image mLeader5;
    protected Image mAttrIcon5;
    protected RectTransform mLastAttackedMonster;
    /// <summary>
    /// mHead is the single head under lastAttackedMonster. Its parts use suffix 6, and it has no
    /// leader image.
    /// </summary>
    protected RectTransform mHead;
    protected Image mIcon6;
    protected Image mHp6;
    protected Image mSp6;
    protected Text mTextLv6;
    protected Image mAttrIcon6;

    internal override GameObject GetViewPrefab()
    {
        return AllPrefabs.inst.getAsset<GameObject>("UINormalBattleLeftTop");
    }

    protected override void OnCreated()
    {
        base.OnCreated();
        Transform xform = this.transform;
        // Returning on the root transform skips every lookup below, so each field keeps its
        // default null.
        if (xform == ViewMgr.root.transform)
            return;
        mTimeLeft = BaseTools.FindProperty<Text>(xform, "timeLeft");
        // The time, debug and level texts set below are placeholders until other code writes real
        // values. Each assignment uses the lookup result right away.
        mTimeLeft.text = "time left : 30s";
        mSkillMonster = BaseTools.FindProperty<RectTransform>(xform, "skillMonster");
        mSkillRole = BaseTools.FindProperty<RectTransform>(xform, "skillRole");
        mDebug = BaseTools.FindProperty<Text>(xform, "debug");
        mDebug.text = "dmg/block:dmg/min:";
        // partHeadAndHP is stored in its own field and also serves as the path prefix for both
        // groups and their six heads.
        mPartHeadAndHP = BaseTools.FindProperty<RectTransform>(xform, "partHeadAndHP");
        mGroup0 = BaseTools.FindProperty<RectTransform>(xform, "partHeadAndHP/group0");
        mHead0 = BaseTools.FindProperty<RectTransform>(xform, "partHeadAndHP/group0/head0");
        // Head 0 of group 0 fills the unsuffixed fields.
        mIcon = BaseTools.FindProperty<Image>(xform, "partHeadAndHP/group0/head0/icon");
        mHp = BaseTools.FindProperty<Image>(xform, "partHeadAndHP/group0/head0/hp");
        mSp = BaseTools.FindProperty<Image>(xform, "partHeadAndHP/group0/head0/sp");
        mTextLv = BaseTools.FindProperty<Text>(xform, "partHeadAndHP/group0/head0/TextLv");
        mTextLv.text = "lv.10";
        mLeader = BaseTools.FindProperty<Image>(xform, "partHeadAndHP/group0/head0/leader");
        mAttrIcon = BaseTools.FindProperty<Image>(xform, "partHeadAndHP/group0/head0/attrIcon");
        mHead1 = BaseTools.FindProperty<RectTransform>(xform, "partHeadAndHP/group0/head1");
        mIcon1 = BaseTools.FindProperty<Image>(xform, "partHeadAndHP/group0/head1/icon");
        mHp1 = BaseTools.FindProperty<Image>(xform, "partHeadAndHP/group0/head1/hp");
        mSp1 = BaseTools.FindProperty<Image>(xform, "partHeadAndHP/group0/head1/sp");
        mTextLv1 = BaseTools.FindProperty<Text>(xform, "partHeadAndHP/group0/head1/TextLv");
        mTextLv1.text = "lv.10";
        mLeader1 = BaseTools.FindProperty<Image>(xform, "partHeadAndHP/group0/head1/leader");
        mAttrIcon1 = BaseTools.FindProperty<Image>(xform, "partHeadAndHP/group0/head1/attrIcon");
        mHead2 = BaseTools.FindProperty<RectTransform>(xform, "partHeadAndHP/group0/head2");
        mIcon2 = BaseTools.FindProperty<Image>(xform, "partHeadAndHP/group0/head2/icon");
        mHp2 = BaseTools.FindProperty<Image>(xform, "partHeadAndHP/group0/head2/hp");
        mSp2 = BaseTools.FindProperty<Image>(xform, "partHeadAndHP/group0/head2/sp");
        mTextLv2 = BaseTools.FindProperty<Text>(xform, "partHeadAndHP/group0/head2/TextLv");
        mTextLv2.text = "lv.10";
        mLeader2 = BaseTools.FindProperty<Image>(xform, "partHeadAndHP/group0/head2/leader");
        mAttrIcon2 = BaseTools.FindProperty<Image>(xform, "partHeadAndHP/group0/head2/attrIcon");
        mGroup1 = BaseTools.FindProperty<RectTransform>(xform, "partHeadAndHP/group1");
        // From here the paths switch to group1, and the suffixes continue at 3 rather than
        // restarting at 0.
        mHead01 = BaseTools.FindProperty<RectTransform>(xform, "partHeadAndHP/group1/head0");
        mIcon3 = BaseTools.FindProperty<Image>(xform, "partHeadAndHP/group1/head0/icon");
        mHp3 = BaseTools.FindProperty<Image>(xform, "partHeadAndHP/group1/head0/hp");
        mSp3 = BaseTools.FindProperty<Image>(xform, "partHeadAndHP/group1/head0/sp");
        mTextLv3 = BaseTools.FindProperty<Text>(xform, "partHeadAndHP/group1/head0/TextLv");
        mTextLv3.text = "lv.10";
        mLeader3 = BaseTools.FindProperty<Image>(xform, "partHeadAndHP/group1/head0/leader");
        mAttrIcon3 = BaseTools.FindProperty<Image>(xform, "partHeadAndHP/group1/head0/attrIcon");
        mHead11 = BaseTools.FindProperty<RectTransform>(xform, "partHeadAndHP/group1/head1");
        mIcon4 = BaseTools.FindProperty<Image>(xform, "partHeadAndHP/group1/head1/icon");
        mHp4 = BaseTools.FindProperty<Image>(xform, "partHeadAndHP/group1/head1/hp");
        mSp4 = BaseTools.FindProperty<Image>(xform, "partHeadAndHP/group1/head1/sp");
        mTextLv4 = BaseTools.FindProperty<Text>(xform, "partHeadAndHP/group1/head1/TextLv");
        mTextLv4.text = "lv.10";
        mLeader4 = BaseTools.FindProperty<Image>(xform, "partHeadAndHP/group1/head1/leader");
        mAttrIcon4 = BaseTools.FindProperty<Image>(xform, "partHeadAndHP/group1/head1/attrIcon");
        mHead21 = BaseTools.FindProperty<RectTransform>(xform, "partHeadAndHP/group1/head2");
        mIcon5 = BaseTools.FindProperty<Image>(xform, "partHeadAndHP/group1/head2/icon");
        mHp5 = BaseTools.FindProperty<Image>(xform, "partHeadAndHP/group1/head2/hp");
        mSp5 = BaseTools.FindProperty<Image>(xform, "partHeadAndHP/group1/head2/sp");
        mTextLv5 = BaseTools.FindProperty<Text>(xform, "partHeadAndHP/group1/head2/TextLv");
        mTextLv5.text = "lv.10";
        mLeader5 = BaseTools.FindProperty<Image>(xform, "partHeadAndHP/group1/head2/leader");
        mAttrIcon5 = BaseTools.FindProperty<Image>(xform, "partHeadAndHP/group1/head2/attrIcon");
        // The last attacked monster's head repeats the party head layout under a different root,
        // without the leader lookup.
        mLastAttackedMonster = BaseTools.FindProperty<RectTransform>(xform, "lastAttackedMonster");
        mHead = BaseTools.FindProperty<RectTransform>(xform, "lastAttackedMonster/head");
        mIcon6 = BaseTools.FindProperty<Image>(xform, "lastAttackedMonster/head/icon");
        mHp6 = BaseTools.FindProperty<Image>(xform, "lastAttackedMonster/head/hp");
        mSp6 = BaseTools.FindProperty<Image>(xform, "lastAttackedMonster/head/sp");
        mTextLv6 = BaseTools.FindProperty<Text>(xform, "lastAttackedMonster/head/TextLv");
        mTextLv6.text = "lv.10";
        mAttrIcon6 = BaseTools.FindProperty<Image>(xform, "lastAttackedMonster/head/attrIcon");
    }

}
