/// <summary>
/// Registers, for one spirit id, a repeatable tutorial that shows that spirit's own dialogue on the
/// block screen and then opens its reward panel. The constructor stores the spirit id first. It
/// registers the steps only when the given tutorial id is not yet done, reading that state from
/// GameUser.inst.modelTutorial.
/// </summary>
public class TutorialMiniSpiritReward : TutorialScript
{
    private int _spiritId;
    public TutorialMiniSpiritReward(int id, int spiritId)
        : base(id, true) //可重復進行
    {
        // This must be set before loadScript2 runs, because loadScript2 builds the step names, the
        // icon and the text key from it.
        _spiritId = spiritId;
        if (!GameUser.inst.modelTutorial.isStepDone(id, true))
        {
            loadScript2();
        }
    }

    protected  void loadScript2()
    {
        // For spiritId 12, the prefix is "miniSpiritReward12", so step 1 becomes
        // "miniSpiritReward121" and the line key becomes "TUTORIAL_SPIRIT_REWARD_12".
        string scriptName = "miniSpiritReward" + _spiritId;

        addStepAction(scriptName + 1, true);
        triggerGameEventId(EventId.PLAYER_BLOCKLIST_CONTROL);
        condition(hasUI<UINormalBlockBottom>());
        condition(isNotRunning());
        condition(cantriggerSpiritReward(_spiritId));
        condition(isStepDone(6, false));   //做完battlequest之後

        executor(setScriptRunning(true));
        // Clicks stay blocked until 2000, when the spirit's line also appears.
        executor(setBGClickable(false));
        executor(setBGClickable(true), 2000);
        executor(npcSay(IconMgr.getIconNameByID(_spiritId), "TUTORIAL_SPIRIT_REWARD_" + _spiritId, true, 0, _spiritId, true), 2000);
        executor(forceButton("nan"));
        executor(saveStep());

        addStepAction(scriptName + 2, false);
        condition(matchLastStep());
        triggerGameEventId(EventId.PLAYER_CLICK_FACESCRIPT_UI);

        executor(npcHide());
        executor(showSpiritRewardPanel(_spiritId));
        executor(forceButton(BtnName.NONE));
        executor(setScriptRunning(false));
    }

  
}
