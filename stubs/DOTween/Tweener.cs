// Stand-in for DOTween's Tweener (namespace DG.Tweening): a running tween; only the type is used here.
namespace DG.Tweening
{
    public class Tweener
    {
    }
}
