/*
 * A single shared popup that lifts a card out of its list into its own container, with option
 * buttons laid out below it. showHandler creates the handler and a placeholder object on first
 * use; otherwise it first returns the previous card. It then leaves the placeholder in the card's
 * old slot and hangs the handler under it. closeHandler puts the card back where the placeholder
 * sits and returns every button to GameObjectPool.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ComMonsterCardHandler : ComponentBase {
	private BeanMonster _bean;

	public Transform buttonContainer;
	public Transform cardContainer;



	private ComMonsterCard _card;
	private Transform _placeHolder;


	private Vector3 _originPos;

	void Start () {
		
	}

	private void onClick(GameObject go) {
		
	}
		
	private static ComMonsterCardHandler _ins;
	/// <summary>
	/// Shares _ins with showHandler and closeHandler; this only creates the handler and does not
	/// move any card.
	/// </summary>
	public static ComMonsterCardHandler getInstance() {
		if( null == _ins ) {
			_ins = AllPrefabs.inst.instantiateGameObject("ComMonsterCardHandler").GetComponent<ComMonsterCardHandler>();
			_ins._placeHolder = AllPrefabs.inst.instantiateGameObject("ComEmpty").transform;
		}
		return _ins;
	}

	public static ComMonsterCardHandler showHandler(ComMonsterCard monster,System.Collections.Generic.List<ComGameButton> options) {
		if( null == _ins ) {
			_ins = AllPrefabs.inst.instantiateGameObject("ComMonsterCardHandler").GetComponent<ComMonsterCardHandler>();
			_ins._placeHolder = AllPrefabs.inst.instantiateGameObject("ComEmpty").transform;
		} else {
			// The previous card is put back before the new one is lifted, so at most one card is
			// out of its list at a time.
			_ins.revertCardToParent();
		}

		_ins.moveCardToContainer(monster);
		_ins.setOption(options);
		// Parenting the handler under the placeholder places the popup at the card's old position
		// in its list.
		_ins.transform.SetParent(_ins._placeHolder, false);

		return _ins;
	}

	public static void closeHandler() {
		if( null == _ins ) {
			// On a fresh instance there is nothing to put back, so this only creates the handler.
			_ins = AllPrefabs.inst.instantiateGameObject("ComMonsterCardHandler").GetComponent<ComMonsterCardHandler>();
			_ins._placeHolder = AllPrefabs.inst.instantiateGameObject("ComEmpty").transform;
		} else {
			_ins.revertCardToParent();
		}
	}

	/// <summary>
	/// A null list leaves the button container as it is; buttons are reset to unit scale and
	/// reparented in local space.
	/// </summary>
	private void setOption(System.Collections.Generic.List<ComGameButton> options) {
		if (null == options) {
			return;
		}

		for (int i = 0; i < options.Count; i++) {
			options[i].transform.localScale = new Vector3(1,1,1);
			options[i].transform.SetParent(buttonContainer, false);
		}
	}

	private void moveCardToContainer(ComMonsterCard card) {
		this._card = card;
		Transform cardparent = _card.transform.parent;
		// Grid cells are as wide as the card and 50 high, and the handler is 20 larger each way.
		// Top padding equals that enlarged height, so buttons start below the card. For example, a
		// 100x120 card gives 100x50 cells, a 120x140 handler and a top padding of 140.
		Vector2 cardsize = card.gameObject.GetComponent<RectTransform>().sizeDelta;  
		buttonContainer.GetComponent<GridLayoutGroup>().cellSize = new Vector2(cardsize.x,50);
		cardsize.x = cardsize.x + 20;
		cardsize.y = cardsize.y + 20;
		this.gameObject.GetComponent<RectTransform>().sizeDelta = cardsize;
		buttonContainer.GetComponent<GridLayoutGroup>().padding.top = (int)(cardsize.y);

		// A card without a parent gets no placeholder, so revertCardToParent later finds no slot
		// to return it to.
		if (null != cardparent) {
			int cardindex = _card.transform.GetSiblingIndex();

			_placeHolder.gameObject.SetActive(true);
			_placeHolder.localPosition = _card.transform.localPosition;
			_placeHolder.SetParent(cardparent, false);
			_placeHolder.localScale = new Vector3(0.9f,0.9f,0.9f);
			_placeHolder.GetComponent<RectTransform>().anchorMin = new Vector2(0.5f,0.5f);
			_placeHolder.GetComponent<RectTransform>().anchorMax = new Vector2(0.5f,0.5f);

			// Inserting the placeholder at the card's index pushes the card one place down, just
			// before the card is moved away.
			_placeHolder.SetSiblingIndex(cardindex);

			// The placeholder starts at 0.9 scale and pops to 1 over 0.3 seconds.
			Tweener tween = _placeHolder.DOScale(1, 0.3f);
			tween.SetEase(Ease.OutBack);
		}

		_card.transform.SetParent(cardContainer, false);	
	}

	private void revertCardToParent() {
		
		// A card is put back only if the placeholder still sits in a list; it takes the
		// placeholder's index and position and gets the same pop tween.
		if( null != _card && null != _placeHolder.parent ) {
			Transform parent = _placeHolder.parent;
			int index = _placeHolder.GetSiblingIndex();



			_card.transform.SetParent(parent, false);
			_card.transform.SetSiblingIndex(index);
			_card.transform.localPosition = _placeHolder.localPosition;
			_card.transform.localScale = new Vector3(0.9f,0.9f,0.9f);
			Tweener tween = _card.transform.DOScale(1, 0.3f);
			tween.SetEase(Ease.OutBack);

			_card = null;


			// The placeholder is detached and hidden so the next showHandler can reuse it.
			_placeHolder.SetParent(null);
			_placeHolder.gameObject.SetActive(false);
		}

		// Buttons are always cleared, even with no card. Child 0 is taken each time because
		// detaching shrinks childCount.
		while (0 < buttonContainer.childCount){
			GameObject btn = buttonContainer.GetChild(0).gameObject;

			btn.transform.SetParent(null);
			MonoBehaviorSingleton<GameObjectPool>.Instance.Store( btn );

		}
	}

	#region 属性
	public ComMonsterCard card {
		get { return _card;}
	}

	public Transform placeHolder {
		get {return _placeHolder;}
	}
	#endregion

	// Update is called once per frame
	void Update () {
		
	}

	void OnGUI(){

	}
}
