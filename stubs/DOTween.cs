// Stand-in for DOTween (DG.Tweening): the scripts import the namespace and call nothing in it, and an
// empty namespace is not carried in an assembly, so it holds one empty type.
namespace DG.Tweening
{
    public class DOTween
    {
    }
}
