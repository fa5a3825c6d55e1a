namespace Sollevik
{
	/// <summary>
	/// Which products a list keeps, by their purchase_type: "normal", "direct", or every one.
	/// </summary>
	public enum PurchaseTypes
	{
		Normal,
		Direct,
		All,
	}
}
