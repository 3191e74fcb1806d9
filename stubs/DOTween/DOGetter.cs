// Stand-in for DOTween's DOGetter (reads the value a DOTween.To tween starts from).
namespace DG.Tweening
{
    public delegate T DOGetter<out T>();
}
