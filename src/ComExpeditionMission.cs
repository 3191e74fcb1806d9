/*
 * Draws one expedition level node in one of three states and starts a battle from it. init chooses
 * which images are visible for locked, cleared or ready and writes the level number. Only a ready
 * node reacts to clicks: it creates the battle status, sets it to this expedition level and opens
 * the pre-battle popup.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ComExpeditionMission : ComponentBase
{
    public const int STATUS_LOCK = -1;
    public const int STATUS_CLEAR = 0;
    public const int STATUS_READY = 1;

    public Image greenImg;
    public Image redImg;

    public Text missionTxt;
    public Image markImg;
    public Image arrowImg;

    private int _status;
    private int _level;

    void Start()
    {
        EventTriggerListener.Get(this.gameObject).onClick = OnButtonClick;
	}

    public void init(int status, int level)
    {
        Tweener tween;

        // A status other than the three constants changes no images but is still stored.
        switch (status)
        {
            case STATUS_LOCK:
                greenImg.gameObject.SetActive(false);
                markImg.gameObject.SetActive(false);
                arrowImg.gameObject.SetActive(false);
                redImg.gameObject.SetActive(true);
                break;
            case STATUS_CLEAR:
                greenImg.gameObject.SetActive(true);
                markImg.gameObject.SetActive(true);
                arrowImg.gameObject.SetActive(false);
                redImg.gameObject.SetActive(false);
                break;
            case STATUS_READY:
                greenImg.gameObject.SetActive(true);
                markImg.gameObject.SetActive(false);
                arrowImg.gameObject.SetActive(true);
                redImg.gameObject.SetActive(false);
                // On a ready node the arrow moves to local y 60 in 0.5 seconds with snapping and
                // loops back and forth without end (−1).
                tween = arrowImg.transform.DOLocalMoveY(60.0f, 0.5f, true).SetLoops(-1, LoopType.Yoyo);
                break;
        }

        _status = status;

        _level = level;
        missionTxt.text = _level.ToString();
    }

    void Update()
    {
	}

	void OnGUI()
    {
	}

    protected void OnButtonClick(GameObject go)
    {
        if (go == this.gameObject)
        {
            if (_status == STATUS_READY)
            {
                // The battle status must exist before setExpedition is called on it.
                GameData.getInst().createBattleStatus(-1);
                GameData.getInst().battleStatus.setExpedition(_level);

                ViewMgr.Open<UIPopupPreBattle>(null, true);
            }
        }
    }
}
