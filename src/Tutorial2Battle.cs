/*
 * Guides the first hands-on battle once the battle is prepared: it sets tutorial mask bits 0x2 and
 * 1, pauses drops and shows the first dialog. Step 2.2 is started through dispatchStepDone and
 * triggerByStepDone rather than a game event. After that, each combo step locks buttons with
 * FORCE_NAN, clears the arrow and briefly resumes the battle. It then drops Monster_main blocks,
 * points an arrow at one and unlocks buttons until the next combo. It ends by clearing both mask
 * bits, saving the step and changing to the gameMainMenu scene.
 */
using System.Xml.Serialization;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Tutorial2Battle : TutorialScript
{
    public Tutorial2Battle()
        : base(TutorialStep.Step_battle1, false)
    {

    }
    protected override void loadScript()
    {
        string prefix = "battle";
        addStepAction(prefix + 1, true);
        triggerGameEvent(EventEx.EVENT_BATTLE_AFTER_PREPARED, typeof(UINormalBlockBottom).FullName);
        condition(isNotRunning());
        executor(setScriptRunning(true), 0);
        executor(setTutorialMask(0x2), 0);
        executor(setTutorialMask(1), 0);
        executor(npcSay("npc_quest", "TUTORIAL_2", false), 1000);
        executor(pauseDropBlock(true), 0);
        executor(pauseBattle(true), 4500);

        //when dispatch step done, we are going to drop next block; 
        executor(dispatchStepDone(), 5000);

        executor(forceButton(FORCE_NAN, true), 0);
        // Ids with fractions, such as prefix + 2.2f, become strings like "battle2.2" through float
        // formatting.
        addStepAction(prefix + 2.2f, false);
        condition(matchLastStep());
        triggerByStepDone();
        executor(dropBlock(TutorialStep.Monster_main, false, 1), 0);
        // Arrow targets are built by concatenation, so index 0 gives "_battle_block_0". Later
        // steps point at indices 1, 4 and 5.
        executor(showArrow("_battle_block_" + 0, 1, 0), 100);
        executor(forceButton(), 100); //unlimit touch.
        executor(npcSay("npc_quest", "TUTORIAL_3", false), 0);
        addStepAction(prefix + 2.3f, false);
        condition(matchLastStep());
        triggerGameEventId(EventEx.EVENT_BATTLE_AFTER_COMBO);
        executor(forceButton(FORCE_NAN, true), 0); //uncontrolable touch

        executor(clearArrow(), 0);
        executor(pauseBattle(false), 0);
        // The battle runs for 2500 after the combo and then pauses. At that same moment three
        // blocks drop and the arrow and button unlock appear; the dialog follows at 2600.
        executor(pauseBattle(true), 2500);
        executor(dropBlock(TutorialStep.Monster_main, false, 3), 2500);
        executor(showArrow("_battle_block_" + 1, 1, 0), 2500);
        executor(forceButton(), 2500);
        executor(npcSay("npc_quest", "TUTORIAL_4", false), 2600);
        addStepAction(prefix + 2.5f, false);
        condition(matchLastStep());
        triggerGameEventId(EventEx.EVENT_BATTLE_AFTER_COMBO);
        executor(forceButton(FORCE_NAN, true), 0);
        executor(setBGClickable(false), 0);
        executor(clearArrow(), 0);
        executor(pauseBattle(false), 0);
        executor(pauseBattle(true), 2000);
        executor(npcSay("npc_quest", "TUTORIAL_5", true), 2000);
        // The target ends with the value of Monster_main, giving "_battle_ui_sp_bg_3635".
        executor(showArrow("_battle_ui_sp_bg_" + TutorialStep.Monster_main, 1, 0), 2000);
        executor(setBGClickable(true), 2000);

        addStepAction(prefix + 2.7f, false);
        condition(matchLastStep());
        triggerGameEventId(EventEx.EVENT_DIALOG_HIDE);
        executor(npcSay("npc_quest", "TUTORIAL_6", false), 0);
        executor(forceButton(), 0);
        executor(dropBlock(TutorialStep.Monster_main, false, 1), 0);
        executor(showArrow("_battle_block_" + 4, 1, 0), 0);
        addStepAction(prefix + 2.8f, false);
        condition(matchLastStep());
        triggerGameEventId(EventEx.EVENT_BATTLE_AFTER_COMBO);
        executor(forceButton(FORCE_NAN, true), 0);
        executor(pauseBattle(false), 0);
        executor(pauseBattle(true), 2500);
        executor(clearArrow(), 0);
        executor(showArrow("_battle_block_" + 5, 1, 0), 2500);
        executor(npcSay("npc_quest", "TUTORIAL_7", false), 2500);
        executor(forceButton(), 2500);
        addStepAction(prefix + 2.9f, false);
        condition(matchLastStep());
        triggerGameEventId(EventEx.EVENT_BATTLE_AFTER_COMBO);

        executor(clearArrow(), 0);
        executor(pauseBattle(false), 0);
        // Mask bit 0x2 is cleared once the guided combos are over, while bit 1 stays set until the
        // last step.
        executor(clearTutorialMask(0x2), 0);
        executor(npcHide(), 0);
        addStepAction(prefix + 3, false);
        condition(matchLastStep());
        triggerGameEventId(10005);
        executor(setBGClickable(false), 0);
        executor(npcSay("npc_quest", "TUTORIAL_8", true), 2000);
        executor(setBGClickable(true), 2000);

        addStepAction(prefix + 4, false);
        condition(matchLastStep());
        executor(saveStep(), 0);
        triggerGameEventId(EventEx.EVENT_DIALOG_HIDE);
        executor(setScriptRunning(false), 0);
        

        executor(clearTutorialMask(1), 0);
        executor(changeScene("gameMainMenu"), 0);

    }

}
