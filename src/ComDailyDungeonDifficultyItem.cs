/*
 * Renders one selectable difficulty card for a daily dungeon. setDifficulty must run before the
 * lock state is used, because it stores the level config and the click callback, fills the texts,
 * shows the monster of the final wave as the thumbnail, and then applies the lock state. Clicks on
 * the back image are hooked up in Start and pass this card to the stored callback. isSelected only
 * toggles the glow, so the owner of the callback decides which card is selected.
 */
using UnityEngine;
using UnityEngine.UI;

public class ComDailyDungeonDifficultyItem : ComponentBase
{
	public Image lockImg;
	public Image backImg;
	public Image frontImg;
	public Image thumbImg;
	public Image glowImg;
	public Text infoTxt;
	public Text difficultyTxt;

	private ConfigDungeonLevel _level;
	private bool _isLock;
	private bool _isSelected;
    private System.Action<ComDailyDungeonDifficultyItem> _callback;

    // Use this for initialization
	void Start()
	{
        EventTriggerListener.Get(backImg.gameObject).onClick = onButtonClick;
	}

    void onButtonClick(GameObject go)
    {
        if (go == backImg.gameObject)
        {
            if (_callback != null)
            {
                _callback(this);
            }
        }
    }

	// Update is called once per frame
	void Update()
	{
	}

	void OnGUI()
	{
	}

    public void setDifficulty(ConfigDungeonLevel level, bool isLock, System.Action<ComDailyDungeonDifficultyItem> clickCallback)
    {
        _callback = clickCallback;

        _level = level;
        // The isLock assignment at the end of this method replaces this text with the locked or
        // unlocked variant, so the final info text depends on isLock.
        infoTxt.text = LangManager.inst.getText("DAILY_DUNGEON_DIFFICULTY_INFO_" + level.dungeonId + "_" + level.level);
        difficultyTxt.text = LangManager.inst.getText("DAILY_DUNGEON_DIFFICULTY_" + level.level);

        // The thumbnail monster is the first enemy of the last wave; configWaveList and that
        // wave's enemy list must be non-empty, and the id must exist in configMonsterMap.
        int monsterId = _level.configWaveList[_level.configWaveList.Count - 1].propertyWaveEnemyList[0].monsterId;
        var config = GamePropertyPool.inst.beanData.configMonsterMap[ monsterId ];

        IconMgr.setIconInImage(backImg, IconMgr.getDungeonDifficultyBg(level.level), false, false);
        IconMgr.setIconInImage(thumbImg, config.icon);

        // This goes through the property so that the lock image, the front overlay and the info
        // text all follow; it relies on _level having been set above.
        this.isLock = isLock;
    }

    public ConfigDungeonLevel config
    {
        get
        {
            return _level;
        }
    }

    public bool isLock
    {
        get
        {
            return _isLock;
        }
        set
        {
            _isLock = value;
            // The lock image and the front overlay are shown and hidden together.
            lockImg.gameObject.SetActive(_isLock);
            frontImg.gameObject.SetActive(_isLock);

            if (_isLock)
            {
                infoTxt.text = LangManager.inst.getText("DAILY_DUNGEON_DIFFICULTY_INFO_" + _level.dungeonId + "_" + _level.level);
            }
            else
            {
                infoTxt.text = LangManager.inst.getText("DAILY_DUNGEON_DIFFICULTY_INFO_UNLOCK_" + _level.dungeonId + "_" + _level.level);
            }
        }
    }

    public bool isSelected
    {
        get
        {
            return _isSelected;
        }
        set
        {
            _isSelected = value;
            glowImg.gameObject.SetActive(_isSelected);
        }
    }
}
