/*
 * Lays out one row of up to five monster cards for the fuse screen and decides which cards can
 * still be picked, given the current target and material. Layout, card reuse and hiding follow the
 * other monster rows; only the enable rule differs. The open UIMonsterFuse view supplies the
 * selection and receives the clicks.
 */
using System.Collections.Generic;
using UnityEngine;
using PB;

public class ComMonsterGroupInFuse : ComponentBase, ScrollModel<List<BeanMonster>> {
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
		BeanMonster target = ViewMgr.Get<UIMonsterFuse>().getTargetBean();
		BeanMonster material = ViewMgr.Get<UIMonsterFuse>().getMaterialBean();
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
			
			// Centres five positions around x = 0, each spaced by card width plus 10.
			card.transform.localPosition = new Vector3((i - (max - 1) / 2.0f) * (rect.width + 10), 0);
			ComMonsterCard comp = card.GetComponent<ComMonsterCard>();
			if (i < _monsters.Count)
			{
				card.SetActive(true)  ;
				comp.setBeanMonster(_monsters[i], onMonsterClick);
				// There are three cases. With nothing chosen, a card is enabled if its monster can
				// combine at all. The target or material card is shown as selected. Any other card
				// is tested against the chosen partner.
				if(target == null && material == null){
					comp.isSelected = false;
					comp.enabled = _monsters[i].canCombine();
				} else if (target == _monsters[i] || material == _monsters[i]){
					comp.enabled = true;
					comp.isSelected = true;
				} else {
					comp.isSelected = false;
					// When only the material is chosen, it stands in as the partner. For example,
					// with target null and material M, card X is enabled when
					// X.canCombineWith(M.id). The reassignment lasts for the rest of the loop, so
					// later cards skip this step.
					if(target == null){
						target = material;
					}
					comp.enabled = _monsters[i].canCombineWith(target.id);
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
		if(ViewMgr.Exist<UIMonsterFuse>()){
			ViewMgr.Get<UIMonsterFuse>().onSelecterClick(card);
		}
	}
}
