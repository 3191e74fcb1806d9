/*
 * Points the player to the dungeon when either the main scene pops up or EVENT_CAN_TRIGGER_DUNGEON
 * is raised. This happens only if no script runs, no pop-up is open, UIMainScene is present and
 * cantriggerDungeon() returns true. A dialog leads to the forced challenge button. Opening the
 * instance map arrows the dungeon entry, and the dungeon view shows a second dialog before buttons
 * are released.
 */
using System.Xml.Serialization;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class TutorialMiniDungeon : TutorialScript
{
    public TutorialMiniDungeon()
        : base(TutorialStep.Step_mini_dungeon, true)
    {

    }
    protected override void loadScript()
    {
        string prefix = "miniDungeon";
        addStepAction(prefix + 1, true);
        triggerGameEvent(EventEx.EVENT_UI_POP_DONE, typeof(UIMainScene).FullName);
        triggerGameEventId(EventEx.EVENT_CAN_TRIGGER_DUNGEON);
        condition(isNotRunning());
        condition(hasNoPopUp());
        condition(this.hasUI<UIMainScene>());
        condition(cantriggerDungeon());

        executor(setScriptRunning(true), 0);
        executor(npcSay("npc_quest", "TUTORIAL_MINI_UNLOCK_DUNGEON_0"), 0);
        executor(forceButton(FORCE_NAN, true), 0);
        // The step is saved here in the first step, before the player has reached the dungeon
        // screen.
        executor(saveStep(), 0);
        addStepAction(prefix + 2, false);
        condition(matchLastStep());
        triggerGameEventId(EventEx.EVENT_DIALOG_HIDE);
        executor(npcHide(), 0);

        executor(forceButton("_main_menu_challenge_", true, true), 0);

        addStepAction(prefix + 3, false);
        condition(matchLastStep());
        triggerGameEvent(EventEx.EVENT_UI_POP_DONE, typeof(UINormalInstanceMap).FullName);
        // Here forceButton gets only the target name, and the later clearArrow calls are passed no
        // delay argument.
        executor(forceButton("_ui_c_dungeon"), 0);
        executor(showArrow("_ui_c_dungeon", 1, -110), 0);

        addStepAction(prefix + 4, false);
        condition(matchLastStep());
        triggerGameEvent(EventEx.EVENT_UI_POP_DONE, typeof(UINormalDungeon).FullName);
        executor(npcSay("npc_quest", "TUTORIAL_MINI_UNLOCK_DUNGEON_1"), 0);
        executor(forceButton(FORCE_NAN, true), 0);
        executor(clearArrow());
        addStepAction(prefix + 5, false);
        condition(matchLastStep());
        triggerGameEventId(EventEx.EVENT_DIALOG_HIDE);
        executor(npcHide(), 0);
        executor(forceButton(), 0);
        executor(clearArrow());
        executor(setScriptRunning(false), 0);
    }
}
