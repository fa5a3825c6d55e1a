using System.Linq;
using System.Reflection;
using Assets.Scripts.Application;
using Assets.Scripts.Application.Scene;
using Games.Tests.Menus2;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityPlayer;
using Xunit;

namespace Games.Tests.Story
{
    // A story the player chose to read as it unlocked, as the unlock dialog sends the player on:
    // Sequence runs unlockstorybranch, which goes through albumstory to the adventure sequence, whose
    // scene (its objects placed as the scene file holds them) plays the story; back through them the
    // read is posted to the server and the sequence that showed the dialog comes again.
    public class StorySequenceTests
    {
        const long StoryId = 9001;

        [Fact]
        public void AnUnlockedStoryIsPlayedInTheStorySceneThenMarkedReadAndTheGameGoesBack()
        {
            var story = new Quanonia.Story { id = StoryId, story_type = 1, media_type = 1, media_id = 1004, chapter = "", title = "" };
            using (var world = new MenusWorld(s =>
            {
                s.Master.story.Add(story);
                s.MasterVersion++;
                s.Data.story.Add(new Dorvatro.Story { uid = s.Data.user.uid, story_id = StoryId, status = 1 });
            }))
            {
                // Sequence started again, on the data loaded: the dialog's jump is put on its first
                // scene, before it ends.
                Object.DestroyImmediate(Sequence.Instance.gameObject);
                Assets.Scripts.Application.AsyncLoading.AsyncLoadingManager.Instance.ClearAllRequest();
                Player.LoadFirstScene();
                EngineLoop.RunFrame();
                var launch = StoryLauncherArg.Create(StoryId);
                launch.AdventureModel.Scenarios = AdventureTests.Story("1004",
                    new[] { "*1004" },
                    new[] { "", "", "", "", "", "", "", "", "Read me." }).Scenarios;
                var showing = (Base)typeof(Sequence).GetMethod("GetScene", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Sequence.Instance, null);
                showing.SetState(Base.State.Jump, "unlockstorybranch");
                showing.SetJumpArg(UnlockStoryBranchArg.Create(null, story, launch));
                AdventureTests.StoryRoom room = null;
                System.Action<UnityEngine.SceneManagement.Scene, LoadSceneMode> place = (scene, mode) =>
                {
                    if (scene.name == "adventure") room = new AdventureTests.StoryRoom();
                };
                SceneManager.sceneLoaded += place;
                try
                {
                    Assert.True(EngineLoop.RunUntil(() => room != null && room.Engine.MessageWindowManager.CurrentWindow?.Text == "Read me.", 600));
                    Assert.Equal("adventure", Player.CurrentSequence());
                    // The player, kept out of the story's scene, is back for the way back.
                    room.Dispose();
                    room.Tap();
                    Assert.True(EngineLoop.RunUntil(() => Player.CurrentSequence() == "boot", 600));
                    Assert.True(EngineLoop.RunUntil(() => { lock (world.Server.State) return world.Server.State.Data.story.Single(s => s.story_id == StoryId).status == 2; }, 600));
                }
                finally
                {
                    SceneManager.sceneLoaded -= place;
                    room?.Dispose();
                }
                Assert.True(launch.AdventureModel.IsEnd);
            }
        }
    }
}
