/*
 * Static helpers that turn cached master tables into display data for cards, card books, encore
 * stages and feature events. Each lookup reads a table through
 * MasterCacher.Instance.GetMaster<T>() and then filters, sums or orders its rows. A user card
 * (Dorvatro.Card) or a Book is paired with its master card (Quanonia.Card) and card property to
 * fill the status objects for the detail, skill, thumbnail and voice screens. Experience gauges
 * work the same way for card levels and active-skill levels: the per-level requirements below the
 * current level are summed, and that sum is subtracted from the stored total. The file also builds
 * padded resource file names and computes the remaining points to the next feature reward.
 */
using System.Linq;
using Quanonia;
using Dorvatro;
using System.Collections.Generic;
using System;
using UnityEngine;
using Assets.Scripts.Application.Menu;
using Assets.Scripts.Application.DesignPattern;
using Card = Dorvatro.Card;
using Encore = Quanonia.Encore;

namespace Assets.Scripts.Application
{
    /// <summary>
    /// SQLite関連のマスターデータを取得する便利メソッド集
    /// </summary>
    public partial class MasterUtil
    {
        /// <summary>
        /// マスターカードから特訓最大値を求める
        /// </summary>
        /// <param name="card"></param>
        /// <returns></returns>
        public static long GetMaxLevelFromCardMaster(Quanonia.Card card)
        {
            //idがカードレアリティマスターのイドと一致したら紐づいてるかんじ
            CardMaxLevel cardMaxLevel = MasterCacher.Instance.GetMaster<CardMaxLevel>().FirstOrDefault(arg => arg.id == card.rarity);
            // The maximum is the sum of six columns of the rarity row. For example, init_max_lv
            // 50, awakening 10 and four limit-break ranks of 5 each give 80. If no row's id
            // matches card.rarity, FirstOrDefault returns null and reading the fields throws.
            return cardMaxLevel.init_max_lv + cardMaxLevel.awakening + cardMaxLevel.limitbreak_rank1 + cardMaxLevel.limitbreak_rank2 + cardMaxLevel.limitbreak_rank3 + cardMaxLevel.limitbreak_rank4;
        }

        /// <summary>
        /// The resource index comes from the user card's own resource_idx, cast to
        /// CardResourceIndex. This overload and the next two all reduce to the master-card-ID form
        /// below.
        /// </summary>
        public static string GetCardFileName(CardSize size, Card card)
        {
            return GetCardFileName(size, card, (CardResourceIndex)card.resource_idx);
        }
        public static string GetCardFileName(CardSize size, Card card, CardResourceIndex index)
        {
            return GetCardFileName(size, card.card_id, index);
        }
        public static string GetCardFileName(CardSize size, Quanonia.Card card, CardResourceIndex index)
        {
            return GetCardFileName(size, card.id, index);
        }
        public static string GetCardFileName(CardSize size, long masterCardID, CardResourceIndex index)
        {
            // The name joins three zero-padded numbers: the size in two digits, the master ID in
            // six and the index in two. For example, size 1, ID 1234 and index 0 give
            // "0100123400". Values wider than the pad are not cut, so the name then grows longer.
            return string.Concat(((int)size).ToString("D2"), masterCardID.ToString("D6"), ((int)index).ToString("D2"));
        }

        public static string GetSkillAttributeIconFileName(CardProperty property)
        {
            // The table is indexed by score_attribute, so the valid indexes are 0 to 5. Slot 0
            // holds an empty name and is used when there is no property. Any other value throws
            // IndexOutOfRangeException.
            string[] table =
            {
                string.Empty,
                "Puzzle-Red_03",
                "Puzzle-Green_03",
                "Puzzle-Blue_03",
                "Puzzle-Yellow_03",
                "Puzzle-Purple_03"
            };

            // A null property maps to slot 0, so the caller gets an empty file name instead of an
            // exception.
            return table[property == null ? 0 : property.score_attribute];
        }
        public static string GetSkillAttributeIconFileName(Card card)
        {
            // The property is resolved from the user card first, so the icon follows the card's
            // current property row.
            CardProperty cardProperty = GetCardProperty(card);
            return GetSkillAttributeIconFileName(cardProperty);
        }

        public static Color GetScoreAttributeCollor(CardProperty property)
        {
            if (property == null)
            {
                // Slot 0 of ScoreAttributeColorArray is the fallback for a missing property, which
                // matches the empty entry in the icon table.
                return ScoreAttributeColorArray[0];
            }
            return ScoreAttributeColorArray[property.score_attribute];
        }

        /// <summary>
        ///     カード詳細用の情報を取得する.
        /// </summary>
        public static CardStatus GetCardStatus(Card card)
        {
            // Level and exp come from the user card, while rarity and name come from the master
            // card. The awakening flag comes from the max-level row of the master card.
            CardStatus status = new CardStatus();

            Quanonia.Card cardMaster = GetCardMaster(card);
            CardProperty cardProperty = GetCardProperty(card);
            CardMaxLevel cardMaxLevel = GetCardMaxLevel(cardMaster);
            
            status.id = card.card_id;
            status.rarity = cardMaster.rarity;
            status.level = card.level;
            status.name = cardMaster.name;
            status.maxLevel = MasterUtil.GetCardMaxLevel(card, cardMaster);
            status.exp = card.exp;

            // Only exact equality with maxLevel counts as maxed. At max level the gauge is full
            // and no further exp is shown.
            if (status.level == status.maxLevel)
            {
                status.getExpUntilNext = 0;
                status.remainExpRatio = 1f;
                status.nextExp = 0;
            }
            else
            {
                List<LevelGrowth> levelGrowthList = GetLevelGrowthList(cardMaster.level_growth_id);
                // The exp needed to reach the current level is the sum of the per-level
                // requirements for every level below it. The stored exp is a running total, so
                // this sum is what must be taken off.
                long needTotalExp = levelGrowthList
                    .Where(obj => obj.level < card.level)
                    .Select(obj => obj.value)
                    .Sum();
                // Worked example: levels 1 and 2 need 100 and 150, so a level-3 card with 300 exp
                // gets 300 - 250 = 50. If level 3 needs 200, nextExp is 200 and the ratio is 50 /
                // 200 = 0.25.
                status.getExpUntilNext = card.exp - needTotalExp;
                // Find returns null when the growth list has no row for the current level, and
                // reading .value then throws.
                status.nextExp = levelGrowthList.Find(obj => obj.level == card.level).value;
                // The float cast avoids integer division. If nextExp is 0, float division gives
                // Infinity or NaN instead of throwing.
                status.remainExpRatio = (float)status.getExpUntilNext / status.nextExp;
            }
            
            status.awakening = (CardAwakening)cardProperty.awakening_type;
            // Awakening is marked as possible whenever the rarity's max-level row grants any
            // awakening levels at all.
            status.isEnableAwakening = cardMaxLevel.awakening != 0;
            status.limitbreakRank = card.limitbreak_rank;
            status.resourceIndex = card.resource_idx;

            return status;
        }

        /// <summary>
        ///     カードスキルページ用の情報を取得する.
        /// </summary>
        public static CardSkillStatus GetCardSkillStatus(Card card)
        {
            // Skill data comes from the card's current property row. The active-skill rows are
            // matched by the card's active skill level.
            CardSkillStatus status = new CardSkillStatus();

            // カード情報
            CardProperty cardProperty = GetCardProperty(card);
            List<ActiveSkill> activeSkillList = GetCardActiveSkillList(cardProperty);
            // The matched row can be null. It is read only inside the branch below, where the card
            // has an active skill.
            var activeSkill = activeSkillList.Find(obj => obj.level == card.active_skill_level);

            // アクティブスキル情報
            status.activeSkillID = cardProperty.active_skill_id;
            // An active skill ID of 0 leaves every active and passive field at its default. The
            // passive descriptions are filled only inside this branch.
            if (status.activeSkillID != 0)   // アクティブ付きのカード
            {
                status.activeSkillName = activeSkill.name;
                status.activeSkillDescription = activeSkill.description;

                // アクティブスキルレベルと経験値
                status.activeSkillLevel = card.active_skill_level;
                // The maximum level is taken as the number of rows in the active-skill list, which
                // assumes one row per level.
                status.activeSkillMaxLevel = activeSkillList.Count;
                status.activeSkillExp = card.active_skill_exp;
                if (status.activeSkillLevel == status.activeSkillMaxLevel)
                {
                    status.remainActiveSkillExpRatio = 1f;
                    status.nextActiveSkillExp = 0;
                }
                else
                {
                    // This uses the same cumulative rule as the card level gauge. The exp of every
                    // lower level is summed and then taken off the stored active skill exp.
                    long needTotalExp = activeSkillList
                        .Where(d => d.level < card.active_skill_level)
                        .Select(d => d.exp)
                        .Sum();
                    long getExpUntilNext = card.active_skill_exp - needTotalExp;
                    status.nextActiveSkillExp = activeSkillList.Find(d => d.level == card.active_skill_level).exp;
                    // The float cast avoids integer division for the gauge ratio. If
                    // nextActiveSkillExp is 0, the result is Infinity or NaN.
                    status.remainActiveSkillExpRatio = (float) getExpUntilNext / status.nextActiveSkillExp;
                }

                // パッシブスキル1の説明文
                status.passiveSkillID1 = cardProperty.passive_skill_id_no1;
                if (status.passiveSkillID1 != 0)
                {
                    // The passive description is looked up at the card's own level through the
                    // slot's growth ID, so the text can change as the card levels up.
                    Quanonia.PassiveSkill passiveSkill1 = GetCardPassiveSkill(cardProperty.passive_skill_id_no1, cardProperty.passive_skill_growth_id_no1, card.level);
                    status.passiveSkillDescription1 = passiveSkill1.description;
                }

                // パッシブスキル2の説明文
                status.passiveSkillID2 = cardProperty.passive_skill_id_no2;
                if (status.passiveSkillID2 != 0)
                {
                    Quanonia.PassiveSkill passiveSkill2 = GetCardPassiveSkill(cardProperty.passive_skill_id_no2, cardProperty.passive_skill_growth_id_no2, card.level);
                    status.passiveSkillDescription2 = passiveSkill2.description;
                }
            }

            // The score attribute is set whatever the active skill state is, so cards without an
            // active skill still carry it.
            status.scoreAttribute = MasterUtil.GetScoreFromUserCard(card);

            return status;
        }

        public static CardThumbnailStatus GetCardThumbnailStatus(Card card)
        {
            // Picture-release rules from the master card decide which alternate art is available.
            // The user card's state decides which of it is unlocked.
            CardThumbnailStatus status = new CardThumbnailStatus();
            Quanonia.Card cardMaster = GetCardMaster(card);
            CardProperty cardProperty = GetCardProperty(card);
            CardPictureRelease cardPictureRelease = GetCardPictureRelease(cardMaster);

            // An awakening column of 0 means the card has no awakened art. In that case the
            // Kirameki and Tokimeki resource indexes are left at their defaults.
            if (cardPictureRelease.awakening == 0)
            {
                status.isEnableReleaseAwakeing = false;
                status.isReleaseKirameki = false;
                status.isReleaseTokimeki = false;
            }
            else
            {
                status.isEnableReleaseAwakeing = true;

                status.resourceIndexKirameki = CardResourceIndex.Kirameki;
                // Only the awakening type of the card's current property counts as released. A
                // user card therefore unlocks at most one of Kirameki and Tokimeki.
                status.isReleaseKirameki = cardProperty.awakening_type == (long)CardAwakening.Kirameki;

                status.resourceIndexTokimeki = CardResourceIndex.Tokimeki;
                status.isReleaseTokimeki = cardProperty.awakening_type == (long)CardAwakening.Tokimeki;
            }

            status.resourceIndexThumbnail1 = CardResourceIndex.Thumbnail1;
            // A limit_state1 of 0 means there is no first limit-break picture. Any other value is
            // the rank needed to unlock it. For example, a value of 2 is released for a card at
            // rank 2 or higher.
            if (cardPictureRelease.limit_state1 == 0)
            {
                status.needLimitBreakRank1 = 0;
                status.isReleaseThumbnail1 = false;
            }
            else
            {
                status.needLimitBreakRank1 = cardPictureRelease.limit_state1;
                status.isReleaseThumbnail1 = cardPictureRelease.limit_state1 <= card.limitbreak_rank;
            }

            status.resourceIndexThumbnail2 = CardResourceIndex.Thumbnail2;
            // The second picture follows the same rule, using limit_state2 against the card's
            // limit-break rank.
            if (cardPictureRelease.limit_state2 == 0)
            {
                status.needLimitBreakRank2 = 0;
                status.isReleaseThumbnail2 = false;
            }
            else
            {
                status.needLimitBreakRank2 = cardPictureRelease.limit_state2;
                status.isReleaseThumbnail2 = cardPictureRelease.limit_state2 <= card.limitbreak_rank;
            }
            
            return status;
        }
        
        public static CardThumbnailStatus GetCardThumbnailStatus(Book book)
        {
            // This version has the same structure as the user-card version. Here the unlock state
            // comes from the Book record instead of a user card and property.
            CardThumbnailStatus status = new CardThumbnailStatus();
            Quanonia.Card cardMaster = GetCardMaster(book);
            CardPictureRelease cardPictureRelease = GetCardPictureRelease(cardMaster);

            if (cardPictureRelease.awakening == 0)
            {
                status.isEnableReleaseAwakeing = false;
                status.isReleaseKirameki = false;
                status.isReleaseTokimeki = false;
            }
            else
            {
                status.isEnableReleaseAwakeing = true;

                status.resourceIndexKirameki = CardResourceIndex.Kirameki;
                // Each awakening flag on the book is checked on its own, so a book can report both
                // Kirameki and Tokimeki as released.
                status.isReleaseKirameki = book.kirameki != 0;

                status.resourceIndexTokimeki = CardResourceIndex.Tokimeki;
                status.isReleaseTokimeki = book.tokimeki != 0;
            }

            status.resourceIndexThumbnail1 = CardResourceIndex.Thumbnail1;
            // A limit_state1 of 0 means no first picture exists. Otherwise the book's recorded
            // limit-break rank must reach the value.
            if (cardPictureRelease.limit_state1 == 0)
            {
                status.needLimitBreakRank1 = 0;
                status.isReleaseThumbnail1 = false;
            }
            else
            {
                status.needLimitBreakRank1 = cardPictureRelease.limit_state1;
                status.isReleaseThumbnail1 = cardPictureRelease.limit_state1 <= book.limitbreak_rank;
            }

            status.resourceIndexThumbnail2 = CardResourceIndex.Thumbnail2;
            // The second picture uses the same test with limit_state2.
            if (cardPictureRelease.limit_state2 == 0)
            {
                status.needLimitBreakRank2 = 0;
                status.isReleaseThumbnail2 = false;
            }
            else
            {
                status.needLimitBreakRank2 = cardPictureRelease.limit_state2;
                status.isReleaseThumbnail2 = cardPictureRelease.limit_state2 <= book.limitbreak_rank;
            }
            
            return status;
        }    

        public static CardVoiceStatus GetCardVoiceStatus(Card card)
        {
            // Both entry points resolve the master card and delegate to the two-argument forms,
            // which hold the voice rules.
            return GetCardVoiceStatus(card, GetCardMaster(card));
        }
        public static CardVoiceStatus GetCardVoiceStatus(Book book)
        {
            return GetCardVoiceStatus(book, GetCardMaster(book));
        }

        /// <summary>
        /// The count goes up by one and bit `bit` is added to the flag. Each bit is passed at most
        /// once per status in this file, so the addition acts like an OR. For example, bits 0 and 2
        /// give 5. The status is passed by ref so the changes reach the caller's variable.
        /// </summary>
        public static void OrFlagCardVoisStatusExist(int bit, ref CardVoiceStatus status)
        {
            status.CountInterludeExist++;
            status.FlagInterludeExist += 1 << bit;
        }
        public static void OrFlagCardVoisStatusGet(int bit, ref CardVoiceStatus status)
        {
            status.CountInterludeGet++;
            status.FlagInterludeGet += 1 << bit;
        }
        public static CardVoiceStatus GetCardVoiceStatus(Card card, Quanonia.Card masterCard)
        {
            // The master card says which voices exist, and the user card says which interlude
            // voices are obtained. The five interludes use bits 0 to 4.
            CardVoiceStatus status = new CardVoiceStatus();
 
            // スキルボイス
            status.isExistsSkillVoice = masterCard.skill_voice != string.Empty && masterCard.skill_voice != "0";
            // The skill voice counts as obtained as soon as it exists. It never touches the
            // interlude counts or flags.
            status.isGetSkillVoice = status.isExistsSkillVoice;
            status.skillVoiceText = masterCard.skill_voice;    

            // 幕間1
            status.isExistsVoice1 = masterCard.interlude_voice_no1 != string.Empty && masterCard.interlude_voice_no1 != "0";
            // Obtained is read from the user card's flag without looking at existence, so the
            // exist and get bit sets are built independently.
            status.isGetVocie1 = card.interlude_voice1 != 0;
            status.voiceText1 = masterCard.interlude_voice_no1;
            if(status.isExistsVoice1)
            {
                // Interlude 1 maps to bit 0. If interludes 1 and 3 exist, FlagInterludeExist ends
                // at 5 and CountInterludeExist at 2.
                OrFlagCardVoisStatusExist(0, ref status);
            }
            if(status.isGetVocie1)
            {
                OrFlagCardVoisStatusGet(0, ref status);
            }

            // 幕間2
            status.isExistsVoice2 = masterCard.interlude_voice_no2 != string.Empty && masterCard.interlude_voice_no2 != "0";
            status.isGetVocie2 = card.interlude_voice2 != 0;
            status.voiceText2 = masterCard.interlude_voice_no2;
            if(status.isExistsVoice2)
            {
                // Interlude 2 maps to bit 1, and the same pattern continues through interlude 5 on
                // bit 4.
                OrFlagCardVoisStatusExist(1, ref status);
            }
            if(status.isGetVocie2)
            {
                OrFlagCardVoisStatusGet(1, ref status);
            }

            // 幕間3
            status.isExistsVoice3 = masterCard.interlude_voice_no3 != string.Empty && masterCard.interlude_voice_no3 != "0";
            status.isGetVocie3 = card.interlude_voice3 != 0;
            status.voiceText3 = masterCard.interlude_voice_no3;
            if(status.isExistsVoice3)
            {
                OrFlagCardVoisStatusExist(2, ref status);
            }
            if(status.isGetVocie3)
            {
                OrFlagCardVoisStatusGet(2, ref status);
            }

            // 幕間4
            status.isExistsVoice4 = masterCard.interlude_voice_no4 != string.Empty && masterCard.interlude_voice_no4 != "0";
            status.isGetVocie4 = card.interlude_voice4 != 0;
            status.voiceText4 = masterCard.interlude_voice_no4;
            if(status.isExistsVoice4)
            {
                OrFlagCardVoisStatusExist(3, ref status);
            }
            if(status.isGetVocie4)
            {
                OrFlagCardVoisStatusGet(3, ref status);
            }

            // 幕間5
            status.isExistsVoice5 = masterCard.interlude_voice_no5 != string.Empty && masterCard.interlude_voice_no5 != "0";
            status.isGetVocie5 = card.interlude_voice5 != 0;
            status.voiceText5 = masterCard.interlude_voice_no5;
            if(status.isExistsVoice5)
            {
                OrFlagCardVoisStatusExist(4, ref status);
            }
            if(status.isGetVocie5)
            {
                OrFlagCardVoisStatusGet(4, ref status);
            }

            return status;
        }
        public static CardVoiceStatus GetCardVoiceStatus(Book book, Quanonia.Card masterCard)
        {
            // Existence follows the same master-card rules as the user-card version. Only the
            // obtained flags are read from the Book.
            CardVoiceStatus status = new CardVoiceStatus();
 
            // スキルボイス
            status.isExistsSkillVoice = masterCard.skill_voice != string.Empty && masterCard.skill_voice != "0";
            status.isGetSkillVoice = status.isExistsSkillVoice;
            status.skillVoiceText = masterCard.skill_voice;    

            // 幕間1
            status.isExistsVoice1 = masterCard.interlude_voice_no1 != string.Empty && masterCard.interlude_voice_no1 != "0";
            // Book flags are tested against 0 just like the user-card flags, so any nonzero value
            // counts as obtained.
            status.isGetVocie1 = book.interlude_voice1 != 0;
            status.voiceText1 = masterCard.interlude_voice_no1;
            if(status.isExistsVoice1)
            {
                OrFlagCardVoisStatusExist(0, ref status);
            }
            if(status.isGetVocie1)
            {
                OrFlagCardVoisStatusGet(0, ref status);
            }

            // 幕間2
            status.isExistsVoice2 = masterCard.interlude_voice_no2 != string.Empty && masterCard.interlude_voice_no2 != "0";
            status.isGetVocie2 = book.interlude_voice2 != 0;
            status.voiceText2 = masterCard.interlude_voice_no2;
            if(status.isExistsVoice2)
            {
                OrFlagCardVoisStatusExist(1, ref status);
            }
            if(status.isGetVocie2)
            {
                OrFlagCardVoisStatusGet(1, ref status);
            }

            // 幕間3
            status.isExistsVoice3 = masterCard.interlude_voice_no3 != string.Empty && masterCard.interlude_voice_no3 != "0";
            status.isGetVocie3 = book.interlude_voice3 != 0;
            status.voiceText3 = masterCard.interlude_voice_no3;
            if(status.isExistsVoice3)
            {
                OrFlagCardVoisStatusExist(2, ref status);
            }
            if(status.isGetVocie3)
            {
                OrFlagCardVoisStatusGet(2, ref status);
            }

            // 幕間4
            status.isExistsVoice4 = masterCard.interlude_voice_no4 != string.Empty && masterCard.interlude_voice_no4 != "0";
            status.isGetVocie4 = book.interlude_voice4 != 0;
            status.voiceText4 = masterCard.interlude_voice_no4;
            if(status.isExistsVoice4)
            {
                OrFlagCardVoisStatusExist(3, ref status);
            }
            if(status.isGetVocie4)
            {
                OrFlagCardVoisStatusGet(3, ref status);
            }

            // 幕間5
            status.isExistsVoice5 = masterCard.interlude_voice_no5 != string.Empty && masterCard.interlude_voice_no5 != "0";
            status.isGetVocie5 = book.interlude_voice5 != 0;
            status.voiceText5 = masterCard.interlude_voice_no5;
            if(status.isExistsVoice5)
            {
                OrFlagCardVoisStatusExist(4, ref status);
            }
            if(status.isGetVocie5)
            {
                OrFlagCardVoisStatusGet(4, ref status);
            }

            return status;
        }    
        
        public static int GetCardVoiceTotalNum()
        {
            // The total adds up, over every master card, the interlude voices that pass the same
            // exists rule (text not empty and not "0"). Skill voices are not counted.
            return MasterCacher.Instance.GetMaster<Quanonia.Card>().Sum(card =>
            {
                var num = 0;
                if (card.interlude_voice_no1 != string.Empty && card.interlude_voice_no1 != "0")
                {
                    ++num;
                }
                if (card.interlude_voice_no2 != string.Empty && card.interlude_voice_no2 != "0")
                {
                    ++num;
                }
                if (card.interlude_voice_no3 != string.Empty && card.interlude_voice_no3 != "0")
                {
                    ++num;
                }
                if (card.interlude_voice_no4 != string.Empty && card.interlude_voice_no4 != "0")
                {
                    ++num;
                }
                if (card.interlude_voice_no5 != string.Empty && card.interlude_voice_no5 != "0")
                {
                    ++num;
                }
                return num;
            });
        }

        public static int GetCardPictureTotalNum()
        {
            // The picture total is the number of card property rows across all cards.
            return MasterCacher.Instance.GetMaster<CardProperty>().Count;
        }

        public static List<CardPassiveSkillDetails> GetCardAllPassiveSkill(Card card)
        {
            if (card == null)
            {
                // A null card fails fast here, before any master lookup.
                throw new ArgumentNullException("card");
            }
            List<CardPassiveSkillDetails> ret = new List<CardPassiveSkillDetails>();

            // カードに付属した情報を流用しない
            var properts = MasterCacher.Instance.GetMaster<CardProperty>().Where(d => d.card_id == card.card_id).ToList();
            // The card's current awakening type decides which awakened variant's passives can be
            // shown as enabled.
            var currentAwakeningType = (CardAwakening)GetCardProperty(card).awakening_type;
            foreach (var property in properts)
            {
                List<CardPassiveSkillDetails> tmpList = new List<CardPassiveSkillDetails>();
                // The lambda handles one passive slot. An ID of 0 marks an empty slot and adds
                // nothing.
                var calcList = new Action<int, long, long, long>((index, id, gid, awakeLevel) => {
                    if (id == 0)
                    {
                        return;
                    }
                    // Every LevelGrowth row with the slot's growth ID is one unlock step, and its
                    // value is the card level that unlocks it.
                    var passiveSkills = MasterCacher.Instance.GetMaster<LevelGrowth>().Where(d => d.id == gid).ToList();

                    foreach (var passiveSkillLevelGrowth in passiveSkills)
                    {
                        // The description is taken at the unlock level of this step, so each step
                        // shows its own text.
                        var passiveSkill = MasterUtil.GetCardPassiveSkill(id, passiveSkillLevelGrowth.id, passiveSkillLevelGrowth.value);
                        bool enablePassiveSkill = false;
                        // Rows of un-awakened properties are enabled once the card level reaches
                        // the step. Kirameki or Tokimeki rows are enabled only when they match the
                        // card's current awakening and the level is reached. All other rows stay
                        // disabled.
                        if ((CardAwakening)property.awakening_type == CardAwakening.None)
                        {
                            if (card.level >= passiveSkillLevelGrowth.value)
                            {
                                enablePassiveSkill = true;
                            }
                        }
                        else if (((CardAwakening)property.awakening_type == CardAwakening.Kirameki || (CardAwakening)property.awakening_type == CardAwakening.Tokimeki)
                            && (CardAwakening)property.awakening_type == currentAwakeningType)
                        {
                            if (card.level >= passiveSkillLevelGrowth.value)
                            {
                                enablePassiveSkill = true;
                            }
                        }
                        tmpList.Add(new CardPassiveSkillDetails(index, enablePassiveSkill, passiveSkill.description, passiveSkillLevelGrowth.value, (CardAwakening)property.awakening_type));
                    }

                });
                // Slot numbers 1 and 2 are stored as the index and act as the tie-breaker when
                // sorting.
                calcList(1, property.passive_skill_id_no1, property.passive_skill_growth_id_no1, card.level_awake);
                calcList(2, property.passive_skill_id_no2, property.passive_skill_growth_id_no2, card.level_awake);
                // Within one property the details are ordered by unlock level, then by slot. For
                // example, (slot 2, Lv10), (slot 1, Lv10), (slot 1, Lv20) becomes (1, 10), (2,
                // 10), (1, 20). Properties stay in master order.
                tmpList.Sort((a, b) =>
                {
                    if (a.conditionLevel != b.conditionLevel)
                    {
                        return (int)(a.conditionLevel - b.conditionLevel);
                    }
                    return a.index - b.index;
                });
                ret.AddRange(tmpList);
            }
            return ret;
        }

        /// <summary>
        /// カード名文字列の【VIOLET PRELUDE】以降を改行する
        /// </summary>
        /// <param name="cardName"></param>
        /// <returns></returns>
        public static string GetCardNameInsertNewLine(string cardName)
        {
            // A newline is placed right after the first "】". "【A】B" becomes "【A】\nB". If there is
            // no "】", IndexOf gives -1, so the newline goes at position 0.
            return cardName.Insert(cardName.IndexOf("】") + 1, "\n");
        }
        /// <summary>
        /// カード名（ルビ）から、パーソナルネームのみ取り出す
        /// </summary>
        /// <param name="cardName"></param>
        /// <returns></returns>
        public static string GetPersonalNameFromCardName(string cardName)
        {
            // The text after the first "】" is returned. If there is no "】", the index is 0 and the
            // whole name comes back.
            var index = cardName.IndexOf("】") + 1;
            return cardName.Substring(index, cardName.Length - index);
        }

        /// <summary>
        /// カードの覚醒レシピを取得する
        /// </summary>
        /// <param name="userCard">覚醒したいユーザーカード</param>
        /// <param name="masterCard">上記マスターデータ</param>
        /// <returns></returns>
        public static AwakeningReceipe GetAwakeningReceipe(Card userCard, Quanonia.Card masterCard)
        {
            // Only an awake_priority equal to Tokimeki selects the Tokimeki recipe. Any other
            // value, including None, falls back to the Kirameki recipe.
            if (userCard.awake_priority == (long)CardAwakening.Tokimeki)
            {
                return GetAwakeningReceipe(masterCard.tokimeki_awakening_receipe_id);
            }
            else
            {
                return GetAwakeningReceipe(masterCard.kirameki_awakening_receipe_id);
            }
        }

        public static AwakeningReceipe GetAwakeningReceipe(long id)
        {
            // Find returns null when no recipe row has the given ID.
            return MasterCacher.Instance.GetMaster<AwakeningReceipe>().Find(d => d.id == id);
        }

        /// <summary>
        /// A card can awaken only if its master type is Normal, it has at least two property rows,
        /// and its current property is still un-awakened.
        /// </summary>
        public static bool CanAwakableCard(Card ucard)
        {
            var card = MasterUtil.GetCardMaster(ucard.card_id);
            if (card.type != (long)CardType.Normal)
            {
                return false;
            }
            var mProps = MasterCacher.Instance.GetMaster<CardProperty>().FindAll(prop => prop.card_id == card.id);
            // One property row or fewer means there is no awakened variant to move to.
            if (mProps.Count <= 1)
            {
                return false;
            }
            // Find returns null when the card's property ID is not among the rows, and reading
            // awakening_type then throws.
            return mProps.Find(prop => prop.id == ucard.card_property_id).awakening_type == (long)CardAwakening.None;
        }

        #region メンバー名

        public static string GetMemberNameTerm(long memberId)
        {
            // The member ID is formatted into NameLabelFormat to build the localization term.
            return string.Format(NameLabelFormat, memberId);
        }

        #endregion

        #region カード名

        public static string GetCardNameTerm(Quanonia.Card card)
        {
            // Normal cards get their member's name term, and the training, limit-break, voice-add
            // and skill-training types get fixed terms. Any other type gives an empty string.
            var type = (CardType)card.type;
            switch (type)
            {
                case CardType.Normal:
                    return GetMemberNameTerm(card.member_id);
                case CardType.CardTraning:
                    return NameLabelTraningTerm;
                case CardType.LimitBreak:
                    return NameLabelLimitBreakTerm;
                case CardType.VoiceAdd:
                    return NameLabelVoiceAddTerm;
                case CardType.SkillTraning:
                    return NameLabelSkillTraningTerm;
                default:
                    return string.Empty;
            }
        }

        #endregion

        #region アンコールステージ

        /// <summary>
        /// アンコールマスタを取得.
        /// </summary>
        /// <returns>アンコールマスタ</returns>
        public static List<Encore> GetEncoreList()
        {
            return MasterCacher.Instance.GetMaster<Encore>();
        }

        /// <summary>
        /// IDからアンコールマスタを取得.
        /// </summary>
        /// <param name="encoreId">アンコールID</param>
        /// <returns>アンコールマスタ</returns>
        public static Encore GetEncore(long encoreId)
        {
            // The lookup returns null when no encore has the ID.
            return GetEncoreList().FirstOrDefault(encore => encore.id == encoreId);
        }

        /// <summary>
        /// アンコールステージマスタからアンコールマスタを取得.
        /// </summary>
        /// <param name="encoreStage">アンコールステージマスタ</param>
        /// <returns>アンコールマスタ</returns>
        public static Encore GetEncore(EncoreStage encoreStage)
        {
            // The stage's encore_id is resolved through the ID lookup, so a missing encore also
            // gives null.
            return GetEncore(encoreStage.encore_id);
        }

        /// <summary>
        /// アンコールステージマスタを取得.
        /// </summary>
        /// <returns> アンコールステージマスタ</returns>
        public static List<EncoreStage> GetEncoreStageList()
        {
            return MasterCacher.Instance.GetMaster<EncoreStage>();
        }

        /// <summary>
        /// IDからアンコールステージマスタを取得.
        /// </summary>
        /// <param name="encoreStageId">アンコールステージID</param>
        /// <returns>アンコールステージマスタ</returns>
        public static EncoreStage GetEncoreStage(long encoreStageId)
        {
            // The lookup returns null when no stage has the ID.
            return GetEncoreStageList().FirstOrDefault(es => es.id == encoreStageId);
        }

        /// <summary>
        /// アンコールID から紐付くアンコールステージマスタリストを取得
        /// </summary>
        /// <param name="encoreId">アンコールID</param>
        /// <returns>アンコールステージマスタリスト</returns>
        public static List<EncoreStage> GetEncoreStageFromEncoreId(long encoreId)
        {
            // @note 1つのアンコールIDが1つのステージIDに紐づくことはないので、前提が崩れるとバグ！
            return GetEncoreStageList().Where(es => es.encore_id == encoreId).ToList();
        }
        #endregion

        #region feature_features_ep_reward

        /// <summary>
        /// 目標一覧(feature_ep_reward)から特定のマスタを取得
        /// </summary>
        /// <param name="featureId"></param>
        /// <returns></returns>
        public static List<FeatureEpReward> GetFeatureEpRewards(long featureId)
        {
            // Rewards of every type for the feature are returned in ascending order of ep.
            return MasterCacher.Instance.GetMaster<FeatureEpReward>()
                .Where(m => m.feature_id == featureId)
                .OrderBy(m => m.ep)
                .ToList();
        }

        /// <summary>
        /// ポイントから次の目標報酬を取得
        /// </summary>
        /// <param name="featureId"></param>
        /// <param name="ep"></param>
        /// <returns></returns>
        public static FeatureEpReward GetNextFeatureEpReward(long featureId, long ep)
        {
            // Only Normal-type rewards are candidates, and the first one whose ep is strictly
            // above the current points is returned. With rewards at 100 and 200, 100 points gives
            // the 200 reward. Past the last reward the result is null.
            var rewards = MasterCacher.Instance.GetMaster<FeatureEpReward>()
                .Where(m => m.feature_id == featureId)
                .OrderBy(m => m.ep);
            return rewards.FirstOrDefault(m => m.type == (long)FeatureEpRewardType.Normal && m.ep > ep);
        }

        public static long CalcRemainingFeatureEpReward(FeatureEpReward reward, long ep)
        {
            // The result is the number of points left until the reward.
            switch ((FeatureEpRewardType)reward.type)
            {
                case FeatureEpRewardType.Normal:
                    // A Normal reward that has already been reached gives zero or a negative
                    // result.
                    return reward.ep - ep;
                case FeatureEpRewardType.Loop:
                    // 通常報酬
                    if (reward.ep - ep > 0)
                    {
                        // A Loop reward acts like a Normal one until its base ep is passed.
                        return reward.ep - ep;
                    }
                    // ループ報酬
                    return reward.loop_ep - (ep - reward.ep) % reward.loop_ep;
                // After the base, the reward repeats every loop_ep points. With base 100 and
                // loop_ep 50, 130 points gives 50 - 30 % 50 = 20. Exactly 100 or 150 gives a full
                // 50. A loop_ep of 0 throws DivideByZeroException.
                default:
                    // Unknown reward types are logged and reported as 0 remaining.
                    Debug.LogErrorFormat("Invalid loop type:{0}", reward.type);
                    return 0;
            }
        }
        #endregion

        #region feature_howto
        /// <summary>
        /// featureのhowtoを取得(もちものアイコンなどのリストとは無関係)
        /// </summary>
        /// <param name="featureId"></param>
        /// <returns></returns>
        public static List<FeatureHowto> GetFeatureHowToList(long featureId)
        {
            // The how-to entries for the feature are returned in ascending order of their no
            // column.
            return MasterCacher.Instance.GetMaster<FeatureHowto>()
                .Where(m => m.feature_id == featureId)
                .OrderBy(m => m.no)
                .ToList();
        }

        /// <summary>
        /// howtoが正当か否とブッコ抜く
        /// </summary>
        /// <param name="howto"></param>
        /// <param name="term"></param>
        /// <returns></returns>
        public static bool IsValidFeatureHowToLink(FeatureHowto howto, FeatureTerm term)
        {
            // An entry is valid only if its link type is usable and the current term is allowed by
            // its button terms.
            return CheckFeatureHowToLink(howto) && CheckFeatureHowToBtnTerm(howto, term);
        }

        private static bool CheckFeatureHowToLink(FeatureHowto howto)
        {
            // Scene links need a non-empty link name. Reward and Ranking links are always valid,
            // and any other link type is rejected.
            var linkType = (FeatureHowToLink)howto.link_type;
            switch (linkType)
            {
                case FeatureHowToLink.Scene:
                    {
                        // sceneが登録されていなかったら表示しないようにします
                        return !string.IsNullOrEmpty(howto.link);
                    }
                case FeatureHowToLink.Reward:
                case FeatureHowToLink.Ranking:
                    return true;
                default:
                    return false;
            }
        }

        private static bool CheckFeatureHowToBtnTerm(FeatureHowto howto, FeatureTerm term)
        {
            // An empty btn_term allows every term. Otherwise it is a comma-separated list of
            // integers, so "1,3" allows terms 1 and 3. A non-numeric entry makes int.Parse throw
            // FormatException.
            return string.IsNullOrEmpty(howto.btn_term)
                || howto.btn_term.Split(',').Select(int.Parse).Contains((int)term);
        }
        #endregion

        /// <summary>
        /// イベントのシーン名をタイプに変換
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static FeatureType SceneNameToFeatureType(string name)
        {
            // The dictionary indexer throws KeyNotFoundException when the scene name is not
            // registered.
            return featreSceneNameToType[name];
        }

        /// <summary>
        /// featureIdから紐付くマスタを返す
        /// </summary>
        /// <param name="featureId"></param>
        /// <returns></returns>
        public static Feature GetFeatureByFeatureId(long featureId)
        {
            // Find returns null when no feature has the ID.
            return MasterCacher.Instance.GetMaster<Feature>().Find(obj => obj.id == featureId);
        }

        /// <summary>
        /// 一覧で取得
        /// </summary>
        /// <returns></returns>
        public static List<Feature> GetFeatureList()
        {
            return MasterCacher.Instance.GetMaster<Feature>();
        }

        /// <summary>
        /// 現在のフィーチャーマスタ
        /// </summary>
        /// <returns></returns>
        public static Feature GetCurrentFeature()
        {
            // The current feature is chosen for the application's current time, AppTimeUtil.Now.
            return GetCurrentFeature(AppTimeUtil.Now);
        }
    }
}
