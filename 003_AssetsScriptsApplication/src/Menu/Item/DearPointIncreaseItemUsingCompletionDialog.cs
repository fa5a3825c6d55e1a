using JetBrains.Annotations;

namespace Assets.Scripts.Application.Menu.Item
{
	/// <summary>
	/// Shows the oshimen's dear points before and after the items were used.
	/// </summary>
	public class DearPointIncreaseItemUsingCompletionDialog : ItemUsingCompletionDialog<DearPoint>
	{
		protected override string MakeTextByStatus([NotNull] DearPoint status)
		{
			return StringUtil.NumToCommaStr(status.Value);
		}
	}
}
