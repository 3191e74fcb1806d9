using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using VALRARIX;
using Xunit;

// Quests, friends, settings and the tutorial, driven from the main menu the way a player taps them.
[Collection("Engine")]
public class SocialTests
{
    const string Menu = TestGame.MainScene + "/ComMainMenuButton(Clone)/";
    static string TextAt(string path) => GameObject.Find(path).GetComponent<Text>().text;
    static void Dump() => System.IO.File.AppendAllText("/tmp/social/show.txt", Host.Program.Show() + "\n=====\n");

    // user.json's daily quest 401 (3 campaign battles, counter 103 at 3) is done: its row offers the claim, the
    // claim sends FinishQuest and pays the quest's 300 gold.
    [Fact]
    public void QuestsListTheDailyQuestsAndClaimingOneSendsFinishQuest()
    {
        using var game = new TestGame();
        game.BootToMainMenu();
        TestGame.Tap(Menu + "questBtn");
        EngineLoop.Run(0.2f);
        Dump();
        const string Row = "UI/Normal/UINormalQuest(Clone)/contents/rightContainer/entryMask/entryContainer/ComQuestItem(Clone)";
        Assert.Equal("Fight 3 battles", TextAt(Row + "/targetTxt"));
        Assert.Equal("0/2", TextAt("UI/Normal/UINormalQuest(Clone)/contents/rightContainer/statusContainer/progressTxt"));
        TestGame.Tap(Row + "/collectBtn");
        EngineLoop.Run(0.5f);
        Dump();
        Assert.Contains((int)RpcType.FinishQuest, game.Server.ReceivedRpcTypes);
        Assert.True(GameUser.inst.modelQuest.dailyQuestList[0].isRewarded());
        Assert.Equal(12800, GameUser.inst.property.getCount((int)ItemID.GOLD));
    }
}
