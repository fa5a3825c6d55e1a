/*
 * Item icon that also keeps the master item record, so Name can show its name, or an empty string
 * when the record is missing.
 */
namespace Assets.Scripts.Application.Menu.Icon.Contents
{
    public class MasterItemContents : ItemIconContents, IName
    {
        public Quanonia.Item MasterItem { get; private set; }


        /// <summary>
        /// The base constructor looks the item up again by item.id only to get its resource id;
        /// MasterItem keeps the passed object.
        /// </summary>
        public MasterItemContents(Quanonia.Item item)
            : base(item.id)
        {
            this.MasterItem = item;
        }
        public MasterItemContents(long masterItemId)
            : base(masterItemId)
        {
            this.MasterItem = MasterUtil.GetItemFromId(masterItemId);
        }


        public virtual string Name
        {
            get
            {
                if (this.MasterItem == null)
                {
                    return string.Empty;
                }
                return this.MasterItem.name;
            }
        }
    }
}
