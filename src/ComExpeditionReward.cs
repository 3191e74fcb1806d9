/*
 * Expedition reward item with closed and open images. Start routes clicks on its own object to
 * OnButtonClick, which only checks that the click came from that object.
 */
using UnityEngine;
using UnityEngine.UI;

public class ComExpeditionReward : ComponentBase
{
    public Image closeImg;
    public Image openImg;

    void Start()
    {
        EventTriggerListener.Get(this.gameObject).onClick = OnButtonClick;
    }

    void Update()
    {
    }

    void OnGUI()
    {
    }

    protected void OnButtonClick(GameObject go)
    {
        if (go == this.gameObject)
        {
        }
    }
}
