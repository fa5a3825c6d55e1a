namespace Assets.Scripts.Application.Menu
{
	/// <summary>
	/// Which of a card's pictures: the card's resource_idx, and the last part of its file name
	/// (MasterUtil.GetCardFileName). 1 is the picture a card starts with.
	/// </summary>
	public enum CardResourceIndex
	{
		Defalut = 1,
		NORMAL = Defalut,
		Kirameki = 2,
		Tokimeki = 3,
		Thumbnail = 4,
		Thumbnail1 = 5,
		Thumbnail2 = 6,
	}
}
