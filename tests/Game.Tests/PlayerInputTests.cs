using System;
using System.Linq;
using UnityEngine;
using Xunit;

// What a player does at the host beyond a plain tap: a tab among same-named clones reached by its index and a dropdown's
// option (a typed name: TutorialTests; a landmark of the 3D home: MonstersTests' fuse at the rock; a victory screen
// that its animation's events finish: BattleTests' won campaign battle).
[Collection("Engine")]
public class PlayerInputTests : IDisposable
{
    const string Menu = TestGame.MainScene + "/ComMainMenuButton(Clone)/";
    const string List = "UI/Normal/UINormalMonsterList(Clone)";
    readonly TestGame _game = new TestGame();

    // The monster list remembers its team tab and order for the rest of the process (statics): the next test starts
    // with a fresh player's.
    public void Dispose()
    {
        _game.Dispose();
        const System.Reflection.BindingFlags Static = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static;
        typeof(UINormalMonsterList).GetField("_lastTeamTab", Static).SetValue(null, -1);
        typeof(UINormalMonsterList).GetField("_lastOrderIndex", Static).SetValue(null, 0);
    }

    void OpenMonsters()
    {
        _game.BootToMainMenu();
        TestGame.TapAndRun(Menu + "monsterBtn");
        Assert.True(EngineLoop.RunUntil(() => GameObject.Find(List) != null, 10f));
    }

    [Fact]
    public void TeamTabThreeIsTappedByItsIndexAndShowsThatTeam()
    {
        OpenMonsters();
        TestGame.TapAndRun(List + "/contents/leftBg/teamTabContainer/ComTabButtonTeam(Clone)[3]");

        var tabs = GameObject.Find(List + "/contents/leftBg/teamTabContainer").GetComponentsInChildren<ComTabButtonTeam>();
        Assert.Equal(new[] { false, false, true }, tabs.Select(t => t.selected));
        // Team 3 is empty in stubs/GameServer/user.json, so all ten monsters are listed beside it.
        Assert.Equal(10, TestGame.ListCards().Length);
    }

    // The list is sorted by rank at first (stars first); the dropdown's level option puts the one-star monster 6, raised to
    // level 10, first. The list is one row: user.json's monsters 4-6 without the new player's tutorial four (7-10).
    [Fact]
    public void TheOrderDropdownsLevelOptionSortsTheListByLevel()
    {
        _game.Server.EditUser = user => { user.monsters.Single(m => m.id == 6).level = 10; user.monsters.RemoveAll(m => m.id > 6); };
        OpenMonsters();
        Assert.Equal(6, TestGame.ListCards().Last().bean.id);
        const string Order = List + "/contents/rightBg/orderFilter";
        TestGame.TapAndRun(Order);
        TestGame.TapAndRun(Order + "/Dropdown List/Viewport/Content/Item 2: " + LangManager.inst.getText("MONSTER_ORDER_TYPE_LV"));

        Assert.Equal(6, TestGame.ListCards().First().bean.id);
        Assert.Null(GameObject.Find(Order + "/Dropdown List"));
    }
}
