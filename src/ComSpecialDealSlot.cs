/*
 * Shows one special-offer bundle with its reward rows, a buy button with the store price, and a
 * glow effect that loops around four marker points. setItem must run first, because it stores the
 * product that OnButtonClick buys and builds the rows and price label. A purchase either succeeds
 * by asking the mailbox to check mails, then closing the offer popup and showing a done message,
 * or fails by showing an error unless the user cancelled. Update starts the effect after a delay
 * set by the slot index, then steps it from marker to marker.
 */
using UnityEngine;
using UnityEngine.UI;

public class ComSpecialDealSlot : ComponentBase
{
	public Transform itemContainer;

	public Button buyBtn;

	private VALRARIX.BeanBundle _beanBundle;
	private BillingProduct _product;

	/// <summary>
	/// Update reads indices 0 to 3 only, so at least four markers are needed; the effect visits
	/// them in order and wraps back to 0.
	/// </summary>
	public GameObject[] markList;
	private GameObject fx;
	private int nextTargetIndex;
	private float timeSum;
	private int _index;
	// Use this for initialization
	void Start ()
	{
	    EventTriggerListener.Get(buyBtn.gameObject).onClick = OnButtonClick;
	}
	
	// Update is called once per frame
	void Update () {
	    timeSum += Time.deltaTime;
	    // Staggers slots: index 0 starts after 0.5 s, index 3 after 0.8 s. timeSum keeps growing,
	    // so once past the threshold the branch runs every frame.
	    if (timeSum > (0.1f * _index + 0.5f))
        {
            if (fx == null)
            {
                // Spawned once at the first marker, shifted by Vector3.back, then parented to this
                // slot while keeping its world position and scaled five times.
                fx = AllPrefabs.inst.instantiateGameObject("fx_ui_framerunning", markList[0].transform.position + Vector3.back);
                fx.gameObject.transform.SetParent(gameObject.transform, true);
                fx.gameObject.transform.localScale = Vector3.one*5;
            }
            else
            {
                var target = markList[this.nextTargetIndex].transform.position + Vector3.back;
                var move = target - fx.transform.position;
                if (move.magnitude > 0.5f)
                {
                    // Rescales the move to a fixed step of 0.2 units per frame; e.g. a distance of
                    // 3 still moves 0.2 toward the target. Within 0.5 it snaps to the marker
                    // instead.
                    move = move*0.2f/move.magnitude;
                    fx.transform.position = fx.transform.position + move;
                }
                else
                {
                    fx.transform.position = target;
                    this.nextTargetIndex++;
                    if (this.nextTargetIndex >= 4)
                    {
                        this.nextTargetIndex = 0;
                    }
                }
            }
        }
	}

	void OnGUI()
	{
	}

	protected  void OnButtonClick(GameObject go)
	{
	    if (go == buyBtn.gameObject && buyBtn.IsInteractable())
	    {
	        ViewMgr.showLoading();
            // The loading overlay shown here is hidden in onMailChecked on success and in
            // onBillingFail on failure.
            Biller.Instance.Purchase(_product.id, onBillingOK, onBillingFail);
	    }
	}

	void onBillingOK()
	{
	    // Success does not close the popup directly; it waits for the mailbox check to finish in
	    // onMailChecked.
	    GameUser.inst.modelMailBox.checkMails(onMailChecked);
	}

	void onMailChecked()
	{
	    ViewMgr.hideLoading();
	    ViewMgr.Close<UIPopupSpecialDeal>();
        UIInfoPanel.show(LangManager.inst.getText("BUNDLE_DONE_TITLE"), LangManager.inst.getText("BUNDLE_DONE_DESC"),
        LangManager.inst.getText("BTN_OK"), null);
	}

    void onBillingFail(string reason)
    {
        ViewMgr.hideLoading();
        // Cancellation is found by comparing the reason string with the enum name; in that case
        // only the loading overlay is hidden.
        if (reason == Unibill.PurchaseFailureReason.UserCancelled.ToString())
        {
        }
        else
        {
            UIInfoPanel.show(LangManager.inst.getText("UI_BILLING_ERROR_TITLE"), LangManager.inst.getText("UI_BILLING_ERROR_DESC") + "(" + reason + ")",
            LangManager.inst.getText("BTN_OK"), null);
        }
    }

    public void setItem(VALRARIX.BeanBundle beanBundle, BillingProduct product, int index)
	{
	    _index = index;
	    _beanBundle = beanBundle;
	    _product = product;
	    // Only item ids 19, 17 and 12 produce a row. The label key uses the item's position i in
	    // the bundle, so skipped ids still use up an index; e.g. product "p1" with items [5, 17]
	    // gives key "p1_1" for the chest row.
	    for (int i = 0; i < beanBundle.items.Count; i++)
	    {
	        var item = beanBundle.items[i];
	        switch (item.id)
	        {
	        		    case 19:
                            {
                                var itemView = ViewMgr.addComponentToContainer<ComRewardItem>(this.itemContainer, "ComSpecialRewardItem");
                                itemView.setItem(IconMgr.getIconNameByID(item.id),  LangManager.inst.getText(_product.id + "_" + i));

                                break;
                            }

	            case 17:
	                {
	                    var itemView = ViewMgr.addComponentToContainer<ComRewardItem>(this.itemContainer, "ComSpecialRewardItem");
                        itemView.setItem("icon_chest_2", LangManager.inst.getText(_product.id + "_" + i));
	                    break;
	                }

   	            case 12:
	                {
	                    var itemView = ViewMgr.addComponentToContainer<ComRewardItem>(this.itemContainer, "ComSpecialRewardItem");
                        itemView.setItem("icon_egg_0", LangManager.inst.getText(_product.id + "_" + i));
	                    break;
	                }
	        }
	    }

	    ViewMgr.setButtonLabel(buyBtn, BillingHelper.getDisplayPrice(product.id));
	}
}
