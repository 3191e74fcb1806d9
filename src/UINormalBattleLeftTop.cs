/*
 * Drives the top-left battle HUD. OnStarted builds one skill-hint renderer per team, head
 * renderers for the player's team and, when teamType is 2, three opponent heads. Update then
 * refreshes the timer text, every head, the hint timeouts and the last-attacked panel each frame.
 * Callers use showHint to pop a sliding skill banner for a team; updateSkillHint closes it later.
 * setLastAttackEnemy feeds the last-attacked panel, and onRespawn rebinds each head to its current
 * monster. fadeIn moves back to the anchor that fadeOut stored.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

using DG.Tweening;
using System.Collections.Generic;

public class UINormalBattleLeftTop : BaseUINormalBattleLeftTopView {

    /// <summary>
    /// Assigned in OnStarted, so it refers to the most recently started instance.
    /// </summary>
    public static UINormalBattleLeftTop inst;

    private GameCore _gameCore = null;

    /// <summary>
    /// A null value hides the last-attacked panel. updateLastAttacked clears this field once the
    /// monster is dead.
    /// </summary>
    private GameMonster _lastAttackedMonster = null;

    /// <summary>
    /// True between fadeOut and fadeIn; while true, updateSkillHint hides any visible hint on its
    /// next frame.
    /// </summary>
    private bool isHide;

    Vector2 oldAnchor;

    private bool fileDone;

    private List<SkillRender> _skillRenderList = new List<SkillRender>();

    private List<HeadRender> _headRenderList = new List<HeadRender>();

    /// <summary>
    /// One head renderer reused for whichever monster was last attacked; it is set up with index
    /// and type id -1.
    /// </summary>
    private HeadRender _skillRenderLastAttacked = new HeadRender();

    public void fadeIn()
    {
        isHide = false;
        (base.gameObject.transform as RectTransform).DOAnchorPos(oldAnchor, 1f, false);
    }

    public void fadeOut()
    {
        isHide = true;
        // Saved before the tween starts so fadeIn can return to it; the panel slides 200 units up
        // over one second.
        oldAnchor = (base.gameObject.transform as RectTransform).anchoredPosition;
        (base.gameObject.transform as RectTransform).DOAnchorPos(oldAnchor + Vector2.up * 200, 1f, false);
    }

    protected override void OnButtonClick(GameObject go)
    {

    }

    protected override void OnStarted()
    {
        _gameCore = GameCore.inst;
        inst = this;

        //init all skill render
        var skillRole = new SkillRender();
        skillRole.team = GameMonster.TEAM.ROLE;
        skillRole.render = mSkillRole.gameObject;
        skillRole.initUI();

        _skillRenderList.Add(skillRole);

        var skillMonster = new SkillRender();
        skillMonster.team = GameMonster.TEAM.MONSTER;
        skillMonster.render = mSkillMonster.gameObject;
        skillMonster.initUI();

        _skillRenderList.Add(skillMonster);

        HeadRender headRole = null;
        //init all head info
        List<int> roleMonsterList = new List<int>();

        List<int> idList = GameData.getInst().battleStatus.currentTeam.monsterIdList;
        for (int i = 0; i < idList.Count; i++)
        {
            var monster = GameUser.inst.modelMonster.getMonster(idList[i]);
            roleMonsterList.Add(monster.typeId);
        }

        // Heads fill from the right. With 2 monsters offsetIndex is 1, so monster 0 uses head1 and
        // monster 1 uses head0. With 3, the monsters use head2, head1, head0; with 1, head0.
        int offsetIndex = 3 - roleMonsterList.Count;

        headRole = new HeadRender();
        // Index 0 is read without a check, so the current team needs at least one monster.
        headRole.initUI(0, mPartHeadAndHP.Find("group0/head" + (2 - offsetIndex)).gameObject, GameMonster.TEAM.ROLE, roleMonsterList[0]);
        _headRenderList.Add(headRole);

        if (roleMonsterList.Count > 1)
        {
            headRole = new HeadRender();
            headRole.initUI(1, mPartHeadAndHP.Find("group0/head" + (1 - offsetIndex)).gameObject, GameMonster.TEAM.ROLE, roleMonsterList[1]);
            _headRenderList.Add(headRole);
        }

        if (roleMonsterList.Count > 2)
        {
            headRole = new HeadRender();
            headRole.initUI(2, mPartHeadAndHP.Find("group0/head0").gameObject, GameMonster.TEAM.ROLE, roleMonsterList[2]);
            _headRenderList.Add(headRole);
        }

        // Hides the unused slots: with 2 monsters only head2 is hidden, with 1 monster head1 and
        // head2.
        for (int i = roleMonsterList.Count; i < 3; i++)
        {
            mPartHeadAndHP.Find("group0/head" + i).gameObject.SetActive(false);
        }

        if (roleMonsterList.Count < 3)
        {
            RectTransform rect = mPartHeadAndHP.Find("group0/bg") as RectTransform;
            // Shrinks the background to the used share plus 20 units of padding: a 300-wide bg
            // with 2 monsters becomes 300*2/3+20 = 220.
            rect.sizeDelta = new Vector2(rect.sizeDelta.x * roleMonsterList.Count / 3f + 20, rect.sizeDelta.y);
        }

        ///pvp monster from server
        if (GameData.getInst().battleStatus.currentTeam.teamType == 2)
        {
            // Only the first list is used and indices 0 to 2 are read, so it needs at least three
            // entries.
            var monsterList = GameData.getInst().battleStatus.pvpOpponent.monsterList[0];

            headRole = new HeadRender();
            headRole.initUI(0, mPartHeadAndHP.Find("group1/head0").gameObject, GameMonster.TEAM.MONSTER, monsterList[0].typeId);
            _headRenderList.Add(headRole);

            headRole = new HeadRender();
            headRole.initUI(1, mPartHeadAndHP.Find("group1/head1").gameObject, GameMonster.TEAM.MONSTER, monsterList[1].typeId);
            _headRenderList.Add(headRole);

            headRole = new HeadRender();
            headRole.initUI(2, mPartHeadAndHP.Find("group1/head2").gameObject, GameMonster.TEAM.MONSTER, monsterList[2].typeId);
            _headRenderList.Add(headRole);
        }
        else
        {
            mGroup1.gameObject.SetActive(false);
        }

        _skillRenderLastAttacked.initUI(-1, mLastAttackedMonster.Find("head").gameObject, GameMonster.TEAM.MONSTER, -1);
        mLastAttackedMonster.gameObject.SetActive(false);

        mDebug.gameObject.SetActive(false);
        mTimeLeft.raycastTarget = false;
    }

    void updateView() {
        // The timer shows only while time remains and isGBL is set; the wave number is 1-based, so
        // index 0 reads as wave 1.
        if (GameCore.inst.timeLeft > 0 && GameCore.inst.isGBL)
        {
			mTimeLeft.text = "time left : " + (int)(GameCore.inst.timeLeft) + "  wave:" + (_gameCore.currentWaveIndex + 1);
        }
        else {
            mTimeLeft.text = string.Empty;
        }

        for (int i = 0; i < _headRenderList.Count; i++) {
            _headRenderList[i].update();
        }
    }

    public void showHint(GameMonster monster, ConfigSkill configSkill)
    {
        //ban all skill play
        if (_gameCore.bossComing)
        {
            return;
        }

        SkillRender skillRender = null;
        // Takes the first renderer whose team matches; OnStarted adds one for ROLE and one for
        // MONSTER.
        for (int i = 0; i < _skillRenderList.Count; i++)
        {
            if (_skillRenderList[i].team == monster.team)
            {
                skillRender = _skillRenderList[i];
                break;
            }
        }

        if (skillRender != null)
        {
            // The banner starts 100 units to the left for the player's side or to the right for
            // the enemy, then slides back to its stored x in 0.2 s.
            if (monster.team == GameMonster.TEAM.ROLE)
            {
                skillRender.render.transform.localPosition = skillRender.oldPostion + Vector3.left * 100f;
            }
            else
            {
                skillRender.render.transform.localPosition = skillRender.oldPostion + Vector3.right * 100f;
            }

            skillRender.render.transform.DOLocalMoveX(skillRender.oldPostion.x, 0.2f, false);

            skillRender.render.SetActive(true);
            // Resetting the timer restarts the two-second display when a hint is already showing.
            skillRender.hintTime = 0;

            //spirit
            if (monster is GameSpirit)
            {
                GameSpirit gameSpirit = monster as GameSpirit;

                skillRender.hintText.GetComponent<Text>().text = LangManager.inst.getText("SKILL_NAME_SPIRIT_" + gameSpirit.spiritBean.id);

                string iconName = "";
                iconName = IconMgr.getIconNameByID(gameSpirit.spiritBean.id);

                IconMgr.setIconInImage(skillRender.icon.GetComponent<Image>(), iconName);
            }
            else
            {
                skillRender.hintText.GetComponent<Text>().text = LangManager.inst.getText("SKILL_NAME_" + configSkill.id);

                // Builds a large icon name from the text after the first underscore: an icon named
                // mon_12 gives icon_b_12. If that resource is absent, the plain icon is used.
                int index = monster.bean.configMonster.icon.IndexOf("_");
                string iconEnd = monster.bean.configMonster.icon.Substring(index + 1, monster.bean.configMonster.icon.Length - index - 1);

                string skillResourceName = "icon_b_" + iconEnd;

                if (!ResManager.instance.contain(skillResourceName))
                {
                    skillResourceName = monster.bean.configMonster.icon;
                }

                IconMgr.setIconInImage(skillRender.icon.GetComponent<Image>(), skillResourceName);
            }
        }
    }

    public void setLastAttackEnemy(GameMonster gameMonster) { 
        _lastAttackedMonster = gameMonster;
    }

    public void updateLeader() { 
        for (int i = 0; i < _headRenderList.Count; i++) {
            _headRenderList[i].updateLeader();
        }
    }

	public void onRespawn()
	{
		for (int i = 0; i < _headRenderList.Count; i++)
		{
			// Rebinds each head to whatever getGameMonster now returns for its type id and team,
			// then refreshes its leader mark and display.
			_headRenderList[i].gameMonster = _gameCore.getGameMonster(_headRenderList[i].typeID, _headRenderList[i].team);
			_headRenderList[i].updateLeader();
			_headRenderList[i].update();
		}
	}

    private void updateSkillHint() { 
        for (int i = 0; i < _skillRenderList.Count; i++) {
            var skillRender = _skillRenderList[i];

            if (skillRender.render.activeSelf)
            {
                skillRender.hintTime += Time.deltaTime;
                // Hints close after more than 2 seconds of accumulated frame time. They close at
                // once when a boss is coming or the panel is faded out.
                if (skillRender.hintTime > 2f || _gameCore.bossComing || isHide)
                {
                    skillRender.hintTime = 0;
                    skillRender.render.SetActive(false);
                }
            }

        }
    }

    private void updateLastAttacked() {
        // A dead target is dropped and the method returns, leaving the panel as it was this frame;
        // the next frame hides it.
        if (_lastAttackedMonster != null && _lastAttackedMonster.isDead)
        {
            _lastAttackedMonster = null;
            return;
        }

        if (_lastAttackedMonster != null)
        {
            mLastAttackedMonster.gameObject.SetActive(true);
            _skillRenderLastAttacked.setLastAttackMonster(_lastAttackedMonster);
            _skillRenderLastAttacked.update();
        }
        else {
            mLastAttackedMonster.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Runs once per frame in this order: timer and heads, then hint timeouts, then the
    /// last-attacked panel.
    /// </summary>
    private void Update()
    {
        updateView();

        updateSkillHint();

        updateLastAttacked();
    }
}
