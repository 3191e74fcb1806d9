/*
 * Builds one row of the rewards view. setRewards sets a fixed name and adds two ComRewardItem
 * prefab instances to the container, each holding gold with a count of 9999.
 */
using UnityEngine;
using UnityEngine.UI;
using PB;

public class ComViewRewardItem : ComponentBase
{
    public Text nameTxt;
    public Transform rewardsContainer;

    public ComViewRewardItem()
    {
    }

    public void setRewards()
    {
        nameTxt.text = "fake name";
        for (int j = 0; j < 2; j++)
        {
            PropertyItemBean item = new PropertyItemBean((int)ItemID.GOLD, 9999);
            GameObject com = AllPrefabs.inst.instantiateGameObject("ComRewardItem");
            com.GetComponent<ComRewardItem>().setItem(item);
            // Passing false keeps the prefab's local layout rather than its world position.
            com.transform.SetParent(rewardsContainer, false);
        }
    }

    // Use this for initialization
    void Start()
    {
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
    }
}
