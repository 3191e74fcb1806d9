/*
 * Runs the battle screen's bottom bar, a row of up to eight skill blocks that appear on a timer
 * and from queues, slide along x, join into groups and fire a skill for their team member when
 * tapped. Blocks move between freeList (idle) and showList (on screen), and the drop timer in
 * Update, handleBlockClick and the auto mode all work on those two lists. After each change,
 * reGroupIcon renumbers the groups and playMoveAnim slides every block to its slot. The bar also
 * shows the spirit gauge, moves fly-to-target effects to the monsters, and has the auto-battle
 * toggle, which is unlocked only by a permanent shop pack.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using DG.Tweening;
using System;
using System.Linq;

public class UINormalBlockBottom : BaseUINormalBlockBottomView
{

    /// <summary>
    /// Fallback sprite name, used when the spell icon is not among the loaded resources.
    /// </summary>
    public const string defaultIcon = "default_invisible_icon";

    /// <summary>
    /// While true, the timed drops stop, but blocks already in the special and normal queues still
    /// drop.
    /// </summary>
    public bool tutorialPauseDrop = false;
    /// <summary>
    /// Ignores every button once the game is over; the auto button may still refuse to toggle while
    /// locked.
    /// </summary>
    protected override void OnButtonClick(GameObject go)
    {
		if (GameCore.inst.isGameOver ())
		{
			return;
		}

        if (go == mBtn_auto.gameObject)
        {
            onClickAutoBtn();

        }
        else if (go == mBtn_setting.gameObject)
        {
            ViewMgr.Open <UIPopupBattleMenu>(null, true);
        }
    }

	/// <summary>
	/// Returns true as soon as any purchased item maps to a shop item on the PERMANENT tab; a null
	/// or empty purchase list gives false.
	/// </summary>
	bool canUnlockAutoBattle()
	{
		if (GameUser.inst.purchasedList != null) 
		{
			for (int i = 0; i < GameUser.inst.purchasedList.Count; i++) 
			{
                ConfigShopItem packItem = GamePropertyPool.inst.beanData.getConfigShopItem(GameUser.inst.purchasedList[i]);
				if (packItem != null && packItem.tab == (int)ShopPackTab.PERMANENT) 
				{
					return true;
				}
			}
		}
		return false;
	}

    /// <summary>
    /// When locked, shows a tip anchored to the button and leaves the mode unchanged. Otherwise it
    /// flips the mode, sets the game speed level to 1 for auto and 0 for manual, then swaps the
    /// button sprite.
    /// </summary>
    void onClickAutoBtn()
    {
		if (!canUnlockAutoBattle ()) 
		{
            ViewMgr.showNormalTip(LangManager.inst.getText("AUTO_BATTLE_LOCK_TITLE"),LangManager.inst.getText("AUTO_BATTLE_LOCK_DESC"),this.mBtn_auto.gameObject);
			return;
		}

        setAutoAttack(!_autoAttack);
        if (_autoAttack == true)
        {
            _gameCore._speedLv = 1;
        }
        else
        {
            _gameCore._speedLv = 0;
        }
        updateAutoBtn();
    }

    /// <summary>
    /// The "at" sprite is shown while manual and "mt" while auto, so the icon shows the mode a tap
    /// would switch to.
    /// </summary>
    void updateAutoBtn()
    {

        if (_autoAttack == false)
        {
            mBtn_auto_img.sprite = AllPrefabs.inst.getAsset<Sprite>("btn_battle_at");
        }
        else
        {
            mBtn_auto_img.sprite = AllPrefabs.inst.getAsset<Sprite>("btn_battle_mt");
        }
    }

    /// <summary>
    /// Number of on-screen blocks at which auto mode taps the first block; OnStarted sets it to 6.
    /// </summary>
    public int autoAttackBlcokCount { get; private set; }
    public void setAutoAttackBlockCount(int count)
    {
        autoAttackBlcokCount = count;
    }

    public void setAutoAttack(bool autoAttack)
    {
        _autoAttack = autoAttack;
    }

    /// <summary>
    /// Slide speed in local units per second, spacing between slots, and slot count (the number of
    /// children used in mContainer).
    /// </summary>
    bool _autoAttack = false;
    float moveSpeed = 4000f;
    float _space = 120;
    int _blockTotalCount = 8;


    /// <summary>
    /// freeList and showList together always hold the same eight BlockItems. showList order is slot
    /// order, and index 0 sits furthest along +x.
    /// </summary>
    List<BlockItem> freeList = new List<BlockItem>();
    public List<BlockItem> showList = new List<BlockItem>();
    List<Image> _listFlash = new List<Image>();

    /// <summary>
    /// Shuffled list of team slot indices and the read position of the next timed drop.
    /// </summary>
    List<int> _dropList;
    int _dropListIndex;

    Camera _cameraMain;
    Camera _cameraUI;
    GameCore _gameCore;

    /// <summary>
    /// m_DisTick_1 is the drop interval for the first five timed drops and m_DisTick_2 the interval
    /// after that. m_nInitCount counts timed drops and stops at 10.
    /// </summary>
    private float m_totalTick = 0;
    private float m_fCountTick = 0;
    private float m_DisTick_1 = 0.2f;
    private float m_DisTick_2 = 1.0f;
    private int m_nInitCount = 0;

    public static UINormalBlockBottom inst;

    /// <summary>
    /// After OnStarted both hold the shifted position of the last slot child. New or freed blocks
    /// are parked there, and slot targets are measured from it.
    /// </summary>
    Vector3 oldPostion = new Vector3();
    Vector3 startPosition = new Vector3();

    /// <summary>
    /// Drop requests from outside (tryAddBlock). Special ones drop before normal ones, one per
    /// frame.
    /// </summary>
    List<int> _specialDropQueue = new List<int>();
    List<int> _blockDropQueue = new List<int>();

    /// <summary>
    /// Four parallel lists that share one index: the line object, the block object it is parented
    /// to, that block's item, and the group size. Every add and remove must touch all four.
    /// </summary>
    List<GameObject> _lines = new List<GameObject>();
    List<GameObject> _linesRef = new List<GameObject>();
    List<BlockItem> _linesRefBlockItem = new List<BlockItem>();
    List<int> _linesCount = new List<int>();



    /// <summary>
    /// Team monster type ids and their GameMonster objects, both indexed by team slot. A block's
    /// BlockData.index is its position in these lists.
    /// </summary>
    List<int> _activeIdList;
    public int leaderIndex = -1;
    List<GameMonster> _activeGameMonsterList;
	Vector2 oldAnchor;
    /// <summary>
    /// Order matters here: _gameCore and _activeIdList must be filled before updateDropList, which
    /// indexes them and also calls UINormalBattleLeftTop.inst.
    /// </summary>
    protected override void OnStarted()
    {
        inst = this;
        autoAttackBlcokCount = 6;
        if (GameCore.inst.isNewbiePlayer ())
        {
            m_DisTick_2 = 1.2f;
        }
        else
        {
            m_DisTick_2 = 1.0f;
        }
        _cameraUI = ViewMgr.uiCamera;
        _cameraMain = Camera.main;
        _gameCore = GameObject.Find("CameraWraper").GetComponent<GameCore>();
        _dropList = new List<int>();
        _activeIdList = new List<int>();
        GameBattleStatus battleStatus = GameData.getInst().battleStatus;
        List<int> monsterIdList = battleStatus.currentTeam.monsterIdList;
        _activeGameMonsterList = new List<GameMonster>();
        // The leader is found by matching bean ids with the team's leaderId; if none matches,
        // leaderIndex stays -1 and updateDropList turns it into 0.
        for (int i = 0; i < monsterIdList.Count; i++)
        {
            BeanMonster beanMonster = GameUser.inst.modelMonster.getMonster(monsterIdList[i]);
            _activeIdList.Add(beanMonster.typeId);
            _activeGameMonsterList.Add(_gameCore.getGameMonster(beanMonster.typeId, GameMonster.TEAM.ROLE));
            if (beanMonster.id == battleStatus.currentTeam.leaderId)
            {
                leaderIndex = i;
            }
        }
        _listFlash.Add(mFlash0);
        _listFlash.Add(mFlash1);
        _listFlash.Add(mFlash2);

        updateDropList();


        // Wraps each of the first eight container children in a BlockItem, hidden in freeList, and
        // hooks taps on both its background and its border.
        for (int i = 0; i < _blockTotalCount; i++)
        {
            BlockItem item = new BlockItem(this);

            GameObject obj = mContainer.transform.GetChild(i).gameObject;
            item.go = obj;
            item.top = obj.transform.Find("top").gameObject;
            item.bg = obj.transform.Find("bg").gameObject;
            item.bord = obj.transform.Find("bord").gameObject;
            item.hl = obj.transform.Find("bg/hl").gameObject;
            item.fx = obj.transform.Find("fx").gameObject;


            EventTriggerListener.Get(item.bg.gameObject).onDown += OnBlockClick;
            EventTriggerListener.Get(item.bord.gameObject).onDown += OnBlockClick;

            if (GameUser.inst.modelTutorial.isOn == true)
            {
                ComTutorialName.setName(item.bg.gameObject, "_battle_block_" + i, true);
            }
            freeList.Add(item);
            item.hide();
            oldPostion = obj.transform.localPosition;
            // Shifts the child left by half the row width, 120 * 7 * 0.5 = 420, so the row is
            // centred after slot targets are added.
            oldPostion.x -= (_space * (_blockTotalCount - 1) * 0.5f);
            startPosition = oldPostion;
            obj.transform.localPosition = startPosition;
        }

        ComTutorialName.setName(mBg.gameObject, "_battle_block_bg_", true);

        Sprite spiritSprite = AllPrefabs.inst.getAsset<Sprite>(IconMgr.getIconNameByID(GameData.getInst().battleStatus.currentTeam.spiritId));
        mIcon_spirit.sprite = spiritSprite;

        updatePlayerSpirit();
        updateAutoBtn();
		// A locked auto button keeps its lock icon and its image is tinted black.
		if (canUnlockAutoBattle ()) 
		{
			mAuto_lock.gameObject.SetActive (false);
		} 
		else 
		{
            mBtn_auto_img .color = Color.black;
		}

        if (_gameCore.roleSpirit == null)
        {
            mSpirit.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// When the app goes to the background, the battle menu opens unless it is already open, the
    /// game is over, or a tutorial is running.
    /// </summary>
    void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus == true)
        {
            if (ViewMgr.Exist<UIPopupBattleMenu>() == true) return;
            if (GameCore.inst.isGameOver() == true) return;
            if (GameUser.modelStaticField.isTutorialRunning==true) return;
            ViewMgr.Open<UIPopupBattleMenu>(null, true);
        }
    }

    /// <summary>
    /// Walks backwards so RemoveAt does not shift entries not yet visited. A line is dropped from
    /// all four lists once the block object it hangs on is inactive.
    /// </summary>
    void removeUseLessLine()
    {
        for (int i = _linesRef.Count - 1; i >= 0; i--)
        {
            GameObject refGO = _linesRef[i];

            if (refGO.activeSelf == false)
            {

                _linesRef.RemoveAt(i);

                UnityEngine.Object.Destroy(_lines[i]);

                _lines.RemoveAt(i);
                _linesCount.RemoveAt(i);

                _linesRefBlockItem.RemoveAt(i);

            }
        }
    }

    /// <summary>
    /// Team slot of a monster type, or -1 when that type is not on the team.
    /// </summary>
    public int getIndex(int typeID)
    {
        return _activeIdList.IndexOf(typeID);
    }

    /// <summary>
    /// Returns 0 when the team list is empty or leaderIndex is past its end.
    /// </summary>
    public int getLeaderTypeID()
    {
        if (_activeIdList.Count > 0 && leaderIndex < _activeIdList.Count)
        {
            return _activeIdList[leaderIndex];
        }
        return 0;
    }

    // 更新排列列表
    void updateDropList()
    {
        _dropList.Clear();
        // If the current leader is missing or dead, the first living team member becomes the
        // leader for weighting the drops.
        if (leaderIndex == -1)
        {
            leaderIndex = 0;
        }
        if (_gameCore.getGameMonster(_activeIdList[leaderIndex], GameMonster.TEAM.ROLE) == null || _gameCore.getGameMonster(_activeIdList[leaderIndex], GameMonster.TEAM.ROLE).isDead == true)
        {
            for (int i = 0; i < _activeIdList.Count; i++)
            {
                if (_gameCore.getGameMonster(_activeIdList[i], GameMonster.TEAM.ROLE) != null && _gameCore.getGameMonster(_activeIdList[i], GameMonster.TEAM.ROLE).isDead == false)
                {
                    leaderIndex = i;
                    break;
                }
            }
        }
        UINormalBattleLeftTop.inst.updateLeader();
        // Six rounds of {leader, 0, 1, 2} make 24 entries, so the leader's slot gets 12 of them
        // and each other slot 6. The fixed 0, 1, 2 assume at least three team members.
        _dropList.Add(leaderIndex);
        _dropList.Add(0);
        _dropList.Add(1);
        _dropList.Add(2);

        _dropList.Add(leaderIndex);
        _dropList.Add(0);
        _dropList.Add(1);
        _dropList.Add(2);

        _dropList.Add(leaderIndex);
        _dropList.Add(0);
        _dropList.Add(1);
        _dropList.Add(2);

        _dropList.Add(leaderIndex);
        _dropList.Add(0);
        _dropList.Add(1);
        _dropList.Add(2);

        _dropList.Add(leaderIndex);
        _dropList.Add(0);
        _dropList.Add(1);
        _dropList.Add(2);

        _dropList.Add(leaderIndex);
        _dropList.Add(0);
        _dropList.Add(1);
        _dropList.Add(2);


        // Shuffles by giving each entry one random sort key.
        _dropList = _dropList.OrderBy(shuffling).ToList();
    }

    /// <summary>
    /// Random sort key for updateDropList; the argument is ignored.
    /// </summary>
    float shuffling(int a)
    {
        return UnityEngine.Random.value;
    }

    // 更新界面上的连线状态
    public void updateLine()
    {

        // Destroys every line and rebuilds them from showList, so line state always follows the
        // current grouping.
        for (int i = 0; i < _lines.Count; i++)
        {
            UnityEngine.Object.Destroy(_lines[i]);
        }

        _linesRef.Clear();
        _lines.Clear();
        _linesCount.Clear();
        _linesRefBlockItem.Clear();


        List<int> indexFilter = new List<int>();
        int tempGID = -1;
        int tempCount = 0;

        for (int i = 0; i < showList.Count; i++)
        {
            BlockItem bi = showList[i];

            // tempCount counts how many blocks of the same group have been seen in a row. A new
            // group or a block still sliding starts the count again.
            if (tempGID != bi.groupID || bi.isMoveingAnim == true)
            {
                tempCount = 0;
            }
            else
            {
                tempCount++;
            }

            // Reached on the last block of a group whose members are all settled. For a full group
            // of 3 it is the third block, and the line is moved +120 on x, half the 240 span, so
            // it sits centred over the three.
            if (tempCount == bi.groupTotalCount - 1)
            {

                GameObject line = PoolHandle.inst.createGameObject("ComBlockLine" + bi.groupTotalCount);
                line.transform.SetParent(bi.go.transform, false);
                line.transform.SetSiblingIndex(0);
                bi.go.transform.SetSiblingIndex(0);

                if (bi.blockData.isDead())
                {
                    line.GetComponent<Image>().color = Color.gray;
                }
                else
                {
                    line.GetComponent<Image>().color = colorList[bi.blockData.index];
                }

                Vector3 lp = Vector3.zero;
                lp.x += (_space * (bi.groupTotalCount - 1) * 0.5f);
                line.transform.localPosition = lp;
                EventTriggerListener.Get(line).onDown += onLineClick;
                _lines.Add(line);
                _linesRef.Add(bi.go);
                _linesRefBlockItem.Add(bi);
                _linesCount.Add(bi.groupTotalCount);


                // Marks the group's slots so their separate borders are hidden under the shared
                // line.
                for (int j = i; j >= i - bi.groupTotalCount + 1; j--)
                {
                    indexFilter.Add(j);
                }
            }
            tempGID = bi.groupID;
        }


        // Special blocks are skipped here; setSprite already hid their border.
        for (int i = 0; i < showList.Count; i++)
        {
            BlockItem bi = showList[i];
            if (bi.blockData.isSpecial == false)
            {

                if (indexFilter.IndexOf(i) != -1)
                {
                    bi.bord.SetActive(false);
                }
                else
                {
                    bi.bord.SetActive(true);
                }
            }
        }
        tickLine();
    }

    // 点击icon
    private void handleBlockClick(GameObject btn)
    {

        // The tapped object is a bg or bord child, so its parent is the block's root object.
        int index = getShowIconPos(btn.transform.parent.gameObject);
        BlockItem temp = showList[index];
        if (temp.isMoveingAnim == true || _gameCore.isGameOver ()) return;
		if (GameCore.inst.bossComing) return;

        List<BlockItem> unionList = new List<BlockItem>();

        // The tapped block's group gives the skill its strength; members still sliding are left
        // out.
        for (int i = 0; i < showList.Count; i++)
        {
            if (showList[i].groupID == temp.groupID && showList[i].isMoveingAnim == false)
            {
                unionList.Add(showList[i]);
            }
        }

        if (temp.blockData.isSpecial == false)
        {
            // Normal blocks add a normal skill and special blocks a special skill, each scaled by
            // the group size and recorded for battle validation.
            temp.blockData.gameMonster.addSkill(unionList.Count);
            GameData.getInst().battleStatus.battleValidate.recordBlockCount(temp.blockData.index, unionList.Count);
        }
        else
        {
            temp.blockData.gameMonster.addSpecialSkill(unionList.Count);
            GameData.getInst().battleStatus.battleValidate.recordSpecialCount(temp.blockData.index, unionList.Count);
        }


        GameEventListener.inst.dispatchEvent((int)EventTypeID.CLICK_COLOR_BLOCK, unionList.Count.ToString());


        for (int i = 0; i < unionList.Count; i++)
        {
            BlockItem tempBlock = unionList[i];

            GameObject boom = null;
            Color mainColor = colorList[tempBlock.blockData.index];
            if (tempBlock.blockData.isSpecial == false)
            {
                boom = PoolHandle.inst.createGameObject("ui_block_boom");

                boom.transform.Find("M_2D_LightHit_01/Ring").GetComponent<ParticleSystem>().startColor = mainColor;
                boom.transform.Find("M_2D_LightHit_01/Sparkles").GetComponent<ParticleSystem>().startColor = mainColor;
                boom.transform.Find("M_2D_LightHit_01/Ray").GetComponent<ParticleSystem>().startColor = mainColor;
                boom.transform.Find("M_2D_LightHit_01").GetComponent<ParticleSystem>().startColor = mainColor;
            }
            else
            {
                boom = PoolHandle.inst.createGameObject("ui_block_boom_sp");
            }


            Vector3 vec = tempBlock.go.transform.position;
            vec += Vector3.back * 20;
            boom.transform.position = vec;

            // Only normal blocks of living monsters send a fly icon, which tickSkillEffect steers
            // to the monster.
            if (tempBlock.blockData.gameMonster.isDead == false && tempBlock.blockData.isSpecial == false)
            {
                GameObject blocFlyIcon = PoolHandle.inst.createGameObject("ui_block_fly" + (tempBlock.blockData.index + 1));
                blocFlyIcon.transform.position = vec;
                skillEffectItems.Add(new SkillEffectItem(blocFlyIcon, tempBlock.blockData.gameMonster));
            }
            // Running tweens are killed before the block goes back to the park position, so a late
            // OnComplete or move cannot act on it once it is reused.
            tempBlock.bg.transform.DOKill();
            tempBlock.hl.transform.DOKill();
            tempBlock.fx.transform.DOKill();
            tempBlock.go.transform.DOKill();


            tempBlock.go.transform.localPosition = startPosition;
            tempBlock.go.transform.localScale = Vector3.one;
            tempBlock.reset();
            freeList.Add(tempBlock);
            showList.Remove(tempBlock);
        }


        // Remaining blocks are regrouped and slide into the freed slots after 0.1 s. Lines whose
        // block was freed are removed.
        reGroupIcon();


        for (int i = 0; i < showList.Count; i++)
        {
            temp = showList[i];
            playMoveAnim(temp, i, 0.1f, false);
        }

        removeUseLessLine();

    }

    /// <summary>
    /// A tap on a line acts as a tap on the background of the block it hangs on.
    /// </summary>
    private void onLineClick(GameObject line)
    {

        int index = _lines.IndexOf(line);

        OnBlockClick(_linesRef[index].transform.Find("bg").gameObject);
    }

    // icon 基础点击事件
    private void OnBlockClick(GameObject btn)
    {
        if (_autoAttack)
        {
            inst.onClickAutoBtn();
        }
        if (_autoAttack == false)
        {
            handleBlockClick(btn);
        }
    }

    // 获取block的位置
    private int getShowIconPos(GameObject go)
    {
        for (int i = 0; i < showList.Count; i++)
        {
            if (showList[i].go == go)
            {
                return i;
            }
        }
        return -1;
    }


    // 添加方块
    public bool tryAddBlock(int id, bool isSpecial)
    {


        if (isSpecial)
        {
            if (_specialDropQueue.Count >= freeList.Count) return false;

            _specialDropQueue.Add(id);
            return true;
        }
        else
        {
            if (_blockDropQueue.Count >= freeList.Count) return false;
            _blockDropQueue.Add(id);
            return true;
        }

    }
    
    /// <summary>
    /// Numbers runs from 1: a run keeps the same monster id, holds at most 3 blocks, and every
    /// special block is its own group. Example: ids A,A,A,A,B give groups 1,1,1,2,3.
    /// </summary>
    private void reGroupIcon()
    {
        int groupID = 1;
        BlockItem tempBlock = null;
        int t = 0;
        for (int i = 0; i < showList.Count; i++)
        {
            BlockItem b = showList[i];

            if (tempBlock != null)
            {
                if (b.blockData.id != tempBlock.blockData.id || b.blockData.isSpecial != tempBlock.blockData.isSpecial || (b.blockData.isSpecial==true) || t >= 3)
                {
                    groupID++;
                    t = 0;
                }
            }
            b.groupID = groupID;
            t++;
            tempBlock = b;
        }
    }


    /// <summary>
    /// The id must belong to the team, because its slot index selects the target monster and the
    /// colour. The new block joins the end of showList and grows from zero scale while it slides
    /// in.
    /// </summary>
    private void dropBlock(int id, bool isSpecial)
    {
        if (freeList.Count <= 0) return;
        BlockItem temp = freeList[0];
        freeList.Remove(temp);
        showList.Add(temp);

        int index = _activeIdList.IndexOf(id);
        GameMonster target = _activeGameMonsterList[index];
        temp.blockData = new BlockData(id, target, isSpecial, index);
        temp.show();
        setSprite(temp, temp.blockData);
        reGroupIcon();
        int item_index = showList.Count - 1;
        playMoveAnim(temp, item_index, 0.1f, true);


		ModelTutorial.onGameEvent (10003);
    }

    /// <summary>
    /// Takes the next slot from the shuffled list. When the end is reached, the list is rebuilt,
    /// which also picks a new leader if the old one has died.
    /// </summary>
    private void dropNextNormalBlock()
    {

        if (tutorialPauseDrop == true) return;


        if (freeList.Count <= 0) return;

        if (m_nInitCount < 10)
        {
            m_nInitCount = m_nInitCount + 1;
        }

        int index = _dropList[_dropListIndex];
        int id = _activeIdList[index];
        dropBlock(id, false);
        _dropListIndex++;
        if (_dropListIndex >= _dropList.Count)
        {
            _dropListIndex = 0;
            updateDropList();
        }

    }

    // 播放移动动画
    private void playMoveAnim(BlockItem blockItem, int index, float delay, bool fadeIn)
    {
        GameObject block = blockItem.go;
        float disX = oldPostion.x + _space * (_blockTotalCount - 1) - _space * index;


        float dis = Mathf.Abs(disX - block.transform.localPosition.x);
        var tween = block.transform.DOLocalMoveX(disX, dis / moveSpeed);

        tween.SetEase(Ease.Linear);
        tween.OnComplete(blockItem.onTweenDone);
        blockItem.isMoveingAnim = true;
        if (fadeIn == true)
        {
            block.transform.localScale = Vector3.zero;
            block.transform.DOScale(1, 0.1f);
        }
        if (delay > 0)
        {
            tween.SetDelay(delay);
        }
    }

    // 根据数据对图标的刷新
    private void setSprite(BlockItem blockItem, BlockData data)
    {
        GameObject block = blockItem.go;
		GameObject topTag = blockItem.top;
		GameObject bord = blockItem.bord;
		Image img = blockItem.bg.GetComponent<Image>();

        if (data != null)
        {
            int monsterId = data.id;

            ConfigMonster beanMonster = GamePropertyPool.inst.beanData.configMonsterMap[monsterId];
            string iconName;
            if (data.isSpecial == false)
            {
                iconName = GamePropertyPool.inst.beanData.configSpellMap[beanMonster.skillAttack].iconName;
            }
            else
            {
                iconName = GamePropertyPool.inst.beanData.configSpellMap[beanMonster.specialAttack].iconName;
            }

            if (ResManager.instance.contain(iconName) == false)
            {
                iconName = defaultIcon;
            }

            img.sprite = AllPrefabs.inst.getAsset<Sprite>(iconName);

            topTag.gameObject.SetActive(data.isSpecial);

            Image bordImg = bord.GetComponent<Image>();

            Image exTopTag = topTag.GetComponent<Image>();

            if (data.isDead() == true)
            {
                bordImg.color = Color.gray;
                img.color = Color.gray;
                exTopTag.color = Color.gray;
            }
            else
            {
                bordImg.color = colorList[blockItem.blockData.index];
                exTopTag.color = Color.white;
                img.color = Color.white;
            }

            topTag.gameObject.SetActive(data.isSpecial);
            if (data.isSpecial == true)
            {
                bord.SetActive(false);
            }
            img.enabled = true;
        }
        else
        {
            img.sprite = null;
            topTag.gameObject.SetActive(false);
            img.color = Color.white;
            img.enabled = false;
        }
    }

    /// <summary>
    /// Takes fresh monster objects for the first three team ids and points every block at its new
    /// one. It then finds the leader by id and refreshes drops, sprites and line colours.
    /// </summary>
    public void onRespawn()
    {

        _activeGameMonsterList.Clear();
        _activeGameMonsterList.Add(_gameCore.getGameMonster(_activeIdList[0], GameMonster.TEAM.ROLE));
        _activeGameMonsterList.Add(_gameCore.getGameMonster(_activeIdList[1], GameMonster.TEAM.ROLE));
        _activeGameMonsterList.Add(_gameCore.getGameMonster(_activeIdList[2], GameMonster.TEAM.ROLE));

        for (int i = 0; i < showList.Count; i++)
        {
            BlockItem bi = showList[i];
            int index = _activeIdList.IndexOf(bi.blockData.id);
            GameMonster target = _activeGameMonsterList[index];

            bi.blockData.gameMonster = target;
        }
        // 重新设置leaderIndex => leaderId
        for (int index = 0; index < _activeGameMonsterList.Count; index++)
        {
            if (_activeGameMonsterList[index].bean.id == GameData.getInst().battleStatus.currentTeam.leaderId)
            {
                this.leaderIndex = index;
                break;
            }
        }

        updateAllBlocks();

        UINormalBattleLeftTop.inst.onRespawn();

    }
    /// <summary>
    /// Rebuilds the drop list too, so the leader weighting follows the current living leader.
    /// </summary>
    public void updateAllBlocks()
    {
        updateDropList();
        for (int i = 0; i < showList.Count; i++)
        {
            BlockItem bi = showList[i];
            setSprite(bi, bi.blockData);
        }

        for (int i = 0; i < _linesRefBlockItem.Count; i++)
        {
            BlockItem bi = _linesRefBlockItem[i];

            if (bi.blockData.isDead())
            {
                _lines[i].GetComponent<Image>().color = Color.gray;
            }
            else
            {
                _lines[i].GetComponent<Image>().color = colorList[bi.blockData.index];
            }

        }

    }
    /// <summary>
    /// Pulses each line's highlight: alpha rises 4 per second until past 0.8, then falls 2 per
    /// second until below 0. One cycle is about 0.2 s up and 0.4 s down. A dead monster's highlight
    /// stays clear.
    /// </summary>
    void tickLine()
    {
        for (int i = 0; i < _linesRefBlockItem.Count; i++)
        {
            BlockItem bi = _linesRefBlockItem[i];
            Image hl = _lines[i].transform.Find("hl").GetComponent<Image>();
            if (bi.blockData.isDead() == false)
            {
                Color c = Color.white;
                if (bi.blockData.exAlphaSpeed > 0)
                {
                    bi.blockData.exAlpha += (Time.deltaTime * 4);
                    if (bi.blockData.exAlpha > 0.8f)
                    {
                        bi.blockData.exAlphaSpeed = -1;
                    }
                }
                else
                {
                    bi.blockData.exAlpha -= (Time.deltaTime * 2);
                    if (bi.blockData.exAlpha < 0)
                    {
                        bi.blockData.exAlphaSpeed = 1;
                    }
                }
                c.a = bi.blockData.exAlpha;
                hl.color = c;

            }
            else
            {
                Color c = Color.white;
                c.a = 0;
                hl.color = c;
            }
        }
    }

    /// <summary>
    /// Turns each top tag 1.5 degrees every frame, so the spin speed follows the frame rate.
    /// </summary>
    void tickCircle()
    {
        for (int i = 0; i < showList.Count; i++)
        {
            GameObject circle = showList[i].top;
            circle.transform.Rotate(Vector3.back * 1.5f);

        }
    }
    /// <summary>
    /// Visual ticks run every frame, even after game over. Drops wait 0.5 s after start and stop
    /// while a boss is coming.
    /// </summary>
    void Update()
    {
        tickSpirit();
        tickCircle();
        tickLine();
        tickSkillEffect();
        if (_gameCore.isGameOver()||GameCore.inst.bossComing) return;

        m_totalTick += Time.deltaTime;
        if (m_totalTick < 0.5f) return;
        m_fCountTick += Time.deltaTime;


        float disT = m_DisTick_2;
        if (m_nInitCount < 5)
        {
            disT = m_DisTick_1;
        }

        // Only one drop happens per frame. Queued ids come before the timer, and a queued entry is
        // removed even when dropBlock found no free slot.
        if (_specialDropQueue.Count > 0)
        {
            dropBlock(_specialDropQueue[0], true);
            _specialDropQueue.RemoveAt(0);
        }
        else if (_blockDropQueue.Count > 0)
        {
            dropBlock(_blockDropQueue[0], false);
            _blockDropQueue.RemoveAt(0);
        }
        else if (m_fCountTick > disT)
        {
            
            dropNextNormalBlock();

            m_fCountTick = 0;
        }
        
        

        // Auto mode fires the group at showList[0], the block furthest along +x, once enough
        // blocks are on screen.
        if (_autoAttack == true && showList.Count >= autoAttackBlcokCount)
        {
            handleBlockClick(showList[0].bg.gameObject);
        }
    }

    /// <summary>
    /// The bar is 134 units wide per spirit point, so a value of 2 gives a width of 268.
    /// </summary>
    public void updatePlayerSpirit()
    {
        if (_gameCore.roleSpirit != null)
        {
            RectTransform rect = mBar_spirits.rectTransform;
            Vector2 size = rect.sizeDelta;
            size.x = (_gameCore.roleSpirit.currentSpiritValue) * (134);
            rect.sizeDelta = size;
        }
    }

    /// <summary>
    /// Flash i blinks once spirit reaches i + 1. Alpha follows sin(time * 10) scaled into 0..1, a
    /// period of about 0.63 s.
    /// </summary>
    public void tickSpirit()
    {
        if (_gameCore.roleSpirit != null)
        {
            for (int i = 0; i < _listFlash.Count; i++)
            {
                Image img = _listFlash[i];

                Color define = img.color;
                if (_gameCore.roleSpirit.currentSpiritValue >= i + 1)
                {
                    define.a = Mathf.Sin(Time.time * 10) * 0.5f + 0.5f;
                }
                else
                {
                    define.a = 0;
                }

                img.color = define;
            }
        }
    }


    /// <summary>
    /// One border and line colour per team slot, indexed by BlockData.index.
    /// </summary>
    public static List<Color> colorList = new List<Color>() {
              new  Color(247/225f,167/225f,0f)
            ,new  Color(16/225f,221/225f,77/225f)
             ,new  Color(39/225f,175/225f,255/225f)
        };

    List<SkillEffectItem> skillEffectItems = new List<SkillEffectItem>();

    /// <summary>
    /// Walks backwards so finished items can be removed in place. After 0.4 s, or once the target
    /// dies, it plays the buff effect on the monster and returns the icon to the pool.
    /// </summary>
    private void tickSkillEffect()
    {


        for (int i = skillEffectItems.Count - 1; i >= 0; i--)
        {
            SkillEffectItem item = skillEffectItems[i];

            item.rate += Time.deltaTime;


            GameMonster target = item.gameMonster;

            if (item.rate > 0.4f || target.isDead)
            {
                target.gameEffect.createEffect("buff_Skill", null, target);
                skillEffectItems.RemoveAt(i);
                PoolHandle.inst.Despawn(item.uiEffect);
            }
            else
            {
                // Aims at the monster centre projected to the UI camera at depth 10. The diffV
                // offset fades from full to zero over 0.4 s, and the lerp factor grows with time
                // so the icon closes in.
                Vector3 screenPosition = _cameraMain.WorldToScreenPoint(target.go.GetComponent<GameActorRef>().center.transform.position);
                screenPosition.z = 10;
                screenPosition += item.diffV * Mathf.Lerp(1, 0, item.rate / 0.4f);
                Vector3 worldPoint = _cameraUI.ScreenToWorldPoint(screenPosition);
                item.uiEffect.transform.position = Vector3.Lerp(item.uiEffect.transform.position, worldPoint, item.rate);
            }
        }
    }

	/// <summary>
	/// Moves back to the position saved by fadeOut, so fadeOut must run first; before that,
	/// oldAnchor is zero.
	/// </summary>
	public void fadeIn()//Wave出现的时候淡入
	{
        (this.gameObject.transform as RectTransform).DOAnchorPos(oldAnchor, 1f);
	}

	/// <summary>
	/// Saves the current anchored position, then slides the bar 200 units down over one second.
	/// </summary>
	public void fadeOut()//Wave消失的时候淡出
	{
        oldAnchor = (this.gameObject.transform as RectTransform).anchoredPosition;
        (this.gameObject.transform as RectTransform).DOAnchorPos(oldAnchor+ Vector2.down * 200, 1f);
    }
}
