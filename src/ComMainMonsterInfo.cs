/*
 * Fills a monster info panel with level, power, name, leader badge and stars, all set by
 * setMonster. setStar rebuilds the star row and can also be called on its own.
 */
using UnityEngine;
using UnityEngine.UI;

public class ComMainMonsterInfo : ComponentBase
{
    BeanMonster _bean;

    public Text levelTxt;
    public Text powerTxt;
    public Text nameTxt;
    public Image leaderIcon;
    public Image elementIcon;
    public Image dutyIcon;

    public Transform starContainer;

    void Start()
    {

    }

    public void setMonster(BeanMonster bean)
    {
        _bean = bean;
        levelTxt.text = LangManager.inst.getText("MONSTER_DETAIL_LV", _bean.level);
		// A power of zero or below leaves the label empty.
		if (_bean.powerLevel > 0)
		{
			powerTxt.text = _bean.powerLevel.ToString();
		}
		else
		{
			powerTxt.text = string.Empty;
		}
        nameTxt.text = IconMgr.getDisplayName(_bean.typeId);
        Vector3 lp = levelTxt.transform.localPosition;
        
        
        // Places the level label relative to the name's width. For example, a name 200 wide gives
        // x = -200*0.5/2 - 50 = -100.
        lp.x = -nameTxt.preferredWidth * 0.5f/2 - 50;
        levelTxt.transform.localPosition = lp;

        // The leader badge compares against team 1's leader.
        if (_bean.id == GameUser.inst.modelMonster.getTeam(1).leaderId)
        {
            leaderIcon.gameObject.SetActive(true);
        }
        else
        {
            leaderIcon.gameObject.SetActive(false);
        }
        setStar(_bean.star);
    }

    public void setStar(int starCount)
    {
        for (int i = 0; i < starContainer.transform.childCount; i++)
        {
            // Destroy takes effect at the end of the frame, so indexing by i over the unchanged
            // childCount reaches every old star.
            GameObject.Destroy(starContainer.transform.GetChild(i).gameObject);
        }
        // With zero stars, the container is left empty after clearing.
        if (starCount == 0)
        {
            return;
        }
        for (int i = starCount - 1; i >= 0; i--)
        {
            ComStar star = ViewMgr.addComponentToContainer<ComStar>(starContainer.transform);
            star.show(true);
        }
    }

    void Update()
    {
    }
    void OnGUI()
    {
    }
}
