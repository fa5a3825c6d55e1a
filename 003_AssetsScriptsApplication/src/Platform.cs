/*
 * Reports the running platform as a fixed string, which is always the Android value, so IsAndroid
 * is true while IsIOS and IsPC are false.
 */
using System.Linq;

namespace Assets.Scripts.Application
{
	public static class Platform
	{
		public const string IOS = "ios";

		public const string Android = "android";

		public const string PC = "pc";

		public static string Name
		{
			get
			{
				return Android;
			}
		}

		/// <summary>
		/// Entries are not trimmed, so "ios, android" gives no match because the second entry keeps
		/// its leading space.
		/// </summary>
		public static bool Contains(string csv)
		{
			return csv.Split(',').Contains(Name);
		}

		public static bool IsIOS
		{
			get
			{
				return Name == IOS;
			}
		}

		public static bool IsAndroid
		{
			get
			{
				return Name == Android;
			}
		}

		public static bool IsPC
		{
			get
			{
				return Name == PC;
			}
		}
	}
}
