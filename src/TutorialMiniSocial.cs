/// <summary>
/// Registers a repeatable tutorial for the social screen that starts from the main scene when no
/// popup is open and step 6 is done. An NPC line plays, then the social button is forced by its
/// collider name while the arrow sits on the menu button. UINormalSocial gets a second line. A last
/// click hides the NPC and clears the running flag and the forced button.
/// </summary>
public class TutorialMiniSocial : TutorialScript
{
    public TutorialMiniSocial()
        : base(TutorialCollectId_MiniMap.RABBIT_UNLOCK_SOCIAL, true) //可重復進行
    {

    }
    protected override void loadScript()
    {
        string scriptName = "miniSocial";

        //town girl unlock social
        addStepAction(scriptName + 1, true);


        triggerGameEvent((int)EventId.OPEN_POPUP, typeof(UIMainScene).FullName);
        triggerGameEventId(EventId.MAJOR_POPUP);
        condition(isNotRunning());
        condition(hasNoPopUp());
        condition(hasUI<UIMainScene>());
        // Unlike the other unlock tutorials here, no cantrigger check gates this entry. Only the
        // shared step 6 prerequisite and the screen, popup and running checks apply.
        condition(isStepDone(6, false));

        executor(setScriptRunning(true));
        executor(npcSay("npc_quest", "TUTORIAL_MINI_SOCIAL_0", true));
        executor(forceButton("nan"));
        executor(saveStep());

        addStepAction(scriptName + 2, false);
        condition(matchLastStep());
        triggerGameEventId(EventId.PLAYER_CLICK_FACESCRIPT_UI);

        executor(npcHide());
        executor(showArrow(BtnName.MAINMENU.SOCIAL, Direction.DOWN));
        executor(forceButton("_main_menu_social_collide_"));


        addStepAction(scriptName + 3, false);
        condition(matchLastStep());
        // Advancing on the UINormalSocial popup rather than the collider press means the arrow
        // stays until the screen has opened.
        triggerGameEvent((int)EventId.OPEN_POPUP, typeof(UINormalSocial).FullName);

        executor(clearArrow());         
        executor(npcSay("npc_quest", "TUTORIAL_MINI_SOCIAL_1", true));

        addStepAction(scriptName + 4, false);
        condition(matchLastStep());
        triggerGameEventId(EventId.PLAYER_CLICK_FACESCRIPT_UI);

        executor(npcHide());
        executor(setScriptRunning(false));
        executor(forceButton(BtnName.NONE));
    }
}
