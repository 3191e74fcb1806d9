// Stand-in for DOTween's Ease: the eases the game names (a tween without SetEase is Linear here).
namespace DG.Tweening
{
    public enum Ease
    {
        Linear,
        InQuad,
        OutQuad,
        OutCirc,
        OutBack,
        InOutBack,
        InOutQuint,
        OutBounce,
    }
}
