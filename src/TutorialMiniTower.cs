/// <summary>
/// Registers a tutorial that unlocks the tower from the main scene when no popup is open and
/// cantriggerTower is true. An NPC line plays and the challenge button is forced. On the instance
/// map, an arrow points at the tower entry. Once UINormalTower opens, a second line plays, and a
/// final click resets the forced button, the arrow and the running flag. The steps mirror the PVP
/// tutorial but use tower targets.
/// </summary>
public class TutorialMiniTower : TutorialScript
{
    public TutorialMiniTower()
        : base(TutorialCollectId_MiniMap.RABBIT_UNLOCK_TOWER, true)
    {

    }

    protected override void loadScript()
    {
        string scriptName = "miniTower";

        //captain unlock tower
        addStepAction(scriptName + 1, true);
        triggerGameEvent((int)EventId.OPEN_POPUP, typeof(UIMainScene).FullName);
        triggerGameEventId(EventId.MAJOR_POPUP);
        condition(isNotRunning());
        condition(hasNoPopUp());
        condition(hasUI<UIMainScene>());        
        condition(cantriggerTower());

        executor(setScriptRunning(true));
        executor(npcSay("npc_quest", "TUTORIAL_MINI_UNLOCK_TOWER_0", true));
        executor(forceButton("nan"));
        executor(saveStep());

        addStepAction(scriptName + 2, false);
        condition(matchLastStep());
        triggerGameEventId(EventId.PLAYER_CLICK_FACESCRIPT_UI);

        executor(npcHide());
        executor(forceButton(BtnName.MAINMENU.CHALLENGE, true, true));

        addStepAction(scriptName + 3, false);
        condition(matchLastStep());
        triggerGameEvent((int)EventId.OPEN_POPUP, typeof(UINormalInstanceMap).FullName);
        executor(forceButton(BtnName.MAP.TOWER));
        // The third argument, -130, differs from the -110 that the PVP tutorial uses for its entry
        // on the same map.
        executor(showArrow(BtnName.MAP.TOWER, Direction.DOWN, -130));

        addStepAction(scriptName + 4, false);
        condition(matchLastStep());
        triggerGameEvent((int)EventId.OPEN_POPUP, typeof(UINormalTower).FullName);

        executor(npcSay("npc_quest", "TUTORIAL_MINI_UNLOCK_TOWER_1", true));
        // The arrow from the map step is cleared once the tower popup is open, while "nan" is
        // forced for the dialogue.
        executor(forceButton("nan"));
        executor(clearArrow());

        addStepAction(scriptName + 5, false);
        condition(matchLastStep());
        triggerGameEventId(EventId.PLAYER_CLICK_FACESCRIPT_UI);   
        executor(npcHide());

        executor(forceButton(BtnName.NONE));
        executor(clearArrow());
        // The running flag is cleared last, as in the other scripts, so gates that check
        // isNotRunning open only after this tutorial ends.
        executor(setScriptRunning(false));
    }
}
