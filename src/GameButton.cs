using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;

/// <summary>
/// A Button that carries an arbitrary data payload for click handlers to read.
/// </summary>
public class GameButton : Button {
    public object data;

	// Update is called once per frame
	void Update () {
	}
}
