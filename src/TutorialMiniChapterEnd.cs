/*
 * Adds a short end-of-battle dialog pair for one chapter and mission, but only when isPushed()
 * finds a nonzero mission state. The first step fires on EVENT_END_BATTLE_BEGIN while in that
 * mission and once Step_battle2 is done. It pauses the end battle, locks buttons and shows an npc
 * dialog, then a leader dialog. The end step resumes the end battle after 1000, releases buttons
 * and clears the running flag.
 */
using System.Xml.Serialization;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class TutorialMiniChapterEnd : TutorialScript
{
    private int _chapterId;
    private int _missionId;
    public TutorialMiniChapterEnd(int chapterId, int missionId)
        : base(0, true)
    {
        _chapterId = chapterId;
        _missionId = missionId;
        // The fields are set before isPushed() because it reads them. loadScript2 is not the
        // loadScript override, so these steps exist only when this check passes in the
        // constructor.
        if (isPushed())
            loadScript2();

    }
    public override bool isPushed()
    {
        return !(GameUser.inst.modelCampaign.getMissionState(_chapterId,_missionId,1) == 0);
    }
    protected void loadScript2()
    {
        // For chapter 2, mission 5 the prefix is "miniEndBattle2_5", so the step ids become
        // "miniEndBattle2_51", "miniEndBattle2_52" and "miniEndBattle2_5end". The dialog keys are
        // "TUTORIAL_END_CHAPTER_2" and "TUTORIAL_END_CHAPTER_2_1".
        string prefix = "miniEndBattle" + _chapterId + "_" + _missionId;
        addStepAction(prefix + 1, true);
        triggerGameEventId(EventEx.EVENT_END_BATTLE_BEGIN);
        condition(isInPveMission(_chapterId, _missionId, 1));
        condition(isNotRunning());
        condition(isStepDone (TutorialStep.Step_battle2));
        executor(pauseEndBattle(true), 0);
        executor(setScriptRunning(true), 0);
        executor(setBGClickable(false), 0);
        executor(setBGClickable(true), 2600);
        executor(npcSay("npc_jiangjun", "TUTORIAL_END_CHAPTER_" + _chapterId, true, 0,0,false,false,true), 2600);
        executor(forceButton(FORCE_NAN, true), 0);
        addStepAction(prefix + 2, false);
        condition(matchLastStep());
        triggerGameEventId(EventEx.EVENT_DIALOG_HIDE);
        executor(npcHide(), 0);
        executor(leaderSay("TUTORIAL_END_CHAPTER_" + _chapterId + "_1", true), 500);

        addStepAction(prefix + "end", false);
        condition(matchLastStep());
        triggerGameEventId(EventEx.EVENT_DIALOG_HIDE);
        executor(npcHide(), 0);
        executor(pauseEndBattle(false), 1000);
        executor(forceButton(), 0);

        executor(setScriptRunning(false), 0);
    }
}
