/*
 * Fills one reward preview cell in one of four modes. setCollectible shows a localized collectible
 * name with stars. setGold shows the amount and hides the star widgets. setMonster, setJewel and
 * setEssence show a fixed icon, the localized type name in the starCount text and a star range in
 * the name text.
 */
using UnityEngine;
using UnityEngine.UI;

public class ComRewardCollectibleItem : ComponentBase {
    public GameObject iconImg;
    public GameObject nameTxt;
    public GameObject starContainer;
    public Text starCount;
    public Image starIcon;

    private int _collectibleID;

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

    public void setCollectible(int collectibleID)
    {
        _collectibleID = collectibleID;
        nameTxt.GetComponent<Text>().text = LangManager.inst.getText("COLLECTIBLE_NAME_" + _collectibleID);
        IconMgr.setIconInImage(iconImg.GetComponent<Image>(), _collectibleID, true);

        IconMgr.autoScale(iconImg.GetComponent<Image>(), new Vector2(60, 60), true);

        // The integer overload of Random.Range excludes the upper bound, so the count is 1 to 5 at
        // random, not taken from data.
        int starCount = Random.Range(1, 6);
        // New stars are appended without removing old ones, so a second call adds to the stars
        // already there.
        for (int i = 0; i < starCount; i++)
        {
            GameObject starObj = AllPrefabs.inst.instantiateGameObject("ComStar");
            starObj.GetComponent<ComStar>().show(true);
            starObj.transform.SetParent(starContainer.transform, false);
        }
    }

    public void setGold(int id, int count)
    {
        nameTxt.GetComponent<Text>().text = "x" + count;
        IconMgr.setIconInImage(iconImg.GetComponent<Image>(), id, true);
        IconMgr.autoScale(iconImg.GetComponent<Image>(), new Vector2(60, 60), true);
        starCount.gameObject.SetActive(false);
        starIcon.gameObject.SetActive(false);
    }

    public void setMonster(int starMin, int starMax)
    {
        // The type name goes into starCount, while nameTxt later holds the range, for example min
        // 3 and max 5 shows "3-5".
        starCount.text = LangManager.inst.getText("ITEM_NAME_MONSTER");
        IconMgr.setIconInImage(iconImg.GetComponent<Image>(), "icon_egg_2", true);
        IconMgr.autoScale(iconImg.GetComponent<Image>(), new Vector2(60, 60), true);
        starCount.gameObject.SetActive(true);
        starIcon.gameObject.SetActive(true);
        nameTxt.GetComponent<Text>().text = starMin + "-" + starMax;
    }

    public void setJewel(int starMin, int starMax)
    {
        starCount.text = LangManager.inst.getText("ITEM_NAME_JEWEL");
        IconMgr.setIconInImage(iconImg.GetComponent<Image>(), "icon_chest_0", true);
        IconMgr.autoScale(iconImg.GetComponent<Image>(), new Vector2(60, 60), true);
        starCount.gameObject.SetActive(true);
        starIcon.gameObject.SetActive(true);
        nameTxt.GetComponent<Text>().text = starMin + "-" + starMax;
    }

    public void setEssence(int starMin, int starMax)
    {
        starCount.text = LangManager.inst.getText("ITEM_NAME_ESSENCE");
        IconMgr.setIconInImage(iconImg.GetComponent<Image>(), "icon_chest_2", true);
        IconMgr.autoScale(iconImg.GetComponent<Image>(), new Vector2(60, 60), true);
        starCount.gameObject.SetActive(true);
        starIcon.gameObject.SetActive(true);
        nameTxt.GetComponent<Text>().text = starMin + "-" + starMax;
    }
}
