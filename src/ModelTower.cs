/*
 * Tracks tower progress as the highest unlocked level. The user's first tower entry supplies it,
 * and without one it stays 0, so only level 1 can be fought first.
 */
using UnityEngine;
using VALRARIX;

public class ModelTower {
	public int id{
		get{ return configTower.id; }
	}

	public ConfigTower configTower{get; private set;}
	public int currentUnlockLevel{get; private set;}

	public ModelTower(BeanUser beanUser){
		configTower = GamePropertyPool.inst.beanData.configTower;
		if (beanUser.tower != null && beanUser.tower.Count > 0) {
			currentUnlockLevel = beanUser.tower[0].level;
		}
	}

	public bool canFightFirstTime(int level){
		// Only the level right after the current one counts as a first fight: with level 4
		// unlocked, only 5 qualifies.
		return (level == currentUnlockLevel + 1);
	}

	public bool canFightRepeat(int level){
		// Any level at or below the current one can be replayed.
		return level < (currentUnlockLevel + 1);
	}

	public void finishBattle(int level, bool isRepeat){
		if (!isRepeat) {
			// Advances by exactly one whatever level was passed in.
			currentUnlockLevel += 1;
		}
	}
}
