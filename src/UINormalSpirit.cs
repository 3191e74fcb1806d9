/*
 * Lets the player choose the spirit for a saved team. setTeam must be called first: it stores the
 * team, rebuilds one ComSpiritItem for each spirit in modelSpirit.allSpirit, and marks the team's
 * current spirit as going to battle. Clicking an item moves that mark and writes the spirit id
 * into the saved team. It then tells the pre-battle popup and the monster list to refresh if they
 * are open, and closes this view.
 */
using UnityEngine;

public class UINormalSpirit : BaseUINormalSpiritView, IBackground, IForward, IUniqueLayer
{
    private ComMonsterTopBar _topbar;
    private ComSpiritItem _currentSpirit;

    private int _team;
    public UINormalSpirit()
    {
    }

    public void onAppear()
    {
        this.gameObject.SetActive(true);
    }

    public void onDisappear()
    {
        this.gameObject.SetActive(false);
    }

    protected override void OnCreated()
    {
        base.OnCreated();
    }

    protected override void OnOpened()
    {
        base.OnOpened();
    }

    protected override void OnButtonClick(GameObject go)
    {
        if (go == this._topbar.backBtn.gameObject)
        {
            ViewMgr.Close<UINormalSpirit>(null, true);
            return;
        }
        
    }

    protected override void OnStarted()
    {
        this._topbar = ViewMgr.addComponentToContainer<ComMonsterTopBar>(base.transform, null);
        this.mTitleTxt.text = LangManager.inst.getText("NORMAL_MONSTER_PREBATTLE_SPIRIT_TITLE", new object[0]);
        EventTriggerListener.Get(this._topbar.backBtn.gameObject).onClick = new EventTriggerListenerCore<GameObject>.VoidDelegate(this.OnButtonClick);
        this.SetBackgroundOverlay("monsterList_bg");
    }

    public void setTeam(int team)
	{
		int spiritId;

		this._team = team;


		spiritId = GameUser.inst.modelMonster.getSavedTeam(this._team).spiritId;
		for (var i = 0; i < this.mEntryContainer.childCount; i++)
		{
			Destroy(this.mEntryContainer.GetChild(i).gameObject);
		}
		var lstSpirit = GameUser.inst.modelSpirit.allSpirit;
		var cntSpirit = lstSpirit.Count;
		for (var i = 0; i < cntSpirit; i++)
		{
			var go = AllPrefabs.inst.instantiateGameObject("ComSpiritItem");
			// Each item reports clicks back through onSpiritGoBattleClick.
			go.GetComponent<ComSpiritItem>().setSpirit(lstSpirit[i], onSpiritGoBattleClick, true);
			go.transform.SetParent(this.mEntryContainer, false);
			// Items are created for locked spirits as well, flagged through isLock.
			go.GetComponent<ComSpiritItem>().isLock = !lstSpirit[i].isUnlocked;

			if (lstSpirit[i].id == spiritId)
			{
				this._currentSpirit = go.GetComponent<ComSpiritItem>();
				this._currentSpirit.isGoBattle = true;
			}
			else
			{
				go.GetComponent<ComSpiritItem>().isGoBattle = false;
			}
		}

	}

    private void onSpiritGoBattleClick(ComSpiritItem item)
	{
		if (_currentSpirit != null)
		{
			_currentSpirit.isGoBattle = false;
		}
		
		_currentSpirit = item;
		_currentSpirit.isGoBattle = true;
		// Uses the team stored by setTeam to find the saved team and sets its spiritId field.
		GameUser.inst.modelMonster.getSavedTeam(_team).spiritId = _currentSpirit.spirit.id;
		if (ViewMgr.Exist<UIPopupPreBattle>())
			ViewMgr.Get<UIPopupPreBattle>().updateSpirit();

		if(ViewMgr.Exist<UINormalMonsterList>()) 
			ViewMgr.Get<UINormalMonsterList>().updateSpirit();

		ViewMgr.Close<UINormalSpirit>(null, true);

	}

    private void Update()
    {
    }

    private void OnGUI()
    {
    }

    protected void OnDestroy()
    {
    }
}
