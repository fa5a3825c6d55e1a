/*
 * Models rewards behind IBonus. Each reward kind is a BonusBase subclass that builds a BonusParams
 * holding type, id, quantity, an optional master record and optional card parameters. It supplies
 * a name, icon contents and that master. Factory picks the subclass from a numeric reward type,
 * and each subclass looks up its master record in its constructor. The Factory overloads adapt
 * Goods, Reward and Present records by passing them through BonusCardParams.Create. BonusCard can
 * also build a user card whose experience and skill experience are summed from growth tables. When
 * a master lookup finds nothing, GetName logs an error and returns an empty string.
 */
using System;
using UnityEngine;
using System.Linq;
using Assets.Scripts.Application.DesignPattern;
using Assets.Scripts.Application.Menu.Icon.Contents;
using Type = Assets.Scripts.Application.MasterUtil.RewardType;

namespace Assets.Scripts.Application.Bonus
{
    public class BonusParams<TMaster> : IBonusParams
    {
        public readonly Type type;
        public readonly long id;
        public readonly long quantity;
        public readonly TMaster master;
        public readonly BonusCardParams cardParams;

        public BonusParams(Type type, long id, long quantity, TMaster master, BonusCardParams cardParams)
        {
            this.type = type;
            this.id = id;
            this.quantity = quantity;
            this.master = master;
            this.cardParams = cardParams;
        }

        public Type Type { get { return this.type; } }
        public long Id { get { return this.id; } }
        public long Quantity { get { return this.quantity; } }
    }

    public class BonusCardParams
    {
        public readonly long level;
        public readonly long activeSkillLevel;
        public readonly long limibreakRank;
        public readonly long propertyId;
        public readonly long interludeVoice1;
        public readonly long interludeVoice2;
        public readonly long interludeVoice3;
        public readonly long interludeVoice4;
        public readonly long interludeVoice5;

        public BonusCardParams(long level, long activeSkillLevel, long limibreakRank,
        long propertyId,
        long interludeVoice1,
        long interludeVoice2,
        long interludeVoice3,
        long interludeVoice4,
        long interludeVoice5)
        {
            this.level = level;
            this.activeSkillLevel = activeSkillLevel;
            this.limibreakRank = limibreakRank;
            this.propertyId = propertyId;
            this.interludeVoice1 = interludeVoice1;
            this.interludeVoice2 = interludeVoice2;
            this.interludeVoice3 = interludeVoice3;
            this.interludeVoice4 = interludeVoice4;
            this.interludeVoice5 = interludeVoice5;
        }

        /// <summary>
        /// Returns null for any reward type other than Card, so card parameters exist only for card
        /// rewards.
        /// </summary>
        public static BonusCardParams Create(Quanonia.Reward reward)
        {
            if (reward.type != (int)Type.Card)
            {
                return null;
            }

            return new BonusCardParams(
                reward.card_level,
                reward.card_skill_level,
                reward.limitbreak_rank,
                reward.property_id,
                reward.interlude_voice1,
                reward.interlude_voice2,
                reward.interlude_voice3,
                reward.interlude_voice4,
                reward.interlude_voice5
            );
        }

        public static BonusCardParams Create(Proto.Goods goods)
        {
            var param = goods.card_param;

            // Null when the goods carry no card parameters or their category is not Card.
            if (param == null || goods.catetory != (int)Type.Card)
            {
                return null;
            }

            return new BonusCardParams(
                param.level,
                param.active_skill_level,
                param.limibreak_rank,
                param.property_id,
                param.interlude_voice1,
                param.interlude_voice2,
                param.interlude_voice3,
                param.interlude_voice4,
                param.interlude_voice5
            );
        }

        /// <summary>
        /// Unlike the other overloads, this one builds parameters whatever the present's type.
        /// Factory still hands them only to BonusCard.
        /// </summary>
        public static BonusCardParams Create(Pmisc.Present present)
        {
            return new BonusCardParams(
                present.card_level,
                present.card_skill_level,
                present.limitbreak_rank,
                present.property_id,
                present.interlude_voice1,
                present.interlude_voice2,
                present.interlude_voice3,
                present.interlude_voice4,
                present.interlude_voice5
            );
        }
    }


    public abstract class BonusBase<TMaster> : IBonus where TMaster : class
    {
        public readonly BonusParams<TMaster> param;

        public BonusBase(Type type, long id, long quantity, TMaster master, BonusCardParams cardParams = null)
        {
            this.param = new BonusParams<TMaster>(type, id, quantity, master, cardParams);
        }

        public IBonusParams Params { get { return this.param; } }

        public abstract string GetName();
        public abstract IContents ToIcon();
        public abstract TMaster GetMaster();

        /// <summary>
        /// Returns null when this bonus is not a T, so callers can test the concrete kind without
        /// catching an exception.
        /// </summary>
        public T As<T>() where T : class
        {
            return this as T;
        }
    }

    public class BonusCard : BonusBase<Quanonia.Card>
    {
        /// <summary>
        /// The card master is looked up once at construction and reused by GetName, ToIcon and
        /// ToUserCard.
        /// </summary>
        public BonusCard(long id, long quantity, BonusCardParams cardParams) : base(Type.Card, id, quantity, MasterUtil.GetCardMaster(id), cardParams)
        {
        }

        public override string GetName()
        {
            var master = this.GetMaster();
            if (master == null)
            {
                Debug.LogErrorFormat("card master is null. id:{0}", Params.Id);
                return string.Empty;
            }

            return master.name;
        }

        public override IContents ToIcon()
        {
            return new MasterCardContents(this.GetMaster());
        }

        public override Quanonia.Card GetMaster()
        {
            return this.param.master;
        }

        /// <summary>
        /// The card starts at level 1. A card-parameter level replaces this only when it is above
        /// 0, so level 0 still yields 1. ToUserCard reads the master record without a null check,
        /// so it needs a card master to exist for the id.
        /// </summary>
        public Dorvatro.Card ToUserCard()
        {
            var card = new Dorvatro.Card()
            {
                card_id = this.param.id,
                level = 1,
                resource_idx = 1
            };

            var cardParams = this.param.cardParams;
            if (cardParams != null)
            {
                card.level = cardParams.level > 0 ? cardParams.level : card.level;
                card.active_skill_level = cardParams.activeSkillLevel;
                card.limitbreak_rank = cardParams.limibreakRank;
                card.card_property_id = cardParams.propertyId;
                card.interlude_voice1 = cardParams.interludeVoice1;
                card.interlude_voice2 = cardParams.interludeVoice2;
                card.interlude_voice3 = cardParams.interludeVoice3;
                card.interlude_voice4 = cardParams.interludeVoice4;
                card.interlude_voice5 = cardParams.interludeVoice5;
            }

            var master = this.param.master;

            // note: calc exp
            if (card.level > 1)
            {
                // Sums the growth values of the entries below the card's level and stops at the
                // first entry at or above it, so the list must be in ascending level order.
                // Example: target level 3 with entries for levels 1, 2 and 3 worth 10, 20 and 30
                // gives exp 30.
                foreach(var levelGrowth in MasterUtil.GetCardLevelGrowthList(master))
                {
                    if (levelGrowth.level >= card.level)
                    {
                        break;
                    }

                    card.exp += levelGrowth.value;
                }
            }

            // note: calc property
            if (card.card_property_id == 0 && master.type == Quanonia.Card.TYPE.Normal)
            {
                card.card_property_id = MasterUtil.GetCardPropertyFromCard(master).id;
            }

            // If the property has an active skill, skill experience is summed the same way as card
            // experience; for example, target skill level 3 with entries worth 5 and 7 gives 12.
            // Otherwise the level is forced to 1. A property without an active skill sets the
            // level to 0.
            if (card.card_property_id != 0)
            {
                var property = MasterUtil.GetCardProperty(card.card_property_id);
                if (property.active_skill_id != 0)
                {
                    if (card.active_skill_level > 1)
                    {
                        foreach (var skill in MasterUtil.GetCardActiveSkillList(property))
                        {
                            if (skill.level >= card.active_skill_level)
                            {
                                break;
                            }

                            card.active_skill_exp += skill.exp;
                        }
                    }
                    else
                    {
                        card.active_skill_level = 1;
                    }
                }
                else
                {
                    card.active_skill_level = 0;
                }
            }

            return card;
        }
    }

    public class BonusHomeBackground : BonusBase<Quanonia.HomeBackground>
    {
        /// <summary>
        /// The master is found by a linear search over the cached list and is null when no id
        /// matches. The recorded type is Promotion, not HomeBackground.
        /// </summary>
        public BonusHomeBackground(long id, long quantity) : base(Type.Promotion, id, quantity, MasterCacher.Instance.GetMaster<Quanonia.HomeBackground>().FirstOrDefault(m => m.id == id))
        {
        }

        public override string GetName()
        {
            var master = this.GetMaster();
            if (master == null)
            {
                Debug.LogErrorFormat("home background master is null. id:{0}", Params.Id);
                return string.Empty;
            }

            return master.label;
        }

        public override IContents ToIcon()
        {
            return new HomeBackgroundContents(this.GetMaster());
        }

        public override Quanonia.HomeBackground GetMaster()
        {
            return this.param.master;
        }
    }

    public class BonusHomeMemberPicture : BonusBase<Quanonia.HomeMemberPicture>
    {
        /// <summary>
        /// Same lookup as the home background bonus, with Promotion again recorded as the type.
        /// </summary>
        public BonusHomeMemberPicture(long id, long quantity) : base(Type.Promotion, id, quantity, MasterCacher.Instance.GetMaster<Quanonia.HomeMemberPicture>().FirstOrDefault(m => m.id == id))
        {
        }

        public override string GetName()
        {
            var master = this.GetMaster();
            if (master == null)
            {
                Debug.LogErrorFormat("home member picture master is null. id:{0}", Params.Id);
                return string.Empty;
            }

            return master.label;
        }

        public override IContents ToIcon()
        {
            return new HomeMemberPictureContents(this.GetMaster());
        }

        public override Quanonia.HomeMemberPicture GetMaster()
        {
            return this.param.master;
        }
    }

    public class BonusItem : BonusBase<Quanonia.Item>
    {
        public BonusItem(long id, long quantity) : base(Type.Item, id, quantity, MasterUtil.GetItemFromId(id))
        {
        }

        public override string GetName()
        {
            var master = this.GetMaster();
            if (master == null)
            {
                Debug.LogErrorFormat("item master is null. id:{0}", Params.Id);
                return string.Empty;
            }

            return master.name;
        }

        public override IContents ToIcon()
        {
            // Builds the icon from the id rather than the master, so the icon is still created
            // when the master lookup failed.
            return new MasterItemContents(this.Params.Id);
        }

        public override Quanonia.Item GetMaster()
        {
            return this.param.master;
        }
    }

    public class BonusNoMaster : BonusBase<NoMaster>
    {
        public readonly string name;

        /// <summary>
        /// Has no master record: GetMaster returns the default value, ToIcon returns null, and the
        /// name is fixed by Factory.
        /// </summary>
        public BonusNoMaster(long id, long quantity, string name) : base(Type.Promotion, id, quantity, null)
        {
            this.name = name;
        }

        public override string GetName()
        {
            return this.name;
        }

        public override IContents ToIcon()
        {
            return null;
        }

        public override NoMaster GetMaster()
        {
            return default(NoMaster);
        }
    }

    public class BonusPromotion : BonusBase<Quanonia.Promotion>
    {
        /// <summary>
        /// The stored quantity is multiplied by the master's coin value; for example, quantity 2
        /// with coin 50 stores 100. The master must therefore be non-null, because it is read in
        /// the constructor.
        /// </summary>
        public BonusPromotion(long id, long quantity, Quanonia.Promotion master) : base(Type.Promotion, id, quantity * master.coin, master)
        {
        }

        public override string GetName()
        {
            // Every promotion bonus shows the same localized name, whatever its master.
            return I2.Loc.LocalizationManager.GetTermTranslation("LabelDiamond");
        }

        public override IContents ToIcon()
        {
            return new PromotionContents(this.GetMaster());
        }

        public override Quanonia.Promotion GetMaster()
        {
            return this.param.master;
        }
    }

    public static class Factory
    {
        public static IBonus Create(long type, long id, long quantity, BonusCardParams cardParams)
        {
            // Each known reward type maps to exactly one subclass. Card parameters go only to
            // BonusCard, and the two experience types become BonusNoMaster with fixed names. An
            // unknown type logs an error and returns null.
            switch ((Type)type)
            {
                case Type.Item: return new BonusItem(id, quantity);
                case Type.Card: return new BonusCard(id, quantity, cardParams);
                case Type.Promotion: return new BonusPromotion(id, quantity, MasterUtil.GetPromotionMasterFromId(id));
                case Type.PlayerExp: return new BonusNoMaster(id, quantity, "player exp");
                case Type.CardExp: return new BonusNoMaster(id, quantity, "card exp");
                case Type.HomeBackground: return new BonusHomeBackground(id, quantity);
                case Type.HomeMemberPicture: return new BonusHomeMemberPicture(id, quantity);
                default: Debug.LogErrorFormat("invalid bouns type:{0}", type); break;
            }

            return null;
        }

        public static IBonus Create(Proto.Goods goods)
        {
            return Create(goods.catetory, goods.target_id, goods.quantity, BonusCardParams.Create(goods));
        }

        public static IBonus Create(Quanonia.Reward reward)
        {
            return Create(reward.type, reward.reward_id, reward.quantity, BonusCardParams.Create(reward));
        }

        public static IBonus Create(Pmisc.Present present)
        {
            return Create(present.reward_type, present.reward_id, present.quantity, BonusCardParams.Create(present));
        }
    }
}
