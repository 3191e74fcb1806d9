/*
 * Shows a monster's description and three skill slots that are filled from the monster's tier and
 * star.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class ComMonsterDetailInfo : ComponentBase {
	public Text monsterDescTxt;
	public Transform skillContainer;


	private BeanMonster _bean;


	private List<ComSkillSlot> _skills;

	public ComMonsterDetailInfo() {
	}

	void Awake() {
		_skills = new List<ComSkillSlot>();
		int i = 0;
		// Makes three slots; slot i-1 shows skill i.
		for (i = 3; i > 0; i--) {
		
			ComSkillSlot s = ViewMgr.addComponentToContainer<ComSkillSlot> (skillContainer, null);
			_skills.Add (s);

			}
	}

	// Use this for initialization
	void Start () {
		
	}

	// Update is called once per frame
	void Update () {
		
	}

	void OnGUI() {
	}

	public void setMonster(BeanMonster bean) {
		if (this._bean == bean) {
			return;
		}

		this._bean = bean;
		monsterDescTxt.text = LangManager.inst.getText ("MONSTER_DESCRIPTION");

		int tier = _bean.configMonster.tier;
		// Skills 1 to 3 are read from skillList by index, only up to the tier. Higher slots and
		// null entries get setSkill(i). For example, tier 2 fills slots 1 and 2 from the list and
		// calls setSkill(3) for the third.
		for ( int i = 1; i < 4; ++i ) {
			if( i < tier + 1 ) {
				if( _bean.skillList[i] != null ) {
					// On tier 3 with star 3 or lower, the third skill is passed with false.
					if( tier == 3 && _bean.star <= 3 && i == 3 ) {
						_skills[i-1].setSkill( _bean.skillList[i],false );
					} else {
					    _skills[i - 1].setSkill(_bean.skillList[i], true);
					}
				} else {
					
						_skills[i - 1].setSkill(i);
				}
			} else {
				_skills[i - 1].setSkill(i);
			}
		}
	}
}
