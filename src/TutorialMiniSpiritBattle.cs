/// <summary>
/// Registers a repeatable two-part tutorial inside a battle. When the block bottom UI opens and
/// cantriggerSpiritBattleIntro passes, the battle and block drops pause for an intro line, and a
/// click resumes them. Later, a SPIRITBATTLE_READY event, gated on cantriggerSpiritBattleUse,
/// pauses play again for a second line. Closing all popups then resumes play and ends the script.
/// </summary>
public class TutorialMiniSpiritBattle : TutorialScript
{
    public TutorialMiniSpiritBattle()
        : base(32, true) //可重復進行
    {
    }

    protected override void loadScript()
    {
        string scriptName = "miniSpiritBattle";

        addStepAction(scriptName + 1, true);
        triggerGameEvent((int)EventId.OPEN_POPUP, typeof(UINormalBlockBottom).FullName);
        condition(this.isNotRunning());
        condition(this.cantriggerSpiritBattleIntro());

        executor(setScriptRunning(true));
        executor(npcSay("npc_quest", "TUTORIAL_MINI_SPIRIT_BATTLE_0", true));
        executor(forceButton("nan"));
        executor(saveStep());
        // The battle and block drops are paused together here and resumed together in the next
        // step, so changing one pause call means changing its partner as well.
        executor(pauseBattle(true));
        executor(pauseDropBlock(true));
        addStepAction(scriptName + 2, false);
        condition(matchLastStep());
        triggerGameEventId(EventId.PLAYER_CLICK_FACESCRIPT_UI);
        executor(npcHide());
        executor(pauseBattle(false));
        executor(pauseDropBlock(false));
        executor(forceButton(BtnName.NONE));

        addStepAction(scriptName + 3, false);
        condition(matchLastStep());
        // This step needs both the chain from the intro step and cantriggerSpiritBattleUse, so the
        // second line waits for a spirit battle to be ready.
        condition(this.cantriggerSpiritBattleUse());
        triggerGameEventId(EventId.SPIRITBATTLE_READY);

        executor(npcSay("npc_quest", "TUTORIAL_MINI_SPIRIT_BATTLE_1", false));
        executor(pauseBattle(true));
        executor(pauseDropBlock(true));
        addStepAction(scriptName + 4, false);
        condition(matchLastStep());
        // This step waits for PLAYER_CLICK_ALLPOPUPOUT rather than the dialogue click the other
        // steps use.
        triggerGameEventId(EventId.PLAYER_CLICK_ALLPOPUPOUT);
        executor(pauseBattle(false));
        executor(pauseDropBlock(false));
        executor(npcHide());
  
        executor(setScriptRunning(false));
    }
}
