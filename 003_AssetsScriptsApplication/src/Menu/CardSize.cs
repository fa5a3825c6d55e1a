namespace Assets.Scripts.Application.Menu
{
	/// <summary>
	/// The sizes a card's picture comes in; the first part of its file name
	/// (MasterUtil.GetCardFileName).
	/// </summary>
	public enum CardSize
	{
		Thumbnail = 1,
		S = 2,
		M = 3,
		L = 4,
	}
}
