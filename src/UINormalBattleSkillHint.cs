/*
 * Drives a battle skill hint view. On start it registers itself as the static instance, hides the
 * left, right and last-attack containers, and looks up the last-attack panel's children by name.
 * Each frame, Update refreshes the last-attack view and counts down one hint timer per team,
 * calling hideHint for that team once its timer drops below zero. SkillEffectItem pairs a UI
 * effect with a monster and a random offset.
 */
#undef UNITY_EDITOR

using UnityEngine;
using DG.Tweening;

public class UINormalBattleSkillHint : BaseUINormalBattleSkillHintView
{
    public static UINormalBattleSkillHint inst;

    private GameMonster _lastAttackMonster;
    private GameObject hpBar;
    private GameObject spBar;
    private GameObject lastImage;
    private GameObject lvl;
    private GameCore _gameCore;

    protected override void OnStarted()
    {
        // Other code reaches this view through inst, and a later started instance replaces it.
        inst = this;
        _gameCore = GameCore.inst;

        mLeftContainer.gameObject.SetActive(false);
        mRightContainer.gameObject.SetActive(false);
        mLastAttackStat.gameObject.SetActive(false);
        // Children are found by exact name under mLastAttackStat.
        hpBar = mLastAttackStat.transform.Find("bar1").gameObject;
        spBar = mLastAttackStat.transform.Find("bar2").gameObject;
        lastImage = mLastAttackStat.transform.Find("monsterIcon").gameObject;
        lvl = mLastAttackStat.transform.Find("lvl").gameObject;  
    }

    public void setLastAttackEnemy(GameMonster gm)
    {
    }

    private void updateLastAttackMonster()
    {
    }

    public void showHint(GameMonster monster, ConfigSkill configSkill)
    {
    }

    /// <summary>
    /// A positive value is the seconds left, while -1 means no timer is running.
    /// </summary>
    private float timeTickRoleHint = -1;
    private float timeTickMonsterHint = -1;
    private void hideHint(GameMonster.TEAM team)
    {

    }

	private void Update()
	{
        updateLastAttackMonster();
        if (timeTickRoleHint > 0)
        {
            timeTickRoleHint -= Time.deltaTime;
            // Fires once, because the negative value then fails the > 0 check.
            if (timeTickRoleHint < 0)
                hideHint(GameMonster.TEAM.ROLE);
        }
        if (timeTickMonsterHint > 0)
        {
            timeTickMonsterHint -= Time.deltaTime;
            if (timeTickMonsterHint < 0)
                hideHint(GameMonster.TEAM.MONSTER);
        }
	}
}

public class SkillEffectItem
{
    public GameObject uiEffect;
    public GameMonster gameMonster;
    public float rate;
    public Vector3 diffV;
    public SkillEffectItem(GameObject gameEffect, GameMonster gameMonster)
    {
        this.uiEffect = gameEffect;
        this.gameMonster = gameMonster;
        Quaternion qy = new Quaternion();
        // A random z rotation gives a direction in the screen plane, e.g. 90 degrees turns right
        // into (0,400,0).
        qy.eulerAngles = new Vector3(0, 0, Random.Range(0f, 360f));
        diffV = qy * Vector3.right * 400;
    }
}
