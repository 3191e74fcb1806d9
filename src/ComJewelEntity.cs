/*
 * Draws one jewel slot: background skin, jewel icon, star row, type badge, power badge, selection
 * glow and a lock or paid-unlock state. setJewel redraws the whole slot, and it first clears the
 * lock, diamond and power states so that nothing is left over from an earlier jewel. setDiamond
 * and the isLock setter override parts of that drawing, so call them after setJewel. Clicks on the
 * background go to the callback given to setClickCallback, which receives this component.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;


public class ComJewelEntity : ComponentBase
{
	public Image powerImg;
    public Image bgImg;
    public Image typeIcon;
    public Image glowImg;

    public GameObject iconBtn;
    public GameObject starContainer;

    public GameObject diamondContainer;
    public Image dismondIcon;
    public Text diamondTxt;


    public int slotId;

    private Action<ComJewelEntity> _callback;
    private List<GameObject> _stars;

    /// <summary>
    /// The empty, defense and offense skins all point to the same sprite name, so only the type
    /// badge tells the two jewel types apart.
    /// </summary>
    private string EMPTY_SKIN="bg_item_normal";
    private string DEFENSE_SKIN="bg_item_normal";
    private string OFFENSE_SKIN="bg_item_normal";
    private string DIAMOND_SKIN = "bg_equip_diamond";

    private string ICON_JEWEL_DEFENSE="icon_jewel_defense";
    private string ICON_JEWEL_OFFENSE="icon_jewel_offense";

    private bool _isLock = false;

    private BeanJewel _jewel;

    private bool _isSelected;

	public ComJewelEntity()
    {
        this._stars = new List<GameObject>();
    }

    private void Start()
    {
		powerImg.gameObject.SetActive (false);
    }

    private void Update()
    {

    }

    private void OnGUI()
    {

    }

    protected void OnButtonClick(GameObject go)
    {
        // The listener is on the background image, not on iconBtn, so the whole slot is the hit
        // area.
        if (go == this.bgImg.gameObject && this._callback != null) {
            this._callback(this);
        }
    }

    public void setClickCallback(Action<ComJewelEntity> onClick)
    {
        EventTriggerListener.Get(this.bgImg.gameObject).onClick = this.OnButtonClick;
        this._callback = onClick;
    }

    public void setDiamond(bool unlocked)
    {
        // The diamond skin is applied whether or not the slot is unlocked.
        IconMgr.setIconInImage(this.bgImg, this.DIAMOND_SKIN, false, false);
        // An unlocked slot leaves diamondContainer as it was. setJewel is what hides it again.
        if (!unlocked) {
            this.diamondContainer.SetActive(true);
            // The price comes from the global unlock-cost config, not from this slot.
            this.diamondTxt.text = GamePropertyPool.inst.beanData.beanGlobal.costToUnlockJewelSlot.count.ToString();
        }
    }

    public void setJewel(BeanJewel jewel)
    {
        this._jewel = jewel;

        // Going through the isLock setter re-shows the star row that a locked state hid.
        this.isLock = false;
        this.diamondContainer.SetActive(false);
		this.powerImg.gameObject.SetActive (false);
        if (this._jewel == null) {
            this.iconBtn.gameObject.SetActive(false);
            this.setStar(0);
            IconMgr.setIconInImage(this.bgImg, this.EMPTY_SKIN, false, false);
            this.typeIcon.gameObject.SetActive(false);
        } else {
			// A power level of 0 or less hides the badge. Otherwise the badge sprite is looked up
			// from the level.
			if(this._jewel.powerLevel>0){
				this.powerImg.gameObject.SetActive (true);
				IconMgr.setIconInImage(this.powerImg, IconMgr.getMonsterPowerIcon(this._jewel.powerLevel), false, true);
			}else{
				this.powerImg.gameObject.SetActive (false);
			}
            IconMgr.setIconInImage(this.iconBtn.GetComponent<Image>(), this._jewel.iconName, true, true);
			// The icon is scaled to fit an 80 by 80 box, matching the lock icon, so slots line up.
			IconMgr.autoScale(this.iconBtn.GetComponent<Image>(),new Vector2(80f,80f),true);
            this.iconBtn.gameObject.SetActive(true);
            this.setStar(this._jewel.star);
            // A type that is neither offense nor defense leaves the background skin and the type
            // badge as they were.
            if (this._jewel.type == JewelType.JEWEL_TYPE_OFFENSE) {
                IconMgr.setIconInImage(this.bgImg, this.OFFENSE_SKIN, false, false);
                IconMgr.setIconInImage(this.typeIcon, this.ICON_JEWEL_OFFENSE, false, true);
                this.typeIcon.gameObject.SetActive(true);
            } else if (this._jewel.type == JewelType.JEWEL_TYPE_DEFENSE) {
                IconMgr.setIconInImage(this.bgImg, this.DEFENSE_SKIN, false, false);
                IconMgr.setIconInImage(this.typeIcon, this.ICON_JEWEL_DEFENSE, false, true);
                this.typeIcon.gameObject.SetActive(true);
            }
        }
    }

    public void setStar(int starCount)
    {
        // Destroy is deferred to the end of the frame, so childCount does not shrink while this
        // loop runs.
        for (int i = 0; i < this.starContainer.transform.childCount; i++) {
            UnityEngine.Object.Destroy(this.starContainer.transform.GetChild(i).gameObject);
        }
        // Each star is a new "ComStar" prefab instance. A count of 0 or less leaves the row empty.
        for (int i = 0; i < starCount; i++) {
            GameObject starGo = AllPrefabs.inst.instantiateGameObject("ComStar");
            starGo.GetComponent<ComStar>().show(true);
            starGo.transform.SetParent(this.starContainer.transform, false);
        }
    }

    public BeanJewel getJewel()
    {
        return this._jewel;
    }

    public bool isSelected {
        get {
            return this._isSelected;
        }
        set {
            this._isSelected = value;
            // The glow image's visibility always follows the selection flag.
            this.glowImg.gameObject.SetActive(this._isSelected);
        }
    }

    public bool isLock {
        get {
            return this._isLock;
        }
        set {
            this._isLock = value;
            // Locking puts a lock sprite in the icon and hides the stars, type badge, diamond and
            // power badge.
            if (this._isLock) {
                IconMgr.setIconInImage(this.iconBtn.GetComponent<Image>(), "icon_lock", false, true);
				IconMgr.autoScale(this.iconBtn.GetComponent<Image>(),new Vector2(80f,80f),true);
                this.iconBtn.gameObject.SetActive(true);
                this.starContainer.SetActive(false);
                this.typeIcon.gameObject.SetActive(false);
                this.diamondContainer.SetActive(false);
				this.powerImg.gameObject.SetActive (false);
            } else {
                this.starContainer.SetActive(true);
                this.diamondContainer.SetActive(false);
            }
        }
    }
}
