/*
 * Calls in a guest helper chosen earlier and passed as an OtherUser. The state posts the helper
 * use to the server and stores the helper's uid in the saved puzzle data. It then turns one random
 * default cell into a skill cell and returns to idle.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Application.Service;
using Dorvatro;
using UnityEngine;

namespace Assets.Scripts.Application.GameMain.State
{
	public class GameMainCallGuestState : StateMachine
	{
		protected override void OnStateEnter(object obj)
		{
			base.OnStateEnter(obj);
			OtherUser helper = obj as OtherUser;
			StartCoroutine(StartGuestCallRoutine(helper));
		}

		private IEnumerator StartGuestCallRoutine(OtherUser helper)
		{
			yield return PuzzleService.RequestPostUseHelper();
			UserService.StoredData.puzzle.helper_uid = helper.uid;
			List<CellController> list = GameMainManager.GetInstance().DiscController.cellList.Where((CellController arg) => arg.behaviourType == CellController.CellType.Default).ToList();
			// The integer Random.Range excludes its upper bound, so the index runs from 0 to
			// Count-1; at least one default cell must exist or the indexing throws.
			CellController target = list[UnityEngine.Random.Range(0, list.Count())];
			target.ChangeBehaviour(CellController.CellType.Skill, 0, 0, 0);
			ChangeState<GameMainIdleState>();
		}

		protected override void OnStateExit()
		{
			base.OnStateExit();
		}
	}
}
