using System.Collections.Generic;

/// <summary>
/// Another player's team as a battle opponent (arena and expedition), built from the server's
/// BeanOpponent: the monsters form the one enemy wave, monsterList[0].
/// </summary>
public class PvpOpponent
{
	public PvpOpponent(VALRARIX.BeanOpponent opponent)
	{
		uid = opponent.uid;
		playerName = opponent.playerName;
		level = opponent.level;
		score = opponent.score;
		leaderId = opponent.leaderId;
		aiTimePerBlock = 1f;
		if (opponent.spirit != null && opponent.spirit.typeId > 0)
		{
			beanSpirit = new BeanSpirit(opponent.spirit.typeId, opponent.spirit.level, true);
		}

		List<BeanMonster> team = new List<BeanMonster>();
		foreach (VALRARIX.BeanMonster monBean in opponent.team)
		{
			BeanMonster monster = new BeanMonster();
			monster.clearNew();
			// Another player's ids must not move the local id counter.
			monster.updateUniqueId = false;
			monster.initWithLevel(monBean.id, monBean.typeId, monBean.level, monBean.evolutionLevel, monBean.power, monBean.star, 0, 0f, 0f, 0f, 0f);
			team.Add(monster);
			if (monBean.id == leaderId)
			{
				leaderTypeId = monBean.typeId;
			}
		}
		monsterList = new List<List<BeanMonster>>();
		monsterList.Add(team);
	}

	public string uid { get; private set; }
	public string playerName { get; private set; }
	public int level { get; private set; }
	public int score { get; private set; }
	public int leaderId { get; private set; }
	public int leaderTypeId { get; private set; }
	public BeanSpirit beanSpirit { get; private set; }
	public List<List<BeanMonster>> monsterList { get; private set; }
	/// <summary>
	/// Seconds between the opponent's block taps (BlockAI).
	/// </summary>
	public float aiTimePerBlock { get; private set; }
}
