/*
 * Drives one list cell: it forwards clicks and scroll events to the UIListView on its grandparent
 * object and shows one of three state objects. Setting state only marks the cell dirty, and the
 * next Update deactivates the other state objects and activates the chosen one. A click on the
 * cell itself reports a null target, while each child Button reports its own object.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class UIListViewCell : MonoBehaviour, IPointerClickHandler, IScrollHandler
{
	internal enum State
	{
		Normal,
		Selected,
		Disable
	}

	[HideInInspector]
	public int dataIndex;
	[SerializeField]
	private GameObject mNormalState;
	[SerializeField]
	private GameObject mSelectedState;
	[SerializeField]
	private GameObject mDisabledState;

	private bool mDirty;
	private UIListViewCell.State mState;
	private GameObject[] mStateObjects;
	private UIListView mGridView;

	internal UIListViewCell.State state
	{
		get
		{
			return this.mState;
		}
		set
		{
			// An unchanged value leaves the dirty flag alone, so Update does not redo the
			// activation.
			if (this.mState == value)
			{
				return;
			}
			this.mState = value;
			this.mDirty = true;
		}
	}

	public void OnScroll(PointerEventData eventData)
	{
		this.mGridView.OnCellScroll(eventData, this);
	}

	public void OnPointerClick(PointerEventData eventData)
	{
		this.mGridView.OnCellClick(this, null);
	}

	private void Start()
	{
		this.mStateObjects = new GameObject[]
		{
			this.mNormalState,
			this.mSelectedState,
			this.mDisabledState
		};
		// The UIListView is looked up two levels up the hierarchy, on the cell's parent's parent.
		this.mGridView = this.transform.parent.parent.GetComponent<UIListView>();
		this.mDirty = true;
		Button[] commoneButtons = base.transform.GetComponentsInChildren<Button>();
		foreach (Button commonButton in commoneButtons)
		{
			EventTriggerListener.Get<GameObject>(commonButton.gameObject).onClick = delegate(GameObject go)
			{
				this.mGridView.OnCellClick(this, go);
			};
		}
	}

	private void Update()
	{
		if (this.mDirty)
		{
			this.mDirty = false;
			// The enum value indexes the array built in Start, so Normal, Selected and Disable (0,
			// 1, 2) must keep that order. If the chosen state object is null, nothing is toggled,
			// but the dirty flag is still cleared.
			GameObject stateObject = this.mStateObjects[(int)this.state];
			if (stateObject != null)
			{
				for (int i = 0; i < 3; i++)
				{
					GameObject o = this.mStateObjects[i];
					if (o != null && o != stateObject)
					{
						o.SetActive(false);
					}
				}
				stateObject.SetActive(true);
			}
		}
	}
}
