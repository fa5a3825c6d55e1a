/*
 * Builds the stage map from SceneModel's current chapter and stage list. It fills Models, Root,
 * UnlockModels, Latest and ChibiCharacterOriginPosition, which the rest of the partial class
 * reads. The steps run in a fixed order: layout, button models, controllers, then routes in a
 * second pass, then lock overlays, rank-up setup, the chibi character and scrolling. The
 * animations are only prepared here. StartUnlockAnimation and the rank-up run from the fade-in
 * callback at the end.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Assets.Scripts.Application.Menu.LiveLesson.StageSelectPage
{
    public partial class StageSelectPageController
    {
        /// <summary>
        /// Builds the chapter's map: a Start button (open when a previous chapter can be reached),
        /// one button per stage hung on the stage that unlocks it (unlock_stage_id, else Start), and
        /// a Goal after the last stage (open when the next chapter can be reached). Each button sits
        /// at its stage's x, y in the chapter's map layout. Stages unlocked since the map was last
        /// left play their unlock over their locked look, changed ranks play their rank-up, and the
        /// chibi character stands on the latest stage, which the map scrolls to.
        /// </summary>
        private void BuildStage()
        {
            var chapter = MasterUtil.GetChapter(SceneModel.CurrentChapter.Value.ChapterId);
            // If there is no chapter, or its template cannot be made, layout template 0 is used
            // instead. If even that fails, the map stays empty.
            var layout = MapLayoutContainer.CreateInstance(chapter != null ? (int)chapter.position_tmpl_id : 0, MapLayoutScroll.content)
                         ?? MapLayoutContainer.CreateInstance(0, MapLayoutScroll.content);
            if (layout == null)
            {
                return;
            }
            layout.Setup();
            // Parts are placed under position 0 of the layout, or under the layout itself when
            // that position is missing.
            var partsRoot = layout.GetPosition(0) ?? layout.RectTransform;

            // 構造を作る
            Models = new List<StageButtonModel>();
            // Start sits at 0,0 with no parent part. It is open only when a previous chapter
            // exists.
            Root = StageButtonModel.Create(StageButtonModel.PartsType.Start, 0f, 0f, null, SceneModel.PrevChapter != null);
            Models.Add(Root);
            var stageModels = new Dictionary<long, StageButtonModel>();
            foreach (var stage in SceneModel.CurrentStageList)
            {
                StageButtonModel prev;
                // A stage whose unlock_stage_id is not in the dictionary yet hangs on Root. That
                // happens when the id is 0 or names a stage later in the list, so list order
                // matters. For example, stage 12 unlocked by 11 hangs on 11 only if 11 comes
                // first.
                if (!stageModels.TryGetValue(stage.unlock_stage_id, out prev))
                {
                    prev = Root;
                }
                var model = StageButtonModel.Create(stage, prev);
                // Stages are keyed by id so that later stages can find them. A repeated id
                // replaces the earlier entry.
                stageModels[stage.id] = model;
                Models.Add(model);
            }
            // When the stage list is empty, last is Root, so the Goal is placed at Start's offset.
            var last = Models.Last();
            Models.Add(StageButtonModel.Create(StageButtonModel.PartsType.Goal, last.Offset.x, last.Offset.y, last, SceneModel.NextChapter != null));

            // 配置する
            var index = 0;
            // index counts only the controllers actually created, so Ready gets numbers without
            // gaps when CreateInstance returns null.
            foreach (var model in Models)
            {
                var controller = MapPartsContainer.CreateInstance(model.Parts, partsRoot);
                if (controller == null)
                {
                    continue;
                }
                controller.Initialize(SceneModel, model);
                controller.Ready(index++);
            }
            // Parts whose Controller stayed null get no route.
            foreach (var model in Models.Where(m => m.Controller != null))
            {
                model.Controller.UpdateRoute(RouteSpriteContainer);
            }

            // アンロック演出の準備
            var unlockStageIds = SceneModel.GetUnlockStageDiffList() ?? new List<long>();
            var isUnlockGoal = SceneModel.IsUnlockStageGoal();
            // Only parts that have a controller qualify: the stages in the unlock list, plus the
            // Goal when it is newly unlocked.
            UnlockModels = Models.Where(m => m.Controller != null
                                             && ((m.Stage != null && unlockStageIds.Contains(m.Stage.id))
                                                 || (isUnlockGoal && m.Parts == StageButtonModel.PartsType.Goal)))
                                 .ToList();
            foreach (var model in UnlockModels)
            {
                // A model with no lock part of its own uses the general Lock part.
                var lockParts = model.LockParts == StageButtonModel.PartsType.None ? StageButtonModel.PartsType.Lock : model.LockParts;
                var lockController = MapPartsContainer.CreateInstance(lockParts, partsRoot);
                if (lockController != null)
                {
                    lockController.InitializeLock(SceneModel, model, RouteSpriteContainer);
                    lockController.SetupAnimation(LockRouteAnimationParameter, LockPartsAnimationParameter);
                    model.Controller.LockButtonController = lockController;
                }
                // The unlock animation is set up even when no lock overlay could be made.
                model.Controller.SetupAnimation(UnlockRouteAnimationParameter, UnlockPartsAnimationParameter);
            }

            // ランクアップ演出の準備
            var rankUpStages = SceneModel.GetStageRankDiffList() ?? new List<Quanonia.Stage>();
            // Matching is by the stage object itself, not by its id.
            var rankUpControllers = Models.Where(m => m.Controller != null && m.Stage != null && rankUpStages.Contains(m.Stage))
                                          .Select(m => m.Controller)
                                          .ToList();
            rankUpControllers.ForEach(c => c.SetRankUpAnimation(RankUpAnimationParameter));

            // ちびキャラクタの配置
            Latest = GetLatest();
            if (Latest != null && Latest.Controller != null && ChibiCharacterRoot)
            {
                // Falls back to the button's own RectTransform when the part has no place for the
                // character.
                ChibiCharacterRoot.SetParent(Latest.Controller.ChibiCharacterPlace ?? Latest.RectTransform, false);
                ChibiCharacterRoot.anchoredPosition = Vector2.zero;
                // The origin is recorded before the jump shift below, so it is where the character
                // comes to rest.
                ChibiCharacterOriginPosition = ChibiCharacterRoot.anchoredPosition;
                // An x scale of -1 mirrors the character for stages marked to flip.
                ChibiCharacterRoot.localScale = new Vector3(Latest.IsChibiCharacterFlip ? -1f : 1f, 1f, 1f);
                ChibiCharacterRoot.gameObject.SetActive(true);
                // Newly unlocked, the character jumps in from the stage before.
                if (UnlockModels.Contains(Latest))
                {
                    ChibiCharacterRoot.anchoredPosition += Latest.Controller.GetChibiCharacterPlaceDistance();
                }
                if (ChibiCharacterEventTrigger)
                {
                    // Copied into a local so the click handler keeps this build's latest stage.
                    var latest = Latest;
                    AddEventTrigger(ChibiCharacterEventTrigger, EventTriggerType.PointerClick, _ =>
                    {
                        if (latest.Controller != null && latest.IsClickable)
                        {
                            latest.Controller.Button.onClick.Invoke();
                        }
                    });
                }
            }

            // Scrolling happens only for a stage, never for Start or Goal.
            if (Latest != null && Latest.Stage != null)
            {
                SetScrollPosition(Latest.Stage.id);
            }

            // フェードイン後に演出を開始
            FadeInContentsManager.Scan(MapLayoutScroll.content);
            // Both animations were only prepared above. Nothing plays until this callback runs.
            FadeInContentsManager.Startup(() =>
            {
                StartUnlockAnimation();
                rankUpControllers.ForEach(c => c.StartRankUpAnimation());
            });
        }
    }
}
