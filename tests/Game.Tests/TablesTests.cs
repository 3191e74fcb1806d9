using System;
using Xunit;

// The shipped tables and texts, as the game reads them from the data and lang bundles at boot (gameSwitch, through
// ResManager from the server stand-in's CDN), up to the login screen.
[Collection("Engine")]
public class TablesTests : IDisposable
{
    readonly TestGame _game = new TestGame();

    public TablesTests() => _game.BootToLogIn();

    public void Dispose() => _game.Dispose();

    [Fact]
    public void MonsterConfigHasTheAttackItsAttributesGive()
    {
        var beanData = GamePropertyPool.inst.beanData;
        ConfigMonster monster = beanData.configMonsterMap[3002];
        Assert.Equal(1, monster.tier);
        Assert.Equal("Fire", monster.monsterType);
        // Attack 40 at level 1 and 200 at level 40; a 3-star monster gets +40%.
        Assert.Equal(40, beanData.getMonsterDynamicProperty(monster.id, 1, monster.tier, 0).attack);
        Assert.Equal(280, beanData.getMonsterDynamicProperty(monster.id, 40, 3, 0).attack);
    }

    [Fact]
    public void PowerLevelAddsItsRateAndAMissingPowerRowThrows()
    {
        var beanData = GamePropertyPool.inst.beanData;
        // Power 2 reads the rate row 12 (+10%) on top of the 3-star +40%.
        Assert.Equal(300, beanData.getMonsterDynamicProperty(3002, 40, 3, 2).attack);
        Assert.Equal("no level for power:9", Assert.Throws<Exception>(() => beanData.getMonsterDynamicProperty(3002, 40, 3, 9)).Message);
    }

    [Fact]
    public void TextsFormatTheirArgumentsAndMarkMissingKeys()
    {
        Assert.Equal("Unlocks at level 12", LangManager.inst.getText("FARM_LOCK_DESC", 12));
        Assert.Equal("TID.NO_SUCH_TEXT", LangManager.inst.getText("NO_SUCH_TEXT"));
    }

    [Fact]
    public void ChineseTextsFallBackToEnglishWhereTheyHaveNone()
    {
        LangManager.inst.load(LangConfig.LangType.l_zh);
        try
        {
            Assert.Equal("确定", LangManager.inst.getText("BTN_OK"));
            Assert.Equal("Veteran", LangManager.inst.getText("ACHIEVEMENT_TITLE_1"));
        }
        finally { LangManager.inst.load(LangConfig.LangType.l_en); }
    }
}
