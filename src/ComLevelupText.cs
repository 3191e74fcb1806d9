/*
 * Pops up a label that scales in with a bounce, rises in three tweened steps, then fades out and
 * destroys its own GameObject. showLevelupAt adds the component and stores the text, Start applies
 * it and launches the tweens, and Update counts elapsed time to drive the fade.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ComLevelupText : ComponentBase
{
    public Text text;
    public RectTransform mc;
    void Start()
    {
        startAnim();
    }

    float _time = 0;
    float _fadeTime;
    string _label;

    void startAnim()
    {
        text.text = _label;

        Vector3 p = mc.transform.localPosition;
        p.y = 0.5f;
        mc.transform.localPosition = p;

        _fadeTime = 0.7f;

        Sequence s = DOTween.Sequence();
        mc.transform.localScale = Vector3.one * 0.5f;
        // The scale tween is not appended to the sequence, so it runs alongside the moves.
        mc.transform.DOScale(1, 0.3f).SetEase(Ease.OutBounce);

        s.Append(mc.transform.DOLocalMoveY(50, 0.2f).SetEase(Ease.OutBack));
        s.Append(mc.transform.DOLocalMoveY(50, 0.4f).SetEase(Ease.Linear));
        s.Append(mc.transform.DOLocalMoveY(120, 0.3f).SetEase(Ease.Linear));

    }

    void Update()
    {
        _time += Time.deltaTime;

        // Fading begins after 0.7 s. At 8 alpha per second, a fully opaque label reaches zero
        // about 0.125 s later, near 0.825 s, which is before the 0.9 s move sequence ends.
        if (_time > _fadeTime)
        {
            Color color = text.color;
            color.a = color.a - Time.deltaTime * 8f;
            color.a = Mathf.Max(0, color.a);
            text.color = color;
            if (color.a == 0)
            {
                toDestory();
            }
        }
    }

    public static ComLevelupText showLevelupAt(Transform container, string label)
    {
        ComLevelupText crt = ViewMgr.addComponentToContainer<ComLevelupText>(container);
        // Start runs on a later frame than the add, so the label is already stored when startAnim
        // reads it.
        crt._label = label;
        return crt;
    }

    void toDestory()
    {
        GameObject.Destroy(this.gameObject);
    }



}
