/*
 * Holds one block's UI objects and plays a group effect when every block that shares a groupID has
 * finished moving. Each item reads the owning UI's showList to count its group's members. The
 * block whose tween finishes last starts a background pulse and highlight and glow flashes on
 * every member, then asks the UI to redraw lines. reset clears the group state and the flash
 * alphas before the item is reused.
 */
using UnityEngine;
using DG.Tweening;

public class BlockItem
{
    /// <summary>
    /// onTweenDone acts only while this is set and clears it first, so a repeated call does
    /// nothing.
    /// </summary>
    public bool isMoveingAnim = false;
    UINormalBlockBottom _ui;
    public GameObject go;
    public GameObject top;
    public GameObject bg;
    public GameObject bord;
    public GameObject hl;
    public GameObject fx;

    public BlockData blockData;
    /// <summary>
    /// -1 means the block is in no group; blocks are grouped by having equal values here.
    /// </summary>
    public int groupID = -1;
    /// <summary>
    /// Group size at the last pulse. A group that settles again at the same size does not flash,
    /// e.g. three blocks pulse and store 3, then settling again as three skips the flash.
    /// </summary>
    public int groupTotalCount = -1;

    public BlockItem(UINormalBlockBottom ui)
    {
        this._ui = ui;
    }

    public void hide()
    {
        go.SetActive(false);
    }

    public void show()
    {
        go.SetActive(true);
    }

    public void reset()
    {
        hide();
        groupTotalCount = -1;
        this.isMoveingAnim = false;
        groupID = -1;
        bord.SetActive(true);
        // Alpha 0 keeps the highlight and glow invisible until a flash fades them in.
        hl.GetComponent<UnityEngine.UI.Image>().color = new Color(1, 1, 1, 0);
        fx.GetComponent<UnityEngine.UI.Image>().color = new Color(1, 1, 1, 0);
    }

    public void onTweenDone()
    {

        if (isMoveingAnim)
        {
            isMoveingAnim = false;
            // This item was just marked done, so it counts toward moveDone.
            int moveDone = 0;
            int moveTotal = 0;
            for (int i = 0; i < _ui.showList.Count; i++)
            {
                BlockItem c = _ui.showList[i];
                if (c.groupID == groupID)
                {
                    moveTotal++;
                    if (!c.isMoveingAnim)
                    {
                        moveDone++;
                    }
                }
            }

            // Pulse only when all members are done, the group has at least two blocks and its size
            // changed since the last pulse.
            if (moveDone == moveTotal && moveTotal != groupTotalCount && moveTotal > 1)
            {
                for (int i = 0; i < _ui.showList.Count; i++)
                {
                    BlockItem c = _ui.showList[i];
                    if (c.groupID == groupID)
                    {
                        c.groupTotalCount = moveTotal;
                        Sequence bgPulse = DOTween.Sequence();
                        bgPulse.Append(c.bg.transform.DOScale(1.1f, 0.2f));
                        bgPulse.Append(c.bg.transform.DOScale(1.0f, 0.2f));

                        Sequence highlightFlash = DOTween.Sequence();
                        highlightFlash.Append(c.hl.GetComponent<UnityEngine.UI.Image>().DOColor(new Color(1, 1, 1, 0.8f), 0.2f));
                        highlightFlash.Append(c.hl.GetComponent<UnityEngine.UI.Image>().DOColor(new Color(1, 1, 1, 0), 0.2f));

                        Sequence glowFlash = DOTween.Sequence();
                        glowFlash.Append(c.fx.GetComponent<UnityEngine.UI.Image>().DOColor(new Color(1, 1, 1, 0.8f), 0.2f));
                        glowFlash.Append(c.fx.GetComponent<UnityEngine.UI.Image>().DOColor(new Color(1, 1, 1, 0.0f), 0.2f));

                        Sequence glowScale = DOTween.Sequence();
                        // Glow grows from 0.8 to 1.2 over 0.4s, matching the two 0.2s flash steps.
                        c.fx.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                        glowScale.Append(c.fx.transform.DOScale(1.2f, 0.4f));
                    }
                }
            }


            // updateLine runs whenever a multi-block group settles, even when no pulse played.
            if (moveDone == moveTotal && moveTotal > 1)
            {
                _ui.updateLine();
            }
        }
    }
}
