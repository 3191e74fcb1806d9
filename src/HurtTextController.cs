/*
 * Plays one floating combat number and destroys its own GameObject once faded. Each start method
 * sets the text, its colour and a fade start time, then tweens mc with DOTween. Update counts time
 * and, after fadeTime, lowers alpha by 8 per second, which takes about 0.125 s from full. When the
 * text alpha reaches 0, the object is destroyed.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class HurtTextController : MonoBehaviour {
	public Text text;
	public Image textCri;
	public GameObject cri;
	public RectTransform mc;
	float time;
	float fadeTime;
	Outline textOutline;
	bool _isCriticalHit;

	// Use this for initialization
	void Start () {

	}

	public void startAnim (GameMonster.TEAM team, int damage, bool isCriticalHit, float elementRate) {
		_isCriticalHit						= isCriticalHit;
		string s 							= damage.ToString ();
		// A rate above 1 turns the number yellow, though a critical hit then overrides this with
		// red.
		if (elementRate > 1) {
			text.color 						= Color.yellow;
		}
		text.text 							= s;

		Vector3 pos 						= mc.transform.localPosition;
		pos.y                               =  0.5f;
		mc.transform.localPosition 			= pos;
		if (_isCriticalHit) {
            cri.gameObject.SetActive(true);
			text.GetComponent<Outline> ().effectColor = Color.yellow;
			text.color 						= Color.red;
			fadeTime 						= 0.7f;

			//scale createSequence create moveal start
			Sequence hurtSrt = DOTween.Sequence();
			 mc.transform.localScale 			= Vector3.one * 0.5f;
			 Tweener hurt1 = mc.transform.DOScale (1.2f, 0.3f);
			 hurt1.SetEase (Ease.OutBounce);
 			Tweener hurt2 = mc.DOLocalMoveY (50.0f, 0.2f);
			Tweener hurt3 = mc.DOLocalMoveY (50.0f, 0.4f);
			Tweener hurt4 = mc.DOLocalMoveY (120.0f, 0.3f);
           
 			hurt2.SetEase (Ease.OutBack);
			hurt3.SetEase (Ease.Linear);
 			hurt4.SetEase (Ease.Linear);

 			hurtSrt.Append (hurt2).Append (hurt3).Append (hurt4);
			//scale createSequence create moveal end
		} else {
            cri.gameObject.SetActive(false);

            fadeTime 						= 0.4f;
			//scale createSequence create moveal start
			Sequence hurtSrt = DOTween.Sequence();
			 mc.transform.localScale 			= Vector3.one * 0.5f;
			 Tweener hurt1 = mc.transform.DOScale (1.0f, 0.3f);
			 hurt1.SetEase (Ease.OutBounce);
			 Tweener hurt2 = mc.DOLocalMoveY (50.0f, 0.2f);
			 Tweener hurt3 = mc.DOLocalMoveY (50.0f, 0.1f);
			 Tweener hurt4 = mc.DOLocalMoveY (120.0f, 0.3f);

			 hurt2.SetEase (Ease.OutBack);
			 hurt3.SetEase (Ease.Linear);
			 hurt4.SetEase (Ease.Linear);
			 hurtSrt.Append (hurt2).Append (hurt3).Append (hurt4);
			//scale createSequence create moveal end
		}
	}

	public void startAnimForHeal (int heal) {
        cri.gameObject.SetActive(false);

       
		string s 							= heal.ToString ();
		text.text 							= s;
		fadeTime 							= 0.7f;
		mc.transform.localScale 			= Vector3.one * 1.1f;
		text.color 							= Color.green;
		// A heal uses a single linear rise to y 70 over 0.8 s, and fading starts at 0.7 s.
		Tweener hurt2 = mc.DOLocalMoveY (70.0f, 0.8f);
		hurt2.SetEase (Ease.Linear);
	}

	public void startAnimForDoage () {
        cri.gameObject.SetActive(false);

        string s 							= "miss!";
		text.text 							= s;
		text.color 							= new Color (139.0f/255.0f, 207.0f/255.0f, 1.0f);
		fadeTime 							= 0.4f;
		Vector3 pos 						= mc.transform.localPosition;
		// A miss starts at y 50 and then follows the non-critical tween path.
		pos.y 								= 50.0f;
		mc.transform.localPosition 			= pos;

		//scale createSequence create moveal start
		Sequence hurtSrt = DOTween.Sequence();
		 mc.transform.localScale 			= Vector3.one * 0.5f;
		 Tweener hurt1 = mc.transform.DOScale (1.0f, 0.3f);
		 hurt1.SetEase (Ease.OutBounce);
		 Tweener hurt2 = mc.DOLocalMoveY (50.0f, 0.2f);
		 Tweener hurt3 = mc.DOLocalMoveY (50.0f, 0.1f);
		 Tweener hurt4 = mc.DOLocalMoveY (120.0f, 0.3f);

		 hurt2.SetEase (Ease.OutBack);
		 hurt3.SetEase (Ease.Linear);
		 hurt4.SetEase (Ease.Linear);
		 hurtSrt.Append (hurt2).Append (hurt3).Append (hurt4);
		//scale createSequence create moveal end
	}

	void Update () {		
		if (textOutline == null) {
			textOutline 					= text.GetComponent <Outline> ();
		}
		// If no start method ran, fadeTime is 0 and fading begins at once.
		time += Time.deltaTime;
		if (time > fadeTime) {
			if(_isCriticalHit){
				Color c = textCri.color;
				c.a -= Time.deltaTime * 8;
				c.a = Mathf.Max (0.0f, c.a);
				textCri.color = c;
			}
			Color cc = text.color;
			cc.a -= Time.deltaTime * 8;
			cc.a = Mathf.Max (0.0f, cc.a);
			text.color = cc;
			// This branch only runs once time has passed fadeTime, so the half-time check passes
			// and the outline switches off on the first fading frame.
			if (textOutline.enabled && time > fadeTime * 0.5f) {
				textOutline.enabled 		= false;
			}
			if (cc.a == 0.0f) {
				toDestory ();
			}
		}
	}
	void toDestory () {
		Destroy (gameObject);
	}
}
