/// <summary>
/// Registers a guided tutorial that leads the player to equip a jewel on a monster. It has two
/// entry steps: one fires when a block drop completes on the block screen, and one fires when the
/// shop UI is showing. Each entry marks the script running, shows an NPC line and saves progress.
/// Every later step is gated by matchLastStep and waits for one click, button or popup event. The
/// two paths meet at the monster list step, which accepts either branch's last step. The final step
/// clears the running flag and hides the NPC.
/// </summary>
public class TutorialMiniEquipJewel : TutorialScript
{
    public TutorialMiniEquipJewel()
        : base(1, true) //可重復進行
    {

    }
    protected override void loadScript()
    {
        string firstbattleid = "miniJewelBattle";
        // Step names are built by string concatenation, so this registers "miniJewelBattle1"; the
        // later steps reuse the same prefix so their names can be matched.
        addStepAction(firstbattleid + 1, true);
        triggerGameEventId(EventId.MAJOR_DROP_BLOCK_COMPLETE);
        condition(isStepDone(6, false)); //做完battlequest之後
        condition(not(isStepDone(1, true)));   //pvp劇情還沒做
        condition(isNotRunning());  //判斷是否為上一個教學結束 且現在在battle斷線重練狀況
        condition(hasUI<UINormalBlockBottom>());  //有block畫面
        executor(setScriptRunning(true));
        executor(npcSay("npc_quest", "TUTORIAL_MINI_JEWEL_1", true, -120), 1000);
        executor(forceButton("nan"));//強制可按
        executor(saveStep());   //儲存劇情狀態
        // Background clicks are turned off now and turned back on at 1100, just after the dialogue
        // scheduled at 1000, so an early tap cannot skip past the line.
        executor(setBGClickable(false));
        executor(setBGClickable(true), 1100);

        addStepAction(firstbattleid + 2, false);
        condition(matchLastStep());
        triggerGameEventId(EventId.PLAYER_CLICK_FACESCRIPT_UI);
        executor(npcHide());
        executor(forceButton(BtnName.MONSTER.BTN_BATTLERESULT_MONSTER));
        executor(showArrow(BtnName.MONSTER.BTN_BATTLERESULT_MONSTER, Direction.DOWN));

        string jewelshop = "miniJewelShop";
        addStepAction(jewelshop + 1, true);
        condition(isStepDone(6, false)); //做完battlequest之後
        condition(not(isStepDone(1, true)));   //pvp劇情還沒做
        condition(hasUI<UINormalShop>());
        condition(isNotRunning());  //判斷是否為上一個教學結束 且現在在battle斷線重練狀況
        executor(setScriptRunning(true));
        // Both registrations target FORCE_BLOCKSHOWEVENT and differ only in the payload string,
        // "5" or "6", produced by int.ToString.
        triggerGameEvent((int)EventId.FORCE_BLOCKSHOWEVENT, 5.ToString());//開放按鈕事件
        triggerGameEvent((int)EventId.FORCE_BLOCKSHOWEVENT, 6.ToString());//開放按鈕事件
        executor(npcSay("npc_quest", "TUTORIAL_MINI_JEWEL_0", true));
        executor(forceButton("nan"));//強制可按
        executor(saveStep());   //儲存劇情狀態

        addStepAction(jewelshop + 2, false);
        condition(matchLastStep());
        triggerGameEventId(EventId.PLAYER_CLICK_FACESCRIPT_UI);
        executor(npcHide());
        executor(forceButton(BtnName.MAINMENU.MONSTER_BACK));
        executor(showArrow(BtnName.MAINMENU.MONSTER_BACK, Direction.LEFT));

        addStepAction(jewelshop + 3, false);
        condition(matchLastStep());
        triggerGameEvent((int)EventId.BTN_PRESSED, BtnName.MAINMENU.MONSTER_BACK);
        executor(forceButton(BtnName.MAINSCENE.BGBLOCKBOTTOM_1));
        executor(showArrow(BtnName.MAINSCENE.BGBLOCKBOTTOM_1, Direction.DOWN));

        addStepAction(jewelshop + 4, false);
        // Unlike the other steps, this one accepts two predecessors, "miniJewelBattle2" or
        // "miniJewelShop3". That lets both the battle-result path and the shop path continue here
        // once the monster list popup opens.
        condition(matchLastStepIds(firstbattleid + 2, jewelshop + 3));
        triggerGameEvent(EventId.OPEN_POPUP, typeof(UINormalMonsterList).FullName);
        executor(forceMiniJewelButton());

        addStepAction(jewelshop + 5, false);
        condition(matchLastStep());
        triggerGameEventId(EventId.BTN_PRESSED);
        executor(forceButton(BtnName.DETAIL.BTN_DETAIL_BG));
        executor(showArrow(BtnName.DETAIL.BTN_DETAIL_BG, Direction.DOWN));

        // Appending the double 5.5 gives a name such as "miniJewelShop5.5". There is no step 6 and
        // the next step is 7, so the numbers only label steps, and the order comes from the
        // matchLastStep chain.
        addStepAction(jewelshop + 5.5, false);
        condition(matchLastStep());
        triggerGameEvent(EventId.BTN_PRESSED, BtnName.DETAIL.BTN_DETAIL_BG);
        executor(npcSay("npc_quest", "TUTORIAL_MINI_JEWEL_2", false));
        executor(forceButton(BtnName.MONSTERDETAIL.MONSTERDETAILS_EQUIP));
        executor(showArrow(BtnName.MONSTERDETAIL.MONSTERDETAILS_EQUIP, Direction.DOWN));

        addStepAction(jewelshop + 7, false);
        condition(matchLastStep());
        triggerGameEvent(EventId.BTN_PRESSED, BtnName.MONSTERDETAIL.MONSTERDETAILS_EQUIP);
        executor(npcHide());
        executor(forceButton(BtnName.EQUIPJEWEL.jewellist_equip + 1));
        executor(showArrow(BtnName.EQUIPJEWEL.jewellist_equip + 1, Direction.DOWN));

        addStepAction(jewelshop + 8, false);
        condition(matchLastStep());
        triggerGameEvent(EventId.BTN_PRESSED, BtnName.EQUIPJEWEL.jewellist_equip + 1);
        executor(npcSay("npc_quest", "TUTORIAL_MINI_JEWEL_3", true));
        // With no button forced and the arrow cleared, the player can advance only through the
        // dialogue click that the next step waits for.
        executor(forceButton(BtnName.NONE));
        executor(clearArrow());

        addStepAction(jewelshop + 9, false);
        condition(matchLastStep());
        //執行此帶台詞教學之前 左遊的UI要跳開
        triggerGameEventId(EventId.PLAYER_CLICK_FACESCRIPT_UI);
        executor(npcSay("npc_quest", "TUTORIAL_MINI_JEWEL_4", true));

        // Step 11 follows step 9 directly. This last step releases the running flag so other
        // tutorials gated on isNotRunning can start.
        addStepAction(jewelshop + 11, false);
        condition(matchLastStep());
        triggerGameEventId(EventId.PLAYER_CLICK_FACESCRIPT_UI);

        executor(setScriptRunning(false));
        executor(npcHide());
    }
}
