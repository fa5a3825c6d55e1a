/*
 * Base for completion dialogs shown after using an item. After the base Awake it sets the title
 * and body from the using-completion localization labels, leaving the status type and its
 * formatting to subclasses.
 */
using JetBrains.Annotations;

namespace Assets.Scripts.Application.Menu.Item
{
    public abstract class ItemUsingCompletionDialog<TStatus> : ItemOperationCompletionDialog<TStatus>,
        IItemUsingCompletionDialog<TStatus>
    {
        protected ItemUsingCompletionDialog()
        {
        }

        protected override void Awake()
        {
            base.Awake();

            SetTitle(ItemOperationCompletionDialog.GetTextByLabel("ItemList/LabelUsingCompletionTitle"));
            SetMessageBody(ItemOperationCompletionDialog.GetTextByLabel("ItemList/LabelUsingCompletionMessageBody"));
        }
    }
}
