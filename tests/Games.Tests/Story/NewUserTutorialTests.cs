using System.Linq;
using Assets.Scripts.Application;
using Assets.Scripts.Application.GameMain;
using Assets.Scripts.Application.GameMain.State;
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.Scene;
using Games.Tests.Puzzle;
using Stubs;
using UnityEngine;
using Xunit;
using Tutorial1 = Assets.Scripts.Application.GameMain.Tutorial.Tutorial1;
using Tutorial2 = Assets.Scripts.Application.GameMain.Tutorial.Tutorial2;

namespace Games.Tests.Story
{
    public class NewUserTutorialTests
    {
        [Fact]
        public void Puzzle01()
        {
            using (var world = new PuzzleWorld(s =>
            {
                s.Data = GameState.NewUser(GameState.UserInTutorial, (long)MasterUtil.TutorialTitle.Adv01);
                s.OtherUsers.Add(new Proto.ListUser { uid = 77, level = 9, name = "guest", comment = "", leader = new Dorvatro.Card { id = 9, uid = 77, card_id = MasterData.CardId, card_property_id = MasterData.CardPropertyId, level = 5 } });
            }))
            {
                var missing = new System.Collections.Generic.List<string>();
                UnityEngine.Application.logMessageReceived += (m, st, t) => { if (m.EndsWith("=not found")) missing.Add(m); };
                var manager = world.Build();
                TutorialManager.Reopen();
                var scene = new TutorialPuzzle01();
                Menus2.MenusWorld.Run(scene.InitializeWithArg(null));
                Assert.True(world.RunUntil(() => world.IsIn<Tutorial1.FirstExplainState>()), Why());
                string Why() => manager.RootState.GetStatePath() + "\n" + string.Join("\n----\n", world.Exceptions.Take(2));
                var grid = manager.DiscGridController;
                System.Func<int[][], CellController[]> cells = xy => xy.Select(c => grid.GetCellByIndex(c[0], c[1])).ToArray();
                void Talk<TNext>()
                {
                    for (int i = 0; i < 20 && !world.IsIn<TNext>(); i++)
                    {
                        manager.RootState.CallEvent("OnMouseDown");
                        world.RunUntil(() => world.IsIn<TNext>(), 30);
                    }
                    Assert.True(world.IsIn<TNext>(), Why());
                }
                Talk<Tutorial1.FirstHighlightState>();
                EngineLoop.RunFrames(60);
                world.Swipe(cells(new[] { new[] { 2, 5 }, new[] { 3, 5 }, new[] { 4, 5 }, new[] { 5, 5 }, new[] { 6, 5 } }));
                Assert.True(world.RunUntil(() => world.IsIn<Tutorial1.SecondExplainState>()), Why());
                Talk<Tutorial1.SecondHighlightState>();
                EngineLoop.RunFrames(60);
                world.Swipe(cells(new[] { new[] { 5, 5 }, new[] { 6, 6 }, new[] { 6, 5 }, new[] { 6, 4 }, new[] { 5, 3 }, new[] { 4, 2 }, new[] { 3, 1 } }));
                Assert.True(world.RunUntil(() => world.IsIn<Tutorial1.ThirdExplainState>()), Why());
                Talk<GameMainLevelBonusState>();
                Assert.True(world.RunUntil(() => scene.IsDone()), Why());
                Assert.True(world.RunUntil(() => { lock (Games.Tests.Core.CoreWorld.Server.State) return Games.Tests.Core.CoreWorld.Server.State.Data.user.tutorial == (long)MasterUtil.TutorialTitle.Puzzle01; }));
                Assert.True(missing.Count == 0, string.Join(",", missing.Distinct()));
                Assert.True(world.Exceptions.Count == 0, string.Join("\n----\n", world.Exceptions.Take(2)));
            }
        }

        [Fact]
        public void Puzzle02()
        {
            using (var world = new PuzzleWorld(s =>
            {
                s.Data = GameState.NewUser(GameState.UserInTutorial, (long)MasterUtil.TutorialTitle.LiveLesson01);
                s.OtherUsers.Add(new Proto.ListUser { uid = 77, level = 9, name = "guest", comment = "", leader = new Dorvatro.Card { id = 9, uid = 77, card_id = MasterData.CardId, card_property_id = MasterData.CardPropertyId, level = 5 } });
            }))
            {
                var manager = world.Prepare(MasterData.TutorialStageIds[1], guest: 77);
                string Why() => manager.RootState.GetStatePath() + "\n" + string.Join("\n----\n", world.Exceptions.Take(2));
                TutorialManager.Reopen();
                var scene = new TutorialPuzzle02();
                Menus2.MenusWorld.Run(scene.InitializeWithArg(null));
                Assert.True(world.RunUntil(() => world.IsIn<Tutorial2.ExplainState01>()), Why());
                var background = PuzzleWorld.Private<UnityEngine.UI.Button>(TutorialManager.Instance, "bgButton");
                var grid = manager.DiscGridController;
                System.Func<int[][], CellController[]> cells = xy => xy.Select(c => grid.GetCellByIndex(c[0], c[1])).ToArray();
                void Talk<TNext>(bool into = true)
                {
                    for (int i = 0; i < 30 && world.IsIn<TNext>() != into; i++)
                    {
                        world.RunUntil(() => background.enabled || world.IsIn<TNext>() == into, 600);
                        if (background.enabled) UnityEngine.EventSystems.ExecuteEvents.Execute(background.gameObject, new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current), UnityEngine.EventSystems.ExecuteEvents.pointerClickHandler);
                        world.RunUntil(() => !background.enabled || world.IsIn<TNext>() == into, 60);
                    }
                    Assert.True(world.IsIn<TNext>() == into, Why());
                }
                Talk<Tutorial2.FirstHighlightState>();
                EngineLoop.RunFrames(60);
                world.Swipe(cells(new[] { new[] { 2, 5 }, new[] { 3, 5 }, new[] { 4, 5 }, new[] { 5, 5 }, new[] { 6, 5 } }));
                Assert.True(world.RunUntil(() => world.IsIn<Tutorial2.ExplainState02>()), Why());
                Talk<Tutorial2.HighlightState02>();
                EngineLoop.RunFrames(60);
                world.Swipe(cells(new[] { new[] { 3, 6 }, new[] { 2, 6 }, new[] { 2, 5 } }));
                Assert.True(world.RunUntil(() => world.IsIn<Tutorial2.ExplainState03>()), Why());
                Talk<Tutorial2.HighlightState03>();
                EngineLoop.RunFrames(60);
                world.Swipe(cells(new[] { new[] { 5, 3 }, new[] { 4, 3 }, new[] { 3, 3 }, new[] { 3, 2 }, new[] { 3, 1 }, new[] { 4, 1 }, new[] { 5, 1 } }));
                Assert.True(world.RunUntil(() => world.IsIn<Tutorial2.ExplainState04>()), Why());
                Talk<Tutorial2.ExplainState04>(false);
                var seen = new System.Collections.Generic.List<string>();
                world.RunUntil(() => { var p = manager.RootState.GetStatePath(); if (seen.LastOrDefault() != p) seen.Add(p + "@" + Time.frameCount); return scene.IsDone(); });
                Assert.True(scene.IsDone(), string.Join("\n", seen));
                Assert.True(world.Exceptions.Count == 0, Why());
            }
        }
    }
}
