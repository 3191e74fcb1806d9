/// <summary>
/// Registers a repeatable tutorial that unlocks the farm when the main scene is showing, no popup
/// is open and cantriggerFarm passes. An NPC introduces the farm and points the player at the farm
/// button, then explains the farm popup and forces its start button. A closing line ends the
/// script. Each step after the first waits on the previous one through matchLastStep plus a single
/// click or popup event.
/// </summary>
public class TutorialMiniFarm : TutorialScript
{
    public TutorialMiniFarm()
        : base(2, true) //可重復進行
    {
    }

    protected override void loadScript()
    {
        string scriptName = "miniFarm";

        //left king unlock farm
        addStepAction(scriptName + 1, true);


        triggerGameEvent((int)EventId.OPEN_POPUP, typeof(UIMainScene).FullName);
        triggerGameEventId(EventId.MAJOR_POPUP);
        condition(this.isNotRunning());
        condition(this.hasNoPopUp());
        // The id checked here, 2, is the same id passed to base, so this entry cannot fire again
        // once that step is recorded as done.
        condition(not(isStepDone(2, true)));
        condition(hasUI<UIMainScene>());
        condition(cantriggerFarm());
            
        executor(setScriptRunning(true));
        executor(npcSay("npc_quest", "TUTORIAL_MINI_UNLOCK_FARM_0", true));
        executor(forceButton("nan"));
        executor(saveStep());
        addStepAction(scriptName + 2, false);
        condition(matchLastStep());
       triggerGameEventId((int)EventId.PLAYER_CLICK_FACESCRIPT_UI);
        executor(npcHide());
        // The forced target is a collider name, while the arrow points at BtnName.MAINMENU.FARM.
        executor(forceButton("_main_menu_farm_collide_"));
        executor(showArrow(BtnName.MAINMENU.FARM, Direction.DOWN));

        addStepAction(scriptName + 3, false);
        triggerGameEvent((int)EventId.OPEN_POPUP, typeof(UINormalFarm).FullName);
        condition(matchLastStep());
        executor(npcSay("npc_quest", "TUTORIAL_MINI_UNLOCK_FARM_1", true));
        executor(clearArrow());

        addStepAction(scriptName + 4, false);
        triggerGameEventId((int)EventId.PLAYER_CLICK_FACESCRIPT_UI);
        condition(matchLastStep());
        executor(npcHide());
        // "_ui_farm_start_" + 900 yields "_ui_farm_start_900", and the next step matches that same
        // string on BTN_PRESSED.
        executor(forceButton("_ui_farm_start_" + 900, true, true));

        addStepAction(scriptName + 5, false);
        triggerGameEvent((int)EventId.BTN_PRESSED, "_ui_farm_start_" + 900);
        condition(matchLastStep());

        executor(clearArrow());
        executor(npcSay("npc_quest", "TUTORIAL_MINI_UNLOCK_FARM_2", true));

        // Concatenating "end" names the closing step "miniFarmend". This step resets the forced
        // button and clears the running flag.
        addStepAction(scriptName + "end", false);
        condition(matchLastStep());
        triggerGameEventId((int)EventId.PLAYER_CLICK_FACESCRIPT_UI);

        executor(clearArrow());
        executor(npcHide());
        executor(forceButton(BtnName.NONE));
        executor(setScriptRunning(false));
    }    
}
