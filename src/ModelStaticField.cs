/*
 * Plain container of public mutable fields with no behavior, such as the daily-bonus popup and
 * tutorial flags.
 */
using UnityEngine;
using System.Collections.Generic;
using VALRARIX;

public class ModelStaticField {

	public int monsterUniqueId;
	public List<BeanMonsterReward> _monsterList = new List<BeanMonsterReward>();

	public BeanJewel tutorialJewel;

	public bool hasPopUpDailyBonus;
	public bool isTutorialRunning;

	public ModelStaticField(){
	}
}
