/*
 * Holds the state for playing one adventure scenario: its scenario id, the story and choice master
 * rows behind it, the owning user card, and the choice the player makes. The static factories
 * create the model, then attach the story, then set the user card. That order matters because the
 * user card setter reads the saved choice for the current story. Preloading builds a short list of
 * asset bundles that still need downloading and requests them. It then shows a download indicator
 * until they finish and signals completion through a callback or a UniRx observable.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Dorvatro;
using Quanonia;
using UniRx;

namespace Assets.Scripts.Application.Adventure
{
	public class AdventureModel : Scene.IStoryPreLoadContent
	{
		/// <summary>
		/// Backing value for UserCardId; 0 means the model is not tied to a user card, which
		/// IsCurrentChoiced checks for.
		/// </summary>
		private long _userCardId;

		/// <summary>
		/// Holds the saved choice loaded when the user card is set, or the first nonzero choice
		/// made during play; 0 means no choice yet.
		/// </summary>
		private int _choicedIndex;

		private bool isAlbumMode;

		/// <summary>
		/// Number of resources beyond the scenario bundle itself that GetPreLoadList keeps.
		/// </summary>
		private const int PreLoadResourceCount = 3;

		/// <summary>
		/// Protected, so outside code goes through the static factories. Assigning UserCardId runs
		/// its setter, which here asks the story service for the choice with user card 0 and
		/// StoryId 0, because MasterStory has just been set to null.
		/// </summary>
		protected AdventureModel()
		{
			ScenarioId = string.Empty;
			Scenarios = null;
			MasterStage = null;
			MasterStory = null;
			UserCardId = 0;
			MasterScenarioChoices = null;
			IsRequestedStoryRead = false;
			CurrentChoicedIndex = 0;
			IsPlayedChoiceEffect = false;
			IsEnd = false;
			IsAbort = false;
		}

		public string ScenarioId { get; private set; }
		public Utage.AdvImportScenarios Scenarios { get; set; }
		/// <summary>
		/// Both the asset bundle name and the file name are the scenario id itself.
		/// </summary>
		public string AssetBundleName { get { return AssetBundleFileName; } }
		public string AssetBundleFileName { get { return ScenarioId; } }

		public long StageId { get { return MasterStage == null ? 0 : MasterStage.id; } }
		public bool IsStageBefore { get; private set; }
		public bool IsStageReaded { get { return MasterStage == null ? false : Service.LiveLessonService.IsStageAdventureReaded(StageId, IsStageBefore); } }

		public long StoryId { get { return MasterStory == null ? 0 : MasterStory.id; } }
		public MasterUtil.StoryType Story { get { return MasterStory == null ? MasterUtil.StoryType.Other : (MasterUtil.StoryType)MasterStory.story_type; } }
		/// <summary>
		/// True only when a story, a user card and a choice made during this play outside album
		/// mode are all present.
		/// </summary>
		public bool IsCurrentChoiced { get { return 0 != StoryId && 0 != UserCardId && 0 != CurrentChoicedIndex; } }
		public bool IsNameRankUp { get { return MasterStory != null && MasterStory.name_rank > NameRank; } }
		/// <summary>
		/// False with no story or once the request is flagged as sent; otherwise a read request is
		/// needed if a choice was made, the name rank would rise, or the story service allows a
		/// read post for this story and card.
		/// </summary>
		public bool IsNeedRequestStoryRead { get { return StoryId == 0 ? false : !IsRequestedStoryRead && (IsCurrentChoiced || IsNameRankUp || Service.StoryService.IsStoryCanPostRead(StoryId,UserCardId)); } }
		public bool IsRequestedStoryRead { get; set; }

		public long CardId { get { return Story != MasterUtil.StoryType.Card ? 0 : MasterStory.target_id; } }

		/// <summary>
		/// Setting the card reloads _choicedIndex from the saved choice for the current StoryId, so
		/// MasterStory must already be attached, as the factories ensure.
		/// </summary>
		public long UserCardId { get { return _userCardId; } private set { _userCardId = value; _choicedIndex = ScenarioChoicedId; } }
		public int ScenarioChoicedId { get { return (int)Service.StoryService.GetCardStoryChoicedId(UserCardId, StoryId); } }
		public bool IsScenarioChoicesOpened(int index) { return Service.StoryService.IsCardStoryChoiceOpened(StoryId, index); }

		/// <summary>
		/// Only the first nonzero value sticks, and a saved choice loaded with the user card also
		/// blocks later sets. In album mode the choice is stored but CurrentChoicedIndex is left
		/// alone, so IsCurrentChoiced stays false.
		/// </summary>
		public int ChoicedIndex { get { return _choicedIndex; } set { if(0 != _choicedIndex) { return; } _choicedIndex = value; if(IsAlbumMode) { return; } CurrentChoicedIndex = _choicedIndex; } }
		public int CurrentChoicedIndex { get; private set; }
		public bool IsPlayedChoiceEffect { get; set; }

		public enum ChoiceType
		{
			Kirameki = 1,
			Tokimeki = 2,
		}

		/// <summary>
		/// Maps choice slots 1 to 3 onto the type columns of the choice master row; any other
		/// index, or a missing row (which also logs an error), gives Kirameki.
		/// </summary>
		public ChoiceType GetScenarioChoiceType(int index)
		{
			if(null == MasterScenarioChoices)
			{
				UnityEngine.Debug.LogErrorFormat("ScenarioChoices master is not found: {0}", ScenarioId);
				return ChoiceType.Kirameki;
			}

			switch(index)
			{
				case 1: { return (ChoiceType)MasterScenarioChoices.type_no1; }
				case 2: { return (ChoiceType)MasterScenarioChoices.type_no2; }
				case 3: { return (ChoiceType)MasterScenarioChoices.type_no3; }
			}
			return ChoiceType.Kirameki;
		}
		/// <summary>
		/// Same slot mapping as GetScenarioChoiceType but for the value columns, returning 0 for
		/// other indexes or a missing row.
		/// </summary>
		public long GetScenarioChoiceValue(int index)
		{
			if(null == MasterScenarioChoices)
			{
				UnityEngine.Debug.LogErrorFormat("ScenarioChoices master is not found: {0}", ScenarioId);
				return 0;
			}

			switch(index)
			{
				case 1: { return MasterScenarioChoices.value_no1; }
				case 2: { return MasterScenarioChoices.value_no2; }
				case 3: { return MasterScenarioChoices.value_no3; }
			}
			return 0;
		}

		public bool IsAlbumMode
		{
			get
			{
				return isAlbumMode;
			}
			set
			{
				isAlbumMode = value;
			}
		}

		public Quanonia.Stage MasterStage { get; private set; }
		private Quanonia.Story _masterStory;
		/// <summary>
		/// Setting the story also reloads its choice master row, or clears it for null, so the two
		/// always describe the same story.
		/// </summary>
		public Quanonia.Story MasterStory { get { return _masterStory; } set { _masterStory = value; if(null != _masterStory) { MasterScenarioChoices = MasterUtil.GetScenarioChoicesFromStoryId(_masterStory.id); } else { MasterScenarioChoices = null; } } }
		public ScenarioChoices MasterScenarioChoices { get; private set; }

		/// <summary>
		/// Numeric form of ScenarioId; 0 when it is empty or not a valid long.
		/// </summary>
		public long ScenarioIdLong
		{
			get
			{
				if(string.IsNullOrEmpty(ScenarioId))
				{
					return 0;
				}

				long value;
				if(false == long.TryParse(ScenarioId, out value))
				{
					return 0;
				}

				return value;
			}
		}
		/// <summary>
		/// When no story is attached, falls back to the first story whose media id is this scenario
		/// id; empty when neither exists.
		/// </summary>
		public string StoryChapter
		{
			get
			{
				Quanonia.Story story = MasterStory;
				if(null == story)
				{
					story = MasterUtil.GetStoryListFromMediaId(MasterUtil.StoryMediaType.Story, ScenarioIdLong).FirstOrDefault();
				}
				if(null == story)
				{
					return string.Empty;
				}
				return story.chapter;
			}
		}
		public string StoryTitle
		{
			get
			{
				Quanonia.Story story = MasterStory;
				if(null == story)
				{
					story = MasterUtil.GetStoryListFromMediaId(MasterUtil.StoryMediaType.Story, ScenarioIdLong).FirstOrDefault();
				}
				if(null == story)
				{
					return string.Empty;
				}
				return story.title;
			}
		}

		//ストーリーの第何章がわかる
		public long ChapterIndex
		{
			get
			{
				// Scenario id 1234567 gives 1234567 / 1000 = 1234, then 1234 % 1000 = 234.
				return ((ScenarioIdLong) / 1000) % 1000;
			}
		}

		//ストーリーの第何話がわかる
		public long EpisodeIndex
		{
			get
			{
				// Scenario id 1234567 gives 1234567 / 10 = 123456, then 123456 % 100 = 56.
				return ((ScenarioIdLong) / 10) % 100;
			}
		}

		/// <summary>
		/// Name rank of the member the story targets; 0 without a story or when the user has no
		/// such member.
		/// </summary>
		public int NameRank { get { if(null == MasterStory) { return 0; } Dorvatro.Member member = Service.UserService.GetMember(MasterStory.target_id); return null == member ? 0 : (int)member.name_rank; } }
		/// <summary>
		/// True once the user's tutorial progress has reached the profile tutorial step.
		/// </summary>
		public bool IsTutorialAfterProfile { get { Quanonia.Tutorial profile = MasterUtil.GetTutorialByTitle(MasterUtil.TutorialTitle.Profile); return profile.step <= Service.UserService.User.tutorial; } }
		public bool IsEnd { get; set; }
		public bool IsAbort { get; set; }

		/// <summary>
		/// Returns null for a null or empty id; the new model has no story, stage or user card.
		/// </summary>
		public static AdventureModel CreateFromScenarioId(string scenarioId)
		{
			if(string.IsNullOrEmpty(scenarioId))
			{
				return null;
			}

			var model = new AdventureModel()
			{
				ScenarioId = scenarioId,
			};
			return model;
		}

		/// <summary>
		/// Any long, 0 included, becomes a nonempty string, so this overload never returns null.
		/// </summary>
		public static AdventureModel CreateFromScenarioId(long scenarioId)
		{
			return CreateFromScenarioId(scenarioId.ToString());
		}

		/// <summary>
		/// Only stories of the Story media type produce a model; the media id becomes the scenario
		/// id and the story is attached afterwards.
		/// </summary>
		public static AdventureModel CreateFromStory(Quanonia.Story story)
		{
			if(null == story)
			{
				return null;
			}

			if(story.media_type != (long)MasterUtil.StoryMediaType.Story)
			{
				return null;
			}

			var model = CreateFromScenarioId(story.media_id);
			if(null == model)
			{
				return null;
			}

			model.MasterStory = story;

			return model;
		}

		public static AdventureModel CreateFromStoryId(long storyId)
		{
			return CreateFromStory(MasterUtil.GetStory(storyId));
		}

		/// <summary>
		/// Stories that yield no model are dropped, and each remaining model records whether it
		/// plays before or after the stage.
		/// </summary>
		public static List<AdventureModel> CreateFromStageId(long stageId, bool isBefore)
		{
			return MasterUtil.GetStoryListFromStageId(stageId, isBefore)
				.Select(CreateFromStory)
				.Where(model => null != model)
				.Select(model => { model.IsStageBefore = isBefore; return model; })
				.ToList();
		}

		public static List<AdventureModel> CreateFromStageId(long stageId)
		{
			// Union compares these separately created instances by reference, so every model is
			// kept, with the before-stage ones first.
			return CreateFromStageId(stageId, true).Union(CreateFromStageId(stageId, false)).ToList();
		}

		public static List<AdventureModel> CreateFromCardId(long cardId)
		{
			return MasterUtil.GetStoryListFromCardId(cardId)
				.Select(CreateFromStory)
				.Where(model => null != model)
				.ToList();
		}

		/// <summary>
		/// Searches only this card's stories, so a story id belonging to another card gives null.
		/// </summary>
		public static AdventureModel CreateFromCardId(long cardId, long storyId)
		{
			Quanonia.Story story = MasterUtil.GetStoryListFromCardId(cardId).FirstOrDefault(s => s.id == storyId);
			if(null == story)
			{
				return null;
			}

			return CreateFromStory(story);
		}

		/// <summary>
		/// Returns null, not an empty list, when the user's stored cards lack this id; each model
		/// gets the user card only after its story is attached.
		/// </summary>
		public static List<AdventureModel> CreateFromUserCardId(long userCardId)
		{
			Dorvatro.Card card = Service.UserService.StoredData.card.FirstOrDefault(c => c.id == userCardId);
			if(null == card)
			{
				return null;
			}

			return CreateFromCardId(card.card_id)
				.Select(model => { model.UserCardId = userCardId; return model; })
				.ToList();
		}

		public static AdventureModel CreateFromUserCardId(long userCardId, long storyId)
		{
			Dorvatro.Card card = Service.UserService.StoredData.card.FirstOrDefault(c => c.id == userCardId);
			if (null == card)
			{
				return null;
			}

			var model = CreateFromCardId(card.card_id, storyId);
			if(null == model)
			{
				return null;
			}

			model.UserCardId = userCardId;

			return model;
		}

		/// <summary>
		/// Yields the bundles that GetPreLoadList still needs downloaded, and nothing for an empty
		/// scenario id.
		/// </summary>
		public IEnumerable<string> PreLoadResources
		{
			get
			{
				if(string.IsNullOrEmpty(ScenarioId))
				{
					yield break;
				}

				var list = GetPreLoadList(ScenarioId);
				if(list.Any())
				{
					foreach(var resourceName in list)
					{
						yield return resourceName;
					}
				}
			}
		}

		public AsyncLoading.AsyncLoadingManager.Option PreLoadOption { get { return AsyncLoading.AsyncLoadingManager.Option.None; } }
		public IEnumerator PreLoad(System.Action onComplete = null)
		{
			return PreLoad(this, onComplete);
		}

		/// <summary>
		/// A null model finishes at once: the callback runs synchronously and an empty enumerator
		/// is returned.
		/// </summary>
		public static IEnumerator PreLoad(AdventureModel model, System.Action onComplete = null)
		{
			if(null == model)
			{
				if(null != onComplete)
				{
					onComplete();
				}
				return Enumerable.Empty<object>().GetEnumerator();
			}
			return PreLoad(model.ScenarioId, onComplete);
		}

		public static IEnumerator PreLoad(string scenarioId, System.Action onComplete = null)
		{
			return PreLoadCoroutine(scenarioId, onComplete);
		}

		public System.IObservable<UniRx.Unit> PreLoadAsObservable()
		{
			return PreLoadAsObservable(this);
		}

		public static System.IObservable<UniRx.Unit> PreLoadAsObservable(AdventureModel model)
		{
			// A null model gives an observable that completes without emitting.
			if(null == model)
			{
				return Observable.Empty<UniRx.Unit>();
			}
			return PreLoadAsObservable(model.ScenarioId);
		}
		
		public static System.IObservable<UniRx.Unit> PreLoadAsObservable(string scenarioId)
		{
			// The coroutine emits a single Unit and completes after preloading finishes.
			return Observable.FromCoroutine<UniRx.Unit>(observer => PreLoadCoroutine(scenarioId, null, observer));
		}

		/// <summary>
		/// Requests every path before opening the indicator, then waits until the indicator is gone
		/// or reports finished before closing and destroying it. With nothing to download it
		/// completes without yielding. The callback runs before the observer is notified.
		/// </summary>
		private static IEnumerator PreLoadCoroutine(string scenarioId, System.Action onComplete = null, System.IObserver<UniRx.Unit> observer = null)
		{
			if(false == string.IsNullOrEmpty(scenarioId))
			{
				var list = GetPreLoadList(scenarioId);
				if(list.Any())
				{
					foreach(var pathName in list)
					{
						RequestPreloadResource(pathName);
					}

					Menu.Common.DLIndicatorManager.Create();
					if(Menu.Common.DLIndicatorManager.Instance)
					{
						Menu.Common.DLIndicatorManager.Instance.Open(false, false, Menu.Common.LoadingBarGroupController.DispMode.Downloading, true);
					}
					yield return new UnityEngine.WaitUntil(() => { return false == Menu.Common.DLIndicatorManager.Instance || Menu.Common.DLIndicatorManager.Instance.IsFinish(); });
					if(Menu.Common.DLIndicatorManager.Instance)
					{
						Menu.Common.DLIndicatorManager.Instance.Close();
					}
					Menu.Common.DLIndicatorManager.Destroy();
				}
			}

			if(null != onComplete)
			{
				onComplete();
			}

			if(null != observer)
			{
				observer.OnNext(UniRx.Unit.Default);
				observer.OnCompleted();
			}
		}

		/// <summary>
		/// Puts the scenario bundle first, then its adventure resources, and truncates to
		/// PreLoadResourceCount + 1 = 4 before filtering, so a scenario with 6 resources keeps
		/// itself plus the first 3 even if some are downloaded. Where is deferred, so the download
		/// checks rerun on each enumeration, as with Any and then foreach in the coroutine.
		/// </summary>
		private static IEnumerable<string> GetPreLoadList(string scenarioId)
		{
			List<string> list = new List<string>();

			if(string.IsNullOrEmpty(scenarioId))
			{
				return list;
			}

			list.Add(scenarioId);

			Quanonia.AdventureResource adventureResource = MasterUtil.GetAdventureResources(scenarioId);
			if(null != adventureResource && null != adventureResource.data)
			{
				list.AddRange(adventureResource.data);
			}

			const int MaxCount = PreLoadResourceCount + 1;
			list = list.Take(MaxCount).ToList();

			return list.Where(CheckNeedResourceDownload);
		}

		/// <summary>
		/// A path needs downloading only when it is in the resource list and not yet downloaded;
		/// empty paths never do.
		/// </summary>
		private static bool CheckNeedResourceDownload(string pathName)
		{
			if(string.IsNullOrEmpty(pathName))
			{
				return false;
			}

			return DesignPattern.Singleton<Application.ResourceFile.Storage>.Instance.IsExistResourceList(pathName) && false == DesignPattern.Singleton<Application.ResourceFile.Storage>.Instance.IsDownloaded(pathName);
		}

		private static void RequestPreloadResource(string pathName)
		{
			// Skips a path already requested with the same option flags, so repeated preloads
			// don't queue it twice.
			if(DesignPattern.SingletonBehaviour<AsyncLoading.AsyncLoadingManager>.Instance.IsExistRequest(pathName, null, AsyncLoading.AsyncLoadingManager.Option.NextScene | AsyncLoading.AsyncLoadingManager.Option.OnlyGetServer | AsyncLoading.AsyncLoadingManager.Option.AddDLIndicator))
			{
				return;
			}
			DesignPattern.SingletonBehaviour<AsyncLoading.AsyncLoadingManager>.Instance.Request(
				AsyncLoading.AsyncLoadingManager.RequestId.Preload_PathName,
				AsyncLoading.AsyncLoadingManager.Category.AssetBundle,
				pathName,
				null,
				AsyncLoading.AsyncLoadingManager.Option.NextScene | AsyncLoading.AsyncLoadingManager.Option.OnlyGetServer | AsyncLoading.AsyncLoadingManager.Option.AddDLIndicator
			);
		}
	}
}
