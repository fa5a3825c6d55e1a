using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Assets.Scripts.Application;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.GameMain;
using Assets.Scripts.Application.GameMain.State;
using Assets.Scripts.Application.GameMain.Tutorial;
using Assets.Scripts.Application.GameResult.State;
using Assets.Scripts.Application.Menu;
using Assets.Scripts.Application.Service;
using Stubs;
using UnityEngine;
using UnityEngine.UI;

namespace Games.Tests.Puzzle
{
    // One test's puzzle: the game started and signed in to the server stand-in (its master and user
    // data loaded through the game's services), and the play scene as its scene file and prefabs
    // would hold it: the state machine's sub-states in place, cells, renders and effects as
    // templates, the animations' clips with the events their art sends. Start enters the rule
    // state, which loads the stage's set and the unit's chibi character from the asset server's
    // bundles (blank placeholders here, but for the character's skeleton), then the disc state.
    // Exceptions the game logs are kept in Exceptions.
    sealed class PuzzleWorld : IDisposable
    {
        readonly Menus2.MenusWorld game;
        public readonly List<string> Exceptions = new List<string>();

        public readonly SceneBuilder Scene = new SceneBuilder()
            .Layout<GameMainState>(new[] { typeof(GameMainInitializeRuleState), typeof(GameMainIdleState), typeof(GameMainHandleCellState),
                typeof(GameMainRoundClearState), typeof(GameMainLevelBonusState), typeof(GameMainBonusSkillStageState),
                typeof(GameMainLevelFailState), typeof(GameMainSkillStageState), typeof(GameMainOpenAdventureState), typeof(GameMainLevelClearState),
                typeof(TutorialEnterState) }.Concat(typeof(TutorialEnterState).Assembly.GetTypes()
                    .Where(t => new[] { "Tutorial1", "Tutorial2", "Tutorial3" }.Any(n => t.Namespace == typeof(TutorialEnterState).Namespace + "." + n))).ToArray())
            .Layout<GameMainHandleCellState>(typeof(GameMainFindNextCellState), typeof(GameMainStartTapState))
            .Layout<GameMainSkillStageState>(typeof(GameMainSkillFadeInState), typeof(GameMainSkillDoneState))
            .Layout<GameMainBonusSkillStageState>(typeof(GameMainLevelBonusPopSkillState), typeof(GameMainBonusSkillDoneState))
            .Layout<StageCameraState>(typeof(StageCameraFixedState), typeof(StageCameraComboState))
            .Layout<AuroraVisionCameraState>(typeof(AuroraVisionCameraIdleState), typeof(AuroraVisionFixedCameraState), typeof(AuroraVisionCameraAnimationState), typeof(AuroraVisionNullState))
            .Beside<CameraFPSController, Camera>()
            .Beside<CellController, GridCellUpdator>()
            .Beside<TutorialCanvasController, Canvas>()
            .Beside<DiscController, Canvas>()
            .Length("comboCountSprite", 10)
            .Carrying<Text>("countObjectPrefab", true)
            .PrefabChild<SpriteRenderer>("chargeEffectPrefab")
            .Carrying<ParticleSystem>(name => name.StartsWith("colorEffects"))
            .Carrying<GridLayoutGroup>(name => name.StartsWith("gridPivot"))
            .Concrete((type, key, name) => type != typeof(GimmickRenderBase) ? null
                : name == "skillObject" ? typeof(SkillRender)
                : key == null ? typeof(DefaultRender)
                : Equals(key, CellController.CellType.Ameba) || Equals(key, CellController.CellType.SolidAmeba) ? typeof(AmebaRender)
                : Equals(key, CellController.CellType.CountDown) ? typeof(BombRender)
                : Equals(key, CellController.CellType.Skill) ? typeof(SkillRender)
                : Equals(key, CellController.CellType.Special) ? typeof(SpecialRender)
                : Equals(key, CellController.CellType.Trap) ? typeof(TrapRender)
                : typeof(LockRender));

        public GameMainManager Manager;

        public PuzzleWorld(Action<GameState> setUp = null)
        {
            // MasterUtil keeps the rows it has looked up by id for the process; each test's master
            // data is new.
            ((System.Collections.IDictionary)typeof(MasterUtil).GetField("cache", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null)).Clear();
            game = new Menus2.MenusWorld(setUp);
            Menus2.MenusWorld.Run(Assets.Scripts.Application.ResourceFile.Storage.Instance.RequestResourceList(true));
            UnityEngine.Application.logMessageReceived += OnLog;
            Core.CoreWorld.LoadCommonResources();
        }

        void OnLog(string message, string stackTrace, LogType type)
        {
            if (type == LogType.Exception)
            {
                Exceptions.Add(message + "\n" + stackTrace);
            }
        }

        /// <summary>Plays the stage of this id as the stage briefing hands it on, started as GameMain2 does.</summary>
        public GameMainManager Start(long stageId, bool auto = false, bool test = false, long guest = 0)
        {
            Prepare(stageId, auto, test, guest);
            Manager.RootState.ChangeSubState<GameMainInitializeRuleState>();
            return Manager;
        }

        /// <summary>The stage chosen and started on the server as the stage briefing does, and the play scene built.</summary>
        public GameMainManager Prepare(long stageId, bool auto = false, bool test = false, long guest = 0)
        {
            return Prepare(MasterUtil.GetStage(stageId), auto, test, PuzzleService.RequestPostStart(stageId.ToString(), UserService.User.active_unit, guest));
        }

        /// <summary>
        /// The user's encore puzzle chosen and started on the server as its stage briefing does (its
        /// stage named by the puzzle's id, in the event's chapter, with no guest), played by the
        /// automatic player unless auto is false, and the play scene built.
        /// </summary>
        public GameMainManager PrepareEncore(Dorvatro.EncorePuzzle encore, bool auto = true)
        {
            var stage = MasterUtil.ConvertEncoreStageToStage(MasterUtil.GetEncoreStage(encore.encore_stage_id));
            stage.chapter_id = encore.feature_id;
            stage.name = encore.puid;
            PuzzleService.PuzzleStart = null;
            return Prepare(stage, auto, false, EncoreService.RequestPostEncoreStart(encore.puid, encore.feature_id, UserService.User.uid, UserService.User.active_unit, 0));
        }

        GameMainManager Prepare(Quanonia.Stage stage, bool auto, bool test, System.Collections.IEnumerator start)
        {
            Singleton<GameManager>.Instance.GameStageInfo = new GameStageInfo
            {
                Stage = stage, PuzzleList = MasterUtil.GetPuzzleListFromStage(stage), IsAutoMode = auto, IsTestMode = test, TestLimitCount = 20,
            };
            Menus2.MenusWorld.Run(start);
            Build();
            Manager.gameObject.AddComponent<GhostRunner>();
            Manager.GameType = GameType.Default;
            return Manager;
        }

        /// <summary>The play scene alone, awake.</summary>
        public GameMainManager Build()
        {
            MenuResourceManager.InitializeThumbnail();
            Manager = Scene.Build<GameMainManager>();
            // The unit's icons drawn by a texture maker of one texture a card, as the scene sets it.
            Menus.ScreenParts.Set(Scene.Get<UnitUIManager>(), "texuteMakerTexNum", 5);
            var stageController = Scene.Get<StageController>();
            foreach (var command in Private<PostProcessorEventCommand[]>(Scene.Get<PostProcessEventRunner>(), "eventSetList"))
            {
                command.name = "profileset_0001";
            }
            // The continue dialog's mission icons each sit in a frame of their slot.
            var continueDialog = Scene.Get<ContinueDialogController>();
            foreach (var icon in Private<Image[]>(continueDialog, "targetIconImages"))
            {
                var frame = new GameObject("frame", typeof(RectTransform));
                frame.transform.SetParent(new GameObject("slot", typeof(RectTransform)).transform, false);
                frame.transform.parent.SetParent(continueDialog.transform, false);
                icon.transform.SetParent(frame.transform, false);
            }
            // What the tutorials find by name: the one root of the unit's and the guest's pictures,
            // the score's rank D and the teacher's character.
            var pictures = Private<RectTransform>(Scene.Get<UnitUIManager>(), "rawImageRoot");
            pictures.name = "RawImageRoot";
            typeof(GuestUIController).GetField("rawImageRoot", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(Scene.Get<GuestUIController>(), pictures);
            Private<RectTransform>(Scene.Get<ScoreUIController>(), "rankD").name = "RankD";
            new GameObject("Chara5").transform.SetParent(Manager.transform, false);
            // The tutorial overlay's arrow, drawn by an image of its own.
            new GameObject("arrow", typeof(RectTransform), typeof(Image)).transform.SetParent(Private<RectTransform>(Private<TutorialCanvasController>(Manager, "tutorialCanvasPrefab"), "arrowImage"), false);
            Clips(stageController, "Formation@start01", "Formation@idle01", "Formation@combo01", "Formation@combo02", "Formation@combo03");
            Clips(Scene.Get<ComboAnimationController>(), "Combo1", "Combo2");
            Clips(Scene.Get<SkillAnimationController>(), "Skill:0.5=PopChibiCharacter:1=OnEndAnimation");
            Clips(Scene.Get<TextAnimationController>(), "Evaluation1_Cool", "Evaluation2_Great", "Evaluation3_Excellent", "Evaluation4_Wonderful",
                "LessonStart:1=OnCompleteAnimation", "LessonStart_count:1=OnCompleteAnimation", "LessonStart_count_restart:1=OnCompleteAnimation",
                "Shuffle:1=OnCompleteAnimation", "LessonFailed:1=OnCompleteAnimation",
                "LessonClear:0.5=OnCompleteShowClear:0.6=StartBonusSequence:1.2=CheckHasPassiveBonus:1.6=ApplyPassiveBonus:2.1=InitializeScoreRank:3=OnCompleteAnimation");
            return Manager;
        }

        /// <summary>The result scene, its states side by side under the root state.</summary>
        public GameResultState BuildResult()
        {
            var states = typeof(GameResultStateBase).Assembly.GetTypes()
                .Where(t => t.Namespace == typeof(GameResultState).Namespace && t.IsSubclassOf(typeof(GameResultStateBase)) && t != typeof(GameResultState)).ToArray();
            return new SceneBuilder().Layout<GameResultState>(states).Build<GameResultState>();
        }

        public static T Private<T>(object owner, string field)
        {
            return (T)owner.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        // The clips of a behaviour's animation as its scene holds them, each "name:time=Event:..."
        // with the events its art sends at those times; a clip lasts its last event's time, or 1 s.
        static void Clips(Component owner, params string[] clips)
        {
            var animation = Private<Animation>(owner, "anim");
            foreach (var text in clips)
            {
                var parts = text.Split(':');
                var clip = new AnimationClip { name = parts[0], length = 1f };
                foreach (var e in parts.Skip(1).Select(p => p.Split('=')))
                {
                    float time = float.Parse(e[0], System.Globalization.CultureInfo.InvariantCulture);
                    clip.AddEvent(new AnimationEvent { time = time, functionName = e[1] });
                    clip.length = Math.Max(clip.length, time);
                }
                animation.AddClip(clip, parts[0]);
            }
        }

        public bool IsIn<T>()
        {
            return Manager.RootState.IsActiveState<T>();
        }

        /// <summary>Runs frames until done holds (false if the frames ran out).</summary>
        public bool RunUntil(Func<bool> done, int frames = 6000)
        {
            return EngineLoop.RunUntil(done, frames);
        }

        /// <summary>Drags a finger over the cells and lifts it, as GhostRunner replays a hint.</summary>
        public void Swipe(params CellController[] cells)
        {
            var input = Manager.InputWrapper;
            input.IsGhostMode = true;
            input.OverrideInput(TouchPhase.Began, cells[0].transform.position);
            Manager.RootState.CallEvent("OnMouseDown");
            foreach (var cell in cells.Skip(1))
            {
                input.OverrideInput(TouchPhase.Moved, cell.transform.position);
                Manager.RootState.CallEvent("OnMouseButton");
            }
            input.ReleaseInput();
            Manager.RootState.CallEvent("OnMouseUp");
        }

        public void Dispose()
        {
            UnityEngine.Application.logMessageReceived -= OnLog;
            game.Dispose();
        }
    }
}
