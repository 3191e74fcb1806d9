/*
 * Fills a pre-battle PVP popup when it opens: both players' names and medal scores, then three
 * monster cards per side. A card gets a leader mark when its id matches that side's leader. The
 * player's cards come from the current team's monster ids, and the opponent's come from the first
 * entry of its monster list.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIPopupPVPSwitchBattle : BaseUIPopupPVPSwitchBattleView, IBackground
{
    ComPVPPreBattle _demos;
    protected override void OnCreated()
    {
        base.OnCreated();
    }

    protected override void OnOpened()
    {
        base.OnOpened();
        _demos = ViewMgr.addComponentToContainer<ComPVPPreBattle>((Transform)null, null);

        mNameTxt.text = GameUser.inst.playerName;
        mMadelNum.text = GameUser.inst.modelLeaderBoard.score.ToString();

        mOpponentNameTxt.text = GameData.getInst().battleStatus.pvpOpponent.playerName;
        mOpponentMadelNum.text = GameData.getInst().battleStatus.pvpOpponent.score.ToString();

        this.SetBackgroundOverlay("monsterList_bg");

        // The team's leader id decides which of the three player cards shows the leader icon.
        int leaderId = GameData.getInst().battleStatus.currentTeam.leaderId;

        BeanBattleTeam team = GameData.getInst().battleStatus.currentTeam;

        // Needs at least three ids in monsterIdList; each id is looked up in the player's own
        // monster store.
        mSelfMonster1.setBeanMonster(GameUser.inst.modelMonster.getMonster(team.monsterIdList[0]), null);
        mSelfMonster2.setBeanMonster(GameUser.inst.modelMonster.getMonster(team.monsterIdList[1]), null);
        mSelfMonster3.setBeanMonster(GameUser.inst.modelMonster.getMonster(team.monsterIdList[2]), null);

        mSelfMonster1.leaderIcon.gameObject.SetActive(mSelfMonster1.bean.id == leaderId);
        mSelfMonster2.leaderIcon.gameObject.SetActive(mSelfMonster2.bean.id == leaderId);
        mSelfMonster3.leaderIcon.gameObject.SetActive(mSelfMonster3.bean.id == leaderId);

        // leaderId is reused for the opponent, so the player cards must be marked before this
        // line.
        leaderId = GameData.getInst().battleStatus.pvpOpponent.leaderId;
        BeanMonster opponentMonster1 = GameData.getInst().battleStatus.pvpOpponent.monsterList[0][0];

        mOpponentMonster1.setBeanMonster(opponentMonster1, null);
        // The new marker is hidden on the opponent's cards only.
        mOpponentMonster1.newIcon.gameObject.SetActive(false);
        mOpponentMonster1.leaderIcon.gameObject.SetActive(mOpponentMonster1.bean.id == leaderId);

        BeanMonster opponentMonster2 = GameData.getInst().battleStatus.pvpOpponent.monsterList[0][1];

        mOpponentMonster2.setBeanMonster(opponentMonster2, null);
        mOpponentMonster2.newIcon.gameObject.SetActive(false);
        mOpponentMonster2.leaderIcon.gameObject.SetActive(mOpponentMonster2.bean.id == leaderId);

        BeanMonster opponentMonster3 = GameData.getInst().battleStatus.pvpOpponent.monsterList[0][2];

        mOpponentMonster3.setBeanMonster(opponentMonster3, null);
        mOpponentMonster3.newIcon.gameObject.SetActive(false);
        mOpponentMonster3.leaderIcon.gameObject.SetActive(mOpponentMonster3.bean.id == leaderId);
    }

    protected override void OnButtonClick(GameObject go)
    {
    }

    protected override void OnStarted()
    {
    }

    void Update()
    {
    }
}
