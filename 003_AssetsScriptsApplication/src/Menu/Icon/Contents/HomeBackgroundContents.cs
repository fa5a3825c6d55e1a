/*
 * Wraps a home background master record as a sprite icon source. The record is given directly or
 * found by id in the cached master list. The base class loads the sprite from the asset bundle
 * whose name equals FileName, and Name gives the record's label.
 */
using System.Linq;
using Assets.Scripts.Application.DesignPattern;

namespace Assets.Scripts.Application.Menu.Icon.Contents
{
    public class HomeBackgroundContents : SpriteContentsBase, IName
    {
        public HomeBackgroundContents(Quanonia.HomeBackground homeBackground)
        {
            this.HomeBackground = homeBackground;
        }
        /// <summary>
        /// FirstOrDefault yields null when no record has this id. Name then returns an empty
        /// string, but FileName reads the record and needs one to be found.
        /// </summary>
        public HomeBackgroundContents(long homeBackgroundId)
            : this(
                Singleton<MasterCacher>.Instance.GetMaster<Quanonia.HomeBackground>()
                    .FirstOrDefault(homeBG => homeBG.id == homeBackgroundId))
        { }


        public Quanonia.HomeBackground HomeBackground { get; private set; }


        private const string FileNameFormat = "{0:D2}{1:D8}";

        protected override string FileName
        {
            get { return string.Format(HomeBackgroundContents.FileNameFormat, 53, this.HomeBackground.thumbnail_resource_id); }
        }

        protected override string AssetBundleName
        {
            get { return this.FileName; }
        }

        public virtual string Name
        {
            get
            {
                if (this.HomeBackground == null)
                {
                    return string.Empty;
                }
                return this.HomeBackground.label;
            }
        }
    }
}
