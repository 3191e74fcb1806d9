/*
 * A test view whose button handler only logs a fixed message for any click.
 */
using UnityEngine;

public class UITest : BaseUITestView {
    protected override void OnButtonClick(GameObject go) {
        Debug.Log("123");
    }
}
