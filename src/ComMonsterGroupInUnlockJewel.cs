/*
 * Lays out one row of up to five monster cards for the jewel-unlock screen and marks which ones
 * can be used as material. Cards are reused from existing children or taken from the object pool,
 * centred horizontally, and hidden past the end of the list. The open UIMonsterUnlockJewel view
 * supplies the single target and material, and it receives the clicks.
 */
using System.Collections.Generic;
using UnityEngine;
using PB;

public class ComMonsterGroupInUnlockJewel : ComponentBase, ScrollModel<List<BeanMonster>> {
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
		// The fixed max of 5 keeps five spaced positions per row, even for a shorter list.
		setMonsters(monsters, 5);
	}

	private void setMonsters(List<BeanMonster> monsters, int max = -1){
		_monsters = monsters;

		if(max == -1){
			max = Mathf.Max(_monsters.Count, container.childCount);
		}
		BeanMonster target = ViewMgr.Get<UIMonsterUnlockJewel>().getTargetBean();
		BeanMonster material = ViewMgr.Get<UIMonsterUnlockJewel>().getMaterilBean();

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
			
			// With max 5 and a card 180 wide, i = 0 gives x = -2 × 190 = -380 and i = 4 gives 380.
			card.transform.localPosition = new Vector3((i - (max - 1) / 2.0f) * (rect.width + 10), 0);
			ComMonsterCard comp = card.GetComponent<ComMonsterCard>();
			if (i < _monsters.Count)
			{
				card.SetActive(true)  ;
				comp.setBeanMonster(_monsters[i], onMonsterClick);
				// The chosen material's card is shown as selected and stays enabled. Every other
				// card is enabled only if the target can eat it for a jewel unlock, so target must
				// be non-null here.
				if(material == _monsters[i]){
					comp.enabled = true;
					comp.isSelected = true;
				} else {
					comp.isSelected = false;
					comp.enabled = target.canEatToUnlockJewel(_monsters[i].id);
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
		// Clicks are dropped when the jewel-unlock view is no longer open.
		if(ViewMgr.Exist<UIMonsterUnlockJewel>()){
			ViewMgr.Get<UIMonsterUnlockJewel>().onSelecterClick(card);
		}
	}
}
