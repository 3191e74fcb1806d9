/*
 * Shows one dialog when the daily bonus window pops up while no script runs, and saves the step
 * right away in that first step. When the dialog closes it hides the speaker and clears the
 * running flag.
 */
using System.Xml.Serialization;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class TutorialMiniDailyBonus : TutorialScript
{
    public TutorialMiniDailyBonus()
        : base(TutorialStep.Step_mini_dailyBonus, true)
    {

    }
    protected override void loadScript()
    {
        string prefix = "miniDaily";
        addStepAction(prefix + 1, true);
        triggerGameEvent(EventEx.EVENT_UI_POP_DONE, typeof(UIDailyBonus).FullName);
        condition(isNotRunning());
        executor(setScriptRunning(true), 0);
        executor(npcSay("npc_quest", "TUTORIAL_MINI_DAILY_GIFT", true), 0);

        executor(saveStep(), 0);
        addStepAction(prefix + 2, false);
        condition(matchLastStep());
        triggerGameEventId(EventEx.EVENT_DIALOG_HIDE);



        executor(npcHide(), 0);
        executor(setScriptRunning(false), 0);
    }
}
