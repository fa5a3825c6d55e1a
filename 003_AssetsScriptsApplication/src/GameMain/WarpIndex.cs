/*
 * Holds one warp hop as the signed grid coordinates of its entry and exit gates, which
 * GridCellUpdator uses to animate a move through the gates.
 */
namespace Assets.Scripts.Application.GameMain {
    /// <summary>
    /// ワープ時の移動元と移動先のインデックス
    /// </summary>
    public class WarpIndex {
        public int startX;
        public int startY;
        public int endX;
        public int endY;
    }
}
