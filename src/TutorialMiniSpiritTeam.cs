/// <summary>
/// Registers a tutorial that runs when the pre-battle popup opens. An NPC line plays while the team
/// spirit is removed and progress is saved. Then the spirit button is forced, and pressing the
/// given spirit list item clears the arrow, the running flag and the forced button.
/// </summary>
public class TutorialMiniSpiritTeam:TutorialScript
{

    public TutorialMiniSpiritTeam()
        : base(16, true)
    {
    }

    protected override void loadScript()
    {
        string scriptName = "miniSpiritTeam";

        addStepAction(scriptName + 1, true);
        triggerGameEvent((int)EventId.OPEN_POPUP, typeof(UIPopupPreBattle).FullName);

        condition(isNotRunning());
        condition(cantriggerSpiritTeam());

        executor(setScriptRunning(true));
        executor(npcSay("npc_quest", "TUTORIAL_MINI_SET_SPIRIT", true));
        executor(forceButton("nan"));
        // removeTeamSpirit runs in the same entry step as the first line, before the player is led
        // to the spirit button.
        executor(removeTeamSpirit());
        executor(saveStep());

        addStepAction(scriptName + 2, false);
        condition(matchLastStep());
        triggerGameEventId(EventId.PLAYER_CLICK_FACESCRIPT_UI);

        executor(npcHide());
        executor(forceButton(BtnName.PREBATTLE.SPIRIT, true, true));

        addStepAction(scriptName + 3, false);
        condition(matchLastStep());
        triggerGameEvent((int)EventId.BTN_PRESSED, BtnName.PREBATTLE.SPIRIT);

        executor(forceButton(BtnName.SPIRIT.LIST_ITEM+872, true, true));

        addStepAction(scriptName + 4, false);
        condition(matchLastStep());
        // The trigger payload is the same concatenated name that the previous step forced, so only
        // that list item advances the script.
        triggerGameEvent((int)EventId.BTN_PRESSED, BtnName.SPIRIT.LIST_ITEM + 872);
        executor(clearArrow());
        executor(setScriptRunning(false));
        executor(forceButton(BtnName.NONE));
    }
}
