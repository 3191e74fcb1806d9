/*
 * One entry of a tower level list. setLevel stores the level and reads the tower model; locked
 * levels show only the lock image, unlocked ones show the level text and a reward icon and become
 * clickable. A click passes this item to UINormalTower.setLevel. setLevel must run before isLock
 * is read, since isLock needs the model.
 */
using UnityEngine;
using UnityEngine.UI;

public class ComTowerListItem : ComponentBase
{
    public Image lockImg;
    public Image bgImg;
    public Image focusImg;
    public Text levelTxt;

    public Image rewardIcon;
    #region internal data
    private int _level;
    private ModelTower _model;

    private bool _isSelected = false;
    #endregion

    // Use this for initialization
    void Start ()
    {

    }

    public void setLevel(int level)
    {
        _level = level;
        this._model = GameUser.inst.modelTower;
        // Each setLevel call clears the focus highlight.
        this.isSelected = false;
        if (isLock)
        {
            this.lockImg.gameObject.SetActive(true);
            this.rewardIcon.gameObject.SetActive(false);
            this.levelTxt.gameObject.SetActive(false);
        }
        else
        {
            this.lockImg.gameObject.SetActive(false);
            this.rewardIcon.gameObject.SetActive(true);
            this.levelTxt.gameObject.SetActive(true);
            this.levelTxt.text = LangManager.inst.getText("MONSTER_DETAIL_LV", _level);

            int item;
            // Shows the repeat reward when repeat fights are allowed, otherwise the first-clear
            // reward.
            if (_model.canFightRepeat(_level))
            {
                // levels is zero-based, so level n reads levels[n - 1].
                item = this._model.configTower.levels[this._level - 1].repeatReward[0].id;
            }
            else
            {
                item = this._model.configTower.levels[this._level - 1].firstReward[0].id;
            }
            IconMgr.setIconInImage(this.rewardIcon, item, false, true);
            // Only unlocked levels register the click handler.
            EventTriggerListener.Get(bgImg.gameObject).onClick = OnButtonClick;
        }
    }

    // Update is called once per frame
    void Update ()
    {
	}

    void OnGUI()
    {
        
    }

    public bool isLock
    {
        get
        {
            // Locked when the unlocked level is below level - 1; e.g. with currentUnlockLevel 3,
            // levels 1 to 4 are open and 5 is locked.
            return _model.currentUnlockLevel < (_level -1);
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
            focusImg.gameObject.SetActive(_isSelected);
        }
    }

    public int level
    {
        get
        {
            return _level;
        }
    }

    protected void OnButtonClick(GameObject go)
    {
        if (go == bgImg.gameObject)
        {
            ViewMgr.Get<UINormalTower>().setLevel(this);
        }

    }
}
