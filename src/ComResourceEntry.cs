/*
 * Shows one resource counter in the top bar. setResource picks the icon, whether the timer and the
 * add button appear, and the entry width for the resource type. Update then refreshes the number
 * every frame, and for some types also a countdown. The add button opens the shop on the tab that
 * IconMgr maps to the resource. Types 1, 5, 6 and 30 take their icon from the team of whichever
 * battle view is open.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class ComResourceEntry : ComponentBase {
    public GameObject iconImg;
    public GameObject barImg;
    public GameObject numberTxt;
    public GameObject addBtn;
    public GameObject timerTxt;

    /// <summary>
    /// Type id set by setResource. It selects the icon, the layout and the timer behavior.
    /// </summary>
    private int _resourceType;
    //1~5玩家默认，其他自己设置
    private int _battleTeam = -999;

    // Use this for initialization
    void Start()
    {
    }
    // Update is called once per frame
    void Update()
    {  
        // Amounts that are still flying toward this counter are subtracted, so the number rises as
        // they land. For example, 100 owned with 20 in flight shows 80.
        int count = GameUser.inst.property.getCount(_resourceType);
        int itemOwn = ViewMgr.GetFlyItemOwn( _resourceType );
        numberTxt.GetComponent<Text>().text = (count-itemOwn).ToString();
        // Energy types show the seconds to the next regeneration. The timer is blank when the
        // energy is full or no time remains.
        if(_resourceType==1||_resourceType==5||_resourceType==6){
            ModelEnergy energy = GameUser.inst.property.getEnergy(_resourceType);
            int nextSec = energy.getNextSec();
            if(!energy.isFull()&&nextSec>0){
                timerTxt.GetComponent<Text>().text = UtilDateTime.convertSToString(nextSec);
            }else{
                timerTxt.GetComponent<Text>().text = string.Empty;
            }
        }
        //活动地下城开放
        else if (_resourceType == 30)
        {
            List<BeanDungeon> beanList = GameUser.inst.modelDungeon.getOpenDungeons();
            if (beanList.Count > 0)
            {
                // Only the first open dungeon's closing countdown is shown.
                int val = beanList[0].getEnterChance();
                timerTxt.GetComponent<Text>().text = UtilDateTime.convertSToString(beanList[0].leftSecToClose());
            }
            else
            {
                timerTxt.GetComponent<Text>().text = string.Empty;
            }
        }
    }

    void OnGUI()
    {
    }

    protected void OnButtonClick(GameObject go)
    {
        if (go == addBtn)
        {
            UINormalShop.defaultTabIndex = IconMgr.getTabIndex(_resourceType);
            ViewMgr.Open<UINormalShop>();
        }
    }

    /// <summary>
    /// -999 marks "not yet computed". The first call fills the cache from the open views, and later
    /// calls reuse that value.
    /// </summary>
    private int getBattleTeam()
    {
        if (_battleTeam == -999)
        {
            _battleTeam = getBattleUITeam();
        }
        return _battleTeam;
    }

    /// <summary>
    /// Views are checked in a fixed order and the first one that exists wins: PVP gives 2, dungeon
    /// 3, expedition 4, world map 1, tower 5, and none of them gives 1. If PVP and tower are both
    /// open, the result is 2.
    /// </summary>
    public static int getBattleUITeam()
    {
        int team = 1;
        if (ViewMgr.Exist<UINormalPVP>())
        {
            team = 2;
        }
        else if (ViewMgr.Exist<UINormalDungeon>())
        {
            team = 3;
        }
        else if (ViewMgr.Exist<UINormalExpedition>())
        {
            team = 4;
        }
        else if (ViewMgr.Exist<UINormalWorldMap>())
        {
            team = 1;
        }
        else if (ViewMgr.Exist<UINormalTower>())
        {
            team = 5;
        }
        return team;
    }

    public void setResource(int resourceType)
    {
        _resourceType = resourceType;
        switch (resourceType)
        {
            // Type 1 is the only team-icon type with an add button, and it is narrower than the
            // other timer types.
            case 1:
                IconMgr.setIconInImage(iconImg.GetComponent<Image>(), IconMgr.getKeyIconByTeamType(getBattleTeam()), false);
                timerTxt.SetActive(true);
                addBtn.SetActive(true);
                EventTriggerListener.Get(addBtn).onClick = OnButtonClick;
                gameObject.GetComponent<LayoutElement>().minWidth = 160;
                break;
            case 5:
            case 6:
            case 30:
                IconMgr.setIconInImage(iconImg.GetComponent<Image>(), IconMgr.getKeyIconByTeamType(getBattleTeam()), false);
                timerTxt.SetActive(true);
                addBtn.SetActive(false);
                gameObject.GetComponent<LayoutElement>().minWidth = 200;
                break;
            case 19:
                IconMgr.setIconInImage(iconImg.GetComponent<Image>(), resourceType, false);
                timerTxt.SetActive(false);
                addBtn.SetActive(true);
                EventTriggerListener.Get(addBtn).onClick = OnButtonClick;
                break;
            case 2:
                IconMgr.setIconInImage(iconImg.GetComponent<Image>(), resourceType, false);
                timerTxt.SetActive(false);
                addBtn.SetActive(true);
                EventTriggerListener.Get(addBtn).onClick = OnButtonClick;
                break;
            case 3:
                IconMgr.setIconInImage(iconImg.GetComponent<Image>(), resourceType, false);
                timerTxt.SetActive(false);
                addBtn.SetActive(false);
                // Shifts the number 5 units right of its current position. Each call to
                // setResource with type 3 moves it again.
                Vector3 pos = numberTxt.transform.localPosition;
                pos.x += 5;
                numberTxt.transform.localPosition = pos;
                break;
            case 18:
                IconMgr.setIconInImage(iconImg.GetComponent<Image>(), resourceType, false);
                timerTxt.SetActive(false);
                addBtn.SetActive(false);
                gameObject.GetComponent<LayoutElement>().minWidth = 200;
                // The click is bound, but the button is hidden, so no tap reaches it.
                EventTriggerListener.Get(addBtn).onClick = OnButtonClick;
                break;
            default:
                break;
        }
        // Every type, including unlisted ones, gets its icon fitted to 50 by 50.
        IconMgr.autoScale(iconImg.GetComponent<Image>(), new Vector2(50, 50), true);
    }

    public int resourceType
    {
        get {
            return _resourceType;
        }
    }
}
