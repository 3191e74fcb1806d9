/*
 * Displays one spirit card with name, info, description, thumbnail, lock state and a select button
 * for sending the spirit to battle. setSpirit stores the spirit and click callback, then sets
 * isLock, which switches the lock image, select button and background. isGoBattle is set
 * separately to show whether the spirit is already chosen. Clicking select hands this card to the
 * callback given to setSpirit.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class ComSpiritItem : ComponentBase
{
    const string NORMAL_BG = "bg_items";
    const string SELECTED_BG = "bg_items_gray";

	public Image iconImg;
    public Image bgImg;
    public Text priceTxt;

    public Text nameTxt;
    public Image thumbImg;

    public Image lockImg;

    public Text infoTxt;
    public Text descTxt;

    public Button upgradeBtn;

    public Button selectBtn;

    public Text selectedTxt;
    public Image selectedBgImg;
    
    // Use this for initialization
    void Start()
    {
        EventTriggerListener.Get(selectBtn.gameObject).onClick = onClick;
    }

    private void onClick(GameObject go)
    {
        // With no callback, clicks are ignored; setSpirit defaults the callback to null.
        if (go == selectBtn.gameObject && _goBattleCallback != null)
        {
            _goBattleCallback(this);
        }
    }

    #region data used property

    private bool _isLock = false;
    private bool _showBattleBtn = false;
    private bool _isGoBattle = false;
    private BeanSpirit _spirit;
    private System.Action<ComSpiritItem> _goBattleCallback = null;
    public void setSpirit(BeanSpirit spirit, System.Action<ComSpiritItem> onGoBattle = null, bool showBattleBtn = false)
    {
        _spirit = spirit;
        // Must be stored before isLock is assigned, because the isLock setter reads it to decide
        // whether an unlocked card shows the select button.
        _showBattleBtn = showBattleBtn;
        _goBattleCallback = onGoBattle;
        this.isLock = !_spirit.isUnlocked;

        var id = _spirit.id;
        nameTxt.text = LangManager.inst.getText("ITEM_NAME_" + _spirit.id);
        infoTxt.text = LangManager.inst.getText("INFO_" + id);

        // Locked spirits show their unlock condition, unlocked ones their description; both text
        // keys are built from the spirit id.
        if (this.isLock)
        {
            descTxt.text = LangManager.inst.getText("UNLOCK_CONDITION_" + id);
        }
        else
        {
            descTxt.text = LangManager.inst.getText("DESC_" + id);

        }

        IconMgr.setIconInImage(thumbImg, _spirit.id, true, true);
        var upgradeCost = new List<PB.PropertyItemBean>();
        for (int i = 0; i < upgradeCost.Count; i++)
        {
            if (upgradeCost[i].id == PB.PropertyPid.Ptid_GOLD)
            {
                IconMgr.setIconInImage(iconImg, PB.PropertyPid.Ptid_GOLD, true, true);
                priceTxt.text = upgradeCost[i].count.ToString();
            }
        }

        selectedTxt.text = LangManager.inst.getText("SPIRIT_SELECTED_LABEL");

        // Gives the select button a per-spirit name so tutorial code can find it.
        ComTutorialName.setName(selectBtn.gameObject, "ui_spirit_slot_" + spirit.id);
    }

    public bool isLock
    {
        get
        {
            return _isLock;
        }
        // Locked cards always hide the select button and use the gray background, whatever
        // showBattleBtn was; unlocking shows the button only if showBattleBtn was true.
        set
        {
            _isLock = value;
            if (_isLock)
            {
                lockImg.gameObject.SetActive(true);
                selectBtn.gameObject.SetActive(false);
                
                IconMgr.setIconInImage(bgImg, SELECTED_BG, false, false);
            }
            else
            {
                lockImg.gameObject.SetActive(false);
                selectBtn.gameObject.SetActive(_showBattleBtn);

                IconMgr.setIconInImage(bgImg, NORMAL_BG, false, false);
            }
        }
    }

    public bool isGoBattle
    {
        get
        {
            return _isGoBattle;
        }
        // Chosen spirits get a disabled button with the selected label and the selected text and
        // background shown; both branches restore the normal background only for unlocked cards,
        // so locked cards keep the gray one.
        set
        {
            _isGoBattle = value;
            if (_isGoBattle)
            {
                ViewMgr.setButtonEnabled(selectBtn, false);
                ViewMgr.setButtonLabel(selectBtn, LangManager.inst.getText("SPIRIT_GO_BATTLE_BTN_SELECTED"));
                selectedTxt.gameObject.SetActive(true);
                selectedBgImg.gameObject.SetActive(true);

                if (!isLock)
                {
                    IconMgr.setIconInImage(bgImg, NORMAL_BG, false, false);
                }
            }
            else
            {
                ViewMgr.setButtonEnabled(selectBtn, true);
                ViewMgr.setButtonLabel(selectBtn, LangManager.inst.getText("SPIRIT_GO_BATTLE_BTN_UNSELECT"));
                selectedTxt.gameObject.SetActive(false);
                selectedBgImg.gameObject.SetActive(false);

                if (!isLock)
                {
                    IconMgr.setIconInImage(bgImg, NORMAL_BG, false, false);
                }
            }
        }
    }

    public BeanSpirit spirit
    {
        get
        {
            return _spirit;
        }
    }
    #endregion

    // Update is called once per frame
    void Update()
    {
    }

    void OnGUI()
    {
    }
}
