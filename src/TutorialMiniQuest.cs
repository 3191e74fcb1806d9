/// <summary>
/// Registers a tutorial that opens the quest screen from the main scene when no popup is open and
/// cantriggerQuest is true. An NPC line plays and the quest button is forced. The UINormalQuest
/// popup gets a daily-quest line, and then the achievement tab is forced. Pressing the tab shows an
/// achievement line, and the closing step, "miniQuestend", resets the forced button, the arrow and
/// the running flag.
/// </summary>
public class TutorialMiniQuest : TutorialScript
{
    public TutorialMiniQuest()
        : base(TutorialCollectId_MiniMap.RABBIT_UNLOCK_QUEST, true) 
    {
    }

    protected override void loadScript()
    {
        string scriptName = "miniQuest";

        addStepAction(scriptName + 1, true);
        triggerGameEvent((int)EventId.OPEN_POPUP, typeof(UIMainScene).FullName);
        triggerGameEventId(EventId.MAJOR_POPUP);
        condition(isNotRunning());
        condition(hasNoPopUp());
        condition(hasUI<UIMainScene>());        
        condition(cantriggerQuest());

        executor(setScriptRunning(true));
        executor(npcSay("npc_quest", "TUTORIAL_MINI_UNLOCK_QUEST", true));
        executor(forceButton("nan"));
        executor(saveStep());

        addStepAction(scriptName + 2, false);
        condition(matchLastStep());
        triggerGameEventId(EventId.PLAYER_CLICK_FACESCRIPT_UI);

        executor(npcHide());
        executor(forceButton(BtnName.MAINMENU.QUEST, true, true));

        addStepAction(scriptName + 3, false);
        condition(matchLastStep());
        // This step waits for the quest popup to open rather than for a button event, so it
        // advances only once UINormalQuest is actually showing.
        triggerGameEvent((int)EventId.OPEN_POPUP, typeof(UINormalQuest).FullName);
        executor(npcSay("npc_quest", "TUTORIAL_MINI_UNLOCK_QUEST_DAILY", true));
        executor(clearArrow());

        addStepAction(scriptName + 4, false);
        condition(matchLastStep());
        triggerGameEventId(EventId.PLAYER_CLICK_FACESCRIPT_UI);

        executor(npcHide());
        executor(forceButton(BtnName.QUEST.TAB_ACHIEVEMENT, true, true));

        addStepAction(scriptName + 5, false);
        condition(matchLastStep());
        // The payload names the achievement tab, so only a press on that tab advances this step.
        triggerGameEvent((int)EventId.BTN_PRESSED, BtnName.QUEST.TAB_ACHIEVEMENT);
        executor(npcSay("npc_quest", "TUTORIAL_MINI_UNLOCK_QUEST_ACHIEVEMENT", true));

        // Concatenating "end" gives "miniQuestend", matching the naming of the farm tutorial's
        // closing step.
        addStepAction(scriptName + "end", false);
        condition(matchLastStep());
        triggerGameEventId(EventId.PLAYER_CLICK_FACESCRIPT_UI);
        executor(npcHide());

        executor(forceButton(BtnName.NONE));
        executor(clearArrow());
        executor(setScriptRunning(false));
    }
}
