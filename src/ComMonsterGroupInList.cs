/*
 * Lays out one row of monster cards from a list of owned monsters, monster configs or config
 * views, and routes clicks to whichever of several screens is open. Owned monsters fill five
 * positions per row, while configs and config views fill six. Each setMonsters overload reuses
 * existing children in order, takes cards from the pool for any shortfall, destroys children past
 * the position count, centres the row and hides positions past the end of the list. Only the
 * owned-monster overload first checks for a child that is not a card.
 */
using System.Collections.Generic;
using UnityEngine;
using PB;

public class ComMonsterGroupInList : ComponentBase, ScrollModel<List<BeanMonster> >,ScrollModel<List<ConfigMonster> >, ScrollModel<List<ConfigMonsterView> > {
	public Transform container;
	
	/** attached */
	private List<BeanMonster> _monsters;
	/// <summary>
	/// Each populate call keeps its own list. Only _monsters is read by getCardByBean and the
	/// monsters property.
	/// </summary>
	private List<ConfigMonster> _configs;
	private List<ConfigMonsterView> _configViews;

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


	public void populateComponent(List<ConfigMonster> monsters){
		setMonsters(monsters, 6);
	}

	public void populateComponent(List<ConfigMonsterView> monsters){
		setMonsters(monsters, 6);
	}

	private void setMonsters(List<ConfigMonster> monsters, int max = -1){
		_configs = monsters;

		if(max == -1){
			max = Mathf.Max(_configs.Count, container.childCount);
		}

		// Children past max are destroyed rather than hidden. Unity's Destroy takes effect later
		// in the frame, so childCount still counts them during the loop below, which only visits
		// indexes under max.
		for (int i = max; i < container.childCount; ++i) {
			Destroy(container.GetChild(i).gameObject);
		}

		for (int i = 0; i < max; ++i){
			GameObject card;
			if (i < container.childCount)
			{
				card = container.GetChild(i).gameObject;
			}
			else
			{
				card = MonoBehaviorSingleton<GameObjectPool>.Instance.Retrieve("ComMonsterCard");
				card.transform.SetParent(container, false);
			}
			
			var rect = card.GetComponent<RectTransform>().rect;
			
			// With six positions and a card 180 wide, i = 0 gives x = (0 - 2.5) × 190 = -475 and i
			// = 5 gives 475.
			card.transform.localPosition = new Vector3((i - (max - 1) / 2.0f) * (rect.width + 10), 0);

			if (i < _configs.Count)
			{
				card.SetActive(true);
				card.GetComponent<ComMonsterCard>().setConfigMonster(_configs[i],onMonsterClick);
			}
			else
			{
				card.SetActive(false);
			}
		}
	}
	
	void setMonsters(List<ConfigMonsterView> monsters, int max = -1)
	{
		_configViews = monsters;
		
		if(max == -1){
			max = Mathf.Max(_configViews.Count, container.childCount);
		}
		
		for (int i = max; i < container.childCount; ++i) {
			Destroy(container.GetChild(i).gameObject);
		}
		
		for (int i = 0; i < max; ++i){
			GameObject card;
			if (i < container.childCount)
			{
				card = container.GetChild(i).gameObject;
			}
			else
			{
				card = MonoBehaviorSingleton<GameObjectPool>.Instance.Retrieve("ComMonsterCard");
				card.transform.SetParent(container, false);
			}
			
			var rect = card.GetComponent<RectTransform>().rect;
			
			card.transform.localPosition = new Vector3((i - (max - 1) / 2.0f) * (rect.width + 10), 0);
			
			if (i < _configViews.Count)
			{
				card.SetActive(true);
				card.GetComponent<ComMonsterCard>().setConfigMonster(_configViews[i],onMonsterClick);
				// The star shown is the config view's display star, not one from an owned monster.
				card.GetComponent<ComMonsterCard>().setStar(_configViews[i].displayStar,true);
				// Each config-view card starts disabled. It is enabled only if the player owns a
				// monster with the same type id and star. The scan covers every owned monster for
				// each card and does not stop at the first match.
				card.GetComponent<ComMonsterCard>().enabled                = false;
				
				foreach(BeanMonster mon in  GameUser.inst.modelMonster.allMap.Values ){
					if(mon.typeId == _configViews[i].id && mon.star == _configViews[i].displayStar){
						card.GetComponent<ComMonsterCard>().enabled = true;
					}
				}
			}
			else
			{
				card.SetActive(false);
			}
		}
	}

	private void setMonsters(List<BeanMonster> monsters, int max = -1){
		_monsters = monsters;

		if(max == -1){
			max = Mathf.Max(_configs.Count, container.childCount);
		}
		
		for (int i = max; i < container.childCount; ++i) {
			Destroy(container.GetChild(i).gameObject);
		}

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
			
			card.transform.localPosition = new Vector3((i - (max - 1) / 2.0f) * (rect.width + 10), 0);

			if (i < _monsters.Count)
			{
				card.SetActive(true);
				card.GetComponent<ComMonsterCard>().setBeanMonster(_monsters[i],onMonsterClick);
			}
			else
			{
				card.SetActive(false);
			}
		}
	}

	public ComMonsterCard getCardByBean(BeanMonster bean){
		// Card index equals index in _monsters, so this only finds cards filled by the
		// owned-monster overload.
		int index = _monsters.IndexOf(bean);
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

	/// <summary>
	/// Checks the views in a fixed order and forwards the click to the first one that is open:
	/// monster list, pre-battle popup, monster library, then fuse. In the library, only config-view
	/// cards open a summary popup, at that view's display star; other cards do nothing.
	/// </summary>
	private void onMonsterClick( ComMonsterCard card ){
		if(ViewMgr.Exist<UINormalMonsterList>()){
			ViewMgr.Get<UINormalMonsterList>().onMonsterClick(card);
		} else if (ViewMgr.Exist<UIPopupPreBattle>()){
			ViewMgr.Get<UIPopupPreBattle>().onMonsterClick(card);
		} else if (ViewMgr.Exist<UINormalMonsterLibrary>()){
			var configView = card.config as ConfigMonsterView;
			if(configView != null){
				var summary = ViewMgr.Open<UIPopupMonsterSummary>(null,true) as UIPopupMonsterSummary;
				summary.setConfig(configView, configView.displayStar);
			}
		} else if(ViewMgr.Exist<UIMonsterFuse>()){
			ViewMgr.Get<UIMonsterFuse>().onSelecterClick(card);
		}
	}
}
