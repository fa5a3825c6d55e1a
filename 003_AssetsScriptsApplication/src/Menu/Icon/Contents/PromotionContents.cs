/*
 * Icon for a promotion. The picture is the item whose id is the diamondItemId constant, or 0 when
 * that constant is absent. The quantity is the promotion's coin count, shown through a localized
 * template.
 */
using I2.Loc;

namespace Assets.Scripts.Application.Menu.Icon.Contents
{
    public class PromotionContents : ItemIconContents, IQuantity
    {
        public Quanonia.Promotion Promotion { get; private set; }

        public PromotionContents(Quanonia.Promotion promotion)
            : base(MasterUtil.GetConstantValue(ConstantKeyString.diamondItemId, 0L))
        {
            this.Promotion = promotion;
        }
        /// <summary>
        /// The promotion found here may be null, and Quantity reads it without a check.
        /// </summary>
        public PromotionContents(long promotionId)
            : this(MasterUtil.GetPromotionMasterFromId(promotionId))
        { }


        private const string Term = "LabelItemNumber";
        public virtual long Quantity
        {
            get { return this.Promotion.coin; }
        }
        public virtual string QuantityText
        {
            get
            {
                string text;
                // Falls back to "X{0}" when the term has no translation, so 300 coins read "X300".
                if (!LocalizationManager.TryGetTermTranslation(PromotionContents.Term, out text))
                {
                    text = "X{0}";
                }
                return string.Format(text, this.Quantity);
            }
        }
    }
}
