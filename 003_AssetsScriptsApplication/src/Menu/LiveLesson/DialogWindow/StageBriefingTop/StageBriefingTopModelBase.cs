/*
 * Holds the user's unit list and the list position of the unit being shown. That position is
 * exposed as a reactive property, so views can follow the player switching units. The constructor
 * copies the stored unit list and then selects the user's active unit by its idx. Derived classes
 * only add the stage-specific text members.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dorvatro;
using UniRx;

namespace Assets.Scripts.Application.Menu.LiveLesson.DialogWindow.StageBriefingTop
{
    public abstract class StageBriefingTopModelBase
    {
        /// <summary>
        ///     <para>model オブジェクトを作成します。</para>
        /// </summary>
        protected StageBriefingTopModelBase()
        {
            // UnitList must be assigned first, because the ActiveUnitIndex setter on the next line
            // searches it for a unit whose idx matches.
            UnitList = Service.UserService.StoredData.unit;
            ActiveUnitIndex = Service.UserService.User.active_unit;
        }

        public List<Dorvatro.Unit> UnitList { get; private set; }

        /// <summary>
        /// The property is created on first access with value 0, so reading UnitListIndex or
        /// subscribing before any set still works.
        /// </summary>
        private IntReactiveProperty ReactiveUnitListIndex => reactiveUnitListIndex ?? (reactiveUnitListIndex = new IntReactiveProperty());
        private IntReactiveProperty? reactiveUnitListIndex;

        /// <summary>
        ///     <para>表示する部隊リストのインデックスを取得または設定します。</para>
        ///     <para>表示する部隊が変更されると、アクションが起動されます。</para>
        /// </summary>
        public int UnitListIndex
        {
            get => ReactiveUnitListIndex.Value;
            set => ReactiveUnitListIndex.Value = value;
        }

        /// <summary>
        ///     <para>現在アクティブな部隊のインデックスを取得します。</para>
        /// </summary>
        public long ActiveUnitIndex
        {
            get => UnitList[UnitListIndex].idx;
            // ActiveUnitIndex is a unit's idx field, not its list position. Setting idx 5 when the
            // unit with idx 5 sits at position 2 sets UnitListIndex to 2. First throws
            // InvalidOperationException when no unit has that idx.
            set => UnitListIndex = UnitList.Select((unit, index) => new { unit, index })
                                           .First(unit => unit.unit.idx == value)
                                           .index;
        }

        /// <summary>
        ///     <para>現在アクティブな部隊情報を取得します。</para>
        /// </summary>
        public Dorvatro.Unit ActiveUnit => UnitList[UnitListIndex];

        /// <summary>
        ///     <para>表示する部隊の数を取得します。</para>
        /// </summary>
        public int UnitListCount => UnitList.Count;

        /// <summary>
        ///     <para>部隊の <see cref="UnitListIndex"/> が変更された際に呼び出される Observable オブジェクトを作成します。</para>
        /// </summary>
        /// <returns>作成した Observable オブジェクトです。</returns>
        public IObservable<int> OnChangeUnitListIndexAsObservable() => ReactiveUnitListIndex.AsObservable();

        public abstract long StageId { get; }
        public abstract string Name { get; }
        public abstract string Information { get; }
        public abstract string ChapterName { get; }
        public abstract string StageDescription { get; }
    }
}
