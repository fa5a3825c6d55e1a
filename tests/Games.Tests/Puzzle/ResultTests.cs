using System.Linq;
using Assets.Scripts.Application.GameResult;
using Assets.Scripts.Application.Service;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Games.Tests.Puzzle
{
    // The result scene after a stage cleared, as the puzzle sequence enters it: the server's result
    // for the score posted, the exp and a level up shown, then the stage's rewards.
    public class ResultTests
    {
        [Fact]
        public void AClearedStageShowsItsScoreGivesExpWithALevelUpAndTheStageRewards()
        {
            using (var world = new PuzzleWorld(s =>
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
            }))
            {
                var manager = world.Start(PuzzleMaster.StageId, auto: true);
                Assert.True(world.RunUntil(() => manager.IsGameDone));

                var root = world.BuildResult();
                var scene = new Assets.Scripts.Application.Scene.GameResult();
                Menus2.MenusWorld.Run(scene.InitializeWithArg(null));
                // The player taps on through each state, on the level up's OK button and on the
                // reward dialog's background (each dialog a copy of the scene's).
                LevelUpDialogController levelUp = null;
                Assert.True(world.RunUntil(() =>
                {
                    var dialog = Object.FindObjectsOfType<LevelUpDialogController>().FirstOrDefault(d => d.name.EndsWith("(Clone)"));
                    if (dialog != null && levelUp == null) (levelUp = dialog).OnClickOK();
                    Object.FindObjectsOfType<ClearRewardDialogController>().FirstOrDefault(d => d.name.EndsWith("(Clone)"))?.OnClickBG();
                    root.CallEvent("OnMouseDown");
                    return scene.IsDone();
                }), root.GetStatePath());

                var score = PuzzleWorld.Private<Text>(Object.FindObjectOfType<ScoreGroupController>(), "score");
                Assert.True(PuzzleService.PuzzleResult.score >= 300);
                Assert.Equal(PuzzleService.PuzzleResult.score.ToString("#,0"), score.text);
                Assert.NotNull(levelUp);
                Assert.Equal(2, UserService.User.level);
                Assert.Equal(13, UserService.StoredData.item.Single(i => i.item_id == 1).quantity);
                Assert.Empty(world.Exceptions);
            }
        }
    }
}
