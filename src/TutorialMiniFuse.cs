/// <summary>
/// Registers a repeatable tutorial that introduces the fusion screen, starting from the main scene
/// with no popup once cantriggerFuse and step 6 pass. An NPC speaks, then the fuse button is forced
/// and marked with an arrow. The fusion popup gets a second line. The last click hides the NPC and
/// releases the running flag and the forced button.
/// </summary>
public class TutorialMiniFuse : TutorialScript
{
    public TutorialMiniFuse()
        : base(TutorialCollectId_MiniMap.RABBIT_UNLOCK_FUSION, true) //可重復進行
    {
        
    }
    protected override void loadScript()
    {
        string scriptName = "miniFuse";

        //right wizzard unlock fuse
        addStepAction(scriptName + 1, true);


        triggerGameEvent((int)EventId.OPEN_POPUP, typeof(UIMainScene).FullName);   
        triggerGameEventId(EventId.MAJOR_POPUP);
        condition(isNotRunning());
        condition(hasNoPopUp());
        condition(hasUI<UIMainScene>()); 
        condition(cantriggerFuse());
        // isStepDone(6, false) is the same prerequisite used by the mail, social, jewel and
        // spirit-reward tutorials, which ties all of them to one earlier step.
        condition(isStepDone(6, false));
        
        executor(setScriptRunning(true));
        executor(npcSay("npc_quest", "TUTORIAL_MINI_FUSE_0",true));
        executor(forceButton("nan"));
        executor(saveStep());
        addStepAction(scriptName + 2, false);
        condition(matchLastStep()); 
        triggerGameEventId(EventId.PLAYER_CLICK_FACESCRIPT_UI);

        executor(npcHide());
        executor(showArrow(BtnName.MAINMENU.FUSE, Direction.DOWN));
        // As in the farm tutorial, the arrow targets the menu button name while the forced target
        // is a separate collider name.
        executor(forceButton("_main_menu_fuse_collide_"));
        
        addStepAction(scriptName + 3, false);
        condition(matchLastStep());
        triggerGameEvent((int)EventId.OPEN_POPUP, typeof(UIMonsterFuse).FullName);
        executor(clearArrow());       
        executor(npcSay("npc_quest", "TUTORIAL_MINI_FUSE_1", true));

        addStepAction(scriptName + 4, false);
        condition(matchLastStep());
        triggerGameEventId(EventId.PLAYER_CLICK_FACESCRIPT_UI);
        executor(npcHide());
        // Clearing the running flag here lets other scripts gated on isNotRunning start.
        executor(setScriptRunning(false));
        executor(forceButton(BtnName.NONE));
    }
}
