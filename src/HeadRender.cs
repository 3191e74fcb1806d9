using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One head slot of the battle HUD (icon, hp and rage bars, level, element and leader mark) bound to
/// the monster of its team with its type id. The monster is looked up again while it is missing,
/// so a slot made before the monsters exist fills in once they do.
/// </summary>
public class HeadRender
{
	public int index;
	public int typeID;
	public GameMonster.TEAM team;
	public GameMonster gameMonster;
	public GameObject render;

	private Image _icon;
	private Image _hp;
	private Image _sp;
	private Text _textLv;
	private Image _leader;
	private Image _attrIcon;

	public void initUI(int index, GameObject render, GameMonster.TEAM team, int typeID)
	{
		this.index = index;
		this.render = render;
		this.team = team;
		this.typeID = typeID;
		Transform xform = render.transform;
		_icon = BaseTools.FindProperty<Image>(xform, "icon");
		_hp = BaseTools.FindProperty<Image>(xform, "hp");
		_sp = BaseTools.FindProperty<Image>(xform, "sp");
		_textLv = BaseTools.FindProperty<Text>(xform, "TextLv");
		_leader = BaseTools.FindProperty<Image>(xform, "leader");
		_attrIcon = BaseTools.FindProperty<Image>(xform, "attrIcon");
		gameMonster = null;
		if (typeID > 0 && GameCore.inst != null)
		{
			gameMonster = GameCore.inst.getGameMonster(typeID, team);
		}
		showMonster();
	}

	/// <summary>
	/// The last-attacked slot shows whichever enemy was hit last.
	/// </summary>
	public void setLastAttackMonster(GameMonster monster)
	{
		if (gameMonster == monster)
		{
			return;
		}
		gameMonster = monster;
		typeID = monster.bean.typeId;
		team = monster.team;
		showMonster();
	}

	private void showMonster()
	{
		if (gameMonster == null)
		{
			return;
		}
		ConfigMonster config = gameMonster.bean.configMonster;
		if (_icon != null) IconMgr.setIconInImage(_icon, config.icon);
		if (_attrIcon != null) IconMgr.setIconInImage(_attrIcon, IconMgr.getElementIconName(config.monsterType));
		if (_textLv != null) _textLv.text = gameMonster.bean.level.ToString();
		updateLeader();
	}

	public void update()
	{
		if (gameMonster == null && typeID > 0 && GameCore.inst != null)
		{
			gameMonster = GameCore.inst.getGameMonster(typeID, team);
			showMonster();
		}
		if (gameMonster == null)
		{
			return;
		}
		if (_hp != null) _hp.fillAmount = gameMonster.isDead || gameMonster.hpMax <= 0 ? 0 : Mathf.Clamp01((float)gameMonster.hp / gameMonster.hpMax);
		if (_sp != null) _sp.fillAmount = Mathf.Clamp01(gameMonster.rage);
	}

	public void updateLeader()
	{
		if (_leader == null)
		{
			return;
		}
		bool isLeader = gameMonster != null && !gameMonster.isDead && GameCore.inst != null && GameCore.getLeaderID(team) == gameMonster.bean.typeId;
		_leader.gameObject.SetActive(isLeader);
	}
}
