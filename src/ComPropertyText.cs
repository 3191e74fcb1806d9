/*
 * Displays one monster property as a label, a value and an optional gain. The gain is shown with a
 * plus sign only when it is non-zero.
 */
using UnityEngine;
using UnityEngine.UI;
using PB;

public class ComPropertyText : ComMonsterDetailBase {

    public Text labelTxt;
    public Text valueTxt;
    public Text gainTxt;

    private BeanMonster _monster;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnGUI(){
    }

    /// <summary>
    /// A null gain, or one of "0", "0.00" or "0%", blanks the gain text. Any other string is
    /// prefixed, so "12" shows as "+12". Another zero form such as "0.0" would still show as
    /// "+0.0".
    /// </summary>
    public void setContent(string label, string value, string gain=null){
        labelTxt.text = label;
        valueTxt.text = value;
        if ((gain == null) || (gain == "0") || (gain == "0.00") || (gain == "0%")){
            gainTxt.text = string.Empty;
        } else {
            gainTxt.text = "+"+gain;
        }
    }

    public void onButtonClick(GameObject go)
    {
    }

    public override void setMonster(BeanMonster monster)
    {
        _monster = monster;
        updateInfo();
    }

    private void updateInfo()
    {
    
    }
}
