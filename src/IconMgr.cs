using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Icon and name lookups for items, monsters and badges, and putting an icon into an Image.
/// Monsters and jewels take their icon from their config; any other item id uses "icon_" + id.
/// </summary>
public static class IconMgr
{
	public static string getIconNameByID(int id)
	{
		BeanGameProperty data = GamePropertyPool.inst.beanData;
		if (data != null)
		{
			ConfigMonster monster;
			if (data.configMonsterMap != null && data.configMonsterMap.TryGetValue(id, out monster))
			{
				return monster.icon;
			}
			ConfigJewel jewel;
			if (data.configJewelMap.TryGetValue(id, out jewel))
			{
				return jewel.iconName;
			}
		}
		return "icon_" + id;
	}

	/// <summary>
	/// The item's name in the current language (text ITEM_NAME_id).
	/// </summary>
	public static string getDisplayName(int id)
	{
		return LangManager.inst.getText("ITEM_NAME_" + id);
	}

	public static string getElementIconName(string monsterType)
	{
		return "icon_element_" + monsterType;
	}

	public static string getElementIconLogoName(string monsterType)
	{
		return "icon_element_logo_" + monsterType;
	}

	public static string getMonsterDutyIcon(string duty)
	{
		return "icon_duty_" + duty;
	}

	public static string getMonsterPowerIcon(int powerLevel)
	{
		return "icon_power_" + powerLevel;
	}

	public static string getTierBorderName(int tier)
	{
		return "border_tier_" + tier;
	}

	public static string getDungeonDifficultyBg(int level)
	{
		return "bg_dungeon_difficulty_" + level;
	}

	/// <summary>
	/// The icon of what a battle of the team type costs (ComResourceEntry.getBattleUITeam numbers):
	/// PvP and tower tickets, dungeon keys, else energy.
	/// </summary>
	public static string getKeyIconByTeamType(int teamType)
	{
		switch (teamType)
		{
			case 2: return getIconNameByID(IDToType.ID_PVP_TICKET);
			case 3: return getIconNameByID(IDToType.ID_DUNGEON_TICKET);
			case 5: return getIconNameByID(IDToType.ID_TOWER_TICKET);
			default: return getIconNameByID(IDToType.ID_ENERGY);
		}
	}

	/// <summary>
	/// The shop tab (index from 0) that sells the item or item type: the tab of a shop item
	/// rewarding it, else monsters on the monster tab, jewels on the jewel tab, the rest on gems.
	/// </summary>
	public static int getTabIndex(int id)
	{
		BeanGameProperty data = GamePropertyPool.inst.beanData;
		if (data != null)
		{
			foreach (var tab in data.propertyShopItemMap)
			{
				foreach (ConfigShopItem item in tab.Value)
				{
					if (item.reward != null && item.reward.Exists(r => r.id == id))
					{
						return tab.Key - 1;
					}
				}
			}
		}
		if (id == IDToType.ID_TYPE_MONSTER || IDToType.isMonster(id))
		{
			return ConfigShopItem.TAB_monster - 1;
		}
		if (id == IDToType.ID_TYPE_JEWEL || IDToType.isJewel(id))
		{
			return ConfigShopItem.TAB_jewel - 1;
		}
		return ConfigShopItem.TAB_gems - 1;
	}

	public static void setIconInImage(Image image, int id, bool nativeSize = false, bool preserveAspect = false)
	{
		setIconInImage(image, getIconNameByID(id), nativeSize, preserveAspect);
	}

	/// <summary>
	/// Shows the named sprite; nativeSize sizes the image to the sprite's texture.
	/// </summary>
	public static void setIconInImage(Image image, string iconName, bool nativeSize = false, bool preserveAspect = false)
	{
		if (image == null || string.IsNullOrEmpty(iconName))
		{
			return;
		}
		image.sprite = AllPrefabs.inst.getAsset<Sprite>(iconName);
		image.preserveAspect = preserveAspect;
		if (nativeSize && image.sprite != null && image.sprite.texture != null)
		{
			image.rectTransform.sizeDelta = new Vector2(image.sprite.texture.width, image.sprite.texture.height);
		}
	}

	/// <summary>
	/// Shows the user's avatar icon, or the default icon when the user has none.
	/// </summary>
	public static void setUserAvatarInImage(Image image, string avatar, string defaultIcon, bool nativeSize, bool preserveAspect)
	{
		setIconInImage(image, string.IsNullOrEmpty(avatar) ? defaultIcon : avatar, nativeSize, preserveAspect);
	}

	/// <summary>
	/// Sizes the image to fit in size; with preserveAspect the sprite's proportions are kept.
	/// </summary>
	public static void autoScale(Image image, Vector2 size, bool preserveAspect = false)
	{
		if (image == null)
		{
			return;
		}
		Texture texture = image.sprite != null ? image.sprite.texture : null;
		if (!preserveAspect || texture == null || texture.width <= 0 || texture.height <= 0)
		{
			image.rectTransform.sizeDelta = size;
			return;
		}
		float scale = Mathf.Min(size.x / texture.width, size.y / texture.height);
		image.rectTransform.sizeDelta = new Vector2(texture.width * scale, texture.height * scale);
	}
}
