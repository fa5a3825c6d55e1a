using Assets.Scripts.Application.DesignPattern;

namespace Assets.Scripts.Application.Menu.Event
{
	/// <summary>
	/// The chapter an event's top screen chose last, kept on the device per quest, so that the
	/// carousel opens on it next time.
	/// </summary>
	public static class EventSaveData
	{
		private static string LastSelectChapterKey(Quanonia.Chapter chapter)
		{
			return "EventLastSelectChapter" + chapter.quest_id;
		}

		/// <summary>
		/// The id of the chapter chosen last in the quest of the given chapter; 0 when none was.
		/// </summary>
		public static long GetLastSelectChapter(Quanonia.Chapter chapter)
		{
			return Singleton<LocalSaveData>.Instance.GetSaveDataLong(LastSelectChapterKey(chapter));
		}

		public static void SetLastSelectChapter(Quanonia.Chapter chapter)
		{
			Singleton<LocalSaveData>.Instance.SetSaveData(LastSelectChapterKey(chapter), chapter.id);
		}
	}
}
