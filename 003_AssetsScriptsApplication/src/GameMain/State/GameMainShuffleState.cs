/*
 * Reshuffles the board until a selectable move exists, then returns to idle. In dungeon games,
 * failing after the shuffle_count limit raises "OnLevelFail" on the root state machine.
 */
using Assets.Scripts.Application.DesignPattern;
using System.Collections;
using UnityEngine;

namespace Assets.Scripts.Application.GameMain.State
{
	public class GameMainShuffleState : StateMachine
	{
	    int shuffleCount;

		protected override void OnStateEnter()
		{
			base.OnStateEnter();

            // Reset on entry so that the limit counts only the shuffles of this visit.
            shuffleCount = 0;

			GameMainManager.GetInstance().TextAnimationController.ShowShuffleText(() =>
			{
				StartCoroutine(ShuffleRoutine());
			});
		}

		IEnumerator ShuffleRoutine()
		{
		    // Counts this attempt before checking the limit. With the default limit of 10, the
		    // tenth shuffle that still leaves no move is the one that fails a dungeon.
		    shuffleCount++;

			// 盤面をシャッフル
			yield return StartCoroutine(GameMainManager.GetInstance().DiscGridController.ShuffleAllCell());

			int limit = MasterUtil.GetConstantValue("shuffle_count", 10);

			// シャッフル後に選択可能な手がなかったらさらに繰り返す
			if (!GameMainManager.GetInstance().DiscController.EnableSelect())
			{
				// The limit applies only to dungeon games. Any other game type keeps reshuffling
				// until a move appears.
				if (shuffleCount >= limit &&
					GameMainManager.GetInstance().GameType == GameType.DUNGEON)
				{
					GetRootStateMachine().CallEvent("OnLevelFail");
				}
				else
				{
					// Each retry starts a new coroutine instead of looping, and shuffleCount
					// carries over between attempts.
					StartCoroutine(ShuffleRoutine());
				}
			}
			else
			{
				// 再入力可能になったらidleへ
				ChangeState<GameMainIdleState>();
			}
		}
    }
}
