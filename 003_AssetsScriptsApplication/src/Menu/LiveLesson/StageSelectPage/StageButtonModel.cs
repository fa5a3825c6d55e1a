/*
 * Models one node of a stage-select route graph. Each node holds its master stage data, the user's
 * progress record, a layout offset, a link to its previous node and a list of next nodes. Create
 * links the graph by appending each new node to its prev's Nexts, so the links can be walked in
 * both directions. The derived properties build on each other: IsEnable and Parts decide State,
 * then State and the neighbouring nodes decide Route and IsReachEnd. The view controller is held
 * through a weak reference, and only position queries such as RectTransform and the flip checks
 * depend on it.
 */
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Application.Menu.LiveLesson.Util;
using Assets.Scripts.Application.Service;
using Assets.Scripts.Application.Util;
using Quanonia;
using Dorvatro;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.LiveLesson.StageSelectPage
{
    public class StageButtonModel
    {
        #region Define

        public enum PartsType
        {
            None,
            Start,
            Goal,
            Normal,
            Story,
            Lock,
            SecretLock,
        }

        public enum RouteType
        {
            None,
            Clear,
            Challenge,
            Unreached,
        }

        public enum StateType
        {
            Disable,
            Selectable,
            Deselectable,
        }

        #endregion

        /// <summary>
        /// A node that is not enabled is always Disable. An enabled node with Parts None falls to
        /// the default branch, so it is also Disable.
        /// </summary>
        public StateType State
        {
            get
            {
                if (!IsEnable)
                {
                    return StateType.Disable;
                }
                switch (Parts)
                {
                    case PartsType.Start:
                    case PartsType.Goal:
                    case PartsType.Normal:
                    case PartsType.Story:
                        return StateType.Selectable;
                    case PartsType.Lock:
                    case PartsType.SecretLock:
                        return StateType.Deselectable;
                    default:
                        return StateType.Disable;
                }
            }
        }

        public PartsType Parts { get; private set; }

        /// <summary>
        /// For Lock and SecretLock this returns the current parts. For an unlocked Normal or Story
        /// stage it returns the lock kind the stage would show, chosen by secret_unlock_type.
        /// Start, Goal and None give None.
        /// </summary>
        public PartsType LockParts
        {
            get
            {
                switch (Parts)
                {
                    case PartsType.Lock:
                    case PartsType.SecretLock:
                        return Parts;
                    case PartsType.Normal:
                    case PartsType.Story:
                        return (Stage == null) ? PartsType.None
                                : (Stage.secret_unlock_type == 0)
                                        ? PartsType.Lock
                                        : PartsType.SecretLock;
                    default:
                        return PartsType.None;
                }
            }
        }

        /// <summary>
        /// Describes the path leading into this node from Prev, and the order of the checks
        /// matters. A node with no Prev has no route, and a locked node is Unreached before Goal or
        /// cleared status is considered. For example, an uncleared selectable Normal node whose
        /// Nexts are all locked is at the reach end and gets Challenge; once cleared, it gets
        /// Clear.
        /// </summary>
        public RouteType Route
        {
            get
            {
                if (State == StateType.Disable)
                {
                    return RouteType.None;
                }
                if (Prev == null)
                {
                    return RouteType.None;
                }
                if (State == StateType.Deselectable)
                {
                    return RouteType.Unreached;
                }
                if (Parts == PartsType.Goal)
                {
                    return RouteType.Clear;
                }
                if (IsCleared)
                {
                    return RouteType.Clear;
                }
                if (IsReachEnd)
                {
                    return RouteType.Challenge;
                }
                return RouteType.Clear;
            }
        }

        /// <summary>
        /// True only for a selectable node with no selectable next node, which marks the frontier
        /// of progress. A leaf with an empty Nexts list also counts.
        /// </summary>
        public bool IsReachEnd
        {
            get
            {
                if (State != StateType.Selectable)
                {
                    return false;
                }
                return !Nexts.Exists(next => next.State == StateType.Selectable);
            }
        }

        public bool IsSecret
        {
            get { return SecretUnlockType != MasterUtil.StageSecretUnlockType.None; }
        }

        public MasterUtil.StageSecretUnlockType SecretUnlockType
        {
            get { return (Stage == null) ? MasterUtil.StageSecretUnlockType.None : (MasterUtil.StageSecretUnlockType)Stage.secret_unlock_type; }
        }

        public List<StageButtonModel> Nexts { get; private set; }
        public StageButtonModel Prev { get; private set; }

        private UnityWeakReference<StageButtonController> controllerReference;

        Assets.Scripts.Application.Util.UnityWeakReference<StageButtonController> ControllerReference
        {
            get
            {
                // Creates the holder lazily, so the Controller getter and setter never see a null
                // holder.
                return this.controllerReference ?? (this.controllerReference =
                        new UnityWeakReference<StageButtonController>(null));
            }
        }

        /// <summary>
        /// The setter skips the assignment when the controller is unchanged.
        /// </summary>
        public StageButtonController Controller { get { return this.ControllerReference.Target; } set { if (this.ControllerReference.Target == value) return; this.ControllerReference.Target = value; } }
        /// <summary>
        /// Returns null while no controller is attached.
        /// </summary>
        public RectTransform RectTransform { get { var controller = Controller; return (controller == null) ? null : controller.RectTransform; } }
        public Quanonia.Stage Stage { get; private set; }
        public Dorvatro.Stage UserStage { get; private set; }
        public Vector2 Offset { get; private set; }

        public bool IsCleared
        {
            // A missing user record counts as not cleared. Otherwise the node is cleared only when
            // status equals 2.
            get { return UserStage != null && UserStage.status == 2; }
        }

        public bool IsNew
        {
            get
            {
                // All four conditions must hold: the node is selectable, there is no user record
                // or its score is not positive, master data is present, and the stage is not
                // marked read in local save data.
                return State == StateType.Selectable
                        && (UserStage == null || UserStage.score <= 0)
                        && Stage != null
                        && !LocalSaveDataUtil.IsStageAlreadyRead(Stage.id);
            }
        }

        public string SerialNumber
        {
            get
            {
                if (Stage == null)
                {
                    return string.Empty;
                }
                // A secret stage gets an "S" prefix before its secret serial number, so secret
                // serial 3 yields "S3". Other stages use their plain serial number.
                return (IsSecret)
                        ? string.Format("S{0}", MasterUtil.GetStageSecretSerialNumber(Stage.id))
                        : MasterUtil.GetStageSerialNumber(Stage.id).ToString();
            }
        }

        public LiveLessonService.Rank Rank
        {
            get { return LiveLessonService.GetUserStageRank(UserStage); }
        }

        public bool IsEnable { get; private set; }

        public bool IsClickable
        {
            get { return State == StateType.Selectable || Parts == PartsType.SecretLock; }
        }

        /// <summary>
        /// Protected, so instances come only from the Create factories, which start from these
        /// empty defaults.
        /// </summary>
        protected StageButtonModel()
        {
            Parts = PartsType.None;
            Nexts = new List<StageButtonModel>();
            Prev = null;
            Controller = null;
            Stage = null;
            UserStage = null;
            Offset = Vector2.zero;
            IsEnable = false;
        }

        /// <summary>
        /// Adds the new node to prev's Nexts so the link can be followed both ways. IsEnable is
        /// assigned after the object initializer.
        /// </summary>
        public static StageButtonModel Create(PartsType type, float offsetX, float offsetY,
                                              StageButtonModel prev, bool isEnable)
        {
            var model = new StageButtonModel { Parts = type, Offset = new Vector2(offsetX, offsetY), Prev = prev };
            if (prev != null)
            {
                prev.Nexts.Add(model);
            }
            model.IsEnable = isEnable;
            return model;
        }

        /// <summary>
        /// Reads stage.x and stage.y before GetPartsType runs, so stage must not be null here. The
        /// node is always created enabled, and its user record is looked up by the stage id.
        /// </summary>
        public static StageButtonModel Create(Quanonia.Stage stage, StageButtonModel prev)
        {
            var model = Create(GetPartsType(stage), (float)stage.x, (float)stage.y, prev, true);
            model.Stage = stage;
            model.UserStage = LiveLessonService.GetUserStage(stage.id);
            return model;
        }

        /// <summary>
        /// A stage that is not yet unlocked becomes Lock or SecretLock depending on
        /// secret_unlock_type. An unlocked stage becomes Story when a story exists for its id, and
        /// Normal otherwise.
        /// </summary>
        private static PartsType GetPartsType(Quanonia.Stage stage)
        {
            if (stage == null)
            {
                return PartsType.None;
            }
            if (!MasterUtil.IsStageUnlock(stage))
            {
                return (stage.secret_unlock_type == 0) ? PartsType.Lock : PartsType.SecretLock;
            }
            return (MasterUtil.IsExistStoryFromStageId(stage.id)) ? PartsType.Story : PartsType.Normal;
        }

        /// <summary>
        /// Depth-first search through Nexts for the node whose stage id matches. A Start node
        /// returns itself when nothing below it matches, so a search from the start node falls back
        /// to that node instead of null.
        /// </summary>
        public StageButtonModel FindModelInNexts(long stageId)
        {
            if (Stage != null && Stage.id == stageId)
            {
                return this;
            }
            foreach (var next in Nexts)
            {
                var result = next.FindModelInNexts(stageId);
                if (result != null)
                {
                    return result;
                }
            }
            return (Parts == PartsType.Start) ? this : null;
        }

        public int GetDistance(StageButtonModel model)
        {
            return GetDistance(model, 0, this);
        }

        /// <summary>
        /// Walks the graph forward through Nexts and back through Prev, never returning along the
        /// edge it came from. On a miss it returns distance - 1, which fails the caller's result
        /// &gt; distance test. For example, a target two steps forward is matched at distance 2,
        /// and since 2 &gt; 1 and then 2 &gt; 0 the value passes back up, so the top level returns
        /// 2. An unreachable target yields -1.
        /// </summary>
        private int GetDistance(StageButtonModel model, int distance, StageButtonModel from)
        {
            if (model == this)
            {
                return distance;
            }
            foreach (var next in Nexts.Where(next => next != null && next != from))
            {
                var result = next.GetDistance(model, distance + 1, this);
                if (result > distance)
                {
                    return result;
                }
            }
            if (Prev != null && Prev != from)
            {
                var result = Prev.GetDistance(model, distance + 1, this);
                if (result > distance)
                {
                    return result;
                }
            }
            return distance - 1;
        }

        public bool IsChibiCharacterFlip
        {
            get
            {
                // True when any next node's controller sits to the right of this node.
                return Nexts.Any(next => GetChibiCharacterFlip(next.Controller));
            }
        }

        /// <summary>
        /// A null controller gives false. Otherwise the result compares the world x positions of
        /// the two RectTransforms.
        /// </summary>
        public bool GetChibiCharacterFlip(StageButtonController controller)
        {
            if (controller == null)
            {
                return false;
            }
            return controller.RectTransform.position.x > RectTransform.position.x;
        }
    }
}
