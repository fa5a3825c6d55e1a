using System;
using System.Collections;
using System.Threading;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Menu.Album;
using Assets.Scripts.Application.Menu.Event.Args;
using Assets.Scripts.Application.Menu.Event.Model;
using Assets.Scripts.Application.Menu.EventInfo;
using Assets.Scripts.Application.Menu.EventInfo.Args;
using Assets.Scripts.Application.Menu.Gacha.Args;
using Assets.Scripts.Application.Service;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.Event
{
	/// <summary>
	/// Drives an event's top screen (the sequences event01 to event03 through Scene.EventTop): loads
	/// the player's standing in the event and its logo, hands them to the screen's top controller,
	/// and moves on to the event's album, info pages or draw.
	/// </summary>
	public class EventSceneManager : ManagerBase
	{
		private static EventSceneManager instance;

		public static EventSceneManager Instance { get { return instance; } }

		/// <summary>
		/// The event's top controller (an IEventTopController); when unset, the first one under this
		/// manager.
		/// </summary>
		[SerializeField]
		private MonoBehaviour topController;

		private IEventTopController top;

		private MenuResourceManager.TextureResource logo;

		private void Awake()
		{
			instance = this;
		}

		private void OnDestroy()
		{
			instance = null;
		}

		public T GetSceneArg<T>()
		{
			return thisScene.GetSceneArg<T>();
		}

		/// <summary>
		/// Asks the server for the player's standing in the event of arg, then loads its logo, and
		/// hands both to observer. An unknown event or a failed request ends observer with an error.
		/// </summary>
		public IEnumerator Load(IObserver<EventTopData> observer, CancellationToken token, EventArg arg)
		{
			var master = MasterUtil.GetFeatureByFeatureId(arg.featureId);
			if (master == null)
			{
				observer.OnError(new ArgumentException("no event " + arg.featureId));
				yield break;
			}

			Pcommon.Error error = null;
			yield return FeatureService.RequestFeatureTop(arg.featureId, (first, e) =>
			{
				error = e;
				return true;
			});
			var feature = FeatureService.ResponseFeatureTop;
			if (error != null || feature == null)
			{
				observer.OnError(new InvalidOperationException(error != null ? error.detail : "no event top"));
				yield break;
			}

			logo = EventUtil.BannerTextureResource(master);
			yield return SingletonBehaviour<MenuResourceManager>.Instance.LoadRequestTextureResource(logo);
			if (token.IsCancellationRequested)
			{
				yield break;
			}

			observer.OnNext(new EventTopData { feature = feature, master = master, logo = logo.Texture, chapterId = arg.chapterId });
			observer.OnCompleted();
		}

		public void StartShow(EventTopData data)
		{
			top = (topController ?? (MonoBehaviour)GetComponentInChildren<IEventTopController>(true)) as IEventTopController;
			if (top == null)
			{
				Debug.LogError("no event top controller");
				return;
			}
			top.Initialize();
			top.Show(data);
		}

		public override IEnumerator EndScene()
		{
			if (top != null)
			{
				top.Dispose();
				top = null;
			}
			if (logo != null)
			{
				SingletonBehaviour<MenuResourceManager>.Instance.UnloadTexResource(logo);
				logo = null;
			}
			yield return base.EndScene();
		}

		/// <summary>
		/// To the album's stories of this event.
		/// </summary>
		public void ToEventAlbum(Proto.FeatureTop feature)
		{
			if (IsDone = SetNextScene("album"))
			{
				SetJumpArg(new AlbumSceneModel
				{
					isEnable = true,
					state = (int)AlbumSceneManager.State.EventStorySelectStory,
					dispFeatureID = feature.feature_id,
					isFromEventSecne = true,
				});
			}
		}

		/// <summary>
		/// To the event's rewards, ranking or how-to pages.
		/// </summary>
		public void ToEventInfo(Proto.FeatureTop feature, MenuType menu)
		{
			if (IsDone = SetNextScene("eventinfo"))
			{
				SetJumpArg(new EventInfoArg(feature, menu));
			}
		}

		/// <summary>
		/// To the draw that boosts the event.
		/// </summary>
		public void ToEventGacha(long gachaId)
		{
			if (IsDone = SetNextScene("gacha"))
			{
				SetJumpArg(new GachaTop(gachaId));
			}
		}
	}
}
