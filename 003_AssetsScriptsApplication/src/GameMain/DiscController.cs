/*
 * Runs the puzzle disc: it holds the live cells, the cells of the current swipe and the weighted
 * random rolls that pick each new cell's colour and type. Connection searches flood out from a
 * start cell through its eight collide slots, keeping neighbours that accept the pivot's colour
 * and whose own collide list holds the pivot. Those searches feed the selectable check, the count
 * of playable groups, hint picking and highlight masking. TapCellRoutine pokes the swiped cells in
 * order, logs them, feeds poke counts and skill gauges, then scores the swipe. InitializeWeight
 * must run before the PopRatio-based rolls, because they read the weight arrays and totals it
 * fills.
 */
namespace Assets.Scripts.Application.GameMain
{
    using Quanonia;
    using Dorvatro;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using UnityEngine;

    /// <summary>
    /// Serialized references are set in the inspector. Other code, and this class itself, reaches
    /// the live instance through GameMainManager.GetInstance().DiscController.
    /// </summary>
    public class DiscController : MonoBehaviour
    {
        [SerializeField]
        private ConnectLineManager connectLineManager;
        public Transform pivot;
        [SerializeField]
        private Transform maskedPivot;
        [SerializeField]
        private MissionBoardController missionBoardController;
        [SerializeField]
        private ChargeEffectRootController skillGaugeEffectController;
        [SerializeField]
        private GameObject midLayer;
        /// <summary>
        /// Scripted drops in arrival order. While any are queued, PopRandomCell takes the oldest
        /// one instead of rolling a colour and type.
        /// </summary>
        private Queue<ReserveDrop> reserveDropQueue = new Queue<ReserveDrop>();
        /// <summary>
        /// Every cell popped through this controller is added here, and CleanAllCell deactivates
        /// and empties it. The initial capacity is 200.
        /// </summary>
        public List<CellController> cellList = new List<CellController>(0xc8);
        /// <summary>
        /// Cells of the current swipe in the order they were chosen. TapCellRoutine and
        /// AddSwipeScore walk it in that order, and index 0 is treated as the swipe's start.
        /// </summary>
        public List<CellController> tapList = new List<CellController>(30);
        public List<CellController> chargeList = new List<CellController>(100);
        private Queue<CellController> skillStandBy = new Queue<CellController>();
        /// <summary>
        /// Colour and grid position of each cell poked in the last TapCellRoutine. It is rebuilt
        /// for every swipe and handed to GenerateSkill.
        /// </summary>
        private List<TapHistory> history = new List<TapHistory>();
        /// <summary>
        /// Reused scratch lists for the flood searches, cleared before each use because the search
        /// only appends. FindHint can return hintList itself, so the caller holds a list that the
        /// next FindHint call clears.
        /// </summary>
        private List<CellController> highlightList = new List<CellController>();
        private List<CellController> enableSelectList = new List<CellController>();
        private List<CellController> hintList = new List<CellController>();
        /// <summary>
        /// Weights indexed by colour int in the order red, green, blue, yellow, purple, universal,
        /// filled by InitializeWeight.
        /// </summary>
        private long[] colorWeight;
        private long colorTotalWegiht;
        /// <summary>
        /// Weights where slot i is rolled into the cell type converted from i + 1.
        /// </summary>
        private long[] typeWeight;
        private long typeTotalWeight;
        /// <summary>
        /// Highest CurrentChainCount seen so far. UpdateChainCount raises it, and nothing in this
        /// class lowers it.
        /// </summary>
        private int maxChain;

        /// <summary>
        /// Turns a stage event's five term params into a reserved drop: the first picks the colour,
        /// the second the type, and the last three become the behaviour params. PopRandomCell
        /// consumes the drops oldest first.
        /// </summary>
        public void AddReserveDrop(StageEvent stageEvent)
        {
            ReserveDrop item = new ReserveDrop {
                colorType = CellController.ConvertColorTypeFromInt((int) stageEvent.term_param1),
                cellType = CellController.ConvertCellTypeFromInt((int) stageEvent.term_param2),
                param1 = (int) stageEvent.term_param3,
                param2 = (int) stageEvent.term_param4,
                param3 = (int) stageEvent.term_param5
            };
            this.reserveDropQueue.Enqueue(item);
        }

        /// <summary>
        /// Scores a finished swipe. Default-type cells are counted per colour, and each colour's
        /// count goes to StageManager.AddSwipeScore. The base score is initialised before those
        /// per-colour calls.
        /// </summary>
        private void AddSwipeScore()
        {
            Dictionary<ColorType, int> dictionary = new Dictionary<ColorType, int>();
            using (List<CellController>.Enumerator enumerator = this.tapList.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    CellController tapCell = enumerator.Current;
                    if (tapCell.behaviourType == CellController.CellType.Default)
                    {
                        if (!dictionary.ContainsKey(tapCell.colorType))
                        {
                            dictionary.Add(tapCell.colorType, 0);
                        }
                        dictionary[tapCell.colorType]++;
                    }
                }
            }
            int colorScore = 0;
            GameMainManager.GetInstance().StageManager.InitializebaseScore();
            using (Dictionary<ColorType, int>.Enumerator enumerator2 = dictionary.GetEnumerator())
            {
                while (enumerator2.MoveNext())
                {
                    KeyValuePair<ColorType, int> kvp = enumerator2.Current;
                    // The two extra counts cover cells of this colour anywhere in the swipe, of
                    // any type, whose Behaviour.Param1 is 1 and 2 respectively.
                    colorScore += GameMainManager.GetInstance().StageManager.AddSwipeScore(kvp.Key, kvp.Value, this.tapList.Count<CellController>(arg => (arg.colorType == kvp.Key) && (arg.Behaviour.Param1 == 1)), this.tapList.Count<CellController>(arg => (arg.colorType == kvp.Key) && (arg.Behaviour.Param1 == 2)));
                }
            }
            // Each Default-type cell of colour All adds a flat 500, so two such cells give 1000.
            // Only this bonus is passed to AddScore here, while the per-colour part goes through
            // StageManager.AddSwipeScore.
            int allColorBonus = this.tapList.Where<CellController>(arg => (arg.behaviourType == CellController.CellType.Default) && (arg.colorType == ColorType.All)).Count<CellController>() * 500;
            // The popup appears at the last swiped cell. Last() throws on an empty list, so
            // tapList must hold at least one cell here.
            GameMainManager.GetInstance().ScoreCountController.ShowCount(colorScore + allColorBonus, this.tapList.Last<CellController>().gameObject.transform.position);
            GameMainManager.GetInstance().StageManager.AddScore(allColorBonus);
        }

        /// <summary>
        /// Swipe length plus the Param1 of every Special cell in it. For example, five cells
        /// including one Special with Param1 = 2 give 7.
        /// </summary>
        public int CurrentChainCount()
        {
            return (this.tapList.Count + this.tapList.Where<CellController>(arg => arg.behaviourType == CellController.CellType.Special).Sum<CellController>(arg => arg.Behaviour.Param1));
        }

        /// <summary>
        /// Cells are deactivated, not destroyed, and then dropped from the list.
        /// </summary>
        public void CleanAllCell()
        {
            for (int i = 0; i < this.cellList.Count; i++)
            {
                CellController cell = this.cellList[i];
                cell.gameObject.SetActive(false);
            }
            this.cellList.Clear();
        }

        /// <summary>
        /// Returns false when a wall on either cell blocks the step from pivot to collide. A step
        /// left needs no left wall on the pivot and no right wall on the target, and the other
        /// directions work the same way, with up meaning larger Y. X and Y are checked separately,
        /// so a wall on either axis blocks a diagonal step.
        /// </summary>
        private bool CheckWall(CellController pivot, CellController collide)
        {
            GridWall wall = GameMainManager.GetInstance().DiscGridController.GridWall[pivot.Updator.positionX, pivot.Updator.positionY];
            GridWall wall2 = GameMainManager.GetInstance().DiscGridController.GridWall[collide.Updator.positionX, collide.Updator.positionY];
            if (collide.Updator.positionX < pivot.Updator.positionX)
            {
                if (wall.left || wall2.right)
                {
                    return false;
                }
            }
            else if ((collide.Updator.positionX > pivot.Updator.positionX) && (wall.right || wall2.left))
            {
                return false;
            }
            if (collide.Updator.positionY > pivot.Updator.positionY)
            {
                if (wall.up || wall2.down)
                {
                    return false;
                }
            }
            else if ((collide.Updator.positionY < pivot.Updator.positionY) && (wall.down || wall2.up))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns true at the first tappable cell whose connected group has three or more cells,
        /// scanning the grid in enumeration order. A board with no such group returns false.
        /// </summary>
        public bool EnableSelect()
        {
            foreach (CellController controller in GameMainManager.GetInstance().DiscGridController.CellGrid)
            {
                if ((controller != null) && controller.Behaviour.Tappable())
                {
                    this.enableSelectList.Clear();
                    this.FindConnectListRecursive(ref this.enableSelectList, controller);
                    if (this.enableSelectList.Count >= 3)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Counts playable moves: each Skill cell counts as one, plus one for each distinct
        /// connected group of at least three tappable cells. Null and untappable slots are marked
        /// visited as they are met.
        /// </summary>
        public int FindConnectableCount()
        {
            int num = 0;
            num += GameMainManager.GetInstance().DiscController.cellList.Count<CellController>(arg1 => arg1.behaviourType == CellController.CellType.Skill);
            List<CellController> list = new List<CellController>();
            List<CellController> connectList = new List<CellController>();
            foreach (CellController controller in GameMainManager.GetInstance().DiscGridController.CellGrid)
            {
                // Cells already placed in a group are skipped as start points, so each group is
                // counted once; otherwise a group of 5 would add five.
                if (!list.Contains(controller))
                {
                    if ((controller == null) || !controller.Behaviour.Tappable())
                    {
                        list.Add(controller);
                        continue;
                    }
                    connectList.Clear();
                    this.FindConnectListRecursive(ref connectList, controller);
                    foreach (CellController connectedCell in connectList)
                    {
                        if (!list.Contains(connectedCell))
                        {
                            list.Add(connectedCell);
                        }
                    }
                    if (connectList.Count >= 3)
                    {
                        num++;
                    }
                }
            }
            return num;
        }

        /// <summary>
        /// If any Skill cell exists, the first one alone is the hint. Otherwise the method floods
        /// from every tappable cell and keeps the start of the largest group of at least three,
        /// then returns that cell's TryMakeConnectLine result. With no such group it returns the
        /// empty hintList.
        /// </summary>
        public List<CellController> FindHint()
        {
            this.hintList.Clear();
            if (GameMainManager.GetInstance().DiscController.cellList.Any<CellController>(arg => arg.behaviourType == CellController.CellType.Skill))
            {
                CellController item = GameMainManager.GetInstance().DiscController.cellList.First<CellController>(arg => arg.behaviourType == CellController.CellType.Skill);
                this.hintList.Add(item);
                return this.hintList;
            }
            int count = 0;
            CellController controller2 = null;
            foreach (CellController controller3 in GameMainManager.GetInstance().DiscGridController.CellGrid)
            {
                if ((controller3 != null) && controller3.Behaviour.Tappable())
                {
                    this.hintList.Clear();
                    this.FindConnectListRecursive(ref this.hintList, controller3);
                    // A tie with the best so far replaces it half the time. For example, with
                    // groups of 4, 6 and 6 in scan order, the 4 is taken, the first 6 replaces it,
                    // and the second 6 replaces that one with a 50% chance.
                    if ((this.hintList.Count >= 3) && (count <= this.hintList.Count))
                    {
                        if (count == this.hintList.Count)
                        {
                            if (UnityEngine.Random.Range(0, 100) < 50)
                            {
                                continue;
                            }
                        }
                        count = this.hintList.Count;
                        controller2 = controller3;
                    }
                }
            }
            // Cleared so the fallback return below is empty rather than the last group scanned.
            this.hintList.Clear();
            if (controller2 != null)
            {
                return controller2.TryMakeConnectLine();
            }
            return this.hintList;
        }

        /// <summary>
        /// Depth-first flood fill. It adds the pivot without any check, then adds and recurses into
        /// each of its eight collide neighbours that pass IsConnectable and are not yet listed. The
        /// Contains check before recursing stops cycles. Callers check Tappable on the start cell
        /// themselves, and a null pivot adds nothing.
        /// </summary>
        public void FindConnectListRecursive(ref List<CellController> list, CellController pivot)
        {
            if (pivot != null)
            {
                if (!list.Contains(pivot))
                {
                    list.Add(pivot);
                }
                for (int i = 0; i < 8; i++)
                {
                    if (pivot.collideList[i] != null)
                    {
                        CellController collide = pivot.collideList[i];
                        if (this.IsConnectable(pivot, collide) && !list.Contains(collide))
                        {
                            list.Add(collide);
                            this.FindConnectListRecursive(ref list, collide);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns a snapshot array, so later changes to cellList do not affect it.
        /// </summary>
        public CellController[] GetCellArrayByType(CellController.CellType type)
        {
            return this.cellList.Where<CellController>(arg => arg.behaviourType == type).ToArray<CellController>();
        }

        /// <summary>
        /// Uniform over colour ints 0 to 4. Random.Range with int bounds excludes the upper bound,
        /// so 5 is never produced here.
        /// </summary>
        public ColorType GetRandomColor()
        {
            return CellController.ConvertColorTypeFromInt(UnityEngine.Random.Range(0, 5));
        }

        /// <summary>
        /// Weighted roulette: a roll in [0, total) picks the first index whose running sum exceeds
        /// it. With weights 100, 100, 100, 100, 100, 0 and a roll of 250, the sums run 100, 200,
        /// 300, so index 2 is picked. A zero-weight slot can never win. Without a PopRatio the
        /// uniform roll is used instead.
        /// </summary>
        public ColorType GetRandomColorFromPopRatio()
        {
            PopRatio popRatio = GameMainManager.GetInstance().StageManager.PopRatio;
            if (popRatio != null)
            {
                int index = 0;
                int randomWeight = UnityEngine.Random.Range(0, (int) this.colorTotalWegiht);
                int weightSum = 0;
                while (index < this.colorWeight.Length)
                {
                    weightSum += (int) this.colorWeight[index];
                    if (weightSum > randomWeight)
                    {
                        break;
                    }
                    index++;
                }
                return CellController.ConvertColorTypeFromInt(index);
            }
            return this.GetRandomColor();
        }

        /// <summary>
        /// Same roulette over typeWeight, but the winning slot is shifted by one before conversion.
        /// Without a PopRatio the result is Default.
        /// </summary>
        public CellController.CellType GetRandomCellTypeFromPopRatio()
        {
            PopRatio popRatio = GameMainManager.GetInstance().StageManager.PopRatio;
            if (popRatio != null)
            {
                int index = 0;
                int randomWeight = UnityEngine.Random.Range(0, (int) this.typeTotalWeight);
                int weightSum = 0;
                while (index < this.typeWeight.Length)
                {
                    weightSum += (int) this.typeWeight[index];
                    if (weightSum > randomWeight)
                    {
                        break;
                    }
                    index++;
                }
                CellController.CellType type = CellController.ConvertCellTypeFromInt(index + 1);
                // On stages with a ChestOpen mission, a rolled Chest becomes Default once chests
                // already counted in progress plus chests on the board reach the mission value.
                // For example, a value of 3 with 2 counted and 1 on the board gives 3, so no
                // further chest pops.
                Mission item = GameMainManager.GetInstance().StageManager.Puzzle.mission_list.FirstOrDefault<Mission>(arg => arg.mission_type == Mission.MissionTypeEnum.ChestOpen);
                if (item != null)
                {
                    if (type == CellController.CellType.Chest)
                    {
                        int chestCount = GameMainManager.GetInstance().StageManager.GameProgress.ChestCount + this.cellList.Count<CellController>(arg => arg.behaviourType == CellController.CellType.Chest);
                        if (chestCount >= item.mission_value)
                        {
                            type = CellController.CellType.Default;
                        }
                    }
                    return type;
                }
                return type;
            }
            return CellController.CellType.Default;
        }

        /// <summary>
        /// When on, moves the cell's whole hierarchy onto maskedPivot's layer. When off, moves it
        /// back to pivot's layer. In both cases the renderer's layer toggle is switched to match.
        /// </summary>
        public void HighlightCell(CellController cell, bool toggle)
        {
            if (toggle)
            {
                cell.SetLayerRecursive(this.maskedPivot.gameObject.layer);
                cell.CurrentRender.ToggleLayer(true);
            }
            else
            {
                cell.SetLayerRecursive(this.pivot.gameObject.layer);
                cell.CurrentRender.ToggleLayer(false);
            }
        }

        /// <summary>
        /// AffectCells supplies grid coordinates, and infoList is consumed in that same order
        /// through the captured index. infoList therefore needs one entry per visited coordinate,
        /// in matching order. popOuter is passed on to each cell's index setup.
        /// </summary>
        public void InitializeStageByCellList(List<CellInfo> infoList, bool popOuter = true)
        {
            int index = 0;
            GameMainManager.GetInstance().DiscGridController.AffectCells(delegate (int x, int y) {
                CellInfo info = infoList[index];
                // Outside the level editor, a cell_type of 0 marks the slot invalid and skips all
                // setup.
                if ((info.cell_type != 0) || GameMainManager.GetInstance().IsLevelEditor)
                {
                    GridWall wall = GameMainManager.GetInstance().DiscGridController.GridWall[x, y];
                    // Outside the level editor, color_type 7 creates no cell, but the slot's walls
                    // and background gimmick are still set.
                    if ((info.color_type != 7) || GameMainManager.GetInstance().IsLevelEditor)
                    {
                        CellController controller = GameMainManager.GetInstance().ResourceManager.PopCellToIndex(CellController.ConvertColorTypeFromInt((int) info.color_type), x, y);
                        controller.ChangeBehaviour(CellController.ConvertCellTypeFromInt((int) info.cell_type), (int) info.param1, (int) info.param2, (int) info.param3);
                        controller.Updator.InitializeIndex(x, y, popOuter);
                        this.cellList.Add(controller);
                    }
                    // A side counts as walled only when its field is exactly 1. Each assignment
                    // also refreshes the wall object.
                    wall.left = info.left == 1;
                    wall.right = info.right == 1;
                    wall.up = info.up == 1;
                    wall.down = info.down == 1;
                    // bg_type values other than No, Move and Jerry leave whatever the gimmick grid
                    // already holds at this slot.
                    switch (((BGGimmickType) Enum.ToObject(typeof(BGGimmickType), info.bg_type)))
                    {
                        case BGGimmickType.No:
                            GameMainManager.GetInstance().DiscGridController.BGGimmickGrid[x, y] = null;
                            break;

                        case BGGimmickType.Move:
                            GameMainManager.GetInstance().DiscGridController.BGGimmickGrid[x, y] = new MovePanel();
                            break;

                        case BGGimmickType.Jerry:
                            GameMainManager.GetInstance().DiscGridController.BGGimmickGrid[x, y] = new Jerry();
                            break;
                    }
                    BGGimmickBase base2 = GameMainManager.GetInstance().DiscGridController.BGGimmickGrid[x, y];
                    if (base2 != null)
                    {
                        base2.Initialize(x, y, (int) info.bg_param1, (int) info.bg_param2, (int) info.bg_param3);
                    }
                }
                else
                {
                    GameMainManager.GetInstance().DiscGridController.AddInvalidIndex(x, y);
                }
                // Advanced for every coordinate, invalid ones included, so the entries stay
                // aligned with the positions.
                index++;
            });
        }

        /// <summary>
        /// Without a PopRatio, the five basic colours get equal weight and the sixth gets zero, and
        /// only the first of twelve type slots gets weight. The totals are not set on that path
        /// because the roll methods fall back when there is no PopRatio. With a PopRatio, weights
        /// come from its fields and both totals are summed.
        /// </summary>
        public void InitializeWeight()
        {
            PopRatio popRatio = GameMainManager.GetInstance().StageManager.PopRatio;
            if (popRatio == null)
            {
                this.colorWeight = new long[] { 100L, 100L, 100L, 100L, 100L, 0L };
                List<long> list = new List<long>();
                list.Add(100L);
                for (int i = 2; i <= 12; i++)
                {
                    list.Add(0L);
                }
                this.typeWeight = list.ToArray();
            }
            else
            {
                this.colorWeight = new long[] { popRatio.red, popRatio.green, popRatio.blue, popRatio.yellow, popRatio.purple, popRatio.universal_ball };
                // Slot position matters: slot i becomes type int i + 1, so a zero slot is a type
                // that never pops at random.
                this.typeWeight = new long[] { 
                    popRatio.normal, popRatio.obstacle, popRatio.cold, popRatio.block, popRatio.ameba, popRatio.chest, 0L, 0L, popRatio.countdown, popRatio.special_param, popRatio.trap, popRatio.barrier, 0L, 0L, 0L, 0L, 
                    popRatio.event_small, popRatio.event_medium, popRatio.event_large
                 };
                this.colorTotalWegiht = this.colorWeight.Sum();
                this.typeTotalWeight = this.typeWeight.Sum();
            }
        }

        /// <summary>
        /// Both cells must exist, the neighbour must accept the pivot's colour through IsSameColor,
        /// and the neighbour's updator collide list must contain the pivot.
        /// </summary>
        public bool IsConnectable(CellController pivot, CellController collide)
        {
            return (((pivot != null) && (collide != null)) && (collide.Behaviour.IsSameColor(pivot.colorType) && collide.Updator.collideList.Contains(pivot)));
        }

        /// <summary>
        /// Each pop is added to cellList so later scans and counts include it.
        /// </summary>
        private CellController PopCellByColor(int x, int y, ColorType type)
        {
            CellController controller = GameMainManager.GetInstance().ResourceManager.PopCellToIndex(type, x, y);
            this.cellList.Add(controller);
            return controller;
        }

        /// <summary>
        /// Looks up the card's active skill and passes it, with the card, to the new cell's
        /// SkillCellBehaviour.
        /// </summary>
        public CellController PopSkillCell(int x, int y, Dorvatro.Card card)
        {
            ActiveSkill skill = MasterUtil.GetSkillFromCard(card);
            CellController controller = GameMainManager.GetInstance().ResourceManager.PopSkillCell(x, y);
            (controller.Behaviour as SkillCellBehaviour).InitializeSkill(skill, card);
            this.cellList.Add(controller);
            return controller;
        }

        /// <summary>
        /// The cell is popped with its colour first; the type then sets its behaviour. A reserved
        /// drop takes its event's params; otherwise listed types draw their life and params from
        /// PopRatio, and any other non-Default type gets all zeros.
        /// </summary>
        public void PopRandomCell(int x, int y)
        {
            ColorType popColor;
            CellController.CellType popType;
            ReserveDrop drop = default(ReserveDrop);
            // Checked once so the same choice governs both the roll and the behaviour setup below.
            bool reserved = this.reserveDropQueue.Any<ReserveDrop>();
            
            if (reserved)
            {
                drop = this.reserveDropQueue.Dequeue();
                popColor = drop.colorType;
                popType = drop.cellType;
            }
            else
            {
                popColor = this.GetRandomColorFromPopRatio();
                popType = this.GetRandomCellTypeFromPopRatio();
            }

            CellController controller = this.PopCellByColor(x, y, popColor);
            if (reserved)
            {
                // A reserved Default drop keeps the popped cell's behaviour and ignores the drop's
                // params.
                if (popType != CellController.CellType.Default)
                {
                    controller.ChangeBehaviour(popType, drop.param1, drop.param2, drop.param3);
                }
                return;
            }

            // When PopRatio is null the type roll returns Default, which exits at the first case
            // before any field of popRatio is read.
            PopRatio popRatio = GameMainManager.GetInstance().StageManager.PopRatio;
            switch (popType)    
            {
                case CellController.CellType.Default:
                    return;

                case CellController.CellType.Lock:
                    controller.ChangeBehaviour(popType, this.GetRandomParam(popRatio.cold_life_min, popRatio.cold_life_max), 0, 0);
                    return;

                case CellController.CellType.Obstacle:
                    controller.ChangeBehaviour(popType, this.GetRandomParam(popRatio.obstacle_life_min, popRatio.obstacle_life_max), 0, 0);
                    return;

                case CellController.CellType.Barrier:
                    controller.ChangeBehaviour(popType, this.GetRandomParam(popRatio.barrier_life_min, popRatio.barrier_life_max), 0, 0);
                    return;

                case CellController.CellType.Block:
                    controller.ChangeBehaviour(popType, this.GetRandomParam(popRatio.block_life_min, popRatio.block_life_max), 0, 0);
                    return;

                case CellController.CellType.CountDown:
                    controller.ChangeBehaviour(popType, this.GetRandomParam(popRatio.countdown_life_min, popRatio.countdown_life_max), 0, 0);
                    return;

                case CellController.CellType.Trap:
                    controller.ChangeBehaviour(popType, this.GetRandomParam(popRatio.trap_life_min, popRatio.trap_life_max), this.GetRandomParam(popRatio.trap_param_min, popRatio.trap_param_max), 0);
                    return;

                case CellController.CellType.Special:
                    controller.ChangeBehaviour(popType, this.GetRandomParam(popRatio.special_param_min, popRatio.special_param_max), 0, 0);
                    return;
            }
            // Rolled types not listed above, such as Chest, get all-zero params.
            controller.ChangeBehaviour(popType, 0, 0, 0);
        }

        /// <summary>
        /// Draws an integer in [min, max] through the float overload: the bound is max + 1 and the
        /// cast truncates. For example, min 2 and max 4 draw from 2 to 5, giving 2, 3 or 4.
        /// </summary>
        private int GetRandomParam(long min, long max)
        {
            return (int) UnityEngine.Random.Range((float) min, (float) (max + 1L));
        }

        /// <summary>
        /// Acts only when the board has at most two playable moves. It calls FindHint up to ten
        /// times, keeps the longest result, and returns with no change if any result exceeds the
        /// size limit. Toggling on plays the help animation on the kept cells, and toggling off
        /// stops it on every live cell.
        /// </summary>
        public void ToggleHighlightHint(bool toggle)
        {
            if (this.FindConnectableCount() <= 2)
            {
                // The size limit is 3 cells on a small board and 4 on any other size.
                int num = (GameMainManager.GetInstance().DiscGridController.CurrentBoardSize != BoardSize.Small) ? 4 : 3;
                List<CellController> list = new List<CellController>();
                for (int i = 0; i < 10; i++)
                {
                    List<CellController> source = this.FindHint();
                    if (source.Count > num)
                    {
                        return;
                    }
                    if (source.Count<CellController>() > list.Count)
                    {
                        list = source;
                    }
                }
                if (toggle)
                {
                    foreach (CellController controller in list)
                    {
                        controller.PlayHelpAnimation();
                    }
                }
                else
                {
                    for (int j = 0; j < this.cellList.Count; j++)
                    {
                        this.cellList[j].StopHelpAnimation();
                    }
                }
            }
        }

        /// <summary>
        /// On: shows the masked pivot, resets every cell's render layer, then lifts the group
        /// connected to the first swiped cell unless that cell is a Skill cell. This needs a
        /// non-empty tapList. Off: hides the mask and returns every non-null cell to the normal
        /// layer.
        /// </summary>
        public void ToggleHighlightTappableCell(bool toggle)
        {
            this.highlightList.Clear();
            if (toggle)
            {
                this.maskedPivot.gameObject.SetActive(true);
                for (int j = 0; j < this.cellList.Count; j++)
                {
                    this.cellList[j].CurrentRender.ToggleLayer(false);
                }
                CellController cell = this.tapList[0];
                if (cell.behaviourType != CellController.CellType.Skill)
                {
                    this.FindConnectListRecursive(ref this.highlightList, cell);
                    foreach (CellController controller2 in this.highlightList)
                    {
                        this.HighlightCell(controller2, true);
                    }
                }
            }
            else
            {
                this.maskedPivot.gameObject.SetActive(false);
                for (int i = 0; i < this.cellList.Count; i++)
                {
                    CellController controller = this.cellList[i];
                    if (controller != null)
                    {
                        this.HighlightCell(controller, false);
                    }
                }
            }
        }

        public void UpdateChainCount()
        {
            int num = this.CurrentChainCount();
            if (this.maxChain < num)
            {
                this.maxChain = num;
            }
        }

        /// <summary>
        /// Coroutine that plays one swipe. Each cell is poked, logged to history and counted toward
        /// poke counts and skill gauges, with a wait of stepDuration after each. Afterwards skills
        /// are generated and the swipe is scored. The final wait makes the delay after the last
        /// poke at least 0.5 s: a step of 0.2 s adds 0.3 s, and a step of 0.5 s or more adds
        /// nothing.
        /// </summary>
        public IEnumerator TapCellRoutine(float stepDuration)
        {
            this.UpdateChainCount();
            base.StartCoroutine(GameMainManager.GetInstance().SpineStageController.PlaySuccessMotion(this.tapList[0].colorType));
            GameMainManager.GetInstance().UnitUIManager.InitializeGaugeToCharge();
            this.history.Clear();
            int i = 0;
            while (i < this.tapList.Count)
            {
                CellController cell = this.tapList[i];
                cell.Behaviour.Poke();
                this.history.Add(new TapHistory { colorType = cell.colorType, x = cell.Updator.positionX, y = cell.Updator.positionY });
                this.connectLineManager.RemoveConnectLineForward();
                GameMainManager.GetInstance().GameMainAudioManager.PlayPopSE(i);
                // A coloured cell adds 1, plus a Special cell's AdditionalCount, to its colour's
                // poke count. A Special with AdditionalCount 2 adds 3.
                if (cell.colorType != ColorType.All)
                {
                    int s = 1;
                    if (cell.behaviourType == CellController.CellType.Special)
                    {
                        s += (cell.Behaviour as SpecialCellBehaviour).AdditionalCount;
                    }
                    // PokeCount is created on first use with five slots and indexed by the colour
                    // int.
                    if (GameMainManager.GetInstance().StageManager.GameProgress.PokeCount.Length == 0)
                    {
                        GameMainManager.GetInstance().StageManager.GameProgress.PokeCount = new int[5];
                    }
                    GameMainManager.GetInstance().StageManager.GameProgress.PokeCount[(int) cell.colorType] += s;
                    GameMainManager.GetInstance().UnitUIManager.AddSkillGaugeFromColor(cell.colorType, cell);
                }
                else
                {
                    // An All-coloured cell borrows the colour of the nearest earlier coloured cell
                    // in the swipe, or failing that the nearest later one, and adds just 1. The
                    // gauge call still passes this cell. If every cell in the swipe is
                    // All-coloured, nothing is counted.
                    CellController controller = null;
                    int earlierIndex = i;
                    while (earlierIndex >= 0)
                    {
                        if (this.tapList[earlierIndex].colorType != ColorType.All)
                        {
                            controller = this.tapList[earlierIndex];
                            break;
                        }
                        earlierIndex--;
                    }
                    if (controller == null)
                    {
                        int laterIndex = i;
                        while (laterIndex < this.tapList.Count)
                        {
                            if (this.tapList[laterIndex].colorType != ColorType.All)
                            {
                                controller = this.tapList[laterIndex];
                                break;
                            }
                            laterIndex++;
                        }
                    }
                    if (controller != null)
                    {
                        if (GameMainManager.GetInstance().StageManager.GameProgress.PokeCount.Length == 0)
                        {
                            GameMainManager.GetInstance().StageManager.GameProgress.PokeCount = new int[5];
                        }
                        GameMainManager.GetInstance().StageManager.GameProgress.PokeCount[(int) controller.colorType]++;
                        GameMainManager.GetInstance().UnitUIManager.AddSkillGaugeFromColor(controller.colorType, cell);
                    }
                }
                // Mission status is refreshed after every cell, so progress shows step by step.
                this.missionBoardController.UpdateMissionStatus();
                yield return YieldCache.WaitForSeconds(stepDuration);
                i++;
            }
            // Runs only after the loop, when history holds every poked cell.
            GameMainManager.GetInstance().UnitUIManager.GenerateSkill(this.history);
            this.AddSwipeScore();
            yield return YieldCache.WaitForSeconds(Mathf.Max((float) (0.5f - stepDuration), (float) 0f));
        }

        public ChargeEffectRootController SkillGaugeEffectRootController
        {
            get
            {
                return this.skillGaugeEffectController;
            }
        }

        public Transform MaskedPivot
        {
            get
            {
                return this.maskedPivot;
            }
        }

        public ConnectLineManager ConnectLineManager
        {
            get
            {
                return this.connectLineManager;
            }
        }

        /// <summary>
        /// The setter replaces the whole queue object.
        /// </summary>
        public Queue<CellController> SkillStandBy
        {
            get
            {
                return this.skillStandBy;
            }
            set
            {
                this.skillStandBy = value;
            }
        }

        public int MaxChain
        {
            get
            {
                return this.maxChain;
            }
        }
    }
}
