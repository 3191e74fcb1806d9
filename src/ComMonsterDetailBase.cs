/*
 * Base for monster detail panels; setMonster does nothing, and updateMaterial returns false.
 */
using UnityEngine;
using UnityEngine.UI;

public class ComMonsterDetailBase : ComponentBase {
	public virtual void setMonster(BeanMonster monster) {
	}

	public virtual bool updateMaterial(BeanMonster material) {
		return false;
	}
}
