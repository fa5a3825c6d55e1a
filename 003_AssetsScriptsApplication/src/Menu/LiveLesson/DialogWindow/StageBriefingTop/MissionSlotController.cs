/*
 * Builds the row of mission icons in a container by instantiating one prefab per mission or
 * sprite. Each Add creates an instance, looks up its MissionIconController and initializes it,
 * destroying the instance and returning null if any step fails. The two Set overloads first empty
 * the row through Clear and then add icons. They return null when there is no input at all, and a
 * list of only the icons that were created otherwise. The stage overload reads its missions from
 * the first puzzle of the stage's master data.
 */
using Quanonia;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.LiveLesson.DialogWindow.StageBriefingTop
{
    /// <summary>
    /// クエスト Slot Controller
    /// </summary>
	public class MissionSlotController : Assets.Scripts.Application.Menu.LiveLesson.Base.PrefabContainerBase
    {
        /// <summary>
        /// Prefab
        /// </summary>
		[SerializeField]
        GameObject prefab;

        /// <summary>
        /// コンテナ
        /// </summary>
		[SerializeField]
        RectTransform container;

        /// <summary>
        /// MissionIcon リソース
        /// </summary>
		[SerializeField]
        MissionIconResources iconResources;

        /// <summary>
        /// Prefab
        /// </summary>
        public GameObject Prefab
        {
            get
            {
                return prefab;
            }
        }

        /// <summary>
        /// コンテナ
        /// </summary>
        public RectTransform Container
        {
            get
            {
                return container;
            }
        }

        /// <summary>
        /// MissionIcon リソース
        /// </summary>
        public MissionIconResources IconResources
        {
            get
            {
                return iconResources;
            }
        }

        /// <summary>
        /// Prefab 配列
        /// </summary>
        protected override IEnumerable<GameObject> Prefabs
        {
            get
            {
                // The overridden Prefabs sequence holds exactly one element, the serialized prefab
                // that both Add overloads instantiate.
                yield return Prefab;
            }
        }

        /// <summary>
        /// 追加
        /// </summary>
        /// <param name="mission">Mission</param>
        /// <returns>MissionIconController</returns>
        public MissionIconController Add(Mission mission)
        {
            // Container and icon resources are checked here because Initialize needs the
            // resources. A missing mission also yields null before any instance is created.
            if (Container == null || IconResources == null || mission == null)
            {
                return null;
            }

            var obj = this.CreateInstance(this.prefab, this.container);
            if (obj == null)
            {
                return null;
            }

            var controller = obj.GetComponent<MissionIconController>();
            if (controller == null)
            {
                // An instance without a MissionIconController is destroyed at once, so no icon is
                // left in the container that no caller holds a controller for.
                this.DestroyInstance(obj);
                return null;
            }

            if (!controller.Initialize(mission, this.IconResources))
            {
                // A failed Initialize also destroys the instance, so every non-null return is a
                // fully initialized icon.
                this.DestroyInstance(obj);
                return null;
            }
            return controller;
        }

        /// <summary>
        /// 追加
        /// </summary>
        /// <param name="sprite">画像</param>
        /// <returns>MissionIconController</returns>
        public MissionIconController Add(Sprite sprite)
        {
            // This uses Unity's implicit bool on Object, which rejects both null and destroyed
            // sprites. Unlike the mission overload, it does not check Container or IconResources.
            if (!sprite)
            {
                return null;
            }

            var obj = this.CreateInstance(this.prefab, this.container);
            if (obj == null)
            {
                return null;
            }

            var controller = obj.GetComponent<MissionIconController>();
            if (controller == null)
            {
                this.DestroyInstance(obj);
                return null;
            }
            if (!controller.Initialize(sprite))
            {
                this.DestroyInstance(obj);
                return null;
            }
            return controller;
        }

        /// <summary>
        /// セット
        /// </summary>
        /// <param name="stageId">ステージID</param>
        /// <returns>MissionIconController 配列</returns>
        public List<MissionIconController> Set(long stageId)
        {
            // The row is cleared before the lookup, so a stage without puzzles ends with an empty
            // row and a null return.
            this.Clear();

            var puzzleList = MasterUtil.GetPuzzleListFromStageId(stageId);
            if (puzzleList == null || puzzleList.Count <= 0)
            {
                // Null means no puzzle data, while an empty list means every Add failed. The
                // caller treats both cases as "no missions".
                return null;
            }
            // Only the first puzzle's mission_list is shown. Missions whose Add returned null are
            // dropped, so for example five missions with one failure give four icons.
            return puzzleList[0].mission_list
                .Select(mission => Add(mission))
                .Where(icon => icon != null)
                .ToList();
        }

        /// <summary>
        /// セット
        /// </summary>
        /// <param name="icons">画像配列</param>
        /// <returns>MissionIconController 配列</returns>
        public List<MissionIconController> Set(List<Sprite> icons)
        {
            this.Clear();

            if (icons == null || !icons.Any())
            {
                return null;
            }
            // Where(x => x) uses Unity's Object-to-bool conversion, which filters out both null
            // and destroyed controllers.
            return icons.Select(icon => Add(icon))
				.Where(x => x)
				.ToList();
        }

        /// <summary>
        /// クリア
        /// </summary>
        public void Clear()
        {
            // The base Cleanup runs first, even when Container is missing.
            this.Cleanup();

            if (Container == null)
            {
                return;
            }
            // DetachChildren unparents every child of the container, so nothing from the previous
            // Set stays in the layout.
            this.Container.DetachChildren();
        }
	}
}
