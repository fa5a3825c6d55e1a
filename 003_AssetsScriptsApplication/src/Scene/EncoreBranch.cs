/*
 * Decides after a puzzle result whether to jump to the "encore" sequence for an event encore
 * puzzle. Branch reads the encore puid from the event result and looks up the matching stored
 * encore puzzle. If one is found and its streak differs from the puzzle kept in a static field, it
 * jumps with that puzzle as the argument and may switch a live-lesson model to start at the encore
 * briefing. Otherwise the kept puzzle is cleared.
 */
namespace Assets.Scripts.Application.Scene
{
    using System.Linq;
    using Assets.Scripts.Application.Cri;
    using Assets.Scripts.Application.DesignPattern;
    using Assets.Scripts.Application.Menu.Common;
    using Assets.Scripts.Application.Menu.Event.Model;
    using Assets.Scripts.Application.Menu.LiveLesson;
    using Assets.Scripts.Application.Service;
    using Menu.Home;
    using Dorvatro;
    using Tutorial;
    using UnityEngine;

    /// <summary>
    /// アンコールへ分岐をさせるブランチ
    /// </summary>
    public class EncoreBranch : BranchBase<object>
    {
        /// <summary>
        /// アンコール演出コントローラー
        /// </summary>
        protected Assets.Scripts.Application.EventEncore.EncoreAnimationController encoreAnimationController;

        /// <summary>
        /// アンコール対象パズル
        /// </summary>
        static EncorePuzzle encorePuzzle;

        /// <summary>
        /// Initializes a new instance of the <see cref="EncoreBranch" /> class.
        /// </summary>
        /// <param name="st">State.</param>
        /// <param name="jump">Jump.</param>
        public EncoreBranch(State st = State.Next, string jump = null)
                : base(st, jump)
        {
            // The branch only chooses the next state in Branch, so its scene name is set to
            // EmptyScene.
            this.SetSceneName(EmptyScene);
        }

        /// <summary>
        /// パズル結果から、イベントのアンコールパズルであれば、分岐を開始する
        /// </summary>
        /// <param name="arg">Argument.</param>
        protected override void Branch(object arg)
        {
            // With no event result there is nothing to check, so the state passed to the
            // constructor stays in effect.
            if (PuzzleService.PuzzleResult.event_result == null)
			{
				return;
			}
			string puid = PuzzleService.PuzzleResult.event_result.encore_puid;
			EncorePuzzle encore = PuzzleService.PuzzleResult.stored_data.encore_puzzle.FirstOrDefault (p => p.puid == puid);
			// encorePuzzle is static, so it is shared by every instance. The same streak twice in
			// a row does not jump again: kept streak 2 and found streak 2 clear the field, and a
			// third call with streak 2 then jumps because the field is null.
			if (encore != null && (encorePuzzle == null || encorePuzzle.streak != encore.streak)) {
				encorePuzzle = encore;
				this.SetState (State.Jump, "encore");
				this.SetJumpArg<EncorePuzzle> (encorePuzzle);
				this.SetLiveLessonStartModeEncore ();
			} else {
				encorePuzzle = null;
			}
        }

        /// <summary>
        /// Takes the LiveLessonSceneModel from the current sequence argument, or else from the
        /// previous one. It changes the start mode only when that mode is StageSelectPage and
        /// leaves any other mode as it is.
        /// </summary>
        private void SetLiveLessonStartModeEncore()
        {
            var liveLessonArg = this.GetCurrentSequenceArg().Get<LiveLessonSceneModel>(null);
            if (liveLessonArg == null)
            {
                var prevArg = this.SequenceComponent.GetPreviousSequenceArg();
                if (prevArg != null)
                {
                    liveLessonArg = prevArg.Get<LiveLessonSceneModel>(null);
                }
            }
            if (liveLessonArg == null)
            {
                return;
            }

            if (liveLessonArg.StartMode == LiveLessonSceneModel.Mode.StageSelectPage)
            {
                liveLessonArg.SetStartMode(LiveLessonSceneModel.Mode.EncoreStageBriefingTop);
            }
        }
    }
}
