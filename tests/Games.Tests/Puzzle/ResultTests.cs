using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Application;
using Assets.Scripts.Application.GameResult;
using Assets.Scripts.Application.Service;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Games.Tests.Puzzle
{
    // The result scene after a stage cleared, as the puzzle sequence enters it: the server's result
    // for the score posted, the exp and a level up shown, then the stage's rewards; and after an
    // encore started and cleared, as the encore puzzle sequence enters it.
    public class ResultTests
    {
        /// <summary>The states each result goes through, as the frames see them, from its top to its guest.</summary>
        static readonly string[] ToTheGuest =
        {
            "GameResultInitializeTopState", "GameResultInitializePlayerLevelState", "GameResultInitializeUnitCardState", "GameResultUpdateExpState",
            "GameResultCompleteShowExpState", "GameResultShowClearRewardState", "GameResultShowIntimacyState", "GameResultShowRewardListState", "GameResultShowGuestState",
        };

        /// <summary>A stage of 150 exp and 10 card exp, with 3 tickets for each clear and 10 for the first.</summary>
        static void Stage(Stubs.GameState s)
        {
            PuzzleMaster.Add(s, missionValue: 300);
            var stage = s.Master.stage.Single(x => x.id == PuzzleMaster.StageId);
            stage.exp = 150;
            stage.card_exp = 10;
            stage.clear_reward_id = 501;
            stage.firstclear_reward_id = 502;
            s.Master.reward.Add(new Quanonia.Reward { id = 501, type = 1, reward_id = 1, quantity = 3 });
            s.Master.reward.Add(new Quanonia.Reward { id = 502, type = 1, reward_id = 1, quantity = 10 });
            s.Master.item.Add(new Quanonia.Item { id = 1, name = "ticket" });
        }

        /// <summary>
        /// Plays the stage to its clear, then the result scene as the puzzle sequence enters it, the
        /// player tapping on through each state, on the level up's OK button and on the reward
        /// dialog's background (each dialog a copy of the scene's); gives the states entered.
        /// </summary>
        static List<string> PlayToTheResultsEnd(PuzzleWorld world, out LevelUpDialogController levelUp)
        {
            var manager = world.Start(PuzzleMaster.StageId, auto: true);
            Assert.True(world.RunUntil(() => manager.IsGameDone));
            return ToTheResultsEnd(world, new Assets.Scripts.Application.Scene.GameResult(), out levelUp);
        }

        static List<string> ToTheResultsEnd(PuzzleWorld world, Assets.Scripts.Application.Scene.GameResult scene, out LevelUpDialogController levelUp)
        {
            var root = world.BuildResult();
            Menus2.MenusWorld.Run(scene.InitializeWithArg(null));
            var states = new List<string>();
            LevelUpDialogController shown = null;
            Assert.True(world.RunUntil(() =>
            {
                var state = root.GetActiveState().GetType().Name;
                if (states.LastOrDefault() != state) states.Add(state);
                var dialog = Object.FindObjectsOfType<LevelUpDialogController>().FirstOrDefault(d => d.name.EndsWith("(Clone)"));
                if (dialog != null && shown == null) (shown = dialog).OnClickOK();
                Object.FindObjectsOfType<ClearRewardDialogController>().FirstOrDefault(d => d.name.EndsWith("(Clone)"))?.OnClickBG();
                root.CallEvent("OnMouseDown");
                return scene.IsDone();
            }), root.GetStatePath());
            levelUp = shown;
            return states;
        }

        [Fact]
        public void AClearedStageShowsItsScoreGivesExpWithALevelUpAndTheStageRewards()
        {
            using (var world = new PuzzleWorld(Stage))
            {
                var states = PlayToTheResultsEnd(world, out var levelUp);

                var score = PuzzleWorld.Private<Text>(Object.FindObjectOfType<ScoreGroupController>(), "score");
                Assert.True(PuzzleService.PuzzleResult.score >= 300);
                Assert.Equal(PuzzleService.PuzzleResult.score.ToString("#,0"), score.text);
                Assert.NotNull(levelUp);
                Assert.Equal(2, UserService.User.level);
                Assert.Equal(13, UserService.StoredData.item.Single(i => i.item_id == 1).quantity);
                // Under the stage's C score and at its D (none given, 0): rank D on the live lesson's scale.
                Assert.Equal(LiveLessonService.Rank.D, LiveLessonService.GetUserStageRank(PuzzleMaster.StageId));
                Assert.Equal(ToTheGuest.Concat(new[] { "GameResultShowInitialClearRewardState" }), states);
                Assert.Empty(world.Exceptions);
            }
        }

        [Fact]
        public void AStageClearedBeforeAndRetriedGivesNoFirstClearRewardAndTooLittleExpNoLevelUp()
        {
            using (var world = new PuzzleWorld(s =>
            {
                Stage(s);
                s.Master.stage.Single(x => x.id == PuzzleMaster.StageId).exp = 50;
                s.Data.stage.Add(new Dorvatro.Stage { uid = s.Data.user.uid, stage_id = PuzzleMaster.StageId, status = 2 });
            }))
            {
                // Played again as a retry, which the result leaves.
                Assert.Equal("retrypuzzle", GameManager.Instance.CreateRetryPuzzle(PuzzleMaster.StageId));
                var states = PlayToTheResultsEnd(world, out var levelUp);

                Assert.False(GameManager.Instance.IsRetryPuzzle);
                Assert.Null(levelUp);
                Assert.Equal(1, UserService.User.level);
                Assert.Equal(3, UserService.StoredData.item.Single(i => i.item_id == 1).quantity);
                Assert.Equal(ToTheGuest, states);
                Assert.Empty(world.Exceptions);
            }
        }

        [Fact]
        public void AnEncoreStartedAndClearedThroughItsSceneGoesToItsResultWithItsExpAndRewards()
        {
            using (var world = new PuzzleWorld(s =>
            {
                Stage(s);
                var encore = PuzzleMaster.AddEncore(s);
                (encore.exp, encore.card_exp, encore.clear_reward_id, encore.firstclear_reward_id) = (150, 10, 501, 502);
            }))
            {
                var manager = world.PrepareEncore(UserService.StoredData.encore_puzzle.Single());
                Menus2.MenusWorld.Run(new Assets.Scripts.Application.Scene.EncoreGameMain().InitializeWithArg(null));
                Assert.True(world.RunUntil(() => manager.IsGameDone));

                var states = ToTheResultsEnd(world, new Assets.Scripts.Application.Scene.EncoreGameResult(), out var levelUp);

                var encore = UserService.StoredData.encore_puzzle.Single();
                Assert.Equal((3L, PuzzleService.PuzzleResult.score), (encore.status, encore.score));
                Assert.Equal(PuzzleService.PuzzleResult.score, UserService.StoredData.encore.Single().score);
                Assert.NotNull(levelUp);
                Assert.Equal(13, UserService.StoredData.item.Single(i => i.item_id == 1).quantity);
                Assert.Equal(LiveLessonService.Rank.D, (LiveLessonService.Rank)UserService.StoredData.encore.Single().rank);
                Assert.Equal(ToTheGuest, states);
                Assert.Empty(world.Exceptions);
            }
        }
    }
}
