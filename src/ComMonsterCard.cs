/*
 * A UI card that shows a monster from owned data, from static config or from a wave enemy record.
 * setBeanMonster and setEnemyMonster both call setConfigMonster first, which resets the card,
 * stores or clears the click callback and draws config-level visuals; they then overlay level,
 * power icon and stars. Stars are six ComStar children made in Awake and lit by setStar from the
 * last child backwards. Selection and the enabled flag share the thumbnail tint, and selection
 * takes priority.
 */
using UnityEngine;
using UnityEngine.UI;

public class ComMonsterCard : ComponentBase {

	public static Color TIER_1 = new Color(0.7647059f,0.7882353f,0.8156863f);
	public static Color TIER_2 = new Color( 0.9490196f,0.16470589f,1f );
	public static Color TIER_3 = new Color(1f,0.43137255f,0.12156863f);

	/// <summary>
	/// Returns a copy of the tier colour with only alpha replaced; because Color is a struct the
	/// static fields stay unchanged. Tiers 3 and 2 have their own colours, and any other value,
	/// including 0 or negatives, falls back to TIER_1.
	/// </summary>
	public static Color getTierColor(int tier, float alpha = 1f) {
		if( tier == 3 ) {
			Color color = TIER_3;
			color.a = alpha;
			return color;
		} else if( tier == 2 ) {
			Color color = TIER_2;
			color.a = alpha;
			return color;
		} else {
			Color color = TIER_1;
			color.a = alpha;
			return color;
		}
	}

	public Image bgBtn;
	public Image border;
	public Image elementIcon;
	public Image thumbImg;
	public Image selectIcon;
	public Image newIcon;
	public Image powerIcon;
	public Image dutyIcon;
	public Image leaderIcon; 


	public Text levelTxt;
	public Text nameTxt;
	public Transform starContainer;

	private bool _isSelcted;
	private bool _enabled;

	private BeanMonster _bean;
	private ConfigMonster _config;

	private System.Action<ComMonsterCard> _callback;

	// Use this for initialization
	void Awake() {
		// The click hook is attached before any data is set; OnButtonClick does nothing until a
		// callback has been stored.
		EventTriggerListener.Get(bgBtn.gameObject).onClick = OnButtonClick;

		// Only six stars exist, and setStar walks the container's children, so a tier whose star
		// end is above six is cut off at six.
		for (int i = 0; i < 6; i++) {
			ComStar star = ViewMgr.addComponentToContainer<ComStar>(starContainer, null);
		}
			

		if( leaderIcon != null ) {
			leaderIcon.gameObject.SetActive(false);
		}

		// Goes through the property so the select icon is hidden and the thumbnail starts white;
		// selectIcon and thumbImg must be assigned in the prefab.
		this.isSelected = false;
	}

	void Start() {
	}

	void Update() {
	}

	void OnGUI() {
	}

	#region 监听按钮
	protected void OnButtonClick(GameObject  go) {
		if (go == bgBtn.gameObject) {
			if (_callback != null) {
				// The new marker is cleared before the callback runs, so the callback already sees
				// the bean as not new.
				if( _bean != null && newIcon != null ) {
					_bean.clearNew();
					newIcon.gameObject.SetActive(false);
				}
				_callback(this);
			}
		}
	}
	#endregion

	#region 设置卡牌数据
	/// <summary>
	/// setConfigMonster must run first because it resets the callback and hides the level; only
	/// after that are the bean's level, power icon and stars drawn on top. Passing null gives an
	/// empty card.
	/// </summary>
	public void setBeanMonster(BeanMonster monster, System.Action<ComMonsterCard> onClick = null) {
		_bean = monster;
		if (_bean == null) {
			this.setConfigMonster(null, onClick);
		} else {
			this.setConfigMonster(_bean.configMonster, onClick);
			levelTxt.gameObject.SetActive(true);
			levelTxt.text = LangManager.inst.getText("MONSTER_LV", _bean.level);
			powerIcon.gameObject.SetActive(true);
			IconMgr.setIconInImage(powerIcon,  IconMgr.getMonsterPowerIcon(_bean.powerLevel),false,true);
			// This replaces the full row drawn by setConfigMonster; with withEmpty true, stars up
			// to the tier's end stay visible and only the first bean.star are filled.
			setStar(_bean.star,true);

			if( newIcon != null ) {
				newIcon.gameObject.SetActive(_bean.isNew);
			}
		}

		if (monster != null) {
			// The tutorial name is keyed by monster id, and an empty card gets no name.
			ComTutorialName.setName(bgBtn.gameObject, "_monster_list_id_" + monster.id, true);
		}
	}

	/// <summary>
	/// This is the reset point for every card state: it stores the callback (null makes the card
	/// unclickable) and hides the new marker. Selection is cleared only in the null branch.
	/// </summary>
	public void setConfigMonster(ConfigMonster config, System.Action<ComMonsterCard> onClick = null) {
		_config = config;
		_callback = onClick;

		if( newIcon != null ) {
			newIcon.gameObject.SetActive(false);
		}

		if (_config == null) {
			nameTxt.gameObject.SetActive(false);
			thumbImg.gameObject.SetActive(false);
			dutyIcon.gameObject.SetActive(false);
			levelTxt.gameObject.SetActive(false);
			powerIcon.gameObject.SetActive(false);

			this.isSelected = false;
			// With _config now null, setStar treats 0 as the maximum, so every star child is
			// hidden.
			this.setStar(0);

			if( border != null ) {
				border.gameObject.SetActive(false);
			}

			if( elementIcon != null ) {
				elementIcon.gameObject.SetActive(false);
			}

			if( leaderIcon != null ) {
				leaderIcon.gameObject.SetActive(false);
			}
		} else {
			// The name is filled in but left hidden; only setEnemyMonster with withName shows it.
			nameTxt.gameObject.SetActive(false);
			nameTxt.text = IconMgr.getDisplayName( _config.id );
			thumbImg.gameObject.SetActive(true);
			IconMgr.setIconInImage(thumbImg, _config.icon,false,true);
			dutyIcon.gameObject.SetActive(true);
			IconMgr.setIconInImage(dutyIcon, IconMgr.getMonsterDutyIcon( _config.duty ),false,true);
			levelTxt.gameObject.SetActive(false);
			powerIcon.gameObject.SetActive(true);
			IconMgr.setIconInImage(powerIcon, IconMgr.getMonsterPowerIcon(0),false,true);
			// A config-only card shows the tier's full row filled. For example, if getStarEnd
			// returns 5, setStar(5) sees maxStar 5 and curStar 5 and fills five stars.
			int starCount = GamePropertyPool.inst.beanData.configMonsterTierStar.getStarEnd(_config.tier);

			this.setStar(starCount);

			if( border != null ) {
				border.gameObject.SetActive(true);
				IconMgr.setIconInImage(border,IconMgr.getTierBorderName(_config.tier),false);
			}

			if( elementIcon != null ) {
				elementIcon.gameObject.SetActive(true);
				IconMgr.setIconInImage(elementIcon, IconMgr.getElementIconLogoName(_config.monsterType),false,true);
				elementIcon.gameObject.SetActive(false);
			}
		}
			
		// Turning off raycasting on the background image stops it from taking clicks when no
		// callback was given.
		if( onClick == null ) {
			bgBtn.GetComponent<Image>().raycastTarget = false;
		} else {
			bgBtn.GetComponent<Image>().raycastTarget = true;
		}
	}

	/// <summary>
	/// No callback is passed to setConfigMonster, so enemy cards are never clickable. The power
	/// icon slot is reused to show the enemy's element icon.
	/// </summary>
	public void setEnemyMonster(PB.PropertyWaveEnemy enemy,bool withName = false) {
		if( enemy == null ) {
			this.setConfigMonster(null);
		} else {
			ConfigMonster config = GamePropertyPool.inst.beanData.configMonsterMap[enemy.monsterId];

			this.setConfigMonster(config);
			levelTxt.gameObject.SetActive(true);
			levelTxt.text = LangManager.inst.getText("MONSTER_LV", enemy.level);
			powerIcon.gameObject.SetActive(true);
			IconMgr.setIconInImage(powerIcon, IconMgr.getElementIconName(config.monsterType),false,true);

			// withEmpty false shows only earned stars. For example, enemy star 3 on a tier ending
			// at 5 shows three stars and hides the rest.
			this.setStar(enemy.star,false);
		}

		// Name visibility is set last because setConfigMonster has always hidden it.
		if( withName ) {
			nameTxt.gameObject.SetActive(true);
		} else {
			nameTxt.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Without a config, the count, clamped at 0, is both the maximum and the filled amount; with a
	/// config, the maximum comes from the tier and the raw count is the filled amount. Index i
	/// counts stars while rvI picks children from the end. For example, with 6 children, max 4,
	/// current 2 and withEmpty: children 5 and 4 are filled, 3 and 2 are empty, and 1 and 0 are
	/// hidden.
	/// </summary>
	public void setStar(int starCount,bool withEmpty = true) {
		int maxStar = Mathf.Max(0,starCount);
		int curStar = maxStar;
		if( _config != null ) {
			maxStar = GamePropertyPool.inst.beanData.configMonsterTierStar.getStarEnd(_config.tier);
			curStar = starCount;
		}
		for (int i = 0; i < starContainer.childCount; i++) {
			int rvI = starContainer.childCount - i - 1;
			if ( i < maxStar) {
				// Each child of starContainer must carry a ComStar.
				ComStar star = starContainer.GetChild(rvI).GetComponent<ComStar>();
				if (withEmpty) {
					star.gameObject.SetActive(true);
					star.show(i < curStar);
				} else {
					star.gameObject.SetActive(i < curStar );
				}
			} else {
				starContainer.GetChild(rvI).gameObject.SetActive(false);
			}
		}
	}

	#endregion
	#region 属性
	/// <summary>
	/// Deselecting always resets the tint to white, whatever the enabled flag says.
	/// </summary>
	public bool isSelected {
		get { return _isSelcted; }
		set {
			_isSelcted = value;
			selectIcon.gameObject.SetActive(_isSelcted);
			if (_isSelcted) {
				thumbImg.color = Color.gray;
			} else {
				thumbImg.color = Color.white;
			}
		}
	}

	public bool enabled {
		get { return _enabled; }
		set {
			// While the card is selected, the new value is neither stored nor applied, so the
			// selection tint wins.
			if( _isSelcted ) {
				return;
			}
			_enabled = value;
			if (!_enabled) {
				thumbImg.color = Color.gray;
			} else {
				thumbImg.color = Color.white;
			}
		}
	}

	public ConfigMonster config {
		get { return _config; }
	}

	public BeanMonster bean {
		get { return _bean;}
	}
	#endregion

}
