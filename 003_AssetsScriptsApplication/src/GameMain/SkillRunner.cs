/*
 * Runs one skill cell's skill as a coroutine on the board. Run turns the pivot's
 * SkillCellBehaviour into two SkillOrders and queues them: a search order picked by AreaType, then
 * an effect order picked by EffectType. The search runs at once and fills the shared list of
 * targets, sending any barrier it meets to barrierList. The effect coroutine then filters, trims
 * or replaces that list, can highlight it, and acts on the cells, usually poking the pivot at the
 * end. Every visual is spawned through PopEffectToPivot under skillEffectRoot. The state in list,
 * barrierList, pivot and waitHighlight is reset on each Run and shared by both orders.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Random;
using UnityEngine;

namespace Assets.Scripts.Application.GameMain
{
    /// <summary>
    /// Runs each queued search order synchronously and waits on each effect order, so the target
    /// list is complete before any effect reads it.
    /// </summary>
    public class SkillRunner : MonoBehaviour
    {
        [SerializeField]
        private GameObject transformEffectPrefab;

        /// <summary>
        /// Parent transform for every effect spawned by PopEffectToPivot; spawned effects are
        /// scaled relative to it.
        /// </summary>
        [SerializeField]
        private Transform skillEffectRoot;

        /// <summary>
        /// Pending orders for the current Run. InitializeFunction adds the search order before the
        /// effect order, and Run drains the queue in that order.
        /// </summary>
        private Queue<SkillOrder> actionQueue;

        /// <summary>
        /// Current targets. Search methods append to it and effect routines filter, trim or replace
        /// it; Run clears it. No search adds a Barrier cell here, because they send barriers to
        /// barrierList and TargetIsSelectable rejects them.
        /// </summary>
        private List<CellController> list = new List<CellController>();

        /// <summary>
        /// Barrier cells met by a search; a barrier stops that scan line from going further.
        /// </summary>
        private List<CellController> barrierList = new List<CellController>();

        /// <summary>
        /// Skill cell being run, set by Run. It is never selected as a target, and it is the cell
        /// most effect routines poke when they finish.
        /// </summary>
        private CellController pivot;

        /// <summary>
        /// Copied from Run's argument. When false, HighlightTarget returns at once and the effect
        /// starts with no highlight pause.
        /// </summary>
        private bool waitHighlight = false;

        /// <summary>
        /// Looked up through GameMainManager on every access rather than cached.
        /// </summary>
        private DiscGridController gridController
        {
            get
            {
                return GameMainManager.GetInstance().DiscGridController;
            }
        }

        /// <summary>
        /// The queue is created at construction so Run can enqueue into it straight away.
        /// </summary>
        public SkillRunner()
        {
            this.actionQueue = new Queue<SkillOrder>();
        }

        /// <summary>
        /// The five colours that GetColorTypesFromValue can return. Array order does not matter,
        /// because a colour is matched by its enum value, not its index.
        /// </summary>
        readonly private ColorType[] tempColorArray
            = new ColorType[] { ColorType.Red, ColorType.Green, ColorType.Blue, ColorType.Yellow, ColorType.Purple };

        /// <summary>
        /// Turns a skill parameter into colours. A value below 32 is a bit mask: colour c is
        /// returned when bit (int)c is set, so 5 (binary 101) gives the colours whose enum values
        /// are 0 and 2, and 0 gives an empty array. A value of 32 or more gives at most one colour,
        /// the one whose enum value equals a random number from 0 to 4.
        /// </summary>
        private ColorType[] GetColorTypesFromValue(int value)
        {
            if (value >= (1 << 5))
            {
                // UnityEngine.Random.Range with int bounds excludes the upper bound, so rnd is 0
                // to 4.
                var rnd = UnityEngine.Random.Range(0, 5);
                return this.tempColorArray.Where(arg => (int)arg == rnd).ToArray();
            }
            else
            {
                return this.tempColorArray.Where(arg => ((value & 1 << ((int)arg)) == (1 << ((int)arg)))).ToArray();
            }
        }

        /// <summary>
        /// Builds and queues the two orders for one skill. The search order must be queued first,
        /// because every effect routine that reads list expects the search to have filled it
        /// already.
        /// </summary>
        private void InitializeFunction(SkillCellBehaviour skillBehaviour)
        {
            var areaOrder = new SkillOrder();
            switch (skillBehaviour.AreaType)
            {
                case SkillAreaType.Vertical:
                    areaOrder.InitializeSearchAction(this.SelectVertical);
                    break;
                case SkillAreaType.AbsVertical:
                    areaOrder.InitializeSearchAction(this.SelectVerticalAbs);
                    break;
                case SkillAreaType.Horizontal:
                    areaOrder.InitializeSearchAction(this.SelectHorizontal);
                    break;
                case SkillAreaType.AbsHorizontal:
                    areaOrder.InitializeSearchAction(this.SelectHorizontalAbs);
                    break;
                case SkillAreaType.Cross:
                    areaOrder.InitializeSearchAction(this.SelectCross);
                    break;
                case SkillAreaType.AbsCross:
                    areaOrder.InitializeSearchAction(this.SelectCrossAbs);
                    break;
                case SkillAreaType.InclinedCross:
                    areaOrder.InitializeSearchAction(this.SelectInclinedCross);
                    break;
                case SkillAreaType.AbsInclinedCross:
                    areaOrder.InitializeSearchAction(this.SelectInclinedCrossAbs);
                    break;
                case SkillAreaType.Area:
                    areaOrder.InitializeSearchAction(this.SelectAround);
                    break;
                case SkillAreaType.AbsArea:
                    areaOrder.InitializeSearchAction(this.SelectAroundAbs);
                    break;
                case SkillAreaType.Color:
                    areaOrder.InitializeSearchAction(this.SelectColor);
                    break;
                case SkillAreaType.Random:
                    areaOrder.InitializeSearchAction(this.SelectRandom);
                    break;
                case SkillAreaType.All:
                    areaOrder.InitializeSearchAction(this.SelectAll);
                    break;
            }
            // Run uses the isEffectAction flag to choose between calling searchAction directly and
            // starting effectAction as a coroutine.
            areaOrder.isEffectAction = false;
            areaOrder.behaviour = skillBehaviour;
            this.actionQueue.Enqueue(areaOrder);

            // The effect order gets the same behaviour, so its routine can read the EffectParam
            // values and the Skill data.
            var effectOrder = new SkillOrder();
            switch (skillBehaviour.EffectType)
            {
                case SkillEffectType.AddLimit:
                    effectOrder.InitializeEffectAction(this.AddLimitRoutine);
                    break;
                case SkillEffectType.AddScore:
                    effectOrder.InitializeEffectAction(this.GetScoreRoutine);
                    break;
                case SkillEffectType.ChangeAlmighty:
                    effectOrder.InitializeEffectAction(this.TransformAlmightyRoutine);
                    break;
                case SkillEffectType.ChangeSpecial:
                    effectOrder.InitializeEffectAction(this.TransformSpecialRoutine);
                    break;
                case SkillEffectType.Charge:
                    effectOrder.InitializeEffectAction(this.ChargeRoutine);
                    break;
                case SkillEffectType.Poke:
                    effectOrder.InitializeEffectAction(this.TapSelectedRoutine);
                    break;
                case SkillEffectType.RemoveBarrier:
                    effectOrder.InitializeEffectAction(this.DeclineBarrierRoutine);
                    break;
                case SkillEffectType.RemoveBlock:
                    effectOrder.InitializeEffectAction(this.DeclineBlockRoutine);
                    break;
                case SkillEffectType.RemoveLock:
                    effectOrder.InitializeEffectAction(this.DeclineLockRoutine);
                    break;
                case SkillEffectType.RemoveObstacle:
                    effectOrder.InitializeEffectAction(this.DeclineObstacleRoutine);
                    break;
                case SkillEffectType.ShuffleAll:
                    effectOrder.InitializeEffectAction(this.ShuffleRoutine);
                    break;
                case SkillEffectType.StopAmeba:
                    effectOrder.InitializeEffectAction(this.StopAmebaRoutine);
                    break;
                case SkillEffectType.StopCountDown:
                    effectOrder.InitializeEffectAction(this.StopCountDownRoutine);
                    break;
                case SkillEffectType.StopMinusTrap:
                    effectOrder.InitializeEffectAction(this.StopTrapRoutine);
                    break;
                case SkillEffectType.TransColor:
                    effectOrder.InitializeEffectAction(this.ChangeColorRoutine);
                    break;
            }
            effectOrder.isEffectAction = true;
            effectOrder.behaviour = skillBehaviour;
            this.actionQueue.Enqueue(effectOrder);
        }

        /// <summary>
        /// Precondition: pivot.Behaviour must be a SkillCellBehaviour. The `as` cast gives null
        /// otherwise, and InitializeFunction reads its AreaType. Finishes only after every queued
        /// order, including effect coroutines, has completed.
        /// </summary>
        public IEnumerator Run(CellController pivot, bool waitHighlight = true)
        {
            var behaviour = pivot.Behaviour as SkillCellBehaviour;
            this.waitHighlight = waitHighlight;
            // Orders are queued before list and barrierList are cleared; clearing does not touch
            // the queue, so the new orders survive.
            this.InitializeFunction(behaviour);
            this.list.Clear();
            this.barrierList.Clear();
            this.pivot = pivot;

            // Shows the masked pivot and drops every cell out of the highlight layer. Highlighted
            // cells and transformed cells are then toggled back on one by one while the effect
            // plays.
            GameMainManager.GetInstance().DiscController.MaskedPivot.gameObject.SetActive(true);
            foreach (var cell in GameMainManager.GetInstance().DiscController.cellList)
            {
                cell.CurrentRender.ToggleLayer(false);
            }

            // A search order returns at once; an effect order is awaited before the next order is
            // dequeued.
            while (this.actionQueue.Any())
            {
                var order = this.actionQueue.Dequeue();
                if (order.isEffectAction)
                {
                    yield return this.StartCoroutine(order.effectAction(order));
                }
                else
                {
                    order.searchAction(order);
                }
            }

            // Returns every cell to the normal layer, so highlights set by the effect last only
            // until the run ends.
            foreach (var cell in GameMainManager.GetInstance().DiscController.cellList)
            {
                cell.CurrentRender.ToggleLayer(false);
            }
            GameMainManager.GetInstance().DiscController.MaskedPivot.gameObject.SetActive(false);
            yield break;
        }

        /// <summary>
        /// With waitHighlight set, this pauses for the 0.5 s inside HighlightListRoutine plus 0.3 s
        /// here, 0.8 s in all, before the effect acts.
        /// </summary>
        private IEnumerator HighlightTarget()
        {
            if (this.waitHighlight)
            {
                yield return this.StartCoroutine(this.HighlightListRoutine());
                yield return YieldCache.WaitForSeconds(0.3f);
            }

            yield break;
        }

        /// <summary>
        /// Spawns the barrier break effect at each cell in barrierList with a 1 second lifetime.
        /// </summary>
        private void PlayBarrierEffect()
        {
            var barrierEffect = GameMainManager.GetInstance().ResourceManager.GetGimmickParticleSet(CellController.CellType.Barrier).breakEffect;
            foreach (var target in this.barrierList)
            {
                this.PopEffectToPivot(target, barrierEffect, 1f);
            }
        }

        /// <summary>
        /// Excludes null grid slots, the pivot itself and barriers, so no search can add the
        /// running skill cell or a barrier to list.
        /// </summary>
        private bool TargetIsSelectable(CellController target)
        {
            return target != null && target != this.pivot && target.behaviourType != CellController.CellType.Barrier;
        }

        /// <summary>
        /// Scans columns around the pivot. AreaParam1 is the half-height of each column (0 means
        /// the full column) and AreaParam2 is the number of columns.
        /// </summary>
        public void SelectVertical(SkillOrder order)
        {
            this.SelectVerticalInternal(this.pivot.Updator.positionX, this.pivot.Updator.positionY, order.behaviour.AreaParam1, order.behaviour.AreaParam2);
        }

        /// <summary>
        /// Uses column AreaParam1 at the pivot's row and always scans whole columns; the area
        /// effect is still spawned on the pivot.
        /// </summary>
        public void SelectVerticalAbs(SkillOrder order)
        {
            this.SelectVerticalInternal(order.behaviour.AreaParam1, this.pivot.Updator.positionY, 0, order.behaviour.AreaParam2);
        }

        /// <summary>
        /// Scans range columns, centred on pivotX, and adds selectable cells to list. When back is
        /// not zero it scans rows pivotY-back to pivotY+back; when back is zero it scans every row.
        /// </summary>
        private void SelectVerticalInternal(int pivotX, int pivotY, int back, int range)
        {
            // A range of 0 is treated as one column.
            if (range == 0) range = 1;
            var originX = pivotX;
            for (var i = 1; i <= range; i++)
            {
                // Columns alternate around the origin: i=1 gives originX, i=2 gives originX-1, i=3
                // gives originX+1, i=4 gives originX-2. A range of 3 therefore covers x-1, x and
                // x+1.
                var nextY = (i % 2 != 0);
                if (nextY) pivotX = originX + i / 2;
                else pivotX = originX - i / 2;

                if (back != 0)
                {
                    // Rows run from low to high index. For back 2 and pivotY 5, the rows are 3 to
                    // 7.
                    for (var j = pivotY - back; j < pivotY + back + 1; j++)
                    {
                        if (!this.gridController.isValidArea(pivotX, j)) continue;
                        var target = this.gridController.GetCellByIndex(pivotX, j);
                        // A barrier ends the scan of this column only. Cells at higher row indices
                        // in the column are not taken, and the next column is still scanned.
                        if (target != null && target.behaviourType == CellController.CellType.Barrier)
                        {
                            this.barrierList.Add(target);
                            break;
                        }
                        if (this.TargetIsSelectable(target))
                        {
                            this.list.Add(target);
                        }
                    }
                }
                else
                {
                    // With back 0 the whole column is scanned from row 0, so a barrier below the
                    // pivot also blocks the pivot's own part of the column.
                    for (var j = 0; j < GameMainManager.GetInstance().DiscGridController.GridRange; j++)
                    {
                        if (!GameMainManager.GetInstance().DiscGridController.isValidArea(pivotX, j)) continue;
                        var target = GameMainManager.GetInstance().DiscGridController.CellGrid[pivotX, j];
                        if (target != null && target.behaviourType == CellController.CellType.Barrier)
                        {
                            this.barrierList.Add(target);
                            break;
                        }
                        if (this.TargetIsSelectable(target))
                        {
                            this.list.Add(target);
                        }
                    }
                }
            }

            // The area particle is looked up by range. For a limited column, the first child is
            // stretched to (2*back+1)*0.033 on y, so back 2 gives 0.165; x is set to 1 and z to 0.
            var areaParticle = GameMainManager.GetInstance().ResourceManager.GetSkillAreaParticleSet(SkillAreaType.Vertical, range);
            var areaEffect = this.PopEffectToPivot(this.pivot, areaParticle.effect);
            if (back != 0)
            {
                areaEffect.transform.GetChild(0).localScale = Vector3.up * ((back * 2 + 1) * 0.033f) + Vector3.right;
            }
        }

        public void SelectHorizontal(SkillOrder order)
        {
            this.SelectHorizontalInternal(this.pivot.Updator.positionX, this.pivot.Updator.positionY, order.behaviour.AreaParam1, order.behaviour.AreaParam2);
        }

        /// <summary>
        /// Uses row AreaParam1 at the pivot's column and always scans whole rows.
        /// </summary>
        public void SelectHorizontalAbs(SkillOrder order)
        {
            this.SelectHorizontalInternal(this.pivot.Updator.positionX, order.behaviour.AreaParam1, 0, order.behaviour.AreaParam2);
        }

        /// <summary>
        /// Mirrors SelectVerticalInternal with rows and columns swapped. It scans range rows
        /// centred on pivotY, and each row covers columns pivotX-back to pivotX+back, or every
        /// column when back is zero.
        /// </summary>
        private void SelectHorizontalInternal(int pivotX, int pivotY, int back, int range)
        {
            if (range == 0) range = 1;
            var originY = pivotY;
            for (var i = 1; i <= range; i++)
            {
                // Rows alternate in the opposite order to columns: i=1 gives originY, i=2 gives
                // originY+1, i=3 gives originY-1.
                var nextY = (i % 2 != 0);
                if (nextY) pivotY = originY - i / 2;
                else pivotY = originY + i / 2;

                if (back != 0)
                {
                    // Columns are scanned from low to high index. A barrier stops the rest of the
                    // row, but later rows are still scanned.
                    for (var j = pivotX - back; j < pivotX + back + 1; j++)
                    {
                        if (!this.gridController.isValidArea(j, pivotY)) continue;
                        var target = this.gridController.GetCellByIndex(j, pivotY);
                        if (target != null && target.behaviourType == CellController.CellType.Barrier)
                        {
                            this.barrierList.Add(target);
                            break;
                        }
                        if (this.TargetIsSelectable(target))
                        {
                            this.list.Add(target);
                        }
                    }
                }
                else
                {
                    for (var j = 0; j < GameMainManager.GetInstance().DiscGridController.GridRange; j++)
                    {
                        if (!GameMainManager.GetInstance().DiscGridController.isValidArea(j, pivotY)) continue;
                        var target = GameMainManager.GetInstance().DiscGridController.CellGrid[j, pivotY];
                        if (target != null && target.behaviourType == CellController.CellType.Barrier)
                        {
                            this.barrierList.Add(target);
                            break;
                        }
                        if (this.TargetIsSelectable(target))
                        {
                            this.list.Add(target);
                        }
                    }
                }
            }

            // Uses the same effect sizing as the vertical scan: the stretch depends on back, and
            // the particle set is looked up by range.
            var areaParticle = GameMainManager.GetInstance().ResourceManager.GetSkillAreaParticleSet(SkillAreaType.Horizontal, range);
            var areaEffect = this.PopEffectToPivot(this.pivot, areaParticle.effect);
            if (back != 0)
            {
                areaEffect.transform.GetChild(0).localScale = Vector3.up * ((back * 2 + 1) * 0.033f) + Vector3.right;
            }
        }

        /// <summary>
        /// Scans both diagonals through the pivot. AreaParam1 sets the bound that both diagonals
        /// scan up to, and 0 uses the grid size.
        /// </summary>
        public void SelectInclinedCross(SkillOrder order)
        {
            this.SelectInclinedCrossInternal(this.pivot.Updator.positionX, this.pivot.Updator.positionY, order.behaviour.AreaParam1);
        }

        /// <summary>
        /// Diagonals pass through (AreaParam1, AreaParam2), with AreaParam3 as the bound. Only
        /// this.pivot is excluded, not the cell at the given point.
        /// </summary>
        public void SelectInclinedCrossAbs(SkillOrder order)
        {
            this.SelectInclinedCrossInternal(order.behaviour.AreaParam1, order.behaviour.AreaParam2, order.behaviour.AreaParam3);
        }

        /// <summary>
        /// Walks each diagonal back to its edge, then scans forward across the whole line, stopping
        /// at the first barrier. With pivot (2,3) and range 6, the first diagonal covers (0,1) to
        /// (4,5) and the second covers (0,5) to (5,0).
        /// </summary>
        public void SelectInclinedCrossInternal(int pivotX, int pivotY, int range)
        {
            var X = pivotX;
            var Y = pivotY;
            // Range is the exclusive upper bound for both axes in the scans below, so 0 falls back
            // to GridRange.
            if (range == 0) range = GameMainManager.GetInstance().DiscGridController.GridRange;

            // Moves down-left until either coordinate reaches 0; (2,3) reaches (0,1).
            while (true)
            {
                if (X <= 0 || Y <= 0) break;
                X--;
                Y--;
            }
            // Reads CellGrid without an isValidArea check, stepping up-right until either
            // coordinate reaches range.
            while (true)
            {
                var target = GameMainManager.GetInstance().DiscGridController.CellGrid[X, Y];
                if (target != null && target.behaviourType == CellController.CellType.Barrier)
                {
                    this.barrierList.Add(target);
                    break;
                }
                if (this.TargetIsSelectable(target))
                {
                    this.list.Add(target);
                }
                X += 1;
                Y += 1;
                if (X == range || Y == range) break;
            }

            X = pivotX;
            Y = pivotY;
            // Moves up-left until X is 0 or Y is range-1; (2,3) with range 6 reaches (0,5).
            while (true)
            {
                if (X == 0 || Y == range - 1) break;
                X--;
                Y++;
            }
            // Steps down-right. Here isValidArea is checked, so slots outside the playable area
            // are skipped, but the walk goes on.
            while (true)
            {
                if (GameMainManager.GetInstance().DiscGridController.isValidArea(X, Y))
                {
                    var target = GameMainManager.GetInstance().DiscGridController.CellGrid[X, Y];
                    if (target != null && target.behaviourType == CellController.CellType.Barrier)
                    {
                        this.barrierList.Add(target);
                        break;
                    }
                    if (this.TargetIsSelectable(target))
                    {
                        this.list.Add(target);
                    }
                }
                X += 1;
                Y -= 1;
                // Ends when X reaches range or Y goes below 0.
                if (X == range || Y == -1) break;
            }

            // A single diagonal-cross particle is used whatever the range, destroyed after 1
            // second.
            var areaParticle = GameMainManager.GetInstance().ResourceManager.GetSkillAreaParticleSet(SkillAreaType.InclinedCross, 1);
            PopEffectToPivot(this.pivot, areaParticle.effect, 1f);
        }

        public void SelectCross(SkillOrder order)
        {
            this.SelectCrossInternal(this.pivot.Updator.positionX, this.pivot.Updator.positionY, order.behaviour.AreaParam1);
        }

        public void SelectCrossAbs(SkillOrder order)
        {
            this.SelectCrossInternal(order.behaviour.AreaParam1, order.behaviour.AreaParam2, order.behaviour.AreaParam3);
        }

        /// <summary>
        /// A cross is one column plus one row through the point, each with range 1. Back limits
        /// both arms, and 0 scans the full row and column. Each call spawns its own area effect, so
        /// a cross spawns two.
        /// </summary>
        private void SelectCrossInternal(int pivotX, int pivotY, int back)
        {
            this.SelectVerticalInternal(pivotX, pivotY, back, 0);
            this.SelectHorizontalInternal(pivotX, pivotY, back, 0);
        }

        /// <summary>
        /// Selects the square around the pivot with half-width AreaParam1.
        /// </summary>
        public void SelectAround(SkillOrder order)
        {
            this.SelectAroundInternal(this.pivot.Updator.positionX, this.pivot.Updator.positionY, order.behaviour.AreaParam1);
        }

        public void SelectAroundAbs(SkillOrder order)
        {
            this.SelectAroundInternal(order.behaviour.AreaParam1, order.behaviour.AreaParam2, order.behaviour.AreaParam3);
        }

        /// <summary>
        /// Scans the square from pivotX-back to pivotX+back in both axes and skips the centre. Back
        /// 1 gives up to 8 cells; back 0 selects nothing, because the only cell is the centre.
        /// </summary>
        private void SelectAroundInternal(int pivotX, int pivotY, int back)
        {
            var range = back;
            for (var i = pivotX - back; i <= pivotX + range; i++)
            {
                for (var j = pivotY - back; j <= pivotY + range; j++)
                {
                    // Skips the given centre point. In the Abs form this is not the pivot, which
                    // TargetIsSelectable excludes separately.
                    if (i == pivotX && j == pivotY) continue;
                    var target = this.gridController.GetCellByIndex(i, j);
                    // The break leaves only the inner loop. The rest of this column (same i,
                    // higher j) is skipped, and the next column is scanned.
                    if (target != null && target.behaviourType == CellController.CellType.Barrier)
                    {
                        this.barrierList.Add(target);
                        break;
                    }
                    if (this.TargetIsSelectable(target))
                    {
                        this.list.Add(target);
                    }
                }
            }

            // The area particle is chosen by the half-width.
            var areaParticle = GameMainManager.GetInstance().ResourceManager.GetSkillAreaParticleSet(SkillAreaType.Area, range);
            PopEffectToPivot(this.pivot, areaParticle.effect);
        }

        /// <summary>
        /// Picks up to AreaParam2 random Default cells whose colour is in the mask AreaParam1, and
        /// never picks the same cell twice.
        /// </summary>
        public void SelectColor(SkillOrder order)
        {
            var count = order.behaviour.AreaParam2;
            var colorList = this.GetColorTypesFromValue(order.behaviour.AreaParam1);
            // Cells already in list are left out of the candidates, so a repeated pick can only
            // come from this loop.
            var targets = GameMainManager.GetInstance().DiscController.cellList.Where(a => a.behaviourType == CellController.CellType.Default && colorList.Contains(a.colorType) && !this.list.Contains(a)).ToList();
            var candidates = targets.Where(arg => colorList.Contains(arg.colorType)).ToArray();
            // The count is capped at the number of candidates. The retry below ends once every
            // pick is distinct; for example, a count of 3 over 10 candidates gives 3 distinct
            // cells.
            for (int i = 0; i < Mathf.Min(count, candidates.Count()); i++)
            {
                // Uses UnityEngine.Random here, whereas TakeFromTargetList draws from
                // RandXorShift.Instance.Game.
                var target = candidates[UnityEngine.Random.Range(0, candidates.Count())];
                if (target == null || this.list.Contains(target))
                {
                    // Undoes the increment so a duplicate pick does not use up one of the
                    // requested picks.
                    i--;
                    continue;
                }
                if (this.TargetIsSelectable(target))
                {
                    this.list.Add(target);
                }
            }
        }

        private bool TargetIsRandomSelectable(CellController target)
        {
            return target.behaviourType == CellController.CellType.Default;
        }

        /// <summary>
        /// AreaParam1 is the number of random Default cells to select.
        /// </summary>
        public void SelectRandom(SkillOrder order)
        {
            var count = order.behaviour.AreaParam1;
            var candidates = GameMainManager.GetInstance().DiscController.cellList.Where(arg => this.TargetIsSelectable(arg) && this.TargetIsRandomSelectable(arg)).ToList();
            // Every candidate is added first, then trimmed. A count of 0 keeps all of them,
            // because TakeFromTargetList returns early on 0.
            this.list.AddRange(candidates);
            if (candidates.Count > count)
            {
                this.TakeFromTargetList(count);
            }
        }

        /// <summary>
        /// Takes every selectable cell on the board, whatever its type.
        /// </summary>
        public void SelectAll(SkillOrder order)
        {
            foreach (var target in GameMainManager.GetInstance().DiscController.cellList)
            {
                if (this.TargetIsSelectable(target))
                {
                    this.list.Add(target);
                }
            }
        }

        /// <summary>
        /// targetList内のCellのうち、Default以外のCellをリストから除外する
        /// 主にGimmickに影響を与えてたくないスキルで使う
        /// </summary>
        private void RemoveNotDefaultFromTargetList()
        {
            // Replaces list with a new list instead of editing it in place.
            this.list = this.list.Where(arg => arg.behaviourType == CellController.CellType.Default).ToList();
        }

        /// <summary>
        /// targetList内のCellをcount分だけ選択する
        /// </summary>
        /// <param name="count"></param>
        private void TakeFromTargetList(int count)
        {
            // A count of 0 leaves the list as it is, so for skill parameters 0 means "all", not
            // "none".
            if (count == 0)
            {
                return;
            }

            var selected = new List<CellController>();
            // Draws min(count, list.Count) cells without replacement. With 5 cells and a count of
            // 2, two distinct cells remain, in the order they were drawn.
            var statsCount = Mathf.Min(count, this.list.Count);
            for (int i = 0; i < statsCount; i++)
            {
                // Uses the RandXorShift game stream, so this pick follows that generator's
                // sequence.
                var index = RandXorShift.Instance.Game.Next(0, this.list.Count);
                selected.Add(this.list[index]);
                this.list.RemoveAt(index);
            }
            this.list = selected;
        }

        /// <summary>
        /// targetList内のCellのうち、指定された色以外のCellをリストから除外する
        /// </summary>
        /// <param name="colorList"></param>
        private void PickupColorFromTargetList(ColorType[] colorList)
        {
            this.list = this.list.Where(arg => colorList.Contains(arg.colorType)).ToList();
        }

        /// <summary>
        /// 盤面のCellのうち、指定された色かつDefaultのCellをリストに追加する
        /// targetColorListに入っている色のCellは除外する
        /// </summary>
        /// <param name="colorList"></param>
        /// <param name="targetColorList"></param>
        private void PickupColorFromAll(ColorType[] colorList, List<ColorType> targetColorList)
        {
            // Discards the search result completely and rebuilds list from the whole board.
            this.list = GameMainManager.GetInstance().DiscController.cellList.Where(arg => arg.behaviourType == CellController.CellType.Default && colorList.Contains(arg.colorType) && !targetColorList.Contains(arg.colorType)).ToList();
        }

        /// <summary>
        /// Skill cells in list are not highlighted; every other target is lifted above the mask and
        /// selected with 1.5.
        /// </summary>
        private IEnumerator HighlightListRoutine()
        {
            foreach (CellController target in this.list)
            {
                if (target.behaviourType != CellController.CellType.Skill)
                {
                    target.CurrentRender.ToggleLayer(true);
                    target.Select(1.5f);
                }
            }
            yield return YieldCache.WaitForSeconds(0.5f);
            yield break;
        }

        /// <summary>
        /// Removes every target and adds to the skill score. Skill cells among the targets are
        /// handed to SkillStandBy instead of being removed.
        /// </summary>
        private IEnumerator TapSelectedRoutine(SkillOrder order)
        {
            yield return this.StartCoroutine(this.HighlightTarget());

            var score = 0;
            // The count includes Skill cells in list, even though they are queued rather than
            // removed.
            score += GameMainManager.GetInstance().StageManager.AddSkillScore(this.list.Count, order.behaviour.Skill.erase_score);

            var effectSet = GameMainManager.GetInstance().ResourceManager.GetSkillEffectParticleSet(SkillEffectType.Poke);
            foreach (CellController target in this.list)
            {
                //スキルCellの場合の処理
                if (target.behaviourType == CellController.CellType.Skill)
                {
                    //すでに取られていない場合のみキューに追加する
                    if (!GameMainManager.GetInstance().DiscController.SkillStandBy.Contains(target))
                    {
                        // Skill cells are added to SkillStandBy at most once and are skipped by
                        // the removal below.
                        GameMainManager.GetInstance().DiscController.SkillStandBy.Enqueue(target);
                    }
                    continue;
                }
                // The break effect is spawned before the cell is removed.
                this.PopEffectToPivot(target, effectSet.breakEffect, 1f);
                // Default cells are removed without their own effect, since the poke effect above
                // stands in for it; other cell types are declined or removed through their
                // behaviour.
                if (target.behaviourType == CellController.CellType.Default)
                {
                    target.Behaviour.RemoveCellWithNoEffect();
                }
                else
                {
                    target.Behaviour.DeclineOrRemoveCell();
                }

                // Only Default cells of a real colour count towards PokeCount, indexed by colour
                // value. Cells of ColorType.All and runs inside the level editor are not counted.
                if (target.behaviourType == CellController.CellType.Default && target.colorType != ColorType.All && !GameMainManager.GetInstance().IsLevelEditor)
                {
                    GameMainManager.GetInstance().StageManager.GameProgress.PokeCount[(int)target.colorType]++;
                }
            }
            // The pivot is poked after all targets are handled.
            this.pivot.Behaviour.Poke();
            // Bonus skills still add the score, but do not show the score popup.
            if (!order.behaviour.IsBonusSkill)
            {
                GameMainManager.GetInstance().ScoreCountController.ShowScoreCount(score);
            }

            // Waits one frame before the effect order finishes.
            yield return 0;
        }

        /// <summary>
        /// Ignores the search result. It shows and adds EffectParam1 points between two 1 second
        /// waits, so it takes about 2 seconds.
        /// </summary>
        private IEnumerator GetScoreRoutine(SkillOrder order)
        {
            var stageManager = GameMainManager.GetInstance().StageManager;
            var effectSet = GameMainManager.GetInstance().ResourceManager.GetSkillEffectParticleSet(SkillEffectType.AddScore);
            this.PopEffectToPivot(this.pivot, effectSet.breakEffect, 1f);
            this.pivot.Behaviour.Poke();
            yield return YieldCache.WaitForSeconds(1f);
            GameMainManager.GetInstance().ScoreCountController.ShowScoreCount(order.behaviour.EffectParam1);
            stageManager.AddScore(order.behaviour.EffectParam1);
            yield return YieldCache.WaitForSeconds(1f);
        }

        /// <summary>
        /// EffectParam1 is added to the remaining count on pokecount stages, and EffectParam2
        /// seconds are added on other stages. Each branch uses its own particle.
        /// </summary>
        private IEnumerator AddLimitRoutine(SkillOrder order)
        {
            var stageManager = GameMainManager.GetInstance().StageManager;
            var effectSet = GameMainManager.GetInstance().ResourceManager.GetSkillEffectParticleSet(SkillEffectType.AddLimit);
            if (GameMainManager.GetInstance().StageManager.CurrentLimitType == LimitType.POKECOUNT)
            {
                this.PopEffectToPivot(this.pivot, effectSet.breakEffect, 1f);
                yield return this.StartCoroutine(stageManager.AddRemainCount(order.behaviour.EffectParam1));
            }
            else
            {
                this.PopEffectToPivot(this.pivot, effectSet.declineEffect, 1f);
                yield return this.StartCoroutine(stageManager.AddRemainTime(order.behaviour.EffectParam2));
            }

            // The pivot is poked only after the add coroutine has finished.
            this.pivot.Behaviour.Poke();
        }

        /// <summary>
        /// Turns the pivot into a Special cell with parameter EffectParam1 and a colour taken from
        /// EffectParam2.
        /// </summary>
        private IEnumerator TransformSpecialRoutine(SkillOrder order)
        {
            // The search result is replaced by the pivot alone, so the highlight step targets only
            // the pivot.
            this.list.Clear();
            this.list.Add(this.pivot);

            yield return this.StartCoroutine(this.HighlightTarget());

            var effectSet = GameMainManager.GetInstance().ResourceManager.GetSkillEffectParticleSet(SkillEffectType.ChangeSpecial);
            this.PopEffectToPivot(this.pivot, effectSet.breakEffect, 1f);

            // A mask of 0 gives no colours and uses the colourless ChangeBehaviour overload.
            // Otherwise one of the decoded colours is chosen at random.
            var color = this.GetColorTypesFromValue(order.behaviour.EffectParam2);
            if (color.Length == 0)
            {
                this.pivot.ChangeBehaviour(CellController.CellType.Special, order.behaviour.EffectParam1);
            }
            else
            {
                var colorType = color[UnityEngine.Random.Range(0, color.Length)];
                this.pivot.ChangeBehaviour(colorType, CellController.CellType.Special, order.behaviour.EffectParam1);
            }

            // The transformed pivot stays above the mask until Run lowers every cell at the end.
            this.pivot.CurrentRender.ToggleLayer(true);
            yield return YieldCache.WaitForEndOfFrame;

            yield break;
        }

        /// <summary>
        /// Turns the pivot into a Default cell of ColorType.All, ignoring the search result.
        /// </summary>
        private IEnumerator TransformAlmightyRoutine(SkillOrder order)
        {
            this.list.Clear();
            this.list.Add(this.pivot);

            yield return this.StartCoroutine(this.HighlightTarget());

            var effectSet = GameMainManager.GetInstance().ResourceManager.GetSkillEffectParticleSet(SkillEffectType.ChangeAlmighty);
            this.PopEffectToPivot(this.pivot, effectSet.breakEffect, 1f);
            
            this.pivot.Initialize(ColorType.All, CellController.CellType.Default);
            this.pivot.CurrentRender.ToggleLayer(true);
            yield return YieldCache.WaitForEndOfFrame;

            yield break;
        }

        private IEnumerator ChangeColorRoutine(SkillOrder order)
        {
            // Destination colours come from the EffectParam2 mask; each target gets one of them at
            // random.
            var colorList = new List<ColorType>();
            colorList.AddRange(this.GetColorTypesFromValue(order.behaviour.EffectParam2));

            // When EffectParam1 is set, list is replaced by every Default cell on the board of
            // those source colours that is not already a destination colour. When it is 0, the
            // Default cells of the search result are kept.
            if (order.behaviour.EffectParam1 != 0)
            {
                var targetColorList = GetColorTypesFromValue(order.behaviour.EffectParam1);
                PickupColorFromAll(targetColorList, colorList);
            }

            // Only Default cells are recoloured. EffectParam3 caps how many are recoloured, and 0
            // keeps all of them.
            RemoveNotDefaultFromTargetList();
            TakeFromTargetList(order.behaviour.EffectParam3);

            yield return this.StartCoroutine(this.HighlightTarget());

            foreach (var target in this.list)
            {
                // Initialize resets the cell, so the charge is read first and written back after,
                // which keeps it across the colour change.
                var charge = (target.Behaviour as DefaultCellBehaviour).Charge;
                var effectSet = GameMainManager.GetInstance().ResourceManager.GetSkillEffectParticleSet(SkillEffectType.TransColor);
                this.PopEffectToPivot(target, effectSet.breakEffect, 1f);
                // When EffectParam1 was set, cells already in a destination colour were excluded,
                // so every target changes colour. When EffectParam1 is 0, a target may get the
                // colour it already has.
                var color = colorList[UnityEngine.Random.Range(0, colorList.Count)];
                target.Initialize(color, CellController.CellType.Default);
                (target.Behaviour as DefaultCellBehaviour).Charge = charge;
                target.CurrentRender.ToggleLayer(true);
            }
            yield return YieldCache.WaitForSeconds(0.5f);
            this.pivot.Behaviour.Poke();
        }

        /// <summary>
        /// Adds EffectParam1 charge to selected Default cells. EffectParam3 is an optional colour
        /// mask, and EffectParam2 caps how many cells are charged (0 means all).
        /// </summary>
        private IEnumerator ChargeRoutine(SkillOrder order)
        {
            // The colour filter applies only to the search result; a mask of 0 skips it.
            if (order.behaviour.EffectParam3 != 0)
            {
                var colorList = GetColorTypesFromValue(order.behaviour.EffectParam3);
                PickupColorFromTargetList(colorList);
            }

            RemoveNotDefaultFromTargetList();
            TakeFromTargetList(order.behaviour.EffectParam2);

            yield return this.StartCoroutine(this.HighlightTarget());

            // Applied after filtering and trimming. Each remaining cell gets the same amount added
            // to its Charge.
            var chargeCount = order.behaviour.EffectParam1;
            var effectSet = GameMainManager.GetInstance().ResourceManager.GetSkillEffectParticleSet(SkillEffectType.Charge);
            foreach (var target in this.list)
            {
                this.PopEffectToPivot(target, effectSet.breakEffect, 1f);
                (target.Behaviour as DefaultCellBehaviour).Charge += chargeCount;
                target.CurrentRender.ToggleLayer(true);
            }
            yield return YieldCache.WaitForSeconds(0.5f);
            this.pivot.Behaviour.Poke();
            yield break;
        }

        /// <summary>
        /// Ignores the search result and waits for the full board shuffle before poking the pivot.
        /// </summary>
        private IEnumerator ShuffleRoutine(SkillOrder order)
        {
            yield return this.StartCoroutine(GameMainManager.GetInstance().DiscGridController.ShuffleAllCell());
            this.pivot.Behaviour.Poke();
            yield break;
        }

        /// <summary>
        /// Adds EffectParam1 to the ameba stop counter at once, then waits a frame before spawning
        /// the effect.
        /// </summary>
        private IEnumerator StopAmebaRoutine(SkillOrder order)
        {
            GameMainManager.GetInstance().StageManager.GameProgress.StopAmebaTurn += order.behaviour.EffectParam1;
            yield return YieldCache.WaitForEndOfFrame;
            var effectSet = GameMainManager.GetInstance().ResourceManager.GetSkillEffectParticleSet(SkillEffectType.StopAmeba);
            this.PopEffectToPivot(this.pivot, effectSet.breakEffect, 1f);
            this.pivot.Behaviour.Poke();

            yield break;
        }

        /// <summary>
        /// Adds EffectParam1 to the countdown stop counter at once, then waits a frame before
        /// spawning the effect.
        /// </summary>
        private IEnumerator StopCountDownRoutine(SkillOrder order)
        {
            GameMainManager.GetInstance().StageManager.GameProgress.StopCountDownTurn += order.behaviour.EffectParam1;
            yield return YieldCache.WaitForEndOfFrame;
            var effectSet = GameMainManager.GetInstance().ResourceManager.GetSkillEffectParticleSet(SkillEffectType.StopCountDown);
            this.PopEffectToPivot(this.pivot, effectSet.breakEffect, 1f);
            this.pivot.Behaviour.Poke();

            yield break;
        }

        /// <summary>
        /// Keeps only Obstacle cells from the search result, trims them to EffectParam2 (0 means
        /// all), and declines them.
        /// </summary>
        private IEnumerator DeclineObstacleRoutine(SkillOrder order)
        {
            this.list = this.list.Where(arg => arg.behaviourType == CellController.CellType.Obstacle).ToList();
            this.TakeFromTargetList(order.behaviour.EffectParam2);

            yield return this.StartCoroutine(this.HighlightTarget());

            this.DeclineGimmickRoutine(order, this.list, SkillEffectType.RemoveObstacle);
            yield return YieldCache.WaitForSeconds(0.5f);
            this.pivot.Behaviour.Poke();

            yield break;
        }

        /// <summary>
        /// Keeps only Lock cells from the search result and trims them to EffectParam2 (0 means
        /// all) before declining them.
        /// </summary>
        private IEnumerator DeclineLockRoutine(SkillOrder order)
        {
            this.list = this.list.Where(arg => arg.behaviourType == CellController.CellType.Lock).ToList();
            this.TakeFromTargetList(order.behaviour.EffectParam2);

            yield return this.StartCoroutine(this.HighlightTarget());

            this.DeclineGimmickRoutine(order, this.list, SkillEffectType.RemoveLock);
            yield return YieldCache.WaitForSeconds(0.5f);
            this.pivot.Behaviour.Poke();

            yield break;
        }

        /// <summary>
        /// Keeps only Block cells from the search result and trims them to EffectParam2 (0 means
        /// all) before declining them.
        /// </summary>
        private IEnumerator DeclineBlockRoutine(SkillOrder order)
        {
            this.list = this.list.Where(arg => arg.behaviourType == CellController.CellType.Block).ToList();
            this.TakeFromTargetList(order.behaviour.EffectParam2);

            yield return this.StartCoroutine(this.HighlightTarget());

            this.DeclineGimmickRoutine(order, this.list, SkillEffectType.RemoveBlock);
            yield return YieldCache.WaitForSeconds(0.5f);
            this.pivot.Behaviour.Poke();

            yield break;
        }

        /// <summary>
        /// Searches never put barriers in list, so this routine collects them from the whole board.
        /// Barriers whose Param1 is -1 are left out.
        /// </summary>
        private IEnumerator DeclineBarrierRoutine(SkillOrder order)
        {
            this.list = GameMainManager.GetInstance().DiscController.cellList.Where(arg => 
                arg.behaviourType == CellController.CellType.Barrier && arg.Behaviour.Param1 != -1).ToList();
            this.TakeFromTargetList(order.behaviour.EffectParam2);

            yield return this.StartCoroutine(this.HighlightTarget());

            this.DeclineGimmickRoutine(order, this.list, SkillEffectType.RemoveBarrier);
            yield return YieldCache.WaitForSeconds(0.5f);
            this.pivot.Behaviour.Poke();

            yield break;
        }

        /// <summary>
        /// Runs synchronously, calling DeclineOrRemoveCell once on each target in order.
        /// </summary>
        private void DeclineGimmickRoutine(SkillOrder order, IEnumerable<CellController> targets, SkillEffectType type)
        {
            foreach (var target in targets)
            {
                target.Behaviour.DeclineOrRemoveCell();
            }
        }

        /// <summary>
        /// Adds EffectParam1 to Param1 of each selected Trap cell and redraws it. EffectParam2 caps
        /// the count, and 0 means all.
        /// </summary>
        private IEnumerator StopTrapRoutine(SkillOrder order)
        {
            this.list = this.list.Where(arg => arg.behaviourType == CellController.CellType.Trap).ToList();
            this.TakeFromTargetList(order.behaviour.EffectParam2);

            yield return this.StartCoroutine(this.HighlightTarget());

            foreach (var target in this.list)
            {
                target.Behaviour.Param1 += order.behaviour.EffectParam1;
                target.Behaviour.UpdateRender();
            }
            yield return YieldCache.WaitForEndOfFrame;
            this.pivot.Behaviour.Poke();
        }

        /// <summary>
        /// Spawns a copy of prefab at the target cell under skillEffectRoot and returns it. A null
        /// prefab spawns nothing and returns null.
        /// </summary>
        public GameObject PopEffectToPivot(CellController target, GameObject prefab, float lifeTime = 0f)
        {
            if (prefab == null)
            {
                return null;
            }

            var effect = GameObject.Instantiate(prefab);
            effect.transform.position = target.transform.position;
            // SetParent keeps the world position set just above, so the effect stays on the target
            // cell.
            effect.transform.SetParent(this.skillEffectRoot);
            // The scale is local to skillEffectRoot: twice the cell render scale, so 0.5 gives 1.
            effect.transform.localScale = Vector3.one * 2f * GameMainManager.GetInstance().DiscGridController.CellRenderScale;
            // A lifetime of 0, the default, leaves the effect alive; any other value destroys it
            // after that many seconds.
            if (!Mathf.Approximately(lifeTime, 0f))
            {
                Destroy(effect, lifeTime);
            }

            return effect;
        }
    }
}
