/// <summary>
/// Registers a repeatable tutorial that introduces the mailbox once the main scene is showing with
/// no popup, cantriggerMail passes and step 6 is done. An NPC speaks, then the mail button is
/// forced with a left-pointing arrow. The opened UIMailBox gets a second line. A final click hides
/// the NPC and clears the running flag and the forced button.
/// </summary>
public class TutorialMiniMail : TutorialScript
{
    public TutorialMiniMail()
        : base(TutorialCollectId_MiniMap.RABBIT_UNLOCK_MAIL, true) //可重復進行
    {
    }
    protected override void loadScript()
    {
        string scriptName = "miniMail";

        //animal unlock mail
        addStepAction(scriptName + 1, true);


        triggerGameEvent((int)EventId.OPEN_POPUP, typeof(UIMainScene).FullName);
        triggerGameEventId(EventId.MAJOR_POPUP);
        condition(isNotRunning());
        condition(hasNoPopUp());
        condition(hasUI<UIMainScene>());
        condition(cantriggerMail());
        condition(isStepDone(6, false));

        executor(setScriptRunning(true));
        executor(npcSay("npc_quest", "TUTORIAL_MINI_MAIL_0",true));
        executor(forceButton("nan"));
        executor(saveStep());

        addStepAction(scriptName + 2, false);
        condition(matchLastStep());
        triggerGameEventId(EventId.PLAYER_CLICK_FACESCRIPT_UI);

        executor(npcHide());
        executor(forceButton(BtnName.MAINMENU.MAIL));
        executor(showArrow(BtnName.MAINMENU.MAIL, Direction.LEFT));

        addStepAction(scriptName + 3, false);
        condition(matchLastStep());
        // This step advances on the UIMailBox popup opening, not on the button press itself, so
        // the arrow is cleared only after the mailbox is actually showing.
        triggerGameEvent((int)EventId.OPEN_POPUP, typeof(UIMailBox).FullName);
        executor(clearArrow());
        executor(npcSay("npc_quest", "TUTORIAL_MINI_MAIL_1", true));

        addStepAction(scriptName + 4, false);
        condition(matchLastStep());
        triggerGameEventId(EventId.PLAYER_CLICK_FACESCRIPT_UI);
        executor(npcHide());

        executor(setScriptRunning(false));
        executor(forceButton(BtnName.NONE));
    }
}
