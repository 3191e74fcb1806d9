/*
 * Shows a monster as a live 3D render on a RawImage, along with its level, name and stars, and
 * tapping the image plays its attack animation. setMonster replaces the render object on each
 * call, and OnDestroy removes the last one so it does not outlive this component.
 */
using UnityEngine;

public class ComMainSceneMonster : ComponentBase
{
    public GameObject monsterImg;

    public Transform starContainer;

    public UnityEngine.UI.Text nameTxt;
    BeanMonster _bean;
    ComDemoToRenderTexture _crt;

    void Awake()
    {

    }

    void Start()
    {
        EventTriggerListener.Get(monsterImg).onClick = onClick;
    }

    /// <summary>
    /// Expects setMonster to have created _crt first.
    /// </summary>
    void onClick(GameObject go)
    {
        _crt.trigger("attack");
    }

    void Update()
    {
    }
    void OnGUI()
    {
    }

    public void setMonster(BeanMonster bean)
    {
        _bean = bean;

        // Each call creates a new render object, so the previous one is destroyed first.
        if (_crt != null)
        {
            GameObject.Destroy(_crt.gameObject);
        }
        // A 480x600 render of the monster's config model is created and turned to -25 degrees of
        // yaw before its texture is shown.
        _crt = ComDemoToRenderTexture.create(480, 600, false, "ComDemoToRenderTexture");
        _crt.addDemo(bean.configMonster);

        Vector3 ea = _crt.demo.transform.eulerAngles;
        ea.y = -25;
        _crt.demo.transform.eulerAngles = ea;
        monsterImg.GetComponent<UnityEngine.UI.RawImage>().texture = _crt.renderTexture;
        nameTxt.text = LangManager.inst.getText("MONSTER_DETAIL_LV", _bean.level) + "  " + IconMgr.getDisplayName(_bean.typeId);
        setStar(_bean.star);
    }

    public void setStar(int starCount)
    {
        for (int i = 0; i < starContainer.transform.childCount; i++)
        {
            GameObject.Destroy(starContainer.transform.GetChild(i).gameObject);
        }
        for (int i = 0; i < starCount; i++)
        {
            GameObject go = AllPrefabs.inst.instantiateGameObject("ComStar");
            go.GetComponent<ComStar>().show(true);
            go.transform.localScale = new Vector3(1, 1, 1);
            // Passing false for worldPositionStays keeps the scale of 1 set just above relative to
            // the container.
            go.transform.SetParent(starContainer.transform, false);
        }
    }

    protected void OnDestroy()
    {
        if (_crt != null)
        {
            GameObject.Destroy(_crt.gameObject);
        }
    }
}
