/*
 * Displays a monster power property as two icons, one for the level before a change and one for
 * the level after it. setContent picks each icon through IconMgr.getMonsterPowerIcon.
 */
using UnityEngine;
using UnityEngine.UI;
using PB;

public class ComPropertyPowerupIcon : ComMonsterDetailBase {

    public Image valueBeforeIcon;
    public Image valueAfterIcon;

    private BeanMonster _monster;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnGUI(){
    }

    public void setContent(int valueBeforeLevel, int valueAfterLevel){
        IconMgr.setIconInImage(valueBeforeIcon, IconMgr.getMonsterPowerIcon(valueBeforeLevel), false);
        IconMgr.setIconInImage(valueAfterIcon, IconMgr.getMonsterPowerIcon(valueAfterLevel), false);
    }

    public void onButtonClick(GameObject go)
    {
    }

    /// <summary>
    /// Stores the monster and calls updateInfo, which has an empty body, so the icons change only
    /// through setContent.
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
