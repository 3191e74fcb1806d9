/*
 * Fills one reward tile with an icon, a caption and optional stars. The first setItem takes a
 * monster reward, a jewel or an item and uses the first non-null one in that order. The second
 * takes a plain item with a count. Both read display data from GamePropertyPool tables and can
 * scale the icon to fit 80 by 80.
 */
using UnityEngine;
using UnityEngine.UI;
using PB;
using VALRARIX;

public class ComVictoryRewardItem : ComponentBase
{
    public GameObject iconImg;
    public GameObject countTxt;
    public Transform starContainer;

    private PropertyItemBean _item;

    private BeanItem _beanItem;

    private BeanMonsterReward _beanMonsterReward;
    private VALRARIX.BeanJewel _beanJewel;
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

    public void setStar(int starCount)
    {
        // Destroy takes effect at the end of the frame, so the old stars stay children until then
        // while the new ones are appended.
        for (int i = 0; i < starContainer.transform.childCount; i++)
        {
            GameObject.Destroy(starContainer.transform.GetChild(i).gameObject);
        }
        // Both -1 and 0 mean no stars; other negative counts also add none, because the loop does
        // not run.
        if (starCount == -1 || starCount == 0)
        {
            return;
        }
        for (int i = starCount - 1; i >= 0; i--)
        {
            ComStar com = ViewMgr.addComponentToContainer<ComStar>(starContainer.transform);
            com.show(true);
        }
    }

    public void setItem(BeanItem beanItem, BeanMonsterReward beanMonsterReward, VALRARIX.BeanJewel beanJewel, bool setScale = true)
    {
        _beanItem = beanItem;
        _beanMonsterReward = beanMonsterReward;
        _beanJewel = beanJewel;
        // Clears the stars left from an earlier use, since only jewels and essences set stars
        // again.
        setStar(0);
        if (_beanMonsterReward != null)
        {
            // The dictionary indexer throws KeyNotFoundException when the type id has no config
            // entry; the same holds for the jewel and essence lookups below.
            ConfigMonster configMonster = GamePropertyPool.inst.beanData.configMonsterMap[_beanMonsterReward.typeId];
            countTxt.GetComponent<Text>().text = IconMgr.getDisplayName(configMonster.id);
            IconMgr.setIconInImage(iconImg.GetComponent<Image>(), configMonster.icon, setScale);
        }
        else if (_beanJewel != null)
        {
            countTxt.GetComponent<Text>().text = IconMgr.getDisplayName(_beanJewel.typeId);
            ConfigJewel configJewel = GamePropertyPool.inst.beanData.configJewelMap[_beanJewel.typeId];
            IconMgr.setIconInImage(iconImg.GetComponent<Image>(), configJewel.iconName, setScale);
            setStar(configJewel.star);
        }
        else if (_beanItem != null)
        {
            // Items show their name and quantity, e.g. a name followed by x5, and essences also
            // show their configured stars.
            countTxt.GetComponent<Text>().text = IconMgr.getDisplayName(_beanItem.id) + " x" + _beanItem.number.ToString();
            IconMgr.setIconInImage(iconImg.GetComponent<Image>(), _beanItem.id, setScale);
            if (IDToType.isEssence(_beanItem.id))
            {
                setStar(GamePropertyPool.inst.beanData.configEssenceMap[_beanItem.id].star);
            }
        }
        if (setScale)
        {
            IconMgr.autoScale(iconImg.GetComponent<Image>(), new Vector2(80, 80));
        }
    }

    public void setItem(PropertyItemBean item, bool setScale = true)
    {
        _item = item;
        // Shows only the count. Unlike the other overload, it does not clear existing stars for
        // items that are not essences.
        countTxt.GetComponent<Text>().text = "x" + _item.count.ToString();
        if (IDToType.isEssence(_item.id))
        {
            setStar(GamePropertyPool.inst.beanData.configEssenceMap[_item.id].star);
        }
        IconMgr.setIconInImage(iconImg.GetComponent<Image>(), _item.id, setScale);
        if (setScale)
        {
            IconMgr.autoScale(iconImg.GetComponent<Image>(), new Vector2(80, 80));
        }
    }
}
