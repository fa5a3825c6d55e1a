using JetBrains.Annotations;

namespace Assets.Scripts.Application.Menu.Item
{
	/// <summary>
	/// The using window of an item that raises the oshimen's dear points by its effect value each.
	/// </summary>
	public class DearPointIncreaseItemUsingWindow : ItemUsingWindowBase<DearPoint>, IDearPointIncreaseItemUsingWindow
	{
		public void SetCurrentDearPoint(DearPoint value)
		{
			SetCurrentStatus(value);
		}

		protected override string MakeTextByStatus([NotNull] DearPoint status)
		{
			return StringUtil.NumToCommaStr(status.Value);
		}

		protected override DearPoint CalculateAfterStatus([NotNull] DearPoint current, [NotNull] MasterItem item, int numberOfItems)
		{
			return new DearPoint(current.Value + item.EffectValue * numberOfItems);
		}
	}
}
