
/*
 * Builds and runs the puzzle board. InitializeGrid sets the size-dependent range, spacing and
 * scales, creates background tiles under the matching pivot the first time each size is used, and
 * rebuilds the cell, wall and background-gimmick arrays. Cells register their slots through
 * InitializeCell. Gravity then runs either at once through MoveCells or step by step in
 * MoveCellRoutine, which mixes straight falls, diagonal slides, gate warps, chest drops and top
 * refills until nothing moves. CheckChargeRoutine pokes charged default cells round after round,
 * counting combos and score until a round finds none. World positions map to indices around
 * wallPivot, offset by _gridHalf.
 */
using Quanonia;

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts.Application.GameMain
{
    /// <summary>
    /// ディスクの範囲管理をするクラス
    /// </summary>
    public class DiscGridController : MonoBehaviour
    {
        [SerializeField]
        DiscController discController;

        [SerializeField]
        TextAnimationController textAnimator;

        [SerializeField]
        ComboAnimationController comboAnimatior;

        [SerializeField]
        MissionBoardController missionBoardController;

        /// <summary>
        /// Side length of the square index space (8, 10 or 12), set by InitializeGrid; every range
        /// check and loop bound here uses it.
        /// </summary>
        private int _gridRange;

        /// <summary>
        /// Half of _gridRange. Index (_gridHalf, _gridHalf) is the slot placed exactly at
        /// wallPivot.
        /// </summary>
        private int _gridHalf;

        [SerializeField]
        float cellRenderScale;

        /// <summary>
        /// Scale given to each wall object. It equals cellRenderScale except on Large, where it is
        /// 60 against 80.
        /// </summary>
        float wallRenderScale;

        /// <summary>
        /// マス目領域(ひとつのマスをnullではなくCellControllerオブジェクトで保持)
        /// </summary>
        private CellController[,] grid;
        /// <summary>
        /// 壁領域
        /// </summary>
        private GridWall[,] gridWall;

        /// <summary>
        /// 壁生成用のオブジェクト
        /// </summary>
        private List<WallController> wallObjectList = new List<WallController>();

        /// <summary>
        /// マス目生成用のオブジェクト
        /// </summary>
        [SerializeField]
        Transform wallPivot;

        /// <summary>
        /// 壁のプレハブ
        /// </summary>
        [SerializeField]
        WallController wallPrefab;

        /// <summary>
        /// グリッド間のオフセット値
        /// </summary>
        [SerializeField]
        private float cellOffset = 0.725f;

        [SerializeField]
        Transform bgGimmickPivot;

        [SerializeField]
        GameObject liveBG;

        [SerializeField]
        GameObject lessonBG;

        [SerializeField]
        GameObject liveGradadtion;

        [SerializeField]
        GameObject lessonGradation;

        /// <summary>
        /// 生成されてるグリッドの配列
        /// </summary>
        private List<GridTileController> gridList = new List<GridTileController>();

        /// <summary>
        /// 外周として消えているインデックスの値を保持
        /// </summary>
        Dictionary<int, List<int>> InvalidIndexDictionary = new Dictionary<int, List<int>>();

        [SerializeField]
        GridTileController liveGrid;

        [SerializeField]
        GridTileController lessonGrid;

        [SerializeField]
        GameObject gridPivotSmall;

        [SerializeField]
        GameObject gridPivotMid;

        [SerializeField]
        GameObject gridPivotLarge;

        [SerializeField]
        CameraFPSController bgCamera;

        [SerializeField]
        RawImage bgImage;

        MeshRenderer[] stencilArray;

        /// <summary>
        /// GetBoardSizeFromPuzzle compares only against the mid and large counts, so the small
        /// count is reached as the fallback for any other count.
        /// </summary>
        public static readonly int smallBoardCellCount = 52;

        public static readonly int midiumBoardCellCount = 86;

        public static readonly int largeBoardCellCount = 128;

        /// <summary>
        /// Tiles are built once per board size for the life of this component and reused on later
        /// InitializeGrid calls for that size.
        /// </summary>
        bool initializedSmallGrid = false;
        bool initializedMidGrid = false;
        bool initializedLargeGrid = false;

        /// <summary>
        /// Pivot of the board size picked by the last InitializeGrid call; the tile queries,
        /// stencil lookup and AddInvalidIndex all read its children.
        /// </summary>
        GameObject gridPivot;

        /// <summary>
        /// ライブ / レッスンフラグ
        /// </summary>
        bool isLesson;

        // 衝突したCell一覧を返すメソッドで返却する配列サイズ
        public const int collideListCount = 8;

        public static BoardSize GetBoardSizeFromPuzzle(Puzzle puzzle)
        {
            // Only the cell count decides the size: 86 gives Mid, 128 gives Large, and any other
            // count, 52 included, gives Small.
            if (puzzle.cell_list.Count == midiumBoardCellCount) return BoardSize.Mid;
            if (puzzle.cell_list.Count == largeBoardCellCount) return BoardSize.Large;
            return BoardSize.Small;
        }

        public int GridRange
        {
            get { return _gridRange; }
        }

        public int GridHalf
        {
            get { return _gridHalf; }
        }

        public float CellRenderScale
        {
            get { return cellRenderScale; }
            private set { cellRenderScale = value; }
        }

        public CellController[,] CellGrid
        {
            get { return grid; }
        }


        public GridWall[,] GridWall
        {
            get { return gridWall; }
        }

        public Transform WallPivot
        {
            get { return wallPivot; }
        }

        public BoardSize CurrentBoardSize { get; private set; }

        BGGimmickBase[,] bgGimmickGrid;

        public BGGimmickBase[,] BGGimmickGrid
        {
            get { return bgGimmickGrid; }
        }


        /// <summary>
        /// 指定indexのCellを返却
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public CellController GetCellByIndex(int x, int y)
        {
            //範囲外
            if (x < 0 || x >= _gridRange || y < 0 || y >= _gridRange) return null;
            // grid is only sized by InitializeGrid, so this must not be called before it; an
            // in-range but empty slot also returns null.
            return grid[x, y];
        }

        /// <summary>
        /// cellオブジェクト間の距離
        /// </summary>
        public float CellOffset
        {
            get { return cellOffset; }
        }

        public void InitializeGridLines()
        {
            // Index counts only tiles under the current pivot, in gridList order, which is
            // creation order. This keeps it in step with the row-by-row layout that
            // SetLinesByIndex and AddInvalidIndex assume.
            int index = 0;
            foreach (GridTileController tile in gridList.Where(t => t.transform.parent == gridPivot.transform))
            {
                SetLinesByIndex(tile, index);
                index++;
            }
        }

        public void InitializeGridScale()
        {
            // Goes over every tile in gridList, including tiles of board sizes whose pivots are
            // inactive.
            foreach (GridTileController tile in gridList)
            {
                tile.InitializeScale(cellRenderScale);
            }
        }

        private void SetLinesByIndex(GridTileController tile, int index)
        {
            // Each row holds _gridRange - 1 tiles and x starts at 1, because column 0 is never
            // valid. Rows run from the top down. For range 8, index 9 gives x = 9 % 7 + 1 = 3 and
            // y = 7 - 9 / 7 = 6; index 0 gives (1, 7).
            int x = index % (_gridRange - 1) + 1;
            int y = (_gridRange - 1) - index / (_gridRange - 1);//y値もリストのインデックスを基に計算
            tile.Initialize(x, y, cellRenderScale);
        }

        public void InitializeGrid(BoardSize size = BoardSize.Small, bool isLesson = false)
        {
            //GridPivotSmall/Mid/Largeを出したり消したりしている、GridTileを生成して配置
            Assets.Scripts.Application.GameMain.GameMainManager.GetInstance().DiscController.CleanAllCell();
            this.isLesson = isLesson;
            //default 状態で表示されないように消しておく
            gridPivotSmall.SetActive(false);
            // All three pivots are hidden so that only the one for the requested size is switched
            // back on below.
            gridPivotMid.SetActive(false);
            gridPivotLarge.SetActive(false);
            liveBG.SetActive(!isLesson);
            liveGradadtion.SetActive(!isLesson);
            lessonBG.SetActive(isLesson);
            lessonGradation.SetActive(isLesson);
            this.CurrentBoardSize = size;
            // The prefab matters only on the first call for a given size, since later calls reuse
            // the tiles already built for that size.
            GridTileController tilePrefab = isLesson ? lessonGrid : liveGrid;
            switch (size)
            {
                case BoardSize.Small:
                    _gridRange = 8;
                    cellOffset = 0.73f;
                    CellRenderScale = 100f;
                    wallRenderScale = 100f;
                    gridPivot = gridPivotSmall;
                    if (!initializedSmallGrid)
                    {
                        // Small builds 55 tiles. Tiles 0, 6 and 49 get ToggleRoot(false) but stay
                        // in the list and child order, so index arithmetic still counts them.
                        for (int i = 0; i < 55; i++)
                        {
                            GridTileController tile = Instantiate(tilePrefab);

                            if (i == 0 || i == 6 || i == 49)
                            {
                                tile.ToggleRoot(false);
                            }

                            tile.transform.SetParent(gridPivotSmall.transform);

                            //ScaleもDebugで調整
                            tile.transform.localScale = Vector3.one;

                            // 背景を手前にする
                            tile.transform.SetAsLastSibling();
                            // After SetAsLastSibling the new tile is moved one place back, so the
                            // child that was last before it stays last. That child keeps drawing
                            // after every tile.
                            tile.transform.SetSiblingIndex(tile.transform.GetSiblingIndex() - 1);

                            gridList.Add(tile);
                        }

                        initializedSmallGrid = true;
                    }

                    break;
                case BoardSize.Mid:
                    _gridRange = 10;
                    cellOffset = 0.53f;
                    CellRenderScale = 75f;
                    wallRenderScale = 75f;
                    gridPivot = gridPivotMid;
                    if (!initializedMidGrid)
                    {
                        // Mid builds 89 tiles and toggles tiles 0, 8 and 81; the steps are
                        // otherwise the same as for Small.
                        for (int i = 0; i < 89; i++)
                        {
                            GridTileController tile = Instantiate(tilePrefab);
                            if (i == 0 || i == 8 || i == 81)
                            {
                                tile.ToggleRoot(false);
                            }
                            gridList.Add(tile);
                            tile.transform.SetParent(gridPivotMid.transform);


                            //ScaleもDebugで調整
                            tile.transform.localScale = Vector3.one;

                            // 背景を手前にする
                            tile.transform.SetAsLastSibling();
                            tile.transform.SetSiblingIndex(tile.transform.GetSiblingIndex() - 1);
                        }

                        initializedMidGrid = true;
                    }

                    break;
                case BoardSize.Large:
                    _gridRange = 12;
                    cellOffset = 0.45f;
                    CellRenderScale = 80f;
                    wallRenderScale = 60f;
                    gridPivot = gridPivotLarge;
                    if (!initializedLargeGrid)
                    {
                        // Large builds 131 tiles and toggles tiles 0, 10 and 121.
                        for (int i = 0; i < 131; i++)
                        {
                            GridTileController tile = Instantiate(tilePrefab);
                            if (i == 10 || i == 121 || i == 0)
                            {
                                tile.ToggleRoot(false);
                            }
                            gridList.Add(tile);

                            tile.transform.SetParent(gridPivotLarge.transform);


                            //ScaleもDebugで調整
                            tile.transform.localScale = Vector3.one;

                            // 背景を手前にする
                            tile.transform.SetAsLastSibling();
                            tile.transform.SetSiblingIndex(tile.transform.GetSiblingIndex() - 1);
                        }

                        initializedLargeGrid = true;
                    }

                    break;
                default:
                    break;
            }

            gridPivot.gameObject.SetActive(true);
            // Passing true also collects renderers on inactive children, so ToggleStencil reaches
            // all of them.
            stencilArray = gridPivot.GetComponentsInChildren<MeshRenderer>(true);
            ToggleStencil(false);//とりあえず消しとく

            // Integer halving gives 4, 5 and 6 for the three sizes.
            _gridHalf = _gridRange / 2;
            // The four corners of the playable area (x = 1 or x = range - 1 with y = 0 or y =
            // range - 1) start as invalid, and column 0 is excluded by isValidArea itself.
            // Replacing the dictionary drops any indices added by AddInvalidIndex for an earlier
            // puzzle.
            InvalidIndexDictionary = new Dictionary<int, List<int>>()
            {
                { 1,new List<int>(){ 0, _gridRange - 1 } },
                { _gridRange - 1,new List<int>(){ 0, _gridRange - 1 } }
            };
            // Turns back on tiles that AddInvalidIndex switched off during an earlier puzzle.
            foreach (GridTileController tile in gridList.Where(t => t.transform.parent == gridPivot.transform))
            {
                tile.gameObject.SetActive(true);
            }

            grid = new CellController[_gridRange, _gridRange];
            gridWall = new GridWall[_gridRange, _gridRange];
            bgGimmickGrid = new BGGimmickBase[_gridRange, _gridRange];

            //使いまわしてた壁オブジェクトを破棄
            foreach (var wall in wallObjectList)
            {
                // Entries destroyed on earlier calls stay in the list. Unity's overloaded null
                // check makes them compare as null, so they are skipped.
                if (wall != null && wall.gameObject != null)
                    Destroy(wall.gameObject);
            }

            // One wall is spawned per valid index, placed relative to the centre. For Small, (1,
            // 3) becomes offset (-3, -1) times 0.73 from wallPivot.
            for (int i = 0; i < _gridRange; i++)
            {
                for (int j = 0; j < _gridRange; j++)
                {
                    if (isValidArea(i, j))
                    {
                        gridWall[i, j] = new GridWall();
                        WallController wall = Instantiate(wallPrefab);
                        wallObjectList.Add(wall);
                        wall.transform.SetParent(wallPivot);
                        wall.transform.localScale = Vector3.one * wallRenderScale;
                        wall.transform.position = GetGridPositionByIndex(i - _gridHalf, j - _gridHalf);
                        wall.InitializeWall(false, false, false, false);
                        gridWall[i, j].wallObject = wall;
                    }
                }
            }

            if (bgCamera != null)
            {
                // The background camera starts at the application's target frame rate, and its
                // RenderTexture is shown through bgImage.
                bgCamera.fps = UnityEngine.Application.targetFrameRate;
                bgImage.texture = bgCamera.RenderTexture;
                bgImage.enabled = true;
            }
        }

        public void ToggleBGCameraMode(bool lowFPS)
        {
            if (lowFPS)
            {
                // Low mode renders at 20 fps in live play and at 0 in a lesson. The explicit
                // Render below still refreshes the image once in either case.
                bgCamera.fps = isLesson ? 0 : 20;
            }
            else
            {
                bgCamera.fps = UnityEngine.Application.targetFrameRate;
            }
            bgCamera.Render();
        }

        public void ToggleStencil(bool toggle)
        {
            // stencilArray is filled by InitializeGrid, so this must run after it.
            foreach (var item in stencilArray)
            {
                item.enabled = toggle;
            }
        }

        public void DisableGridLayoutOfBG()
        {
            GridLayoutGroup _gridLayoutGroup;
            _gridLayoutGroup = gridPivot.GetComponent<GridLayoutGroup>();
            // With the layout group off, the tiles under the current pivot keep their present
            // positions instead of being laid out by it.
            _gridLayoutGroup.enabled = false;
        }


        public void InitializeCell(CellController cell, int x, int y)
        {
            // No bounds check is made. Passing null is how the gravity code empties a slot.
            grid[x, y] = cell;

        }


        public IEnumerator ShuffleAllCell()
        {
            DiscController discController = GameMainManager.GetInstance().DiscController;

            // Only Default and Special cells take part; every other cell type keeps its slot.
            var moveableCells = GameMainManager.GetInstance().DiscController.cellList.
                Where(arg => arg.behaviourType == CellController.CellType.Default || arg.behaviourType == CellController.CellType.Special).ToList();

            for (int i = 0; i < moveableCells.Count; i++)
            {
                var first = moveableCells[i];
                // The partner is drawn from the whole list, so a cell can be paired with itself.
                // In that case the writes below simply put it back in its own slot.
                var second = moveableCells[UnityEngine.Random.Range(0, moveableCells.Count)];

                // The old position is saved before UpdateIndex changes it. The second cell is
                // written to that saved slot and the first to its new one.
                var x = first.Updator.positionX;
                var y = first.Updator.positionY;
                first.Updator.UpdateIndex(second.Updator.positionX, second.Updator.positionY);
                second.Updator.UpdateIndex(x, y);
                first.Updator.UpdatedIndex = true;
                second.Updator.UpdatedIndex = true;
                CellGrid[x, y] = second;
                CellGrid[first.Updator.positionX, first.Updator.positionY] = first;
            }

            // Settles the board at once, without per-step waits, before the fixed shuffle delay.
            MoveCells();

            yield return YieldCache.WaitForSeconds(0.5f);//シャッフルの遅延
        }


        /// <summary>
        /// 衝突判定系
        /// </summary>

        /// <summary>
        /// 指定のインデックスを常設して常設かどうか返却
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        public bool isValidArea(int x, int y)
        {
            // Column 0 is rejected before the range check, so even x = 0 with an out-of-range y
            // returns false.
            if (x == 0)
            {
                return false;
            }
            //領域外？
            if (x < 0 || x >= _gridRange || y < 0 || y >= _gridRange) return false;

            // Inside the range, only indices listed in the dictionary are invalid. For range 8,
            // (1, 0) and (7, 7) are invalid and (1, 3) is valid.
            return !(InvalidIndexDictionary.ContainsKey(x) && InvalidIndexDictionary[x].Contains(y));
        }

        public void AddInvalidIndex(int x, int y)
        {
            // Adding the same index twice just stores y twice in the list, which doesn't change
            // isValidArea.
            if (!InvalidIndexDictionary.ContainsKey(x))
            {
                InvalidIndexDictionary.Add(x, new List<int>());
            }
            InvalidIndexDictionary[x].Add(y);

            //無効なインデックスになったやつを消す、GridTileの生成順
            int yOrder = _gridRange - 1 - y;
            // This is the inverse of SetLinesByIndex. For range 8, (3, 6) gives yOrder = 1 and
            // order = 1 * 7 + 2 = 9, the tile created at index 9.
            int order = yOrder * (_gridRange - 1) + (x - 1);
            gridPivot.transform.GetChild(order).gameObject.SetActive(false);
        }


        /// <summary>
        /// One buffer is shared by all GetCollideList calls, so a caller must copy the result
        /// before calling again.
        /// </summary>
        private CellController[] collideList = new CellController[collideListCount];

        /// <summary>
        /// 指定の地点の周囲8方向のCellを返却する
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        public CellController[] GetCollideList(int x, int y)
        {
            // Clearing first leaves null in any slot whose neighbour lies outside the range.
            for (int i = 0; i < collideListCount; i++)
            {
                collideList[i] = null;
            }
            if (x > 0)
            {
                // Slots 0 to 2 hold offsets x - 1 with y, y - 1 and y + 1; slots 3 to 5 hold x + 1
                // with the same y order; 6 holds y - 1 and 7 holds y + 1. Validity isn't checked,
                // so invalid slots return whatever grid holds.
                collideList[0] = grid[x - 1, y];
                if (y > 0)
                {
                    collideList[1] = grid[x - 1, y - 1];
                }
                if (y < _gridRange - 1)
                {
                    collideList[2] = grid[x - 1, y + 1];
                }
            }
            if (x < _gridRange - 1)
            {
                collideList[3] = grid[x + 1, y];
                if (y > 0)
                {
                    collideList[4] = grid[x + 1, y - 1];
                }
                if (y < _gridRange - 1)
                {
                    collideList[5] = grid[x + 1, y + 1];
                }
            }
            if (y > 0)
            {
                collideList[6] = grid[x, y - 1];
            }
            if (y < _gridRange - 1)
            {
                collideList[7] = grid[x, y + 1];
            }

            return collideList;
        }

        /// <summary>
        /// Cellの移動の実際の計算
        /// </summary>
        /// <returns></returns>
        private bool UpdateCell()
        {
            // A single pass, with each column scanned bottom-up from row 1; row 0 has nothing
            // below it.
            bool moved = false;
            for (int i = 0; i < _gridRange; i++)
            {
                for (int j = 1; j < _gridRange; j++)
                {
                    if (!IsMovableCell(i, j)) continue;
                    // yoffset starts one row down and sinks through each Hole cell directly below.
                    // For a cell at row 5 with holes at rows 4 and 3, yoffset ends at -3 and the
                    // target is row 2.
                    int yoffset = -1;
                    while (IsHoleCell(i, j + yoffset))
                    {
                        yoffset--; //穴の数だけヒく
                    }

                    if (TryUpdateCellToIndex(i, j, 0, yoffset))
                    {
                        moved = true;
                    }
                }
            }
            // Gate warps run after every pass and count as movement too.
            if (UpdateGate())
            {
                moved = true;
            }

            return moved;
        }

        /// <summary>
        ///    x
        /// x  o  x
        ///    x
        /// </summary>
        /// <returns></returns>
        private bool UpdateCellCross()
        {
            // Same pass as UpdateCell, except that a cell blocked straight down tries the same
            // drop one column left, then one column right.
            bool moved = false;
            for (int i = 0; i < _gridRange; i++)
            {
                for (int j = 1; j < _gridRange; j++)
                {
                    if (!IsMovableCell(i, j)) continue;
                    int yoffset = -1;
                    while (IsHoleCell(i, j + yoffset))
                    {
                        yoffset--; //穴の数だけヒく
                    }

                    if (TryUpdateCellToIndex(i, j, 0, yoffset))
                    {
                        moved = true;
                    }
                    else if (TryUpdateCellToIndex(i, j, -1, yoffset))
                    {
                        moved = true;
                        // A diagonal slide can empty a column top, so a refill is attempted at
                        // once, in the middle of the pass.
                        SupplyCell();
                    }
                    else if (TryUpdateCellToIndex(i, j, 1, yoffset))
                    {
                        moved = true;
                        SupplyCell();
                    }
                }
            }
            if (UpdateGate())
            {
                moved = true;
            }

            return moved;
        }

        private void UpdateChest()
        {
            // Scans the cell list, so it works on registered cells whether or not their slot is
            // valid.
            if (GameMainManager.GetInstance().DiscController.cellList.Any(cell => cell.Behaviour.Droppable()))
            {
                var droppableCellList = GameMainManager.GetInstance().DiscController.cellList.Where(cell => cell.Behaviour.Droppable());

                // 下方向に何も無い場合に円判定だけ落とす
                List<CellController> dropCell = new List<CellController>();
                foreach (var cell in droppableCellList)
                {
                    int x = cell.Updator.positionX;
                    int y = cell.Updator.positionY;
                    bool isDrop = true;

                    // A droppable cell falls off only when no valid index exists anywhere below it
                    // in its column. A cell at row 0 always qualifies, as does one at (1, 1),
                    // since (1, 0) is a starting corner.
                    for (int nextY = y - 1; nextY >= 0; nextY--)
                    {
                        if (isValidArea(x, nextY))
                        {
                            isDrop = false;
                            break;
                        }
                    }

                    if (isDrop == true)
                    {
                        dropCell.Add(cell);
                    }
                }

                if (dropCell.Any())
                {
                    foreach (var cell in dropCell)
                    {
                        cell.Behaviour.RemoveCell();
                        // The sound plays once for each removed cell.
                        Assets.Scripts.Application.GameMain.GameMainManager.GetInstance().GameMainAudioManager.PlaySE(GameMainSEList.FALL_CHEST);
                    }

                }
            }
        }

        public bool UpdateGate()
        {
            bool moved = false;
            // gateCells is a lazy query, so it re-reads the cell list each time it is enumerated,
            // including inside First below.
            var gateCells = GameMainManager.GetInstance().DiscController.cellList.Where(arg => arg.behaviourType == CellController.CellType.Gate);
            var grid = GameMainManager.GetInstance().DiscGridController.CellGrid;

            foreach (var gate in gateCells)
            {
                // A gate with Param2 set and an empty slot below it pulls from its partner, the
                // gate whose Param1 equals this Param2.
                if (gate.Behaviour.Param2 != 0 && grid[gate.Updator.positionX, gate.Updator.positionY - 1] == null)
                {
                    var over = gateCells.First(arg => arg.Behaviour.Param1 == gate.Behaviour.Param2);
                    // The warped cell is the one directly above the partner gate, and it is placed
                    // directly below this gate.
                    CellController target = grid[over.Updator.positionX, over.Updator.positionY + 1];
                    if (target != null)
                    {
                        // ワープ移動
                        InitializeCell(null, target.Updator.positionX, target.Updator.positionY);
                        target.Updator.UpdateIndex(gate.Updator.positionX, gate.Updator.positionY - 1);
                        target.Updator.InitWarp(over, gate);
                        InitializeCell(target, gate.Updator.positionX, gate.Updator.positionY - 1);
                    }
                    // Movement is reported whenever such a gate has an empty slot below it, even
                    // when no cell was warped.
                    moved = true;
                }
            }

            return moved;
        }


        /// <summary>
        /// 指定のインデックスにCellがあるかどうか（外部参照可能なことが確定してる場合に使える）
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        private bool IsMovableCell(int x, int y)
        {
            // Checking validity first keeps every array access in range. This is also what ends
            // the hole-counting loops once the row index goes negative.
            if (!isValidArea(x, y)) return false;
            return grid[x, y] != null && grid[x, y].Behaviour.Movable();
        }

        /// <summary>
        /// 指定のインデックスにHoleCellがあるかどうか（外部参照可能なことが確定してる場合に使える）
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        private bool IsHoleCell(int x, int y)
        {
            if (!isValidArea(x, y)) return false;
            return grid[x, y] != null && grid[x, y].behaviourType == CellController.CellType.Hole;
        }


        /// <summary>
        /// 指定のインデックスにGateCellがあるかどうか（外部参照可能なことが確定してる場合に使える）
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <returns></returns>
        private bool IsGateCell(int x, int y)
        {
            // Its shape matches IsHoleCell, testing for the Gate type instead.
            if (!isValidArea(x, y)) return false;
            return grid[x, y] != null && grid[x, y].behaviourType == CellController.CellType.Gate;
        }


        /// <summary>
        /// 指定の位置にセルを移動できる場合、Gridのインデックスを更新する
        /// </summary>
        /// <param name="x"></param>
        /// <param name="y"></param>
        /// <param name="xoffset"></param>
        /// <param name="yoffset"></param>
        /// <returns></returns>
        private bool TryUpdateCellToIndex(int x, int y, int xoffset, int yoffset)
        {
            bool moved = false;
            // The target must lie in range and be valid and empty. Only then are both grid slots
            // rewritten and the cell's index moved.
            if (y + yoffset >= 0 && isValidArea(x + xoffset, y + yoffset))
            {
                if (grid[x + xoffset, y + yoffset] == null)
                {
                    CellController movedCell = grid[x, y];
                    // Unity's bool conversion is false for a destroyed object as well as for null.
                    if (movedCell)
                    {
                        movedCell.Updator.UpdateIndex(x + xoffset, y + yoffset);
                        InitializeCell(movedCell, x + xoffset, y + yoffset);
                        InitializeCell(null, x, y);
                        movedCell.Updator.moved = true;
                        //tweeenのスピードが0.5sから0.3sに変更された関係でシェイクが正しく動かないため
                        movedCell.Updator.tweened = true;
                        moved = true;
                    }
                }
            }

            return moved;
        }

        public void AffectCells(Action<int, int> action)
        {
            // Runs x as the outer loop and y as the inner one, and calls the action only for valid
            // indices.
            for (int x = 0; x < _gridRange; x++)
            {
                for (int y = 0; y < _gridRange; y++)
                {
                    if (!isValidArea(x, y)) continue;
                    action(x, y);
                }
            }

        }

        private void UpdateCellRoutine()
        {
            // Repeats full passes while anything moves, stopping after 101 moving passes.
            int count = 100;
            while (UpdateCell())
            {
                count--;
                if (count < 0)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Reset only at the start of MoveCellRoutine, so the refill sound plays at most once per
        /// routine run.
        /// </summary>
        bool isPlaySupplySE = false;
        private bool SupplyCell()
        {
            bool added = false;
            GameMainManager.GetInstance().DiscGridController.AffectCells((x, y) =>
            {
                if (grid[x, y] == null)
                {
                    bool canAddCell = false;
                    // A slot needs a new cell only if nothing, valid or not, sits above it in the
                    // same column.
                    for (int i = y + 1; i < _gridRange; i++)
                    {
                        if (grid[x, i] != null)
                        {
                            canAddCell = true;
                            break;
                        }
                    }
                    if (!canAddCell)
                    {
                        added = true;
                        // The new cell appears at the top valid row of the column, not at the
                        // empty slot, and later passes let it fall. For range 8 in column 1, rows
                        // 8 and 7 are rejected and row 6 is used.
                        int addY = _gridRange;
                        for (; addY > 0; addY--)
                        {
                            if (isValidArea(x, addY))
                            {
                                break;
                            }
                        }
                        // The lines below read the new cell from grid[x, addY]. Once it is placed,
                        // every higher empty slot in that column sees a cell above it, so each
                        // call adds at most one cell per column.
                        Assets.Scripts.Application.GameMain.GameMainManager.GetInstance().DiscController.PopRandomCell(x, addY);
                        grid[x, addY].Updator.moved = true;
                        grid[x, addY].Updator.UpdatedIndex = true;
                    }
                }
            });
            if (added && !isPlaySupplySE)
            {
                isPlaySupplySE = true;
                Assets.Scripts.Application.GameMain.GameMainManager.GetInstance().GameMainAudioManager.PlaySE(GameMainSEList.ADD_CELL);
            }
            return added;
        }


        public void InitializeBGGimmick(BGGimmickType type, int positionX, int positionY, int param1, int param2, int param3)
        {
            switch (type)
            {
                case BGGimmickType.Move:
                    // Only Move and Jerry create a gimmick; any other type clears the slot and
                    // skips Initialize.
                    BGGimmickGrid[positionX, positionY] = new MovePanel();
                    break;
                case BGGimmickType.Jerry:
                    BGGimmickGrid[positionX, positionY] = new Jerry();
                    break;
                default:
                    BGGimmickGrid[positionX, positionY] = null;
                    return;
            }
            BGGimmickGrid[positionX, positionY].Initialize(positionX, positionY, param1, param2, param3);
        }

        /// <summary>
        /// 重力の処理のエントリーポイント
        /// </summary>
        public void MoveCells()
        {
            // The synchronous path does straight falls, gates and refills only. It has no diagonal
            // slides and no chest drops, and it ends with a single reposition.
            UpdateCellRoutine();
            while (SupplyCell())
            {
                UpdateCellRoutine();
            }
            RepositionCells();
        }


        private bool isRunningMoveRoutine = false;
        /// <summary>
        /// 重力の処理のコルーチンを動かす
        /// </summary>
        public void StartMoveCellRoutine()
        {
            // The flag is set on the coroutine's first line, which runs during StartCoroutine, so
            // a second call in the same frame is still refused.
            if (!isRunningMoveRoutine)
            {
                StartCoroutine(MoveCellRoutine());
            }
        }


        /// <summary>
        /// Cellの移動
        /// </summary>
        /// <returns></returns>
        public IEnumerator MoveCellRoutine()
        {
            // Set here and cleared only when the loop ends, which stops StartMoveCellRoutine from
            // starting a second concurrent run.
            isRunningMoveRoutine = true;

            // 落下フラグを下ろす
            foreach (var cell in GameMainManager.GetInstance().DiscController.cellList)
            {
                cell.Updator.moved = false;
            }

            bool isFirst = true;
            isPlaySupplySE = false;
            bool moved;
            do
            {
                // Each step first drops chests, then does straight falls. Refill is tried only if
                // nothing fell, and diagonals only if refill added nothing too.
                UpdateChest();
                moved = UpdateCell();
                if (!moved)
                {
                    if (SupplyCell())
                    {
                        moved = true;
                    }
                    else
                    {
                        moved = UpdateCellCross();
                    }
                }

                // Refill runs again after the other moves so that columns emptied in this step are
                // topped up before the wait.
                if (SupplyCell())
                {
                    moved = true;
                }
                // Only the first step passes isFirst as true. The loop then waits 0.1 seconds and
                // repeats while anything moved.
                RepositionCells(isFirst);
                yield return YieldCache.WaitForSeconds(0.1f);
                isFirst = false;
            } while (moved);
            isRunningMoveRoutine = false;
        }


        public void RepositionCells(bool isFirst = false)
        {
            // Goes over the whole array, including empty and invalid slots, and skips the nulls.
            foreach (var cell in grid)
            {
                if (cell != null)
                {
                    cell.Updator.RepositionCell(isFirst);
                }
            }
        }

        /// <summary>
        /// コンボ数
        /// </summary>
        public int ComboCount { get; set; }

        /// <summary>
        /// 最大コンボ数
        /// </summary>
        int maxCombo;

        /// <summary>
        /// 最大コンボ数
        /// </summary>
        public int MaxCombo => maxCombo;

        /// <summary>
        /// COMBO演出間隔同期用
        /// </summary>
        List<TapHistory> history = new List<TapHistory>();

        /// <summary>
        /// Comboループ処理（内部はコルーチン）
        /// </summary>
        /// <returns></returns>
        public IEnumerator CheckChargeRoutine()
        {
            // Counting starts at 1, so the first round that finds charged cells raises it to 2.
            ComboCount = 1;
            while (true)
            {
                // The charge list and charge gauges are reset at the start of every round.
                GameMainManager.GetInstance().DiscController.chargeList.Clear();
                GameMainManager.GetInstance().UnitUIManager.InitializeGaugeToCharge();
                
                bool hasCombo = false;

                Dictionary<ColorType, int> tapCountDict = new Dictionary<ColorType, int>();

                history.Clear();
                int score = 0;

                foreach (var cell in grid)
                {
                    // チャージ判定
                    if (cell != null && cell.behaviourType == CellController.CellType.Default && (cell.Behaviour as DefaultCellBehaviour).Charged)
                    {
                        hasCombo = true;
                        cell.Behaviour.Poke();

                        if (tapCountDict.ContainsKey(cell.colorType))
                            tapCountDict[cell.colorType]++;
                        else
                            tapCountDict.Add(cell.colorType, 1);



                        // COMBO演出間隔同期用
                        history.Add(new TapHistory { colorType = cell.colorType, x = cell.Updator.positionX, y = cell.Updator.positionY });

                        GameMainManager.GetInstance().StageManager.GameProgress.PokeCount[(int)cell.colorType]++;
                        GameMainManager.GetInstance().UnitUIManager.AddSkillGaugeFromColor(cell.colorType, cell);
                    }
                }


                // スキル発動演出
                GameMainManager.GetInstance().UnitUIManager.GenerateSkill(history);

                if (hasCombo)
                {
                    // 初回判定時、COMBO数は2から開始
                    ComboCount++;
                    // STEP6:STEP9 SCORE加算重複対応
                    // ここで得点
                    score += GameMainManager.GetInstance().StageManager.AddComboScore(ComboCount - 1);
                }

                // Waits frame by frame while any trail is still playing before deciding to
                // continue or stop.
                while (GameMainManager.GetInstance().TrailRunner.IsPlayTrail)
                {
                    yield return YieldCache.WaitForEndOfFrame;
                }

                if (!hasCombo)
                {
                    // チャージ判定が終わってたらフィーバー演出が終わるのを待つ
                    yield return StartCoroutine(comboAnimatior.WaitCurrentAnimation());
                    GameMainManager.GetInstance().animationDurationList.speedRatio = 1f;
                    // A count of 2 or more means at least one round found charged cells.
                    if (ComboCount >= 2)
                    {
                        // 2COMBO以上してたら良い感じです
                        textAnimator.ShowEvaluationAnimation(ComboCount);
                    }
                    break;
                }

                if (ComboCount >= 2)
                {
                    // スキルからのCOMBO処理を限定的に行うので、
                    // スキルからチャージしたCOMBOではアニメーション順で制御するが、
                    // ゲームボードから見のアクティブ判定のCOMBOではアニメーションの完了で制御する

                    // COMBO演出
                    comboAnimatior.ShowCombo(ComboCount,score, GameMainManager.GetInstance().animationDurationList.ComboWait);
                    // The stage combo motion starts only if it isn't already running; the flag is
                    // cleared when the routine finishes.
                    if (!GameMainManager.GetInstance().SpineStageController.RunningCombo)
                    {
                        GameMainManager.GetInstance().SpineStageController.RunningCombo = true;
                        GameMainManager.GetInstance().SpineStageController.PlayComboMotion(GameMainManager.GetInstance().HasFullMember);
                        comboAnimatior.InitializeComboScore();
                    }

                }
                // Speed rises by 0.1 for each combo level and caps at 2. A count of 5 gives 1.5,
                // and 10 or more gives 2.
                GameMainManager.GetInstance().animationDurationList.speedRatio = Mathf.Min(2.0f, 1.0f + ((float)ComboCount / 10));
                yield return YieldCache.WaitForSeconds(GameMainManager.GetInstance().animationDurationList.ComboWait);
                missionBoardController.UpdateMissionStatus();
            }

            // 最大コンボ数の更新
            if (maxCombo < ComboCount)
            {
                // Updated only when the loop breaks, so an interrupted routine leaves the previous
                // maximum unchanged.
                maxCombo = ComboCount;
            }

            comboAnimatior.OnCompleteComboRoutine();
            GameMainManager.GetInstance().SpineStageController.RunningCombo = false;
        }




        /// <summary>
        /// インデックスから実際の座標を計算(必要があれば使ってください)
        /// </summary>
        /// <param name="positionX"></param>
        /// <param name="positionY"></param>
        /// <returns></returns>
        public Vector3 GetGridPositionByIndex(int positionX, int positionY)
        {
            // Takes offsets from the centre, which is why InitializeGrid subtracts _gridHalf from
            // each index before calling this.
            return wallPivot.transform.position + Vector3.right * cellOffset * positionX + Vector3.up * cellOffset * positionY;
        }


        /// <summary>
        /// 決められた座標から、インデックスを参照して返却
        /// </summary>
        /// <param name="position"></param>
        /// <returns></returns>
        public CellController GetCellFromPosition(Vector3 position)
        {
            // The tolerance is a bit under half a cell. For Small, 0.73 / 2.2 is about 0.33.
            float tolerance = cellOffset / 2.2f;
            Vector3 center = position - wallPivot.transform.position;
            center /= cellOffset;
            // This is the inverse of GetGridPositionByIndex. For Small, a relative position of
            // (0.7, -0.1) divides to (0.96, -0.14), rounds to (1, 0) and becomes index (5, 4).
            int x = Mathf.RoundToInt(center.x) + _gridHalf;
            int y = Mathf.RoundToInt(center.y) + _gridHalf;
            // The cell is returned only if its actual transform lies within tolerance of the
            // position, so a cell still moving toward its slot is not matched.
            if (isValidArea(x, y) && grid[x, y] != null && Vector3.Distance(grid[x, y].transform.position, position) < tolerance)
            {
                return grid[x, y];
            }
            return null;
        }

        public int GetYIndexFromPosition(Vector3 position)
        {
            // This floors rather than rounds and adds no _gridHalf, so the row is counted from the
            // pivot. For Small, a height of 0.5 gives 0 and a height of -0.1 gives -1.
            return Mathf.FloorToInt((position - wallPivot.position).y / cellOffset);
        }
    }
}
