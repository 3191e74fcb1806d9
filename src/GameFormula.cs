/*
 * Turns one skill use into a DamageInfo. Physical skills roll dodge, then apply defense, buffs,
 * combo ratio, element, crit, the global PvP rate and the summon rate. Heal types scale from the
 * caster's hpMax or from base damage. Every type records the skill, a clone of the SkillInfo and
 * the combo count.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameFormula
{
    private static Dictionary<string, float> _elementInfo;
	public static DamageInfo getDamage(GameObject me, GameObject target, SkillInfo skillInfo)
	{
		// Element modifiers are cached statically on the first call.
		if (_elementInfo == null)
		{
			_elementInfo = GamePropertyPool.inst.beanData.propertyElementModifierMap;
		}

		DamageInfo damageInfo 	= new DamageInfo();
		damageInfo.a 			= me.GetComponent<GameActorData>().gameMonster;
		damageInfo.b			= target.GetComponent<GameActorData>().gameMonster;

		BeanMonster a 			= damageInfo.a.bean;
		BeanMonster b 			= damageInfo.b.bean;

    	ConfigSkill configSkill = skillInfo.getConfigSkill();
		// Base damage is skill rate × (attack + jewel attack) × atkRate, scaled for monsters by
		// pveEnemyAtkScale. HEAL_BY_DPH reuses this value before buffs or defense.
		float damage			= skillInfo.getSkillDmgRate() * (a.attack + a.jewelBoost.attackK) * a.atkRate;
		if (damageInfo.a.team == GameMonster.TEAM.MONSTER)
		{
			damage *= GameCore.inst.pveEnemyAtkScale;
		}
    	List<float> list = configSkill.comboImprove; 
	    float ratio = list[Mathf.Max(0, skillInfo.skillPoint - 1)];
		if (configSkill.dmgType == ConfigSkill.DMG_TYPE.PHYSICAL)
		{
			float dodge = b.dodge;
			if (damageInfo.b.buffController.hasDodgeInc)
			{
				dodge += damageInfo.b.buffController.dodgeIncBuff.buffImpact;
			}
			// A roll below dodge is a miss, so none of the damage fields below are written for
			// that hit.
			float random = Random.Range(0f, 1f);
			if (random >= dodge)
			{
				float defense = b.defense + b.jewelBoost.defenseK;
				//如果有减防状态
				if (damageInfo.b.buffController.hasDefenceDec)
				{
					defense *= damageInfo.b.buffController.defenceDecBuff.buffImpact;
				}
				
				if (damageInfo.b.buffController.hasDefenceInc)
				{
					defense *= damageInfo.b.buffController.defenceIncBuff.buffImpact;
				}
				
				if (damageInfo.a.buffController.hasAttackInc)
				{
					damage *= damageInfo.a.buffController.atkIncTotal;
				}

				//ATK减益
				if (damageInfo.a.buffController.hasAttackDec)
				{
					// Attack-down and damage-taken-down factors are floored at 0.25, so each can
					// cut damage to no less than a quarter.
					damage *= Mathf.Max(0.25f, damageInfo.a.buffController.atkDecTotal);
				}

				//受力地降低
				if (damageInfo.b.buffController.hasDmgBDec)
				{
					damage *= Mathf.Max(0.25f, damageInfo.b.buffController.dmgBDecTotal);
				}

				damage *= ratio;

				// Defense gives diminishing reduction: 0 defense keeps the full hit and 100
				// defense halves it.
				float defense_multi = 100f / (defense + 100f);
				float skillDamage = damage * defense_multi;

                // The modifier is looked up by the attacker's monsterType followed by the target's
                // monsterType.
                float modifier = _elementInfo[a.configMonster.monsterType + b.configMonster.monsterType];
				skillDamage = skillDamage * modifier;
				damageInfo.elementRate = modifier;
				float critpro	= a.critChance + a.jewelBoost.criticalChanceK;
				if (damageInfo.a.buffController.hasCriticalRateInc)
				{
					critpro += damageInfo.a.buffController.criticalRateIncBuff.buffImpact;
				}
				//降低暴击的状态
				if (damageInfo.a.buffController.hasCriticalRateDec)
				{
					critpro -= damageInfo.a.buffController.criticalRateDecBuff.buffImpact;
				}
				
				float critmulti = a.critDmgMultiple + a.jewelBoost.criticalDamageK;
				//暴击伤害调整状态,根据buffImpact有可能进化增幅伤害
				if (damageInfo.a.buffController.hasCriticalDmgInc)
				{
					critmulti += damageInfo.a.buffController.criticalDmgIncBuff.buffImpact;
				}
				
				if (damageInfo.a.buffController.hasCriticalDmgDec)
				{
					critmulti -= damageInfo.a.buffController.criticalDmgDecBuff.buffImpact;
				}
				// Debuffs cannot push the crit multiplier below 1, so a crit never does less than
				// a normal hit.
				critmulti = Mathf.Max(1, critmulti);
				float temprandom = Random.Range(0f, 1f);
				if (temprandom <= critpro)
				{
					//暴击伤害倍数
					skillDamage *= critmulti;
					damageInfo.isCriticalHit = true;
				}

				skillDamage *= GameCore.inst.atkGlobalRate;
				skillDamage *= damageInfo.a.summonAtkRate;
				damageInfo.damage 		= Mathf.CeilToInt(skillDamage);
				damageInfo.shootOnTarget = true;

				ModelTutorial tutorial = GameUser.inst.modelTutorial;
				if (tutorial != null && tutorial.isOn && tutorial.superSkillId != null && tutorial.superSkillId.IndexOf(skillInfo.getConfigSkill().id) >= 0 && damageInfo.b.bean.configMonster.id != 3333)
				{
					if (damageInfo.a.bean.configMonster.id == 3629)
					{
						damageInfo.damage = damageInfo.b.hpMax / 2;
					}
					else
					{
						damageInfo.damage = damageInfo.b.hpMax / 4;
					}
				}
			}
		}
		else if (configSkill.dmgType == ConfigSkill.DMG_TYPE.HEAL)
		{
			// For example, heal 0.2 with ratio 1 and a caster hpMax of 1000 gives 200.
			damageInfo.hpIncrease = Mathf.CeilToInt(configSkill.heal * ratio * damageInfo.a.hpMax);
			damageInfo.shootOnTarget = true;
		}
		else if (configSkill.dmgType == ConfigSkill.DMG_TYPE.HEAL_BY_DPH)
		{
			damageInfo.hpIncrease = Mathf.CeilToInt(configSkill.heal * ratio * damage);
			damageInfo.shootOnTarget = true;
		}
		else if (configSkill.dmgType == ConfigSkill.DMG_TYPE.DUMMY)
		{
			damageInfo.shootOnTarget = true;
		}

		damageInfo.configSkill 	= configSkill;
		damageInfo.skillInfo 	= skillInfo.clone();
		damageInfo.comboCount 	= skillInfo.skillPoint;
		return damageInfo;
	}
}
