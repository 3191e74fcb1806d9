/*
 * Keeps a monster's HP and SP bars on the UI camera above its ui anchor, and destroys the bars
 * when the monster dies. Awake finds the child bars, and gameActorData must be set, through
 * setActor or the field, before Start reads it. Each bar's width is 60 times its rate, and a
 * second HP bar flashes white when HP changes. Bars placed in the same frame share a static list
 * so that later ones are pushed up clear of earlier ones, and LateUpdate empties it.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class IndicatorView : MonoBehaviour
{
	/// <summary>
	/// Holds the positions already taken this frame by every indicator.
	/// </summary>
	private static List<Vector3> posOfThisFrame = new List<Vector3>();
	private Camera _uiCamera;
	public GameActorData gameActorData;
	GameObject _hpTop;
	GameObject _hpTop2;
	GameObject _spTop;
	GameObject _hpBg;
	GameObject _spBg;
	Vector3 _oldHpScale;
	Vector3 _oldSpScale;
	int lastHp = -1;
	float animDelay;

	void Start ()
	{
		if(gameActorData.gameMonster.team == GameMonster.TEAM.MONSTER){
			_hpTop.GetComponent<Image>().sprite = AllPrefabs.inst.getAsset<Sprite>("asset_indicator_bar_monster");
		}
		if(!GameCore.inst.isSpEnabled(gameActorData.gameMonster)){
			_spTop.SetActive(false);
			_spBg.SetActive(false);
			// When SP is hidden, the HP parts drop 5 units into its place.
			_hpTop.transform.localPosition += Vector3.down * 5;
			_hpTop2.transform.localPosition += Vector3.down * 5;
			_hpBg.transform.localPosition += Vector3.down * 5;
		}
	}

	public void setActor(GameActorData data)
	{
		gameActorData = data;

		ComTutorialName.setName(_spBg,"_battle_ui_sp_bg_"+data.gameMonster.bean.typeId,true);
		ComTutorialName.setName(_spTop,"_battle_ui_sp_"+data.gameMonster.bean.typeId,true);
	}
	void Awake ()
	{
		_hpTop = transform.Find ("hp_top").gameObject;
		_spTop = transform.Find ("sp_top").gameObject;
		_hpBg = transform.Find ("hp_bg").gameObject;
		_spBg = transform.Find("sp_bg").gameObject;
		_hpTop2 = transform.Find ("hp_top2").gameObject;
		_hpTop2.SetActive (false);
	    _uiCamera		= ViewMgr.uiCamera;
	}

	void updatePos(GameMonster gameMonster)
	{
	    Vector3   UiPos          =   gameActorData.GetComponent<GameActorRef>().ui.transform.position;
	    Vector3   mainPos        =  Camera.main.WorldToScreenPoint(UiPos);
	    Vector3   uiPos          =  _uiCamera.ScreenToWorldPoint(mainPos);
	    bool allChecksPassed     = false;
	    // The position is raised in 0.1 steps until no earlier bar is within 0.4 vertically and
	    // 1.2 horizontally. For example, against a bar at y 0, a start of 0.1 ends at 0.4.
	    do
        {
           allChecksPassed =  true;
           foreach(var pos in posOfThisFrame)
            {
                Vector3 diff = pos - uiPos;
                if(Mathf.Abs(diff.y)< 0.4f && Mathf.Abs(diff.x) < 1.2f)
                {
                 allChecksPassed = false;
                 uiPos.y = uiPos.y + 0.1f;
                 
                }

            }

        }while(!allChecksPassed);
        
        posOfThisFrame.Add(uiPos);
        uiPos.z = 0;
		

	    gameObject.transform.position = uiPos;
	}

	/// <summary>
	/// LateUpdate runs after all Updates, so the list covers one frame's placements before being
	/// cleared.
	/// </summary>
	void LateUpdate()
	{
       if(posOfThisFrame.Count > 0)
        {
            posOfThisFrame.Clear();
         }
	}
	void Update ()
	{
		GameMonster gm = gameActorData.gameMonster;
		if (!gm.isDead) {
			updatePos (gm);
			float hpRate = (float)gm.hp / (float)gm.hpMax;
			// Rage is used as the rate directly, so a rage of 0.5 gives a width of 30.
			float spRate = (float)gm.rage;

			Vector2 hpSize = _hpTop.GetComponent<RectTransform> ().sizeDelta;
			Vector2 hpSize2 = _hpTop2.GetComponent<RectTransform> ().sizeDelta;
			Vector2 spSize = _spTop.GetComponent<RectTransform> ().sizeDelta;
			hpSize.x = hpRate * 60;
			spSize.x = spRate * 60;
			_hpTop.GetComponent<RectTransform> ().sizeDelta = hpSize;
			_spTop.GetComponent<RectTransform> ().sizeDelta = spSize;

			_hpTop2.GetComponent<RectTransform> ().sizeDelta = hpSize;

			// lastHp starts at -1 so that the first frame does not flash. A change shows the white
			// bar for 0.2 s, then fades it to clear over 0.2 s.
			if (lastHp != -1 && lastHp != gm.hp) {
				_hpTop2.SetActive (true);
				animDelay = 0.2f;
				_hpTop2.GetComponent<Image> ().CrossFadeColor (Color.white, 0.2f, false, true);
			}

			if (animDelay > 0) {
				animDelay -= Time.deltaTime;
				if (animDelay <= 0) {
					_hpTop2.GetComponent<Image> ().CrossFadeColor (Color.clear, 0.2f, false, true);
				}
			}
			lastHp = gm.hp;
		} else {
			Destroy (gameObject);
		}
	}


}
