/*
 * A tutorial NPC dialogue widget holding the portrait, name and text references, with a helper
 * that moves the text block vertically.
 */
using UnityEngine;

using DG.Tweening;
using UnityEngine.UI;

/// <summary>
/// 教程NPC对话
/// </summary>
public class ComTutorialNPC : ComponentBase {
    public Image imgNPC;
    public Text txtName;
    public GameObject textContainer;
    public Text txtNPC;
    public Text txtContinue;
    /// <summary>
    /// 设置对话内容位置
    /// </summary>
    /// <param name="yoff">Yoff.</param>
    public void setTextOffset(int yoff)
    {
        // Adds yoff to the current anchored y and keeps x. Offsets add up: two calls with 10 move
        // the block 20 units.
        textContainer.transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(
            textContainer.transform.GetComponent<RectTransform>().anchoredPosition.x,
            textContainer.transform.GetComponent<RectTransform>().anchoredPosition.y+yoff);    
    }
}
