// Stand-in for DOTween's Tweener (namespace DG.Tweening): a running tween; only held here.
namespace DG.Tweening
{
    public class Tweener
    {
    }
}
