/*
 * Holds a sort type and seven on/off flags, named for five colors plus member and support, all
 * false by default.
 */
namespace Assets.Scripts.Application
{
	public class MemberSortInfo
	{
		public enum SortType
		{
			Get = 0,
			Level = 1,
			Rarity = 2,
			Score = 3,
			Count = 4,
			Time = 5,
			SkillLevel = 6
		}
		public SortType type;
		public bool red = false;
		public bool green = false;
		public bool blue = false;
		public bool yellow = false;
		public bool purple = false;
		public bool member = false;
		public bool support = false;
	}
}
