using UnityEngine;

/// <summary>
/// The skill-name banner of one team on the battle HUD: initUI keeps its resting position (the
/// banner slides in from the side) and hides it; UINormalBattleLeftTop fills the text and icon and
/// counts hintTime up while it shows.
/// </summary>
public class SkillRender
{
	public GameMonster.TEAM team;
	public GameObject render;
	public GameObject hintText;
	public GameObject icon;
	public Vector3 oldPostion;
	public float hintTime;

	public void initUI()
	{
		oldPostion = render.transform.localPosition;
		hintText = render.transform.Find("hintText").gameObject;
		icon = render.transform.Find("icon").gameObject;
		hintTime = 0;
		render.SetActive(false);
	}
}
