/*
 * Fills one skill slot row: the slot, skill name and description texts, a lock marker and the
 * nested ComSkillItem icon.
 */
using UnityEngine;
using UnityEngine.UI;
public class ComSkillSlot : ComponentBase
{
	public ComSkillItem skillItem;
	public Image bgImg;
	public Text skillName;
	public Text skillDesc;
	public Text slotName;
	public Image lockImg;

	private BeanSkill _skill;

	private void Start ()
	{
	}

	private void Update ()
	{
	}

	private void OnGUI ()
	{
	}

	public void setSkill (int slot)
	{
		lockImg.gameObject.SetActive (false);

		skillItem.setSkill (slot);
		slotName.text = LangManager.inst.getText ("SKILL_SLOT_NULL_SLOT_" + slot);
		skillName.text = LangManager.inst.getText ("SKILL_SLOT_NULL_NAME_" + slot);
		skillDesc.text = LangManager.inst.getText ("SKILL_SLOT_NULL_DESC_" + slot);
	}

	public void setSkill (BeanSkill skill, bool unlocked = true)
	{
		_skill = skill;
		// Resets to the empty-slot look first, which also sets the nested item's slot label that
		// its BeanSkill overload leaves alone. skill must not be null, since skill.slot is read
		// here.
		setSkill (skill.slot);

		skillItem.setSkill (_skill);
		slotName.text = LangManager.inst.getText ("SKILL_SLOT_" + _skill.slot);
		skillName.text = LangManager.inst.getText ("SKILL_NAME_" + _skill.id);
		skillDesc.text = LangManager.inst.getText ("SKILL_DESC_" + _skill.id);

		if (unlocked) {
			lockImg.gameObject.SetActive (false);
			skillDesc.text = LangManager.inst.getText ("SKILL_DESC_" + _skill.id);
		} else {
			lockImg.gameObject.SetActive (true);
			skillDesc.text = LangManager.inst.getText ("SKILL_LOCK_DESC");
		}
	}
}
