/*
 * Runs the daily dungeon screen. When it opens, it builds seven day items and three difficulty
 * items and fills them from the dungeon config list and the player's dungeon model. It then picks
 * the entry whose position matches the server weekday as the current dungeon. Clicking a
 * difficulty item sets the reward text, the dungeon name, the enemy cards and the selected level.
 * The ready button then uses the current dungeon and selected level to set up a battle. Each
 * frame, the view shows the time left until the next server midnight.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using PB;
using ProtoBuf;

public class UINormalDungeon : BaseUINormalDungeonView, IBackground, IUniqueLayer
{
    private ComMonsterTopBar _topbar;
    /// <summary>
    /// Day item i shows config entry i, so the config list must hold at least as many entries as
    /// the seven items created in OnOpened.
    /// </summary>
    private List<ComDailyDungeonDayItem> _days;
    private List<ComDailyDungeonDifficultyItem> _dungeons;
    /// <summary>
    /// Pool of enemy cards. It only grows, and is reused across difficulty selections.
    /// </summary>
    private List<ComMonsterCard> _enemys;
    /// <summary>
    /// Set only in flushDays, to the day that matches the server weekday, and read by the ready
    /// button.
    /// </summary>
    private BeanDungeon _currentDungeon;
    /// <summary>
    /// Level of the last clicked difficulty item. It stays 0 if no item has been selected.
    /// </summary>
    private int _selectedLevel;

    private bool _shouldHideBg = true;

    public UINormalDungeon()
    {

    }

    /// <summary>
    /// Showing and hiding only toggle the object, so the lists and the current selection survive.
    /// </summary>
    public void onAppear()
    {
        gameObject.SetActive(true);
    }

    public void onDisappear()
    {
        gameObject.SetActive(false);
    }

    private void end()
    {
    }

    protected override void OnButtonClick(GameObject go)
    {
        if (go == _topbar.backBtn.gameObject)
        {
            // The instance map paused itself before opening this view, so it is resumed before
            // this view closes.
            ViewMgr.Get<UINormalInstanceMap>().resume();
            ViewMgr.Close<UINormalDungeon>(null, true);
        }
        else if (go == mReadyBtn.gameObject)
        {
            // Entry needs at least one remaining chance. Zero or fewer shows the no-ticket panel
            // instead.
            if (_currentDungeon.getEnterChance() > 0)
            {
                // The battle status is created first because setDungeon is called on that new
                // object.
                GameData.getInst().createBattleStatus();
                GameData.getInst().battleStatus.setDungeon(_currentDungeon.configDungeon.id, _selectedLevel);
                _shouldHideBg = false;

                ViewMgr.Open<UIPopupPreBattle>(null, true);
            }
            else
            {
                UIInfoPanel.show(LangManager.inst.getText("NO_DUNGEON_TICKET_TITLE"), LangManager.inst.getText("NO_DUNGEON_TICKET_DESC"), LangManager.inst.getText("BTN_OK"));
            }
        }
    }

    private void flushDays()
    {
        List<ConfigDungeon> days = GamePropertyPool.inst.beanData.configDungeonList;

        for (int i = 0; i < _days.Count; ++i)
        {
            _days[i].setDungeon(GameUser.inst.modelDungeon.getBeanDungeon(days[i].id));

            // Day item i counts as today when dayWeek returns i + 1. For example, a value of 3
            // selects index 2.
            int current = UtilDateTime.dayWeek(RpcProxy.inst.getServerDate());

            if (i + 1 == current)
            {
                _currentDungeon = _days[i].bean;

                for (int j = 0; j < _dungeons.Count; ++j)
                {
                    // A difficulty is locked when levelReached is below its index. With
                    // levelReached 1, indices 0 and 1 are open, index 2 is locked, and index 1 is
                    // auto-selected. The dungeon's levels list needs at least three entries.
                    _dungeons[j].setDifficulty(_currentDungeon.configDungeon.levels[j], _currentDungeon.levelReached < j, onDifficulyClick);

                    // If levelReached is outside 0 to 2, nothing is auto-selected and the previous
                    // level is kept.
                    if (_currentDungeon.levelReached == j)
                        onDifficulyClick(_dungeons[j]);
                }

                int itemId = 0;

                // Only the current day sets the reward icon. A "normal" type shows the first
                // reward of its last level, and unknown types leave the icon unchanged.
                switch (days[i].type)
                {
                    case "normal":
                        itemId = days[i].levels[days[i].levels.Count - 1].rewardIdList[0];
                        IconMgr.setIconInImage(mRewardIconImg, itemId);
                        break;
                    case "food":
                        IconMgr.setIconInImage(mRewardIconImg, (int)ItemID.GOLD);
                        break;
                    case "gold":
                        IconMgr.setIconInImage(mRewardIconImg, "icon_gold_3");
                        break;
                    case "jewel":
                        IconMgr.setIconInImage(mRewardIconImg, "icon_chest_2");
                        break;
                    default:
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Walks every difficulty item so that only the clicked one stays selected.
    /// </summary>
    private void onDifficulyClick(ComDailyDungeonDifficultyItem item)
    {
        for (int i = 0; i < _dungeons.Count; ++i)
        {
            if (_dungeons[i] == item)
            {
                // The key combines dungeon id and level. For example, dungeon 2 at level 1 reads
                // the key ending "_2_1".
                string langKey = "NORMAL_DAILY_DUNGEON_REWARDS_COUNT_" + item.config.dungeonId + "_" + item.config.level;

                mRewardNumTxt.text = LangManager.inst.getText(langKey);

                _dungeons[i].isSelected = true;

                _selectedLevel = item.config.level;

                PropertyWave propertyWave;

                // Previews the second-to-last wave when there are several. With 5 waves that is
                // index 3; with one wave, index 0. An empty wave list would throw.
                if (item.config.configWaveList.Count > 1)
                    propertyWave = item.config.configWaveList[item.config.configWaveList.Count - 2];
                else
                    propertyWave = item.config.configWaveList[item.config.configWaveList.Count - 1];

                for (int j = 0, k = propertyWave.propertyWaveEnemyList.Count; j < k; ++j)
                {
                    // Enemy cards are created only when more are needed and reused afterwards;
                    // extra cards from a larger earlier wave are hidden.
                    if (_enemys.Count <= j)
                    {
                        ComMonsterCard go = ViewMgr.addComponentToContainer<ComMonsterCard>("ComMonsterEnemy", mEnemyContainer);

                        _enemys.Add(go);
                    }

                    _enemys[j].gameObject.SetActive(true);
                    _enemys[j].setEnemyMonster(propertyWave.propertyWaveEnemyList[j]);
                }

                // Hides the cards left over from an earlier, larger wave.
                for (int j = propertyWave.propertyWaveEnemyList.Count; j < _enemys.Count; ++j)
                    _enemys[j].gameObject.SetActive(false);

                //set the dungeon name
                mDungeonNameTxt.text = LangManager.inst.getText("DUNGEON_NAME_" + item.config.dungeonId + "_" + item.config.level);
            }
            else
                _dungeons[i].isSelected = false;
        }
    }

    private void flushDungeons()
    {
        for (int i = 0; i < _dungeons.Count; ++i)
        {
        }
    }

    /// <summary>
    /// The lists and items must exist before flushDays runs, because it indexes both lists.
    /// </summary>
    protected override void OnOpened()
    {
        GameEventListener.inst.dispatchEvent(GameEvent.UI_NORMAL_DUNGEON_OPENED);

        _topbar = ViewMgr.addComponentToContainer<ComMonsterTopBar>(transform);

        EventTriggerListener.Get(_topbar.backBtn.gameObject).onClick = OnButtonClick;

        _days = new List<ComDailyDungeonDayItem>();
        _dungeons = new List<ComDailyDungeonDifficultyItem>();
        _enemys = new List<ComMonsterCard>();

        for (int i = 0; i < 7; ++i)
        {
            ComDailyDungeonDayItem item = ViewMgr.addComponentToContainer<ComDailyDungeonDayItem>(mDayContainer);

            _days.Add(item);
        }

        for (int i = 0; i < 3; ++i)
        {
            ComDailyDungeonDifficultyItem item = ViewMgr.addComponentToContainer<ComDailyDungeonDifficultyItem>(mDifficultyContainer);

            _dungeons.Add(item);
        }

        flushDays();
        flushDungeons();
    }

    /// <summary>
    /// Uses _topbar, which is created in OnOpened.
    /// </summary>
    protected override void OnStarted()
    {
        SetBackgroundOverlay("monsterList_bg");

        _topbar.titleTxt.text = LangManager.inst.getText("NORMAL_DAILY_DUNGEON_TITLE");

        mDifficultyTxt.text = LangManager.inst.getText("NORMAL_DAILY_DUNGEON_DIFFICULTY_LABEL");
        mRewardTxt.text = LangManager.inst.getText("NORMAL_DAILY_DUNGEON_REWARDS_LABEL");
        mDungeonLabelTxt.text = LangManager.inst.getText("NORMAL_DAILY_DUNGEON_DUNGEON_LABEL");

        ViewMgr.setButtonLabel(mReadyBtn, LangManager.inst.getText("NORMAL_DAILY_DUNGEON_READY_BTN"));
    }

    void Update()
    {
        DateTime serverDateTime = RpcProxy.inst.getServerDate();

        // Midnight of the current server date, moved one day ahead to the next midnight.
        DateTime zeroTime = new DateTime(serverDateTime.Year, serverDateTime.Month, serverDateTime.Day);

        zeroTime = zeroTime.AddDays(1);

        // The time difference is cast to int and then divided by 1000 before formatting. At
        // 23:59:30 server time this shows the 30 seconds that remain.
        mTimeLeftTxt.text = UtilDateTime.convertSToString((int)(UtilDateTime.time(zeroTime) - UtilDateTime.time(serverDateTime)) / 1000);
    }
}
