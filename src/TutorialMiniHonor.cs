/// <summary>
/// Registers a repeatable tutorial that leads from the main scene into the shop. An NPC line plays
/// and the shop button is forced. Inside the shop, a second line plays and a press on
/// BtnName.SHOP.ITEM + 4 is forced. That press hides the shop overlay, the NPC and the arrow, and
/// ends the script.
/// </summary>
public class TutorialMiniHonor : TutorialScript
{
    public TutorialMiniHonor()
        : base(TutorialCollectId_MiniMap.RABBIT_UNLOCK_HONOURPOINT, true) //可重復進行
    {

    }
    protected override void loadScript()
    {
        string scriptName = "miniHonor";

        //left pawn warrior father unlock honor point
        addStepAction(scriptName + 1, true);


        triggerGameEvent((int)EventId.OPEN_POPUP, typeof(UIMainScene).FullName);
        triggerGameEventId(EventId.MAJOR_POPUP);
        condition(isNotRunning());
        condition(hasNoPopUp());
        condition(hasUI<UIMainScene>());
        condition(cantriggerHonor());

        executor(setScriptRunning(true));
        executor(npcSay("npc_shop", "TUTORIAL_MINI_HONOR_BUY_0", true));
        executor(forceButton("nan"));
        executor(saveStep());
        // The shop index is set in the entry step, before the shop button is forced, so it is
        // already in place when the UINormalShop popup opens two steps later.
        executor(setShopIndex(0));

        addStepAction(scriptName + 2, false);
        condition(matchLastStep());
        triggerGameEventId(EventId.PLAYER_CLICK_FACESCRIPT_UI);

        executor(npcHide());
        executor(forceButton(BtnName.MAINMENU.SHOP, true, true));

        addStepAction(scriptName + 3, false);
        condition(matchLastStep());
        triggerGameEvent((int)EventId.OPEN_POPUP, typeof(UINormalShop).FullName);
        // The shop overlay, the dialogue and the forced item button all share the 500 delay, so
        // they appear together after the popup opens; only clearArrow runs at once.
        executor(showShop(true, -500), 500);
        executor(clearArrow());         
        executor(npcSay("", "TUTORIAL_MINI_HONOR_BUY_1", true), 500);
        executor(forceButton(BtnName.SHOP.ITEM + 4, true, true), 500);

        addStepAction(scriptName + 4, false);
        condition(matchLastStep());
        // The payload names the same item button that the previous step forced, so only that press
        // ends the script.
        triggerGameEvent((int)EventId.BTN_PRESSED, BtnName.SHOP.ITEM + 4);
        executor(forceButton(BtnName.NONE));
        executor(showShop(false));
        executor(npcHide());
        executor(clearArrow());
        executor(setScriptRunning(false));
    }
}
