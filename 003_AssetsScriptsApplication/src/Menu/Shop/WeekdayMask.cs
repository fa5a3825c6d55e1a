using System;

namespace Assets.Scripts.Application.Menu.Shop
{
	/// <summary>
	/// The weekdays a sale is open, one bit a day from Sunday (bit 0), as DayOfWeek counts them.
	/// </summary>
	[Flags]
	public enum WeekdayMask
	{
		None = 0,
		Sunday = 1 << DayOfWeek.Sunday,
		Monday = 1 << DayOfWeek.Monday,
		Tuesday = 1 << DayOfWeek.Tuesday,
		Wednesday = 1 << DayOfWeek.Wednesday,
		Thursday = 1 << DayOfWeek.Thursday,
		Friday = 1 << DayOfWeek.Friday,
		Saturday = 1 << DayOfWeek.Saturday,
		All = Sunday | Monday | Tuesday | Wednesday | Thursday | Friday | Saturday,
		Always = All,
	}
}
