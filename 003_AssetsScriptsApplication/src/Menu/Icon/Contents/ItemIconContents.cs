/*
 * Base for item icons. The constructor resolves the item's resource id through the item master,
 * and FileName, which doubles as the asset bundle name, is built from that id.
 */
namespace Assets.Scripts.Application.Menu.Icon.Contents
{
    public abstract class ItemIconContents : SpriteContentsBase
    {
        public long ItemId { get; private set; }

        public long ResourceId { get; private set; }

        private const string FileNameFormat = "{0:D2}{1:D8}";

        protected override string FileName
        {
            get { return string.Format(ItemIconContents.FileNameFormat, 52, this.ResourceId); }
        }


        protected override string AssetBundleName
        {
            get { return this.FileName; }
        }


        protected ItemIconContents(long itemId)
        {
            this.ItemId = itemId;
            var item = MasterUtil.GetItemFromId(itemId);
            if (item != null)
            {
                this.ResourceId = item.resource_id;
            }
            else
            {
                // With no master item the id itself serves as the resource id, so an icon is still
                // named; id 7 gives "5200000007".
                this.ResourceId = itemId;
            }
        }
    }
}
