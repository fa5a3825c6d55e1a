/*
 * Plays the requested movie through the movie theater scene manager when its file has been
 * downloaded, and otherwise ends the scene at once.
 */
using System.Collections;
using Assets.Scripts.Application.Cri;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Menu.MovieTheater;
using Assets.Scripts.Application.ResourceFile;
using UnityEngine;

namespace Assets.Scripts.Application.Scene
{
	public class MovieTheater : Base<MovieTheaterArg>
	{
		public MovieTheater(State st = State.Next, string jump = null) : base(st, jump)
		{
			this.SetSceneName("movietheater");
		}

		public override IEnumerator Initialize(MovieTheaterArg arg)
		{
			// A null arg returns before base setup and without setting IsDone, so nothing here
			// finishes the scene.
			if (arg == null)
			{
				Debug.LogError("arg is null");
				yield break;
			}
            
			Singleton<Sound>.Instance.StopBgm(false);

			if (Singleton<Storage>.Instance.IsDownloaded(arg.filename))
			{
				yield return base.Initialize(arg);

				MovieTheaterSceneManager.Instance.StartScene(this);

				MovieTheaterSceneManager.Instance.Play(arg.filename);
			}
			else
			{
				Debug.LogErrorFormat("not downloaded:{0}",arg.filename);
				// Setting IsDone lets the scene end even though base setup and playback never ran.
				MovieTheaterSceneManager.Instance.IsDone = true;
			}
		}

		public override IEnumerator Destroy()
		{
			yield return MovieTheaterSceneManager.Instance.EndScene();

			yield return base.Destroy();
		}

		public override bool IsDone()
		{
			return MovieTheaterSceneManager.Instance.IsDone;
		}
	}
}
