/*
 * Displays one monster property as a label with its value before and after a change. All three
 * texts are written as given by setContent.
 */
using UnityEngine;
using UnityEngine.UI;
using PB;

public class ComPropertyPowerupText : ComMonsterDetailBase {

    public Text labelTxt;
    public Text valueBeforeTxt;
    public Text valueAfterTxt;

    private BeanMonster _monster;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnGUI(){
    }

    public void setContent(string label, string valueBefore, string valueAfter){
        labelTxt.text = label;
        valueBeforeTxt.text = valueBefore;
        valueAfterTxt.text = valueAfter;
    }

    public void onButtonClick(GameObject go)
    {
    }

    /// <summary>
    /// Keeps the monster reference and calls updateInfo, which has an empty body, so the displayed
    /// text comes only from setContent.
    /// </summary>
    public override void setMonster(BeanMonster monster)
    {
        _monster = monster;
        updateInfo();
    }

    private void updateInfo()
    {
    
    }
}
