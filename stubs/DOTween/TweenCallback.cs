// Stand-in for DOTween's TweenCallback (DG.Tweening).
namespace DG.Tweening
{
    public delegate void TweenCallback();
}
