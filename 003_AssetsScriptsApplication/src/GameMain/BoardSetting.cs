namespace Assets.Scripts.Application.GameMain {
    /// <summary>
    /// ボードサイズ
    /// </summary>
    public enum BoardSize {
        Small,
        Mid,
        Large,
    }

    /// <summary>
    /// セル配列のインデックス類
    /// </summary>
    public struct CellIndexContainer {
        /// <summary>
        /// Column and row index into the cell array.
        /// </summary>
        public int x;
        public int y;
    }
}
