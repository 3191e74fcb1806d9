using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds references to the slot's button, background and two texts.
/// </summary>
public class ComUpgradeSlot : ComponentBase
{
    public ComGameButton handleBtn;
    public Image bgImg;
    public Text titleTxt;
    public Text descTxt;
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
}
