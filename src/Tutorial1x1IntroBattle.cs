/*
 * Runs the opening battle tutorial as a chain of steps. Each step starts with addStepAction (the
 * prefix plus a number) and is then given its triggers, conditions and delayed executors. The
 * first step fires when the battle reports it is prepared for UINormalBlockBottom and no script is
 * running. Every later step is gated by matchLastStep() and waits for a dialog close, a combo or
 * EVENT_UI_POP. Between dialogs the steps drive scripted drops, auto attack, pausing and
 * background clicks, then open the name pop-up, save the step and change to the gameRunning scene.
 */
using System.Xml.Serialization;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Tutorial1x1IntroBattle : TutorialScript
{
    public Tutorial1x1IntroBattle()
        : base(TutorialStep.Step_introBattle, false)
    {

    }
    protected override void loadScript()
    {
        // Step ids are the prefix joined to a number, so prefix + 1 gives "introBattle1" and
        // prefix + 12 gives "introBattle12". Fractional ids such as 1.5f are turned into text by
        // float-to-string conversion.
        string prefix = "introBattle";
        addStepAction(prefix + 1, true);
        triggerGameEvent(EventEx.EVENT_BATTLE_AFTER_PREPARED, typeof(UINormalBlockBottom).FullName);
        condition(isNotRunning());
        executor(setScriptRunning(true), 0);
        executor(setTutorialMask(1), 0);
        executor(setAutoAttack(true), 0);
        executor(setAutoAttackBlockCount(4), 0);
        // Block drops are paused here, so the blocks seen in step 1.5 come from its dropBlock
        // executors.
        executor(pauseDropBlock(true), 0);
        executor(forceButton(FORCE_NAN, true), 0);
        executor(setBGClickable(false), 0);
        executor(setMonsterExpandSize(TutorialStep.Monster_StoryBattleEnemy1, GameMonster.TEAM.MONSTER), 0);
        // Players 2 and 3 get a super skill for the scripted part of the battle. Step 9 makes the
        // same calls with false for both.
        executor(addSuperSkill(TutorialStep.Monster_StoryBattlePlayer2, true), 0);
        executor(addSuperSkill(TutorialStep.Monster_StoryBattlePlayer3, true), 0);
        // The background becomes clickable, the battle pauses and the first dialog opens together
        // at 2000, after all the setup calls at 0.
        executor(setBGClickable(true), 2000);
        executor(pauseBattle(true), 2000);
        executor(npcSay("npc_huonv", "TUTORIAL_PRE_0_0", true), 2000);

        addStepAction(prefix + 1.5f, false);
        condition(matchLastStep());
        triggerGameEventId(EventEx.EVENT_DIALOG_HIDE);
        executor(npcHide(), 0);
        executor(pauseBattle(false), 0);
        executor(setBGClickable(false), 0);
        // Nine single drops one second apart, at 200, 1200, up to 8200, come in threes for players
        // 1, 2 and 3. Then at 10000 there is one drop each for players 2 and 3 with the flag set
        // to true.
        executor(dropBlock(TutorialStep.Monster_StoryBattlePlayer1, false, 1), 200);
        executor(dropBlock(TutorialStep.Monster_StoryBattlePlayer1, false, 1), 200 + 1000);
        executor(dropBlock(TutorialStep.Monster_StoryBattlePlayer1, false, 1), 200 + 2000);
        executor(dropBlock(TutorialStep.Monster_StoryBattlePlayer2, false, 1), 200 + 3000);
        executor(dropBlock(TutorialStep.Monster_StoryBattlePlayer2, false, 1), 200 + 4000);
        executor(dropBlock(TutorialStep.Monster_StoryBattlePlayer2, false, 1), 200 + 5000);
        executor(dropBlock(TutorialStep.Monster_StoryBattlePlayer3, false, 1), 200 + 6000);
        executor(dropBlock(TutorialStep.Monster_StoryBattlePlayer3, false, 1), 200 + 7000);
        executor(dropBlock(TutorialStep.Monster_StoryBattlePlayer3, false, 1), 200 + 8000);
        executor(dropBlock(TutorialStep.Monster_StoryBattlePlayer2, true, 1), 10000);
        executor(dropBlock(TutorialStep.Monster_StoryBattlePlayer3, true, 1), 10000);

        // Steps 2, 3 and 4 each wait for one EVENT_BATTLE_AFTER_COMBO, so the dialog in step 4
        // comes only after the third combo following the scripted drops.
        addStepAction(prefix + 2, false);
        condition(matchLastStep());
        triggerGameEventId(EventEx.EVENT_BATTLE_AFTER_COMBO);
        addStepAction(prefix + 3, false);
        condition(matchLastStep());
        triggerGameEventId(EventEx.EVENT_BATTLE_AFTER_COMBO);
        // delay is read when each executor call is built, so reassigning it later does not change
        // values already passed. 3000 is used only by step 4's three delayed calls.
        int delay = 3000;
        addStepAction(prefix + 4, false);
        condition(matchLastStep());
        triggerGameEventId(EventEx.EVENT_BATTLE_AFTER_COMBO);
        // The auto attack block count alternates. It is 20 in steps 4 and 7, while a dialog is
        // pending, and 1 again after a 500 delay when steps 6 and 8 resume the battle.
        executor(setAutoAttackBlockCount(20), 0);
        executor(setBGClickable(true), delay);
        executor(npcSay("npc_huonv", "TUTORIAL_PRE_0", true), delay);
        executor(pauseBattle(true), delay);
        delay = 500;
        addStepAction(prefix + 5, false);
        condition(matchLastStep());
        triggerGameEventId(EventEx.EVENT_DIALOG_HIDE);
        executor(npcHide(), 0);
        // The background is made unclickable at 0 and clickable again at the same delay as the
        // next dialog. This pattern repeats in steps 8, 9 and 10.
        executor(setBGClickable(false), 0);
        executor(setBGClickable(true), delay);
        executor(npcSay("npc_longqi", "TUTORIAL_PRE_1", true), delay);

        addStepAction(prefix + 6, false);
        condition(matchLastStep());
        triggerGameEventId(EventEx.EVENT_DIALOG_HIDE);
        executor(pauseBattle(false), 0);
        executor(setAutoAttackBlockCount(1), 500);
        executor(npcHide(), 0);
        executor(setBGClickable(false), 0);
        delay = 5000;
        addStepAction(prefix + 7, false);
        condition(matchLastStep());
        triggerGameEventId(EventEx.EVENT_BATTLE_AFTER_COMBO);
        executor(setAutoAttackBlockCount(20), 0);
        executor(setBGClickable(true), delay);
        executor(npcSay("npc_shop", "TUTORIAL_PRE_2", true), delay);
        executor(pauseBattle(true), delay);
        delay = 8000;
        addStepAction(prefix + 8, false);
        condition(matchLastStep());
        triggerGameEventId(EventEx.EVENT_DIALOG_HIDE);
        executor(pauseBattle(false), 0);
        executor(setBGClickable(false), 0);
        executor(setBGClickable(true), delay);
        executor(setAutoAttackBlockCount(1), 500);
        executor(npcHide(), 0);
        // This is the only npcSay in this script with the extra arguments 0, 0, false, false,
        // true. TutorialMiniChapterEnd passes the same set.
        executor(npcSay("npc_jiangjun", "TUTORIAL_PRE_3", true, 0, 0, false, false, true), delay);
        executor(pauseBattle(true), delay);
        delay = 7000;
        addStepAction(prefix + 9, false);
        condition(matchLastStep());
        triggerGameEventId(EventEx.EVENT_DIALOG_HIDE);
        executor(npcHide(), 0);
        executor(pauseBattle(false), 0);
        executor(makeBossNB(), 0);
        executor(setBGClickable(false), 0);
        executor(setBGClickable(true), delay);
        // UIStoryBattle opens at 4000, three seconds before this step's dialog at delay 7000.
        executor(this.openUI<UIStoryBattle>(), 4000);
        executor(npcSay("npc_huonv", "TUTORIAL_PRE_4", true), delay);
        executor(addSuperSkill(TutorialStep.Monster_StoryBattlePlayer2, false), 0);
        executor(addSuperSkill(TutorialStep.Monster_StoryBattlePlayer3, false), 0);
        delay = 500;
        addStepAction(prefix + 10, false);
        condition(matchLastStep());
        triggerGameEventId(EventEx.EVENT_DIALOG_HIDE);
        executor(npcHide(), 0);
        executor(setBGClickable(false), 0);
        executor(setBGClickable(true), delay);
        executor(npcSay("npc_quest", "TUTORIAL_0", true), delay);

        addStepAction(prefix + 11, false);
        condition(matchLastStep());
        triggerGameEventId(EventEx.EVENT_DIALOG_HIDE);
        executor(npcHide(), 0);        
        // forceButton() with no arguments follows the FORCE_NAN lock set in step 1, which no step
        // between them changes.
        executor(this.openUI<UIPopUpSetPlayerName>(), 0);
        executor(forceButton(), 0);
        
        addStepAction(prefix + 12, false);
        condition(matchLastStep());
        // Step 12 waits for EVENT_UI_POP rather than a dialog close, and saveStep runs here,
        // before the final dialog.
        triggerGameEventId(EventEx.EVENT_UI_POP);
        executor(saveStep(), 0);
        executor(npcSay("npc_quest", "TUTORIAL_1", true), 0);

        
        addStepAction(prefix + 13, false);
        condition(matchLastStep());
        triggerGameEventId(EventEx.EVENT_DIALOG_HIDE);
        // Every script here starts with an isNotRunning() condition and sets the running flag, so
        // clearing it last lets another script's first step pass.
        executor(setScriptRunning(false), 0);
        executor(changeScene("gameRunning"), 0);
    }

}
