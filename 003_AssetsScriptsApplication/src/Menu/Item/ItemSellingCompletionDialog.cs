/*
 * Completion dialog shown after selling items. After base setup in Awake it fills the title and
 * body from localized labels, and it turns the Leaf amounts it displays into text with
 * ParameterTextUtil.SeparatorValue.
 */
using Assets.Scripts.Application.Menu.Shop;
using Assets.Scripts.Application.Util;
using JetBrains.Annotations;
using UniRx;

namespace Assets.Scripts.Application.Menu.Item
{
    public class ItemSellingCompletionDialog : ItemOperationCompletionDialog<Leaf>, IItemSellingCompletionDialog
    {
        protected override void Awake()
        {
            base.Awake();

            SetTitle(ItemOperationCompletionDialog.GetTextByLabel("ItemList/LabelSellingCompletionTitle"));
            SetMessageBody(ItemOperationCompletionDialog.GetTextByLabel("ItemList/LabelSellingCompletionMessageBody"));
        }

        protected override string MakeTextByStatus([NotNull] Leaf status)
        {
            return ParameterTextUtil.SeparatorValue(status.Value);
        }
    }
}
