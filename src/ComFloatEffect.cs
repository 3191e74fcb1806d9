/*
 * Bobs a UI element up and down forever; the yoyo tween is built in Start, so play and stop need
 * Start to have run.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using PB;
public class ComFloatEffect : ComponentBase {

	public Transform target;

	private Tweener _tween;

	// Use this for initialization
	void Start () {
		if(target==null){
			target = gameObject.transform;
		}
		_tween = target.DOLocalMoveY(target.localPosition.y+Random.Range(10f,20f),Random.Range(3f,5f)).SetLoops(-1,LoopType.Yoyo).SetDelay(Random.Range(0f,2f)).SetEase(Ease.Linear);
		// Jumps to a random point in the loop so several instances stay out of step.
		_tween.Goto(Random.Range(0f,5f),true);
	}

	public void play(){
		_tween.Play();
	}

	public void stop(){
		_tween.Pause();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnGUI(){
	
	}
}
