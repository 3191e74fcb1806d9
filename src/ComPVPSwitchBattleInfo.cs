/*
 * Shows a monster's level, name, power icon, star row and leader mark, and once bound to a 3D demo
 * keeps itself placed over that demo on screen. setMonster fills the fields. bindDemo parents the
 * widget to a container and stores the demo and its camera. After that, Update projects the demo's
 * center through that camera to screen space, then back into the UI camera's world space, every
 * frame.
 */
using UnityEngine;
using UnityEngine.UI;
using PB;
using DG.Tweening;

public class ComPVPSwitchBattleInfo : ComponentBase
{
    private BeanMonster _bean;
    public Text levelTxt;
    public Text nameTxt;
    public Image powerIcon;
    public Image leaderIcon;
    public Image elementIcon;
    public Image dutyIcon;
    public Transform starContainer;
    private Transform _container;
    private Transform _demo;
    private Camera _camera;

    void Start()
    {
    }

    public void setMonster(BeanMonster bean) {
        _bean = bean;
        levelTxt.text = LangManager.inst.getText("MONSTER_DETAIL_LV", _bean.level);
        nameTxt.text = IconMgr.getDisplayName(_bean.typeId);
        IconMgr.setIconInImage(powerIcon, IconMgr.getMonsterPowerIcon(_bean.powerLevel));

        Vector3 levelPosition = levelTxt.transform.localPosition;
        // Level x is -(name width) / 4 - 50; for example, a name 200 wide gives -200 * 0.5 / 2 -
        // 50 = -100.
        levelPosition.x = -nameTxt.preferredWidth * 0.5f / 2 - 50;
        levelTxt.transform.localPosition = levelPosition;

        // Leadership is checked against team 1's leader, not against any team the bean belongs to.
        if (_bean.id == GameUser.inst.modelMonster.getTeam(1).leaderId) {
            leaderIcon.gameObject.SetActive(true);
        } else {
            leaderIcon.gameObject.SetActive(false);
        }
        setStar(_bean.star);
    }

    public void setStar(int starCount){
        for(int i=0; i<starContainer.transform.childCount; i++){
            Destroy(starContainer.transform.GetChild(i).gameObject);
        }
        // A count of 0 only clears the old stars.
        if (starCount == 0){
            return;
        }
        for(int i=starCount - 1; i>=0; i--){
            ComStar star = ViewMgr.addComponentToContainer<ComStar>(starContainer.transform);
            star.show(true);
        }
    }

    public void bindDemo(Transform demo, Transform container, Camera camera) {
        _container = container;
        _demo = demo;
        _camera = camera;
        transform.SetParent(container);
    }
    void Update()
    {
        // Tracking pauses until bindDemo has run, and stops if the widget is moved out of the
        // bound container.
        if (_demo == null || transform.parent != _container || _camera == null) {
            return;
        }

        Vector3 p1 = _demo.GetComponent<GameActorRef>().center.transform.position;
        Vector3 p2 = _camera.WorldToScreenPoint(p1);
        Vector3 p3 = ViewMgr.uiCamera.ScreenToWorldPoint(p2);
        transform.position = p3;
    }

    void OnGUI()
    {
    }

}
