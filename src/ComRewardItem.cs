/*
 * Shows a reward as an icon with a caption. The caption is either the item count prefixed by "X"
 * or free text with a named icon.
 */
using UnityEngine;
using UnityEngine.UI;
using PB;

public class ComRewardItem : ComponentBase {
    public GameObject iconImg;
    public GameObject numberTxt;

    private PropertyItemBean _data;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnGUI(){
    }

    /// <summary>
    /// For example, a count of 3 shows "X3". nativeSize is passed through so callers can keep the
    /// sprite's own size.
    /// </summary>
    public void setItem(PropertyItemBean data, bool nativeSize = true)
    {
        _data = data;
        numberTxt.GetComponent<Text>().text = "X" + _data.count;

        Image icon = iconImg.GetComponent<Image>();
        IconMgr.setIconInImage(icon, _data.id, nativeSize);
    }

    /// <summary>
    /// Always sets the icon without native sizing, with the label written as given.
    /// </summary>
    public void setItem(string icon, string label)
    {
        Image image = iconImg.GetComponent<Image>();
        IconMgr.setIconInImage(image, icon, false);
        numberTxt.GetComponent<Text>().text = label;
    }
}
