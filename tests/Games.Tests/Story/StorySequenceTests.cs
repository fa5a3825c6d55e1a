/*
 * Each test first builds a MenusWorld and only then a StoryJump, so the jump is disposed before
 * the world. StoryJump registers the stories' scenarios with the loader, boots Sequence again and
 * puts a jump, with its argument, on the first scene. Each load of the "adventure" scene records
 * the AdventureModel in the sequence argument and opens a StoryRoom on that scene. ReadToTheEnd
 * waits for a story's last line and hands the player back, after which each test checks which
 * sequence follows and what the server and master data now record.
 */
using System;
using System.Linq;
using System.Reflection;
using Assets.Scripts.Application;
using Assets.Scripts.Application.AsyncLoading;
using AdventureModel = Assets.Scripts.Application.Adventure.AdventureModel;
using Assets.Scripts.Application.Menu.Event.Args;
using Assets.Scripts.Application.Scene;
using Games.Tests.Menus2;
using Stubs;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityPlayer;
using Xunit;

namespace Games.Tests.Story
{
    // Stories as Sequence reaches them: a sequence that leads to a story goes through the adventure
    // sequence, whose scene (its objects placed as the scene file holds them) plays the story, and
    // back through them to where the player was going.
    public class StorySequenceTests
    {
        /// <summary>
        /// Sequence started again on the data loaded, a jump put on its first scene before it ends;
        /// the stories' sheets kept where the loader keeps what their bundles bring, and the story
        /// scene's objects placed as it loads.
        /// </summary>
        sealed class StoryJump : IDisposable
        {
            /// <summary>
            /// Null until the adventure scene first loads; ReadToTheEnd polls it.
            /// </summary>
            public AdventureTests.StoryRoom Room;
            /// <summary>
            /// The model handed to the adventure sequence, read when its scene loaded.
            /// </summary>
            public AdventureModel Played;

            /// <summary>
            /// The sequence is the jump's target, and setArg puts each test's jump argument onto
            /// the showing scene. Each id in stories gets a scenario the loader can find.
            /// </summary>
            public StoryJump(string sequence, Action<Base> setArg, params string[] stories)
            {
                foreach (var id in stories)
                {
                    // Each scenario's last line, "Read <id>.", is the text ReadToTheEnd waits for
                    // in the message window.
                    AssetReference.Instance.Add(AsyncLoadingManager.MakeKey(id, id),
                        AdventureTests.Story(id, new[] { "*" + id }, new[] { "", "", "", "", "", "", "", "", "Read " + id + "." }).Scenarios);
                }
                UnityEngine.Object.DestroyImmediate(Sequence.Instance.gameObject);
                // Requests still queued from the world's own loading are dropped before the boot
                // queues its own.
                AsyncLoadingManager.Instance.ClearAllRequest();
                // Boot starts the loader's queue anew: the running one stops, so that one loader works it.
                AsyncLoadingManager.Instance.StopAllCoroutines();
                Player.LoadFirstScene();
                // One frame is run so that the first scene exists before it is looked up.
                EngineLoop.RunFrame();
                // GetScene is not public, so it is reached by reflection.
                var showing = (Base)typeof(Sequence).GetMethod("GetScene", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Sequence.Instance, null);
                showing.SetState(Base.State.Jump, sequence);
                setArg(showing);
                // The handler is added before any further frame runs, so the adventure scene's
                // load is not missed; Dispose removes it.
                SceneManager.sceneLoaded += Place;
            }

            void Place(UnityEngine.SceneManagement.Scene scene, LoadSceneMode mode)
            {
                // Every load of "adventure" replaces Played and Room, so a second story read in
                // the same jump is seen through the new room.
                if (scene.name != "adventure") return;
                Played = Sequence.Instance.GetCurrentSequenceArg().Get<AdventureModel>();
                Room = new AdventureTests.StoryRoom();
            }

            public void ReadToTheEnd(string sequence, string story)
            {
                // The limit of 600 is passed to RunUntil; the wait fails if the story's last line
                // never shows in time.
                Assert.True(EngineLoop.RunUntil(() => Room != null && Room.Engine.MessageWindowManager.CurrentWindow?.Text == "Read " + story + ".", 600));
                // The sequence that played the story: "adventure", "eventadv" or
                // "tutorialprologue" in these tests.
                Assert.Equal(sequence, Player.CurrentSequence());
                // The player, kept out of the story's scene, is back for the way back.
                Room.Dispose();
                Room.Tap();
            }

            public void Dispose()
            {
                // Later tests' scene loads must not reach this jump.
                SceneManager.sceneLoaded -= Place;
                Room?.Dispose();
            }
        }

        [Fact]
        public void AnUnlockedStoryIsPlayedInTheStorySceneThenMarkedReadAndTheGameGoesBack()
        {
            // The master's group story, unlocked.
            const long StoryId = MasterData.GroupStoryId;
            // Status 1 on the server's record of the story.
            using (var world = new MenusWorld(s => s.Data.story.Add(new Dorvatro.Story { uid = s.Data.user.uid, story_id = StoryId, status = 1 })))
            using (var jump = new StoryJump("unlockstorybranch", scene => scene.SetJumpArg(UnlockStoryBranchArg.Create(null, MasterUtil.GetStory(StoryId), StoryLauncherArg.Create(StoryId))), StoryId.ToString()))
            {
                jump.ReadToTheEnd("adventure", StoryId.ToString());

                Assert.True(EngineLoop.RunUntil(() => Player.CurrentSequence() == "boot", 600));
                // Reading the story takes the server's record from status 1 to 2.
                Assert.True(EngineLoop.RunUntil(() => { lock (world.Server.State) return world.Server.State.Data.story.Single(s => s.story_id == StoryId).status == 2; }, 600));
                Assert.Equal(StoryId, jump.Played.StoryId);
                Assert.True(jump.Played.IsEnd);
            }
        }

        [Fact]
        public void AnEventsUnplayedPrologueIsPlayedBeforeTheEventsScreen()
        {
            // Both stories get target_id = id - 9100, so 1 for the prologue and 2 for the
            // epilogue.
            const long Feature = 7401, Prologue = 9101, Epilogue = 9102;
            using (new MenusWorld(s =>
            {
                s.Master.feature.Add(new Quanonia.Feature { id = Feature, type = (long)MasterUtil.FeatureType.Event01, title = "",
                    open_date = MenusWorld.Past, start_date = MenusWorld.Past, end_date = MenusWorld.Future, close_date = MenusWorld.Future });
                foreach (var id in new[] { Prologue, Epilogue })
                {
                    s.Master.story.Add(new Quanonia.Story { id = id, story_type = (long)MasterUtil.StoryType.Event, feature_id = Feature, target_id = id - 9100, media_type = 1, media_id = id, chapter = "", title = "" });
                }
                s.MasterVersion++;
            }))
            using (var jump = new StoryJump("event01", scene => scene.SetJumpArg(new EventArg(Feature)), Prologue.ToString()))
            {
                // Only the prologue's scenario is registered; the event screen follows it.
                jump.ReadToTheEnd("eventadv", Prologue.ToString());

                Assert.True(EngineLoop.RunUntil(() => Player.CurrentSequence() == "event01", 600));
                Assert.Equal(Prologue, jump.Played.StoryId);
                Assert.True(MasterUtil.IsPlayedStory(MasterUtil.GetStory(Prologue)));
                // The epilogue, not reached, stays unplayed.
                Assert.False(MasterUtil.IsPlayedStory(MasterUtil.GetStory(Epilogue)));
            }
        }

        [Fact]
        public void TheTutorialsPrologueIsPlayedAndMarkedDoneThenTheFirstTutorialStoryComes()
        {
            // A new player still in the tutorial, at its Download step.
            using (var world = new MenusWorld(s => s.Data = GameState.NewUser(GameState.UserInTutorial, (long)MasterUtil.TutorialTitle.Download)))
            using (var jump = new StoryJump("tutorialprologue", scene => { }, "9000001000", "9000000001"))
            {
                jump.ReadToTheEnd("tutorialprologue", "9000001000");

                // The second story plays in the room of a new adventure scene load.
                Assert.True(EngineLoop.RunUntil(() => jump.Room?.Engine.MessageWindowManager.CurrentWindow?.Text == "Read 9000000001.", 600));
                Assert.Equal("tutorialadv01", Player.CurrentSequence());
                // The server's tutorial step is now Prologue.
                lock (world.Server.State) Assert.Equal((long)MasterUtil.TutorialTitle.Prologue, world.Server.State.Data.user.tutorial);
            }
        }
    }
}
