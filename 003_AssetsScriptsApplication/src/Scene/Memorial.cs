/*
 * Runs the memorial scene and builds the argument that lists the memorial photo's assets. The
 * scene starts the memorial scene manager after base setup and leaves completion and teardown to
 * that manager. MemorialPhotoArg turns a master-data photo id into resource ids for preloading.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets.Scripts.Application.AsyncLoading;
using Assets.Scripts.Application.Cri;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Menu.Memorial;
using Assets.Scripts.Application.ResourceFile;
using UnityEngine;

namespace Assets.Scripts.Application.Scene
{
	public class Memorial : Base<object>
	{
		public Memorial(State st = State.Next, string jump = null) : base(st, jump)
		{
			this.SetSceneName("memorial");
		}

		public override IEnumerator Initialize(object arg)
		{
			yield return base.Initialize(arg);

			Singleton<Sound>.Instance.Play(new Sound.PlayInfoBgm(1), false);

			MemorialSceneManager.Instance.StartScene(this);
		}

		public override IEnumerator Destroy()
		{
			// The manager's end routine is awaited before base teardown, so its cleanup runs
			// first.
			yield return MemorialSceneManager.Instance.EndScene();

			yield return base.Destroy();
		}

		public override bool IsDone()
		{
			return MemorialSceneManager.Instance.IsDone;
		}
	}

	public class MemorialPhotoArg : IStoryPreLoadContent
	{
		public readonly Quanonia.MemorialPhoto memorialPhoto;

		private MemorialPhotoArg(Quanonia.MemorialPhoto memorialPhoto)
		{
			this.memorialPhoto = memorialPhoto;
		}

		public static MemorialPhotoArg Create(long mediaId)
		{
			var data = Singleton<MasterCacher>.Instance.GetMaster<Quanonia.MemorialPhoto>()
			.FirstOrDefault(mp=>mp.id == mediaId);
			// A missing id is only logged, and the arg is still built with a null photo, which
			// PreLoadResources treats as nothing to load.
			if (data == null)
			{
				Debug.LogErrorFormat("Invalid media id for memorial photo {0}", mediaId);
			}

			return new MemorialPhotoArg(data);
		}

		public IEnumerable<string> PreLoadResources {
			get {
				if (this.memorialPhoto == null)
				{
					yield break;
				}

				List<long> texList = new List<long>
					{
						this.memorialPhoto.frame,
						this.memorialPhoto.character1, 
						this.memorialPhoto.character2,
					};

				foreach (var resourceid in texList)
				{
					// Zero marks an unused slot, so frame 12, character1 0 and character2 30 yield
					// "12" and "30".
					if (resourceid == 0)
					{
						continue;
					}
					yield return resourceid.ToString();	
				}
			}
		}

		public AsyncLoadingManager.Option PreLoadOption { get { return AsyncLoadingManager.Option.None; } }
	}
}
