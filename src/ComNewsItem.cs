/*
 * Holds the title, text and date labels of one news entry and has no behaviour of its own.
 */
using UnityEngine;
using PB;
using UnityEngine.UI;



public class ComNewsItem : ComponentBase {

	public Text newsTitle;
	public Text newsText;
	public Text newsDate;

	// Use this for initialization
	void Start () {	
	}

	private void onClick(GameObject go){
		
	}
}
