using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The rank-up screen colours a monster's name and tier in its tier colour (getTierColor with its default alpha),
// and a skill's "dot" status gives the damage over time buff (BUFF_TYPE.DD_CHANGE_DIR is DOT).
[Collection("Engine")]
public class ExistingTests
{
    // The rank-up screen of a monster of the player logged in the README's way.
    [Fact]
    public void RankScreenShowsTheMonstersNameInItsTierColour()
    {
        using var game = new TestGame();
        game.BootToMainMenu();
        BeanMonster monster = GameUser.inst.modelMonster.getMonster(1);
        GameData.getInst().currentBeanMonster = monster;
        ViewMgr.Open<UIMonsterRank>(null, true);
        EngineLoop.Step();

        Color tier = ComMonsterCard.getTierColor(monster.configMonster.tier, 1f);
        Transform left = ViewMgr.Get<UIMonsterRank>().transform.Find("contents/leftContainer");
        Assert.Equal(tier, left.Find("nameLabel").GetComponent<Text>().color);
        Assert.Equal(tier, left.Find("tierLabel").GetComponent<Text>().color);
    }

    // A skill row whose status change is "dot" hurts over time: GameBuffFactory's DD_CHANGE_DIR branch.
    [Fact]
    public void DotStatusOfASkillGivesTheDamageOverTimeBuff()
    {
        var skill = new ConfigSkill();
        skill.initFromProperty(new PB.PropertySpecials { id = 4001, name = "skill_4001", type = "bullet", dmgType = "DMG",
            target = "ENEMY_FRONT", statusChange = "dot", statusDuration = 2f, statusImpact = "0.5" });

        GameBuff buff = Assert.Single(skill.getGameBuff());
        Assert.IsType<GameBuffDot>(buff);
        Assert.Equal(BuffItem.BUFF_TYPE.DOT, buff.buffType);
        Assert.Equal(2f, buff.buffDuration);
        Assert.IsType<GameBuffDot>(buff.clone());
    }
}
