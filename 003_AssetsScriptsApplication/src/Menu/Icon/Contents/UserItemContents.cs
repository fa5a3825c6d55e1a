/*
 * User-owned item icon. The picture and name come from the master item for item_id, and the
 * quantity comes from the user item. That quantity is shown through the "LabelItemNumber" term or
 * "X{0}", so 5 gives "X5" without a translation.
 */
using Assets.Scripts.Application.Service;
using I2.Loc;

namespace Assets.Scripts.Application.Menu.Icon.Contents
{
    public class UserItemContents : MasterItemContents, IQuantity
    {
        public Dorvatro.Item UserItem { get; private set; }

        public UserItemContents(Dorvatro.Item item)
            : base(item.item_id)
        {
            this.UserItem = item;
        }
        /// <summary>
        /// The chained constructor reads item.item_id, so the item found at this index must not be
        /// null.
        /// </summary>
        public UserItemContents(int userItemIndex)
            : this(ItemService.GetItemFromIndex(userItemIndex))
        { }


        private const string Term = "LabelItemNumber";

        public virtual long Quantity
        {
            get { return this.UserItem.quantity; }
        }
        public virtual string QuantityText
        {
            get
            {
                string text;
                if (!LocalizationManager.TryGetTermTranslation(UserItemContents.Term, out text))
                {
                    text = "X{0}";
                }
                return string.Format(text, this.Quantity);
            }
        }
    }
}
