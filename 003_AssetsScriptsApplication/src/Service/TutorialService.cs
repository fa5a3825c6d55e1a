/*
 * Reports tutorial progress to the server: a title is resolved to its master step number, and a
 * step is posted only when it is higher than the user's stored progress.
 */
using Assets.Scripts.Application.Menu.Common;
using Assets.Scripts.Application.UI;
using Assets.Scripts.Application.Web;
using Proto;
using Quanonia;
using Pcommon;
using System.Collections;

namespace Assets.Scripts.Application.Service
{
	public static class TutorialService
	{
		/// <summary>
		/// チュートリアルステップの到達リクエスト
		/// </summary>
		public static IEnumerator RequestDone(MasterUtil.TutorialTitle title)
		{
			Quanonia.Tutorial tutorial = MasterUtil.GetTutorialByTitle(title);
			yield return RequestDone(tutorial.step);
		}

		/// <summary>
		/// チュートリアルステップの到達リクエスト
		/// </summary>
		public static IEnumerator RequestDone(long step)
		{
			// An equal or lower step makes no request, so reaching a step already passed sends
			// nothing.
			if (UserService.StoredData.user.tutorial < step)
			{
				var client = new SimpleHttpClient<Proto.Nocontent>("tutorial/done");
				client.Parameters["step"] = step.ToString();
				yield return client.Post();	
			}
		}
	}
}
