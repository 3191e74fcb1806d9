/*
 * Ties one skill slot of a monster to its spell config, which init looks up by id in the shared
 * pool. The skill's level can then rise one step at a time, and each step sends an upgrade
 * command.
 */
using UnityEngine;
using PB;

public class BeanSkill  {

	public ConfigSkill configSkill{get;private set;}

	public BeanMonster monster{get;private set;}
	
	public int id
	{
		get{ return configSkill.id;}
	}

	public int monsterId
	{
        get { return monster.typeId; }
	}
	
	public int slot{ get;private set;}
	
	// 技能等级, 不能大于 怪物的级数
	public int level {get;private set;}
	
	public float skillDmgRate{get; private set;}

	public BeanSkill()
	{
	}

	public void init( BeanMonster monster, int id, int slot, int level )
	{
		this.monster    = monster;
		this.slot       = slot;
		this.level      = level;
		
		if ( !GamePropertyPool.inst.beanData.configSpellMap.ContainsKey( id ) )
		{
			Debug.Log( id );
		}

		this.configSkill   = GamePropertyPool.inst.beanData.configSpellMap[id];
		this.skillDmgRate  = configSkill.dmgRate;
	}
	
	// 技能等级 升级
	public bool isMaxLevel()
	{
		return level >= BeanGameProperty.maxSkillLevel;
	}
	
	public bool isLimitMaxLevel()
	{
		return level >= monster.level;
	}

	public void levelUp()
	{
		// Both caps must hold: the global skill maximum and the monster's own level. For example,
		// a level-4 skill on a level-4 monster does not rise.
		if( !isMaxLevel() && !isLimitMaxLevel() )
		{
			level += 1;
			RpcCommandUpgradeSkill skill = new RpcCommandUpgradeSkill( monsterId, slot );
			skill.execute();
		}
	}
	
}
