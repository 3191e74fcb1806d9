/*
 * Shows one skill's slot background, label and icon. On click it offers a tip with name and
 * description when a skill config is set and withTip is on. The overloads cover an empty slot, a
 * ConfigSkill placed in a given slot, and a BeanSkill that carries its own slot. The last two size
 * the icon by slot and hide it when the asset is missing.
 */
using UnityEngine;
using UnityEngine.UI;

public class ComSkillItem : ComponentBase
{
	public GameObject iconBtn;
	public Text skillName;

	private BeanSkill _skill;
	private ConfigSkill _config;
	private bool _withTip;

	private void Start ()
	{
		EventTriggerListener.Get (iconBtn).onClick = OnButtonClick;
	}

	private void Update ()
	{
	}

	private void OnGUI ()
	{
	}

	/// <summary>
	/// Gives the empty-slot look with placeholder background and icon; it does not clear _config or
	/// _skill.
	/// </summary>
	public void setSkill (int slot)
	{
		if (slot == 1) {
			IconMgr.setIconInImage (gameObject.GetComponent<Image> (), "bg_none", false, false);
		} else {
			IconMgr.setIconInImage (gameObject.GetComponent<Image> (), "bg_none", false, false);
		}
		skillName.text = LangManager.inst.getText ("SKILL_SLOT_" + slot); 
		IconMgr.setIconInImage (iconBtn.GetComponent<Image> (), "icon_none", false, true);
	}

	public void setSkill (ConfigSkill skill, int slot)
	{
		_config = skill;

		Vector2 size = new Vector2 ();

		// Slot 1 gets bg_skill_0 and an 85-unit icon box; any other slot gets bg_skill_1 and 82.
		if (slot == 1) {
			IconMgr.setIconInImage (gameObject.GetComponent<Image> (), "bg_skill_0", false, false);
			size.x = size.y = 85f;
		} else {
			IconMgr.setIconInImage (gameObject.GetComponent<Image> (), "bg_skill_1", false, false);
			size.x = size.y = 82f;
		}

    	skillName.text = LangManager.inst.getText ("SKILL_SLOT_" + slot);
		Image iconImg = iconBtn.GetComponent<Image> ();

        string iconName = skill.iconName;
        // Slot 3 always uses the monster passive icon instead of the skill's own.
        if (slot == 3)
        {
            iconName = "monster passive";
        }
		// When ResManager does not hold the asset, the icon object is hidden rather than shown
		// blank.
		if(!ResManager.instance.contain(iconName)){
			iconName = "default_invisible_icon";
			iconImg.gameObject.SetActive(false);
		}else{
			iconImg.gameObject.SetActive(true);
			IconMgr.setIconInImage (iconImg, iconName, false, true);
			IconMgr.autoScale (iconImg, size);
		}
	}

	/// <summary>
	/// Unlike the ConfigSkill overload, this one doesn't set skillName, so callers must set the
	/// label first.
	/// </summary>
	public void setSkill (BeanSkill skill)
	{
		
		// A null skill leaves the item exactly as it was.
		if (skill == null) {
			return;
		}

		_skill = skill;
		_config = _skill.configSkill;

		Vector2 size = new Vector2 ();

		if (_skill.slot == 1) {
			IconMgr.setIconInImage (gameObject.GetComponent<Image> (), "bg_skill_0", false, false);
			size.x = size.y = 85f;
		} else {
			IconMgr.setIconInImage (gameObject.GetComponent<Image> (), "bg_skill_1", false, false);
			size.x = size.y = 82f;
		}

		Image iconImg = iconBtn.GetComponent<Image> ();

        string iconName = _skill.configSkill.iconName;
        if (_skill.slot == 3)
        {
            iconName = "monster passive";
        }
		if(!ResManager.instance.contain(iconName)){
			iconName = "default_invisible_icon";
			iconImg.gameObject.SetActive(false);
		}else{
			iconImg.gameObject.SetActive(true);
			IconMgr.setIconInImage (iconImg, iconName, false, true);
			IconMgr.autoScale (iconImg, size);
		}
	}

	public bool withTip
	{
		get { return _withTip; }
		set { _withTip = value; }
	}


	protected void OnButtonClick (GameObject go)
	{
		// A tip needs both a config from an earlier setSkill call and withTip set to true.
		if (_config != null && _withTip) {
			ViewMgr.showNormalTip (LangManager.inst.getText ("SKILL_NAME_" + _config.id), LangManager.inst.getText ("SKILL_DESC_" + _config.id), go, TipParentType.TPT_SCROLL);
		}
	}
}
