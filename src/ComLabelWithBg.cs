/*
 * Resizes a background image to the width of its label text plus 30 units of padding, and moves it
 * onto the label's position. The resize runs once in Start and again on each setLabel. A missing
 * background is skipped.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ComLabelWithBg:ComponentBase{
	public Text label;
	public Image labelBg;


	public ComLabelWithBg(){

	}

	void Start(){
		if(this.labelBg!=null){
			// Only the width follows the text. The height keeps its current value.
			this.labelBg.GetComponent<RectTransform>().sizeDelta = new Vector2(this.label.preferredWidth+30,this.labelBg.GetComponent<RectTransform>().sizeDelta.y);
			this.labelBg.GetComponent<Transform>().localPosition = this.label.transform.localPosition;
		}
	}


	public void setLabel(string label){
		this.label.text = label;
		if(this.labelBg!=null){
			this.labelBg.GetComponent<RectTransform>().sizeDelta = new Vector2(this.label.preferredWidth+30,this.labelBg.GetComponent<RectTransform>().sizeDelta.y);
			this.labelBg.GetComponent<Transform>().localPosition = this.label.transform.localPosition;
		}
	}

	void Update(){

	}

	void OnGUI(){

	}


}
