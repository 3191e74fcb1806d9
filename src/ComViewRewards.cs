/*
 * Rewards panel. Start wires the close button and the background mask to one click handler, sets
 * the localized title and fills the list with ten ComViewRewardItem rows. Either click hides the
 * panel without destroying it.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class ComViewRewards : ComponentBase
{
    public Button closeBtn;
    public GameObject mask;
    public Text titleTxt;
    public Transform listContainer;

    // Use this for initialization
    void Start()
    {
        EventTriggerListener.Get(closeBtn.gameObject).onClick = OnButtonClick;
        EventTriggerListener.Get(mask).onClick = OnButtonClick;
        titleTxt.text = LangManager.inst.getText("VIEW_REWARDS_PANEL_TITLE_LABEL");
        // Start runs once per component, so reopening the hidden panel does not add more rows.
        for (int i = 0; i < 10; i++)
        {
            GameObject com = AllPrefabs.inst.instantiateGameObject("ComViewRewardItem");
            com.GetComponent<ComViewRewardItem>().setRewards();
            com.transform.SetParent(listContainer, false);
        }
    }

    // Update is called once per frame
    void Update()
    {
    }

    void OnGUI()
    {
    }

    protected void OnButtonClick(GameObject go)
    {
        if (go == mask)
        {
            base.gameObject.SetActive(false);
        }
        else if (go == closeBtn.gameObject)
        {
            base.gameObject.SetActive(false);
        }
    }
}
