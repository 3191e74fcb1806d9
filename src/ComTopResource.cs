/*
 * Top bar with four resource counters (energy, gold, diamonds, honour), mail and settings buttons,
 * and a visit mode that replaces them with a visited player's name. Start creates the counters,
 * picks the energy kind from the current battle UI team, and applies the visibility choices stored
 * in _visibility. setVisibility can be called before Start, because it always records the choice
 * and Start applies it. The static inst points to the instance that last ran Start or OnGUI.
 */
using System.Collections.Generic;
using PB;
using UnityEngine;
using UnityEngine.UI;

public class ComTopResource : ComponentBase
{
	public Transform resourceContainer;

    public Button mailBtn;

    public Button settingBtn;

    #region visit states

    public GameObject visitTop;

    public Text visitName;
    #endregion

    private ComResourceEntry _entryEnergy;
    private ComResourceEntry _entryDiamond;
    private ComResourceEntry _entryCoin;
    private ComResourceEntry _entryHonour;

    private List<ComResourceEntry> _entries;

    private Dictionary<int, bool> _visibility = new Dictionary<int, bool>();

    public static ComTopResource inst;

    public ComTopResource()
    {
        // Honour is hidden by default until setVisibility is called with true.
        _visibility[PropertyPid.Ptid_HONOUR] = false;
    }

    /// <summary>
    /// Returns null for other types; before Start the entry fields are null, so asking for a known
    /// type throws.
    /// </summary>
    public GameObject getResourceEntry(int type)
    {
        if (type == PropertyPid.Ptid_ENERGY)
        {
            return _entryEnergy.gameObject;
        }
        else if (type == PropertyPid.Ptid_CHARGE_DIAMOND)
        {
            return _entryDiamond.gameObject;
        }
        else if (type == PropertyPid.Ptid_GOLD)
        {
            return _entryCoin.gameObject;
        }
        else if (type == PropertyPid.Ptid_HONOUR)
        {
            return _entryHonour.gameObject;
        }

        return null;
    }

	// Use this for initialization
	void Start ()
	{
        inst = this;

        visitTop.SetActive(false);

        _entries = new List<ComResourceEntry>();
        _entryEnergy = ViewMgr.addComponentToContainer<ComResourceEntry>(resourceContainer);
	    _entryCoin = ViewMgr.addComponentToContainer<ComResourceEntry>(resourceContainer);
	    _entryDiamond = ViewMgr.addComponentToContainer<ComResourceEntry>(resourceContainer);
	    _entryHonour = ViewMgr.addComponentToContainer<ComResourceEntry>(resourceContainer);

        int battleUITeam = ComResourceEntry.getBattleUITeam();
        // Any other team value falls back to normal energy but hides it. Here _entries is still
        // empty, so setVisibility only records false and the loop below applies it.
        if (battleUITeam == BattleUITeam.RARE)
        {
            _entryEnergy.setResource(PropertyPid.Ptid_ENERGY);
        }
        else if (battleUITeam == BattleUITeam.NORMAL)
        {
            _entryEnergy.setResource(PropertyPid.Ptid_NORMAL_ENERGY);
        }
        else if (battleUITeam == BattleUITeam.MASTER)
        {
            _entryEnergy.setResource(PropertyPid.Ptid_MASTER_ENERGY);
        }
        else if (battleUITeam == BattleUITeam.SET)
        {
            _entryEnergy.setResource(PropertyPid.Ptid_SET_ENERGY);
        }
        else
        {
            _entryEnergy.setResource(PropertyPid.Ptid_ENERGY);
            setVisibility(PropertyPid.Ptid_ENERGY, false);
        }

        _entryDiamond.setResource(PropertyPid.Ptid_CHARGE_DIAMOND);
        _entryCoin.setResource(PropertyPid.Ptid_GOLD);
        _entryHonour.setResource(PropertyPid.Ptid_HONOUR);

	    _entries.Add(_entryCoin);
	    _entries.Add(_entryEnergy);
	    _entries.Add(_entryDiamond);
	    _entries.Add(_entryHonour);

        // Each recorded choice is applied to the first entry whose resourceType equals the key;
        // keys with no matching entry are kept but change nothing.
        foreach (var key in _visibility.Keys)
        {
            foreach (var entry in _entries)
            {
                if (entry.resourceType == key)
                {
                    entry.gameObject.SetActive(_visibility[key]);
                    break;
                }
            }
        }

        EventTriggerListener.Get(settingBtn.gameObject).onClick = OnButtonClick;
        EventTriggerListener.Get(mailBtn.gameObject).onClick = OnButtonClick;
	}

    public void setVisibility(int resourceType, bool visibility)
    {
        // Applies at once when Start has run, and always records the value so Start applies it
        // later.
        if (_entries != null)
        {
            foreach (var entry in _entries)
            {
                if (entry.resourceType == resourceType)
                {
                    entry.gameObject.SetActive(visibility);
                    break;
                }
            }
        }
        _visibility[resourceType] = visibility;
    }
	
	// Update is called once per frame
	void Update ()
	{
	}

    void OnGUI()
    {
        if (inst != this)
        {
            // Any instance that draws GUI takes the static reference back.
            inst = this;
        }
    }

    protected void OnButtonClick(GameObject go)
    {
        if (go == settingBtn.gameObject)
        {
            ViewMgr.Open<UIPopupSettingPanel>();
        }
        else if (go == mailBtn.gameObject)
        {
            ViewMgr.Open<UIMailBox>();
        }
    }

    public void onAppear()
    {
        ComTutorialName.setName(this.mailBtn.gameObject, "_main_menu_mail_");
    }

    /// <summary>
    /// Visit mode hides the whole resource container, so leaving it restores the container without
    /// touching the visibility of single entries.
    /// </summary>
    public void setVisit(string name, bool show)
    {
        if (show)
        {
            this.visitTop.SetActive(true);
            visitName.text = name;
            resourceContainer.gameObject.SetActive(false);
            mailBtn.gameObject.SetActive(false);
            settingBtn.gameObject.SetActive(false);
        }
        else
        {
            this.visitTop.SetActive(false);
            resourceContainer.gameObject.SetActive(true);
            mailBtn.gameObject.SetActive(true);
            settingBtn.gameObject.SetActive(true);
        }
    }

}
