/*
 * Builds one BeanSpirit for each configured spirit and fills in the level and unlock state from
 * the user's owned spirits. Spirits the user does not own default to level 1 and locked. addSpirit
 * only flips the unlock flag and leaves the level as it is.
 */
using UnityEngine;
using System.Collections.Generic;
using VALRARIX;

public class ModelSpirit {
	public List<BeanSpirit> allSpirit;

	public ModelSpirit(BeanUser user){
		allSpirit = new List<BeanSpirit>();
		foreach (ConfigSpirit builtinSpirit in GamePropertyPool.inst.beanData.configSpiritMap.Values) {
			int level = 1;
			bool unlocked = false;
			foreach(var spirit in user.spirits){
				// Linear scan; the first owned spirit with a matching typeId wins.
				if(builtinSpirit.id == spirit.typeId){
					level = spirit.level;
					unlocked = true;
					break;
				}
			}
			allSpirit.Add (new BeanSpirit (builtinSpirit.id, level, unlocked));
		}
	}

	public BeanSpirit getBeanSpirit(int id){
		for (int i = 0; i < allSpirit.Count; i++) {
			if(allSpirit[i].id == id){
				return allSpirit[i];
			}
		}
		// Returns null for an id that is not configured.
		return null;
	}

	public void addSpirit(int id){
		foreach (var spirit in allSpirit) {
			// A spirit that is already unlocked is left unchanged.
			if (spirit.id == id && !spirit.isUnlocked) {
				spirit.unlock ();
				break;
			}
		}
	}
}

public class BeanSpirit{
	private ConfigSpirit _config;

	public BeanSpirit(int id, int level, bool unlocked){
		// The indexer throws if id is missing from configSpiritMap.
		_config = GamePropertyPool.inst.beanData.configSpiritMap [id];
		this.level = level;
		this.isUnlocked = unlocked;
	}

	public int id{
		get{ return _config.id; }
	}

	public float value{
		get{ return _config.value; }
	}

	public int level{ get; private set; }

	public bool isUnlocked{ get; private set; }

	public void unlock(){
		isUnlocked = true;
	}


}
