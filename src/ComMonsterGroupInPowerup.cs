/*
 * Lays out one row of up to five monster cards for the power-up screen and marks which ones can be
 * fed to the target. Cards are reused from existing children or taken from the object pool,
 * centred horizontally, and hidden past the end of the list. The open UIMonsterPowerup view
 * supplies the target and the chosen materials, and it receives the clicks.
 */
using System.Collections.Generic;
using UnityEngine;
using PB;

public class ComMonsterGroupInPowerup : ComponentBase, ScrollModel<List<BeanMonster> > {
	public Transform container;
	
	/** attached */
	private List<BeanMonster> _monsters;

	public UnityEngine.Object AttachedData{get;set;}

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	// Render
	void OnGUI()
	{

	}
	
	public float CellSize()
	{
		return 200.0f;
	}

	public void populateComponent(List<BeanMonster> monsters){
		setMonsters(monsters, 5);
	}

	private void setMonsters(List<BeanMonster> monsters, int max = -1){
		_monsters = monsters;

		if(max == -1){
			max = Mathf.Max(_monsters.Count, container.childCount);
		}
		BeanMonster target = ViewMgr.Get<UIMonsterPowerup>().getTargetBean();
		// Power-up takes several materials, so selection is tested by membership in this list
		// rather than against a single bean.
		List<BeanMonster> materils = ViewMgr.Get<UIMonsterPowerup>().getMaterils();
		for (int i = 0; i < max; ++i){
			GameObject card;
			if (i < container.childCount)
			{
				card = container.GetChild(i).gameObject;
				// A child with no ComMonsterCard triggers closeHandler, and the child at the same
				// index is then read again.
				if(card.GetComponent<ComMonsterCard>() == null){
					ComMonsterCardHandler.closeHandler();
					card = container.GetChild(i).gameObject;
				}
			}
			else
			{
				card = MonoBehaviorSingleton<GameObjectPool>.Instance.Retrieve("ComMonsterCard");
				card.transform.SetParent(container, false);
			}

			var rect = card.GetComponent<RectTransform>().rect;

			// With max 5 and a card 180 wide, the x positions are -380, -190, 0, 190 and 380.
			card.transform.localPosition = new Vector3((i - (max - 1) / 2.0f) * (rect.width + 10), 0);

			ComMonsterCard comp = card.GetComponent<ComMonsterCard>();
			if (i < _monsters.Count)
			{
				card.SetActive(true)  ;
				comp.setBeanMonster(_monsters[i], onMonsterClick);
				// A card found in the materials list is shown as selected and stays enabled. Any
				// other card is enabled only if the target can eat it, so target must be non-null
				// whenever some card is not a material.
				if(materils.IndexOf(_monsters[i]) != -1){
					comp.enabled = true;
					comp.isSelected = true;
				} else {
					comp.isSelected = false;
					comp.enabled = target.canEatToPowerUp(_monsters[i].id);
				}
			}
			else
			{
				card.SetActive(false);
			}
		}
	}

	public ComMonsterCard getCardByBean(BeanMonster bean){
		int index = _monsters.IndexOf(bean);
		// Returns null when the bean is not in this row or its index has no child yet.
		if(index == -1 || index >= container.childCount){
			return null;
		}

		return container.GetChild(index).GetComponent<ComMonsterCard>();
	}

	public List<BeanMonster> monsters{
		get{
			return _monsters;
		}
	}

	private void onMonsterClick( ComMonsterCard card ){
		if(ViewMgr.Exist<UIMonsterPowerup>()){
			ViewMgr.Get<UIMonsterPowerup>().onSelecterClick(card);
		}
	}
}
