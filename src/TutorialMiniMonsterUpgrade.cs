/// <summary>
/// Registers a repeatable tutorial that teaches feeding and powering up a monster. It starts on the
/// block screen during the mission checked by isInPveMission, on either a block-list event or the
/// defeat result popup. It then sends the player home, into the monster list and onto one monster's
/// detail view, through a run of NPC lines. The upgrade and feed buttons come next, then a back
/// press, then the power-up popup. Each later step chains on the previous one through
/// matchLastStep, and several steps block background clicks for a delay before the next line.
/// </summary>
public class TutorialMiniMonsterUpgrade: TutorialScript
{
    public TutorialMiniMonsterUpgrade()
        : base(1024, true) //可重復進行
    {

    }

    /// <summary>
    /// All steps share the prefix "miniMonsterUpgrade"; doubles such as 6.1 are appended by
    /// concatenation, giving names like "miniMonsterUpgrade6.1".
    /// </summary>
    protected override void loadScript()
    {
        ///TUTORIAL_MINI_MONSTER_UPGRADE教學劇情
        string scriptName = "miniMonsterUpgrade";

        addStepAction(scriptName + 1, true);
        // Either a block-list control event or the UIBattleResultDefeat popup opening can fire
        // this entry step, but both still need the block screen UI, no running script and the
        // mission check.
        triggerGameEventId(EventId.PLAYER_BLOCKLIST_CONTROL);
        triggerGameEvent((int)EventId.OPEN_POPUP, typeof(UIBattleResultDefeat).FullName);
        condition(hasUI<UINormalBlockBottom>());
        condition(isNotRunning());
        condition(isInPveMission(1, 2, -999));
        executor(setScriptRunning(true));
        executor(npcSay("npc_quest", "TUTORIAL_20", true));
        executor(forceButton("nan"));
        executor(saveStep());

        addStepAction(scriptName + 2, false);
        condition(matchLastStep());
        triggerGameEventId(EventId.PLAYER_CLICK_FACESCRIPT_UI);
        executor(npcHide());
        executor(forceButton(BtnName.BATTLE.HOME, true, true));

        addStepAction(scriptName + 3, false);
        condition(matchLastStep());
        // The step waits for the UIMainScene popup rather than the home button press, so it
        // advances only once the main scene has opened.
        triggerGameEvent((int)EventId.OPEN_POPUP, typeof(UIMainScene).FullName);

        executor(forceButton(BtnName.MAINSCENE.BGBLOCKBOTTOM_1, true, true));

        addStepAction(scriptName + 4, false);
        condition(matchLastStep());
        triggerGameEvent(EventId.OPEN_POPUP, typeof(UINormalMonsterList).FullName);

        executor(forceButton(BtnName.MONSTER.M_TYPID + 3635, true, true));

        addStepAction(scriptName + 5, false);
        condition(matchLastStep());
        // This waits for any BTN_PRESSED without a payload, unlike the steps that name a specific
        // button, so the press on the forced monster entry advances it.
        triggerGameEventId(EventId.BTN_PRESSED);

        executor(forceButton(BtnName.MONSTER.BTN_DETAIL_BG, true, true));

        addStepAction(scriptName + 6, false);
        condition(matchLastStep());
        triggerGameEvent(EventId.OPEN_POPUP, typeof(UIMonsterDetail).FullName);
        executor(npcSay("npc_quest", "TUTORIAL_21", true));

        // Steps 6.1 through 6.5 each show one line and advance on a dialogue click. Their keys run
        // TUTORIAL_22, 17, 18, 19 and 23, so the lines play in step order, not key order.
        addStepAction(scriptName + 6.1, false);
        condition(matchLastStep());
        triggerGameEventId(EventId.PLAYER_CLICK_FACESCRIPT_UI);
        executor(npcSay("npc_quest", "TUTORIAL_22", true));

        addStepAction(scriptName + 6.2, false);
        condition(matchLastStep());
        triggerGameEventId(EventId.PLAYER_CLICK_FACESCRIPT_UI);
        executor(npcSay("npc_quest", "TUTORIAL_17", true));

        addStepAction(scriptName + 6.3, false);
        condition(matchLastStep());
        triggerGameEventId(EventId.PLAYER_CLICK_FACESCRIPT_UI);
        executor(npcSay("npc_quest", "TUTORIAL_18", true));

        addStepAction(scriptName + 6.4, false);
        condition(matchLastStep());
        triggerGameEventId(EventId.PLAYER_CLICK_FACESCRIPT_UI);
        executor(npcSay("npc_quest", "TUTORIAL_19", true));

        addStepAction(scriptName + 6.5, false);
        condition(matchLastStep());
        triggerGameEventId(EventId.PLAYER_CLICK_FACESCRIPT_UI);
        executor(npcSay("npc_quest", "TUTORIAL_23", true));

        addStepAction(scriptName + 7, false);
        condition(matchLastStep());
        triggerGameEventId(EventId.PLAYER_CLICK_FACESCRIPT_UI);
        executor(npcHide());
        executor(forceButton(BtnName.MONSTERDETAIL.MONSTERDETAILS_UPGRADE, true, true));

        addStepAction(scriptName + 8, false);
        condition(matchLastStep());
        triggerGameEventId(EventId.BTN_PRESSED);
        executor(forceButton(BtnName.MONSTERDETAIL.MONSTERDETAILS_FEED, true, true));

        addStepAction(scriptName + 9, false);
        condition(matchLastStep());
        triggerGameEventId(EventId.BTN_PRESSED);
        executor(forceButton(BtnName.FEED.USE_FEED + 2000, true, true));

        addStepAction(scriptName + 9.1, false);
        condition(matchLastStep());
        triggerGameEventId(EventId.BTN_PRESSED);
        executor(clearArrow());

        // Background clicks are turned off at once and back on at 2000, the same delay as the next
        // line, so the player cannot tap ahead during the pause after feeding.
        executor(setBGClickable(false));
        executor(setBGClickable(true), 2000);
        executor(npcSay("npc_quest", "TUTORIAL_24", true), 2000);

        addStepAction(scriptName + 10, false);
        condition(matchLastStep());
        triggerGameEventId(EventId.PLAYER_CLICK_FACESCRIPT_UI);
        executor(npcHide());
        executor(forceButton(BtnName.MAINMENU.MONSTER_BACK));
        executor(showArrow(BtnName.MAINMENU.MONSTER_BACK, Direction.LEFT));

        addStepAction(scriptName + 11, false);
        condition(matchLastStep());
        triggerGameEventId(EventId.BTN_PRESSED);

        // Both executors use a 500 delay, so the power-up button is forced and the line appears
        // together after the back press.
        executor(forceButton(BtnName.MONSTERDETAIL.MONSTERDETAILS_POWERUP, true, true), 500);
        executor(npcSay("npc_quest", "TUTORIAL_25", false), 500);

        addStepAction(scriptName + 12, false);
        condition(matchLastStep());
        triggerGameEvent((int)EventId.OPEN_POPUP, typeof(UIMonsterPowerup).FullName);

        executor(npcHide());
        executor(clearArrow());
        executor(forceButton(BtnName.POWERUP.M_TYPID + 3041));
        executor(showArrow(BtnName.POWERUP.M_TYPID + 3041, Direction.DOWN));

        addStepAction(scriptName + 13, false);
        condition(matchLastStep());
        triggerGameEventId(EventId.BTN_PRESSED);

        executor(forceButton(BtnName.POWERUP.POWERUP_CONFIRM));
        executor(showArrow(BtnName.POWERUP.POWERUP_CONFIRM, Direction.DOWN));

        addStepAction(scriptName + 14, false);
        condition(matchLastStep());
        triggerGameEvent(EventId.BTN_PRESSED, BtnName.POWERUP.POWERUP_CONFIRM);

        executor(forceButton(BtnName.POWERUP.DEFALUT));
        executor(showArrow(BtnName.POWERUP.DEFALUT, Direction.DOWN));

        addStepAction(scriptName + 15, false);
        condition(matchLastStep());
        triggerGameEvent(EventId.BTN_PRESSED, BtnName.POWERUP.DEFALUT);

        executor(setBGClickable(false));
        // The background is re-enabled and the line appears at the same 6000 mark after the
        // DEFALUT press, which is the longest wait in this script.
        executor(setBGClickable(true), 6000);
        executor(npcSay("npc_quest", "TUTORIAL_26", true), 6000);

        addStepAction(scriptName + 15.1, false);
        condition(matchLastStep());
        triggerGameEventId(EventId.PLAYER_CLICK_FACESCRIPT_UI);

        executor(forceButton(BtnName.POWERUP.POWERUP_ANIM_OK));
        executor(showArrow(BtnName.POWERUP.POWERUP_ANIM_OK, Direction.DOWN));
        executor(npcHide());

        // The step after 15.1 is named 17, and there is no 16; only the matchLastStep chain links
        // the two.
        addStepAction(scriptName + 17, false);
        condition(matchLastStep());
        triggerGameEvent(EventId.BTN_PRESSED, BtnName.POWERUP.POWERUP_ANIM_OK);

        executor(clearArrow());
        executor(setBGClickable(false));
        executor(setBGClickable(true), 500);
        executor(npcSay("npc_quest", "TUTORIAL_27", true), 500);

        // The closing step resets the forced button, hides the NPC and clears the running flag,
        // which the entry step's isNotRunning check depends on.
        addStepAction(scriptName + 18, false);
        condition(matchLastStep());
        triggerGameEventId(EventId.PLAYER_CLICK_FACESCRIPT_UI);
        executor(forceButton(BtnName.NONE));
        executor(npcHide());
        executor(setScriptRunning(false));
    }
    
}
