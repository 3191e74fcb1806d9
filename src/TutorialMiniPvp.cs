/// <summary>
/// Registers a tutorial that unlocks PVP from the main scene when no popup is open and
/// cantriggerPvp is true. An NPC speaks and the challenge button is forced. On the instance map, an
/// arrow points at the PVP entry. Once UINormalPVP opens, a second line plays, and a final click
/// resets the forced button, the arrow and the running flag.
/// </summary>
public class TutorialMiniPvp : TutorialScript
{
    public TutorialMiniPvp()
        : base(TutorialCollectId_MiniMap.RABBIT_UNLOCK_PVP, true)
    {

    }

    protected override void loadScript()
    {
        string scriptName = "miniPvpBattle";

        //street maniac and princess unclok pvp
        addStepAction(scriptName + 1, true);
        triggerGameEvent((int)EventId.OPEN_POPUP, typeof(UIMainScene).FullName);
        triggerGameEventId(EventId.MAJOR_POPUP);
        condition(isNotRunning());
        condition(hasNoPopUp());
        condition(hasUI<UIMainScene>());        
        condition(cantriggerPvp());

        executor(setScriptRunning(true));
        executor(npcSay("npc_quest", "TUTORIAL_MINI_UNLOCK_PVP_0", true));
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
        executor(forceButton(BtnName.MAP.PVP));
        // The third showArrow argument here is -110; the tower tutorial passes -130 for its own
        // entry on the same map.
        executor(showArrow(BtnName.MAP.PVP, Direction.DOWN, -110));

        addStepAction(scriptName + 4, false);
        condition(matchLastStep());
        triggerGameEvent((int)EventId.OPEN_POPUP, typeof(UINormalPVP).FullName);

        executor(npcSay("npc_quest", "TUTORIAL_MINI_UNLOCK_PVP_1", true));
        // The PVP screen's line reuses the entry step's forceButton("nan") and clears the arrow
        // left over from the map step.
        executor(forceButton("nan"));
        executor(clearArrow());

        addStepAction(scriptName + 5, false);
        condition(matchLastStep());
        triggerGameEventId(EventId.PLAYER_CLICK_FACESCRIPT_UI);
        executor(npcHide());

        executor(forceButton(BtnName.NONE));
        executor(clearArrow());
        // Clearing the running flag last lets any script gated on isNotRunning start once this one
        // finishes.
        executor(setScriptRunning(false));
    }
}
