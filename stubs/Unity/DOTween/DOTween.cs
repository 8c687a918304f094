// Stand-in for the outside tweening library DG.Tweening (DOTween), which is not available here.
namespace DG.Tweening
{
    public enum LoopType { Restart, Yoyo, Incremental }

    public enum Ease { Unset, Linear, InQuad, OutQuad, InOutQuad }
}
