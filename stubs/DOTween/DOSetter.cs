// Stand-in for DOTween's DOSetter (writes each value of a DOTween.To tween).
namespace DG.Tweening
{
    public delegate void DOSetter<in T>(T value);
}
