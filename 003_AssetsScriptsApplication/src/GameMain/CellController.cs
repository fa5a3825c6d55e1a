/*
 * Runs a single grid cell: it stores the cell's colour and behaviour type, builds the matching
 * CellBehaviour object and hands itself to it, and swaps the render prefab shown under
 * renderPivot. Every behaviour change goes through InitializeBehaviour, which disposes of the old
 * behaviour, creates a new one from behaviourType and copies the three parameters before it calls
 * Initialize, so behaviours can read their parameters while setting up their render. Neighbour
 * data comes from the GridCellUpdator's collideList, whose first eight slots drive colour counting
 * and the random same-colour chain built by TryMakeConnectLine. Two static tables turn stored
 * integers into ColorType and CellType values.
 */
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using Random = UnityEngine.Random;

namespace Assets.Scripts.Application.GameMain
{
    /// <summary>
    /// セルコントローラ.
    /// 全ギミックの親クラス.
    /// ギミックのインデックスや、周囲に存在するギミックへの参照を保持する.
    /// 具体的な挙動・初期化はギミックごとに存在するBehaviourクラスが受け持つ.
    /// </summary>
    public class CellController : MonoBehaviour
    {
        #region Field

        /// <summary>
        /// The colour compared against neighbours in ConnectableCount and ConnectableCell and
        /// passed to the pop effect; the ChangeBehaviour and colour ApplyRender paths overwrite it.
        /// </summary>
        [SerializeField] ColorType _colorType = ColorType.Red;

        /// <summary>
        /// Chooses which CellBehaviour class InitializeBehaviour creates.
        /// </summary>
        [SerializeField] CellType _behaviourType ;

        /// <summary>
        /// Rebuilt by each InitializeBehaviour call; ConnectableCount and ConnectableCell read this
        /// field directly on neighbouring instances.
        /// </summary>
        private CellBehaviour behaviour;

        [SerializeField] GameObject renderPivot;

        /// <summary>
        /// The render last fetched from ResourceManager; ApplyRender hands it back before fetching
        /// a new one, so this class keeps at most one attached.
        /// </summary>
        GimmickRenderBase currentRender;

        /// <summary>
        /// Supplies collideList, the grid indices and the repop hook used below.
        /// </summary>
        [SerializeField] GridCellUpdator updator;

        [SerializeField] Animation anim;

        float range;

        public Color highlightColor = Color.white;

        /// <summary>
        /// Index i maps to the ColorType at that position, for example 0 to Red, 5 to All and 7 to
        /// No; any index outside 0 to 7 throws IndexOutOfRangeException.
        /// </summary>
        static ColorType[] _colorTypeArray = new ColorType[8]
        { 
            ColorType.Red,          ColorType.Green,        ColorType.Blue,         ColorType.Yellow, 
            ColorType.Purple,       ColorType.All,          ColorType.Random,       ColorType.No, 
        };

        /// <summary>
        /// Listed in the same order as the CellType enum below, so index 5 gives Ameba and 20 gives
        /// LAST; any index outside 0 to 20 throws.
        /// </summary>
        static CellType[] _cellTypeArray = new CellType[21]
        {
            CellType.No,            CellType.Default,       CellType.Obstacle,      CellType.Lock, 
            CellType.Block,         CellType.Ameba,         CellType.Chest,         CellType.Hole, 
            CellType.Skill,         CellType.CountDown,     CellType.Special,       CellType.Trap, 
            CellType.Barrier,       CellType.SolidAmeba,    CellType.Bell,          CellType.Gate, 
            CellType.JumpingObstacle,CellType.Event_Small,  CellType.Event_Medium,  CellType.Event_Large,
            CellType.LAST,
        };

        #endregion

        #region Property

        public static ColorType ConvertColorTypeFromInt(int index)
        {
            return _colorTypeArray[index];
        }

        public static CellType ConvertCellTypeFromInt(int index)
        {
            return _cellTypeArray[index];
        }

        /// <summary>
        /// ギミックの模様を管理.
        /// MEMO : フィールドが変わる可能性もあるのでプロパティに.
        /// </summary>
        public ColorType colorType
        {
            get { return _colorType; }

            private set { _colorType = value; }
        }

        /// <summary>
        /// ギミックの振る舞いを管理.
        /// MEMO : フィールドが変わる可能性もあるのでプロパティに.
        /// </summary>
        public CellType behaviourType
        {
            get { return _behaviourType; }

            private set { _behaviourType = value; }
        }
        
        /// <summary>
        /// セルの挙動.
        /// </summary>
        public CellBehaviour Behaviour
        {
            get { return behaviour; }
        }

        /// <summary>
        /// ディスク上で連結したギミックを受け取る.
        /// </summary>
        [HideInInspector]
        public CellController[] collideList
        {
            get { return updator.collideList; }
        }

        /// <summary>
        /// 現在のレンダー.
        /// </summary>
        public GimmickRenderBase CurrentRender
        {
            get { return currentRender; }
        }

        /// <summary>
        /// 継承したレンダーを返す.
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <returns></returns>
        public T GetRenderBase<T>() where T : GimmickRenderBase
        {
            // Throws InvalidCastException when the current render is not a T, and returns null
            // while no render has been applied.
            return (T)currentRender;
        }

        /// <summary>
        /// 接続情報を更新するもの.
        /// </summary>
        public GridCellUpdator Updator
        {
            get { return updator; }
        }

        #endregion

        #region Method

		/// <summary>
		/// セルの初期化.(Default)
		/// </summary>
		public void Initialize(ColorType type, CellType cellType = CellType.Default)
		{
            // Builds the behaviour with all three parameters at zero.
            colorType = type;
            behaviourType = cellType;
            InitializeBehaviour();
        }

        /// <summary>
        /// Behaviourを変更する.
        /// </summary>
        /// <param name="type"></param>
        public void ChangeBehaviour(ColorType color, CellType type, int param1 = 0, int param2 = 0, int param3 = 0)
        {
            behaviourType = type;
            colorType = color;

            // For a non-Default type with ColorType.No, the colour assigned above is kept and the
            // Random branch below is skipped.
            if (type != CellType.Default && colorType == ColorType.No)
            {
                colorType = color;
            }
            // Ramdomな場合はランダムで初期化で色が変更.(Stage)
            else if (colorType == ColorType.Random && !GameMainManager.GetInstance().IsLevelEditor)
            {
                // MEMO : ピースが出現する時点で、色をランダムにしてしまう.
                colorType = GameMainManager.GetInstance().DiscController.GetRandomColorFromPopRatio();
                // Only in a stage, not in the level editor, is a Random colour resolved from the
                // disc pop ratio; param1 also becomes a random integer from param1 to param2
                // inclusive, because the int Range excludes its maximum, so 2 and 5 give 2, 3, 4
                // or 5.
                param1 = UnityEngine.Random.Range(param1, param2 + 1);
            }

            InitializeBehaviour(param1, param2, param3);
        }

        /// <summary>
        /// Behaviourを変更する.
        /// </summary>
        /// <param name="type"></param>
        public void ChangeBehaviour(CellType type, int param1 = 0, int param2 = 0, int param3 = 0)
        {
            behaviourType = type;

            // Unlike the overload above, this one gives a non-Default cell that has ColorType.No
            // the colour Red; a Default cell keeps No.
            if (type != CellType.Default && colorType == ColorType.No)
            {
                colorType = ColorType.Red;
            }
            // Ramdomな場合はランダムで初期化で色が変更.(Stage)
            else if (colorType == ColorType.Random && !GameMainManager.GetInstance().IsLevelEditor)
            {
                // MEMO : ピースが出現する時点で、色をランダムにしてしまう.
                colorType = GameMainManager.GetInstance().DiscController.GetRandomColorFromPopRatio();
                param1 = UnityEngine.Random.Range(param1, param2 + 1);
            }

            InitializeBehaviour(param1, param2, param3);
        }

        /// <summary>
        /// 装飾の取り付け.
        /// </summary>
        /// <param name="type"></param>
        public void ApplyRender(ColorType color, int index = 0)
        {
            // レンダーがあったら削除しておく.
            if (currentRender != null)
                GameMainManager.GetInstance().ResourceManager.RemoveRenderObject(currentRender);

            // ResourceManager supplies the prefab instance for the colour and variant index; it is
            // attached under renderPivot, scaled by the grid's CellRenderScale and centred.
            var render = GameMainManager.GetInstance().ResourceManager.GetRenderObject(color, index);
            render.transform.SetParent(renderPivot.transform);
            render.transform.localScale = Vector3.one * GameMainManager.GetInstance().DiscGridController.CellRenderScale;
            render.transform.localPosition = Vector3.zero;

            // This overload also records the colour, while the CellType overload below leaves
            // colorType untouched.
            colorType = color;

            currentRender = render;
        }

        /// <summary>
        /// 装飾の取り付け.
        /// </summary>
        /// <param name="type"></param>
        public void ApplyRender(CellType type, int index = 0)
        {
            // レンダーがあったら削除しておく.
            if (currentRender != null)
                GameMainManager.GetInstance().ResourceManager.RemoveRenderObject(currentRender);

            var render = GameMainManager.GetInstance().ResourceManager.GetRenderObject(type, index);
            render.transform.SetParent(renderPivot.transform);
            render.transform.localScale = Vector3.one * GameMainManager.GetInstance().DiscGridController.CellRenderScale;
            render.transform.localPosition = Vector3.zero;

            currentRender = render;
        }

        /// <summary>
        /// BehaviourをBehaviourTypeに応じたものに初期化する.
        /// </summary>
        void InitializeBehaviour(int param1 = 0, int param2 = 0, int param3 = 0)
        {
            // 既にBehaviourが決まっていたら一度破棄.
            if (behaviour != null)
            {
                // The old behaviour gets its DestroyBehaviour call before it is replaced, so its
                // cleanup runs exactly once per change.
                behaviour.DestroyBehaviour();
                behaviour = null;
            }

            // behaviourType must match one of these cases; any other value, such as LAST, leaves
            // behaviour null when the next assignments use it.
            switch (behaviourType)
            {
                case CellType.No:
                    behaviour = new EmptyCellBehaviour();
                    break;
                case CellType.Ameba:
                    behaviour = new AmebaCellBehaviour();
                    break;
                case CellType.SolidAmeba:
                    behaviour = new SolidAmebaCellBehaviour();
                    break;
                case CellType.Barrier:
                    behaviour = new BarrierCellBehaviour();
                    break;
                case CellType.Block:
                    behaviour = new BlockCellBehaviour();
                    break;
                case CellType.Chest:
                    behaviour = new ChestCellBehaviour();
                    break;
                case CellType.CountDown:
                    behaviour = new CountDownCellBehaviour();
                    break;
                case CellType.Default:
                    behaviour = new DefaultCellBehaviour();
                    break;
                case CellType.Hole:
                    behaviour = new HoleCellBehaviour();
                    break;
                case CellType.Gate:
                    behaviour = new GateCellBehaviour();
                    break;
                case CellType.Lock:
                    behaviour = new LockCellBehaviour();
                    break;
                case CellType.Obstacle:
                    behaviour = new ObstacleCellBehaviour();
                    break;
                case CellType.JumpingObstacle:
                    behaviour = new JumpingObstacleCellBehaviour();
                    break;
                case CellType.Skill:
                    behaviour = new SkillCellBehaviour();
                    break;
                case CellType.Special:
                    behaviour = new SpecialCellBehaviour();
                    break;
                case CellType.Trap:
                    behaviour = new TrapCellBehaviour();
                    break;
                case CellType.Bell:
                    behaviour = new BellCellBehaviour();
                    break;
                case CellType.Event_Small:
                    behaviour = new Event_SmallBehaviour();
                    break;
                case CellType.Event_Medium:
                    behaviour = new Event_MediumBehaviour();
                    break;
                case CellType.Event_Large:
                    behaviour = new Event_LargeBehaviour();
                    break;
            }

            // The parameters are set before Initialize because overrides such as
            // ObstacleCellBehaviour pick their render variant from Param1 while initialising.
            behaviour.Param1 = param1;
            behaviour.Param2 = param2;
            behaviour.Param3 = param3;
            
            behaviour.Initialize(this);
        }

        /// <summary>
        /// Repop時の再設定.
        /// </summary>
        /// <param name="type"></param>
        public void RePop(int x, int y, bool isSkill = false)
        {
            // Goes through the CellType overload with zero parameters: a Skill cell with
            // ColorType.No turns Red, and a Random colour is resolved in a stage.
            ChangeBehaviour(isSkill ? CellType.Skill : CellType.Default);
        }

        /// <summary>
        /// ランダム方向からきた時の再設定.
        /// </summary>
        public void RePop(Vector3 dir)
        {
            ChangeBehaviour(CellType.Default);

            // With a zero direction the cell starts at a random local point, x in -9 to 9 and y in
            // -15 to 15; otherwise it starts 5 units along the direction, so (2, 0, 0) gives (5,
            // 0, 0).
            if (Mathf.Approximately(dir.sqrMagnitude, 0))
            {
                transform.localPosition = new Vector3(UnityEngine.Random.Range(-3f, 3f), UnityEngine.Random.Range(-5f, 5f)) * 3f;
            }
            else
            {
                transform.localPosition = dir.normalized * 5f;
            }

            // The updator is told after the position is set, so its repop handling starts from the
            // new offset.
            updator.OnRepopEvent();
        }

        /// <summary>
        /// 選択された時に大きくなるアニメーション.
        /// </summary>
        DG.Tweening.Sequence seq;

        /// <summary>
        /// Grows to scale in 0.1 s, holds for 0.1 s, then shrinks back to one in 0.1 s, which is
        /// 0.3 s in all; each call replaces seq with a new sequence.
        /// </summary>
        public void Select(float scale = 1.5f)
        {
            seq = DOTween.Sequence();
            seq.Append(transform.DOScale(Vector3.one * scale, 0.10f));
            seq.AppendInterval(0.10f);
            seq.Append(transform.DOScale(Vector3.one, 0.10f));
            seq.Play();
        }

        /// <summary>
        /// セルのポップエフェクトを発生させる.
        /// </summary>
        public void PopCellEffect()
        {
            GameMainManager.GetInstance().ResourceManager.PopCellEffect(colorType, transform.position);
        }

        /// <summary>
        /// 渡されたインスタンスが、自身と連結しているか.
        /// </summary>
        public bool IsRelated(CellController cell)
        {
            // Compares against the whole collideList, not only the first eight slots that the
            // counting methods read.
            return updator.collideList.Contains(cell);
        }

        /// <summary>
        /// 内発的動機によるヘルプアニメーション再生.
        /// </summary>
        public void PlayHelpAnimation()
        {
            anim.Play("HelpAnimation");
        }

        public void StopHelpAnimation()
        {
            anim.Stop();
            // Puts the rotation back to identity after the clip is stopped.
            transform.rotation = Quaternion.identity;
        }

        /// <summary>
        /// 周囲の連結可能なセルの数を返す.
        /// </summary>
        /// <returns></returns>
        public int ConnectableCount()
        {
            // Reads exactly the first eight collideList slots, skips nulls and counts neighbours
            // whose behaviour accepts this cell's colour; gimmicks whose IsSameColor always
            // returns false, such as holes or traps, are never counted.
            var count = 0;

            for (int i = 0; i < 8; i++)
            {
                if (collideList[i] == null) continue;

                var grid = collideList[i];

                if (grid.behaviour.IsSameColor(_colorType))
                {
                    count++;
                }
            }

            return count;
        }

        public CellController ConnectableCell(List<CellController> current)
        {
            var connectableCells = new List<CellController>();

            for (int i = 0; i < 8; i++)
            {
                if (collideList[i] == null) continue;

                var grid = collideList[i];

                // Cells already in the chain are left out, so a chain never visits the same cell
                // twice.
                if (current.Contains(grid)) continue;
                
                if (grid.behaviour.IsSameColor(_colorType))
                {
                    connectableCells.Add(grid);
                }
            }

            if (connectableCells.Count > 0)
            {
                // Picks uniformly among the candidates, because the int Range excludes its upper
                // bound.
                return connectableCells[UnityEngine.Random.Range(0, connectableCells.Count)];
            }

            // Returns null when no unvisited same-colour neighbour remains, which ends the walk in
            // TryMakeConnectLine.
            return null;
        }

        /// <summary>
        /// Builds a random walk that starts at this cell and steps to a random unvisited
        /// same-colour neighbour until none is left; the result always begins with this cell.
        /// </summary>
        public List<CellController> TryMakeConnectLine()
        {
            var result = new List<CellController>();

            result.Add(this);

            var current = this;

            while(true)
            {
                var next = current.ConnectableCell(result);

                if (next == null)
                {
                    break;
                }

                result.Add(next);

                current = next;
            }

            if (result.Count > 0)
            {
                return result;
            }

            return TryMakeConnectLine();
        }

        public void SetLayerRecursive(int layer)
        {
            SetLayerInternal(transform, layer);
        }

        void SetLayerInternal(Transform t, int layer)
        {
            // Sets the layer on this object and then recurses depth-first through every child
            // transform.
            t.gameObject.layer = layer;

            foreach (Transform child in t)
            {
                SetLayerInternal(child, layer);
            }
        }

        #endregion

        #region ENUM

        /// <summary>
        /// The declaration order must match _cellTypeArray, so that ConvertCellTypeFromInt(i)
        /// equals (CellType)i for i from 0 to 20.
        /// </summary>
        public enum CellType
        {
            No,
            Default,
            Obstacle,
            Lock,
            Block,
            Ameba,
            Chest,
            Hole,
            Skill,
            CountDown,
            Special,
            Trap,
            Barrier,
            SolidAmeba,
            Bell,
            Gate,
            JumpingObstacle,
            Event_Small,
            Event_Medium,
            Event_Large,
            LAST
        }
        #endregion
    }

    /// <summary>
    /// Serializable pair of a colour and a render prefab.
    /// </summary>
    [System.Serializable]
    public class ColorGimmickSet
    {
        public ColorType colorType;

        public GimmickRenderBase obj;
    }

    /// <summary>
    /// Serializable pair of a cell type and a render prefab.
    /// </summary>
    [System.Serializable]
    public class TypeGimmcikSet
    {
        public CellController.CellType type;

        public GimmickRenderBase obj;
    }
}
