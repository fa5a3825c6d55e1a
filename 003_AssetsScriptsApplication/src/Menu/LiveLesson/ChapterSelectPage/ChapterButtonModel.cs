/*
 * Holds the display state of one chapter button, built from a master Chapter row by Create.
 * Setting the chapter resets the cached percentage, derives the rank and whether the chapter is
 * timed, and computes NextDateTime. Update then re-evaluates the lock, and each lock change
 * recomputes NextDateTime through the subscription made in the constructor. Percent, icon name,
 * bar colour and campaign are read from the chapter when asked.
 */
using Assets.Scripts.Application.Service;
using Quanonia;
using System;
using System.Linq;
using UniRx;
using UnityEngine;

namespace Assets.Scripts.Application.Menu.LiveLesson.ChapterSelectPage
{
	public class ChapterButtonModel
	{
		/// <summary>
		/// A two-digit prefix followed by an eight-digit id, so prefix 52 with id 123 gives
		/// 5200000123.
		/// </summary>
		private const string IconResourceIdFormat = "{0:D2}{1:D8}";

		private Chapter chapter;
		private readonly BoolReactiveProperty IsLockReactive = new BoolReactiveProperty(false);

		/// <summary>
		/// -1 means not fetched yet; Percent loads the value from the service on first read.
		/// </summary>
		private int _percent = -1;



		protected ChapterButtonModel()
		{
			NextDateTime = DateTime.MaxValue;

			// Skips the current value, so NextDateTime is recomputed only when IsLock later
			// changes.
			OnChangeIsLockAsObservable()
				.Subscribe(_ => { UpdateNextDateTime(); });
		}



		public Chapter Chapter
		{
			get
			{
				return chapter;
			}
			private set
			{
				chapter = value;
				// Cleared before Rank is derived so that the rank uses the new chapter's
				// percentage, not a cached one.
				_percent = -1;
				Rank = MasterUtil.GetStageRankFromPercent(Percent);
				IsEnableTimer = MasterUtil.GetQuestListType(MasterUtil.GetQuestFromChapter(chapter.id).id) == MasterUtil.QuestListType.ShowLock;
				UpdateNextDateTime();
			}
		}

		public bool IsLock
		{
			get
			{
				return IsLockReactive.Value;
			}
			private set
			{
				IsLockReactive.Value = value;
			}
		}

		public string Name
		{
			get
			{
				return Chapter.name;
			}
		}

		public string Description
		{
			get
			{
				return Chapter.description;
			}
		}

		public bool IsNew
		{
			get;
			private set;
		}

		public int Percent
		{
			get
			{
				if (_percent < 0)
					_percent = LiveLessonService.GetChapterParcent(Chapter.id);

				return _percent;
			}
		}

		public bool IsComplete
		{
			get
			{
				return Rank == LiveLessonService.Rank.S;
			}
		}

		public LiveLessonService.Rank Rank
		{
			get;
			private set;
		}

		public string IconResourceFileName
		{
			get
			{
				if (Chapter.icon_resource_id == 0)
					return string.Empty;

				return String.Format(IconResourceIdFormat, 52, Chapter.icon_resource_id);
			}
		}

		public Color BarColor
		{
			get
			{
				var c = Color.white;
				var arr = Chapter.bar_color.Split(',');
				float v = 0.0f;
				// Each of up to four comma-separated parts is an integer from 0 to 255, scaled to
				// 0..1; missing or unparseable parts keep white's 1. For "255, 128, 0" the result
				// is r 1, g about 0.502, b 0, a 1, and a part of 300 clamps to 1.
				if (arr.Length >= 1 && TryParseColorElement(arr[0].Trim(), out v))
					c.r = v;
				if (arr.Length >= 2 && TryParseColorElement(arr[1].Trim(), out v))
					c.g = v;
				if (arr.Length >= 3 && TryParseColorElement(arr[2].Trim(), out v))
					c.b = v;
				if (arr.Length >= 4 && TryParseColorElement(arr[3].Trim(), out v))
					c.a = v;

				return c;
			}
		}

		private static bool TryParseColorElement(string s, out float v)
		{
			v = 1.0f;

			if (string.IsNullOrEmpty(s))
				return false;

			var i = 0;
			if (!int.TryParse(s, out i))
				return false;

			v = Mathf.Clamp01((float)i / 255.0f);
			return true;
		}

		public MasterUtil.CampaignType Campaign
		{
			get
			{
				// Locked chapters report no campaign.
				if (IsLock)
					return MasterUtil.CampaignType.None;

				return MasterUtil.GetCampaignTypeFromChapter(Chapter.id);
			}
		}

		public bool IsEnableTimer
		{
			get;
			private set;
		}

		public DateTime NextDateTime
		{
			get;
			private set;
		}

		public string NextDateTimeString
		{
			get
			{
				var span = NextDateTime - AppTimeUtil.Now;
				return MasterUtil.GetTimeSpanString(span, !IsLock);
			}
		}



		public static ChapterButtonModel Create(Chapter chapter, bool disableNew)
		{
			if (chapter == null)
				return null;

			// Chapter is set first, while IsLock is still false, so NextDateTime starts as a close
			// time. Update then sets the real lock, and if that is true the subscription swaps in
			// the next open time.
			var instance = new ChapterButtonModel()
			{
				Chapter = chapter,
				IsNew = disableNew ? false : CheckNew(chapter),
			};
			instance.Update();

			return instance;
		}

		private static bool CheckNew(Chapter chapter)
		{
			return MasterUtil.GetStageCurrentList(chapter.id)
				.Where(stage =>
				{
					var userStage = LiveLessonService.GetUserStage(stage.id);
					// A stage counts if the user already has a record for it or it needs no unlock
					// stage; the chapter is new if any counted stage is still unread.
					return userStage != null || stage.unlock_stage_id == 0;
				})
				.Any(stage =>
				{
					return !Menu.LiveLesson.Util.LocalSaveDataUtil.IsStageAlreadyRead(stage.id);
				});
		}

		public IObservable<bool> OnChangeIsLockAsObservable()
		{
			return IsLockReactive.SkipLatestValueOnSubscribe();
		}

		public void Update()
		{
			if (Chapter == null)
				return;

			IsLock = !MasterUtil.IsChapterSelectable(Chapter);
		}

		private void UpdateNextDateTime()
		{
			var chapterTermList = MasterUtil.GetChapterTermList(Chapter.id);
			var dt = AppTimeUtil.Now;
			if (IsLock)
			{
				NextDateTime = DateTimeUtil.GetNextOpenDateTime(
						Chapter.open_date,
						Chapter.sunday,
						Chapter.monday,
						Chapter.tuesday,
						Chapter.wednesday,
						Chapter.thursday,
						Chapter.friday,
						Chapter.saturday,
						chapterTermList,
						dt);
			}
			else
			{
				NextDateTime = DateTimeUtil.GetNextCloseDateTime(
						Chapter.close_date,
						Chapter.sunday,
						Chapter.monday,
						Chapter.tuesday,
						Chapter.wednesday,
						Chapter.thursday,
						Chapter.friday,
						Chapter.saturday,
						chapterTermList,
						dt);
			}
		}
	}
}
