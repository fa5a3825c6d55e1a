/*
 * Shows the help screen by running the shared HelpBase setup and then having the help scene
 * manager display the Help type.
 */
using System.Collections;

namespace Assets.Scripts.Application.Scene
{
	public class Help : HelpBase
	{
		public Help(State st = State.Next, string jump = null) : base(st, jump)
		{

		}

		public override IEnumerator Initialize(object arg)
		{
			yield return base.Initialize(arg);

			Assets.Scripts.Application.Menu.Help.HelpSceneManager.Instance.Show(MasterUtil.HelpType.Help);
		}
	}
}
