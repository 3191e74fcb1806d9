/*
 * Exposes a skill's weapon config. Most properties read straight through to the stored
 * PropertySpecials, while initFromProperty parses its text fields once into buff, skill, damage
 * and combo types, target types and number lists. getGameBuff then turns up to three buff slots
 * into GameBuff objects. initFromProperty must run before any property is read.
 */
using UnityEngine;
using System.Collections.Generic;
using PB;

public class ConfigSkill
{
	public const int SLOT_NORMAL = 0;
	public const int SLOT_SKILL = 1;
	public const int SLOT_SPECIAL = 2;
	public const int SLOT_PASSIVE = 3;
	public const int SLOT_AURA = 4;
    public const int SLOT_EX1 = 5;

	public enum DMG_TYPE
	{
		DMG,
		HEAL,
		HEAL_BY_DPH,
		DUMMY,
		/// <summary>
		/// PHYSICAL has the same value as DMG, so the two compare equal.
		/// </summary>
		PHYSICAL = DMG,
	}

	public enum SKILL_TYPE
	{
		BULLET,
		TRAP,
		SUMMON,
		/// <summary>
		/// NORMAL shares BULLET's value.
		/// </summary>
		NORMAL = BULLET
	}

	private PropertySpecials _propertyWeapon;

	public DMG_TYPE dmgType;
	public SKILL_TYPE skillType;
	public ConfigSkill()
	{
	}
	
	// weaponId, bulletId
	public int id
	{
		get{ return _propertyWeapon.id;}
	}
	
	public string bulletPrefab
	{
		get{ return _propertyWeapon.bulletAsset;}
	}
	
	public string trapAsset
	{
		get{ return _propertyWeapon.trapAsset;}
	}
	
	public float trapLiftTime
	{
		get{ return _propertyWeapon.trapLiftTime;}
	}
	
	public string effect
	{
		get{ return _propertyWeapon.effect;}
	}
	
	public string effect2
	{
		get{ return _propertyWeapon.effect2;}
	}
	
	public float dmgRate
	{
		get{ return _propertyWeapon.dmgRate;}
	}
	
	public float bulletSpeed
	{
		get{ return _propertyWeapon.bulletSpeed;}
	}
	
	// number of attack for one pose
	public int attackTimes
	{
		get{ return _propertyWeapon.attackTimes;}
	}
	
	/// <summary>
	/// Set only by initFromProperty and separate from attackTimes, which reads the per-pose count
	/// straight from config.
	/// </summary>
	public List<int> attackTotalTimes{get;private set;}
	
	public float attackTimeSpace
	{
		get{ return _propertyWeapon.attackTimeSpace;}
	}
	
	public string name
	{
		get; private set;
	}
	
	public string iconName
	{
		get; private set;
	}

    public bool showHint
    {
        get { return _propertyWeapon.showHint; }
    }

    public float splashRange
	{
		get; private set;
	}
	
	public string icon
	{
		get; private set;
	}

    public float shakeTime
    {
        get { return _propertyWeapon.shakeTime; }
    }

	// first buff
	public BuffItem.BUFF_TYPE buffType
	{
		get; private set;
	}
	
	public float buffDuration
	{
		get{ return _propertyWeapon.statusDuration;}
	}
	
	public string buffImpact
	{
		get{ return _propertyWeapon.statusImpact;}
	}
	
    // second buff
	public BuffItem.BUFF_TYPE buffType2
	{
		get; private set;
	}
	
	public float buffDuration2
	{
		get{ return _propertyWeapon.statusDuration2;}
	}
	
	public string buffImpact2
	{
		get{ return _propertyWeapon.statusImpact2;}
	}
	
	// third buff
	public BuffItem.BUFF_TYPE buffType3
	{
		get; private set;
	}
	
	public float buffDuration3
	{
		get{ return _propertyWeapon.statusDuration3;}
	}
	
	public string buffImpact3
	{
		get{ return _propertyWeapon.statusImpact3;}
	}
	
	public float applyTime
	{
		get{return _propertyWeapon.applyTime;}
	}
	
	public float endTime
	{
		get{return _propertyWeapon.endTime;}
	}
	
	public float blackTime
	{
		get{return _propertyWeapon.blackTime;}
	}
	
	public string anim
	{
		get{return _propertyWeapon.anim;}
	}
	
	public string startEffect
	{
		get{return _propertyWeapon.startEffect;}
	}
	
	public float range
	{
		get{return _propertyWeapon.range;}
	}
	
	public float trapSpeed
	{
		get{return _propertyWeapon.trapSpeed;}
	}
	
	public float animSpeed
    {
		get{ return  _propertyWeapon.animSpeed;}
	}
	
	public List<float> effectTime
	{
		get; private set;
	}
	
	public List<float> effectTime2
	{
		get; private set;
	}
	
	public string hitEffect
	{
		get{return _propertyWeapon.hitEffect;}
	}

	public float heal
	{
		get{return _propertyWeapon.heal;}
	}
	
	public float suck
	{
		get{return _propertyWeapon.suck;}
	}

	public float softDead
	{
		get{ return _propertyWeapon.bulletSoftDead;}
	}

	public List<GameMonster.TARGET_TYPE> targetTypeList
	{
		get; private set;
	}
	
	public GameMonster.COMBO_TYPE comboType
	{
		get; private set;
	}
	
	public List<float> comboImprove
	{
		get; private set;
	}

	public bool isTransmit ()
	{
		return _propertyWeapon.isTransmit;
	}

	public List<GameBuff> getGameBuff()
	{
		List<GameBuff> listResult = new List<GameBuff>();	
		// The slots are checked in order first, second, third, and each is added only when its
		// type is not NONE, so the result holds zero to three buffs.
		if ( buffType != BuffItem.BUFF_TYPE.NONE )
		{
			GameBuff gameBuff = GameBuffFactory.createGameBuff( buffType, buffDuration, buffImpact );
			listResult.Add( gameBuff );
		}
		
		if ( buffType2 != BuffItem.BUFF_TYPE.NONE )
		{
			GameBuff gameBuff = GameBuffFactory.createGameBuff( buffType2, buffDuration2, buffImpact2 );
			listResult.Add( gameBuff );
		}
		
		if ( buffType3 != BuffItem.BUFF_TYPE.NONE )
		{
			GameBuff gameBuff = GameBuffFactory.createGameBuff( buffType3, buffDuration3, buffImpact3 );
			listResult.Add( gameBuff );
		}
		
		return listResult;
	}
	
	public void initFromProperty( PropertySpecials propertyWeapon )
	{
		_propertyWeapon = propertyWeapon;
		// name is built from id, so _propertyWeapon must be assigned before this line.
		name = "bullet" + id;
		iconName = _propertyWeapon.name;
		// Each of the three status fields is mapped separately; a NONE result turns that buff slot
		// off in getGameBuff.
		buffType = GoogleDocConstant.getBuffType( _propertyWeapon.statusChange );

		buffType2 = GoogleDocConstant.getBuffType( _propertyWeapon.statusChange2 );

		buffType3 = GoogleDocConstant.getBuffType( _propertyWeapon.statusChange3 );
		
		// The type text decides whether the skill is a bullet, trap or summon.
		skillType = GoogleDocConstant.getSkillType( _propertyWeapon.type );
		
		// The target text is split into a list, and each entry is mapped to a target type in the
		// same order.
		List<string> listtt = Helper.parseStringListFromString( _propertyWeapon.target, "ERROR" );
		targetTypeList = new List<GameMonster.TARGET_TYPE>();
		for ( int i = 0; i < listtt.Count; ++i )
		{
			targetTypeList.Add( GoogleDocConstant.getTargetType( listtt[i] ) );
		}

		comboType = GoogleDocConstant.getComboType( _propertyWeapon.combo );
		
		dmgType = GoogleDocConstant.getDmgType( _propertyWeapon.dmgType );
		
		// The parsers get different fallbacks: 1.0 for combo improvement, 0.0 for the effect times
		// and 0 for attack totals.
		comboImprove = Helper.parseListFromString( _propertyWeapon.comboImprove, 1.0f );
		
		effectTime = Helper.parseListFromString( _propertyWeapon.effectTime, 0.0f );
		
		effectTime2 = Helper.parseListFromString( _propertyWeapon.effectTime2, 0.0f );

		attackTotalTimes = Helper.parseIntListFromString (_propertyWeapon.attackTimesTotal, 0);
	}
		
	// end--------------
}
