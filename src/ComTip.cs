/*
 * Popup tip with a title and description placed above or below a target, kept inside the root
 * canvas, and destroyed on the next mouse-button release. initTip creates the tip under the target
 * and stores target, parent and side; Start then calls setPosition, which moves it under the
 * parent. setPosition is static, so other code can position any object the same way.
 */
using UnityEngine;
using UnityEngine.UI;

public class ComTip : ComponentBase
{
    public const int POS_UP = 1;

    public const int POS_BELOW = 2;

    private const int SPACE_TO_BORDER = 30;

    public Text txtName;

    public Text txtInfo;

    private GameObject _target;
    private GameObject _parent;
    private int _position;
    // Use this for initialization
    void Start()
    {
        setPosition(_target, gameObject, _parent, _position, SPACE_TO_BORDER);
    }

    public static void initTip(GameObject parent, GameObject target, string title, string desc, int position)
    {
        ComTip tip = ViewMgr.addComponentToContainer<ComTip>(target.transform, "ComTip");
        tip.txtName.text = title;
        tip.txtInfo.text = desc;
        tip._target = target;
        tip._parent = parent;
        tip._position = position;
    }

    /// <summary>
    /// 改变下边界加上yoff后的tip位置
    /// </summary>
    /// <param name="target"></param>
    /// <param name="self"></param>
    /// <param name="parent"></param>
    /// <param name="position"></param>
    /// <param name="spaceToBorder"></param>
    /// <param name="yoff"></param>
    public static void setPosition(GameObject target, GameObject self, GameObject parent, int position, int spaceToBorder, int yoff = 0, bool limitInScreen = true)
    {
        if (target == null)
        {
            return;
        }
        RectTransform selfRect = (RectTransform)self.transform;
        Rect targetRect = ((RectTransform)target.transform).rect;
        Vector2 offset = new Vector2(0, yoff);
        // Distance from the target's centre is half the tip's height plus half the target's height
        // plus the gap; e.g. tip 100, target 60, gap 30 gives y +110 above or -110 below, plus
        // yoff. Other position values leave only yoff.
        switch (position)
        {
            case POS_UP:
                offset.y += selfRect.rect.height / 2 + targetRect.height / 2 + spaceToBorder;
                break;
            case POS_BELOW:
                offset.y -= selfRect.rect.height / 2 + targetRect.height / 2 + spaceToBorder;
                break;
        }

        // Placed under the target with local coordinates so anchoredPosition is relative to it,
        // then moved to the parent keeping its world position.
        self.transform.SetParent(target.transform, false);
        selfRect.anchoredPosition = offset;
        self.transform.SetParent(parent.transform, true);

        //将z置为0使得在选择界面点击时候可以使tip消失
        self.transform.position = new Vector3(self.transform.position.x, self.transform.position.y, 0);

        //限制在屏幕内
        if (limitInScreen)
        {
            // Bounds use the root canvas size but are checked against localPosition in the parent,
            // so they match only when the parent shares the canvas's origin and scale. E.g. width
            // 1080, gap 30: left edge must be at least -510; a 100-wide tip at x -480 has edge
            // -530 and is shifted right by 20.
            Canvas rootCanvas = ViewMgr.rootCanvas;
            var wRect = (rootCanvas.transform as RectTransform).rect;
            float width = wRect.width / 2;
            var hRect = (rootCanvas.transform as RectTransform).rect;
            float height = hRect.height / 2;
            var posReal = selfRect.localPosition;
            var minXOverSize = posReal.x - selfRect.rect.width / 2 - (-width + spaceToBorder);
            if (minXOverSize < 0)
            {
                selfRect.anchoredPosition = new Vector2(selfRect.anchoredPosition.x - minXOverSize, selfRect.anchoredPosition.y);
            }
            // Right is checked after left and bottom after top, so a tip larger than the allowed
            // area ends up pinned to the right and bottom limits.
            var maxXOverSize = selfRect.localPosition.x + selfRect.rect.width / 2 - (width - spaceToBorder);
            if (maxXOverSize > 0)
            {
                selfRect.anchoredPosition = new Vector2(selfRect.anchoredPosition.x - maxXOverSize, selfRect.anchoredPosition.y);
            }
            var maxYOverSize = selfRect.localPosition.y + selfRect.rect.height / 2 - (height - spaceToBorder);
            if (maxYOverSize > 0)
            {
                selfRect.anchoredPosition = new Vector2(selfRect.anchoredPosition.x, selfRect.anchoredPosition.y - maxYOverSize);
            }
            var minYOverSize = selfRect.localPosition.y - selfRect.rect.height / 2 - (-height + spaceToBorder);
            if (minYOverSize < 0)
            {
                selfRect.anchoredPosition = new Vector2(selfRect.anchoredPosition.x, selfRect.anchoredPosition.y - minYOverSize);
            }
        }

        // Tips below the target are mirrored vertically, children included.
        self.transform.localScale = new Vector3(1, position == POS_BELOW ? -1 : 1, 1);
    }

    // Update is called once per frame
    void Update()
    {
        // Any release of the primary mouse button, anywhere, removes the tip.
        if (Input.GetMouseButtonUp(0))
        {
            Destroy(gameObject);
            return;
        }
    }
}
