#pragma warning disable CS1591

public sealed partial class ProtoSerializer : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Writes the body of one Quanonia.All message straight into writer and returns nothing. No
    /// header or length for obj itself is written here, so the caller must already have placed
    /// writer where the body belongs. Fields go out numbered 1 to 74 in the order the blocks
    /// appear.
    /// </summary>
    private static void Write(Quanonia.All obj, ProtoBuf.ProtoWriter writer)
    {
        // Only an exact Quanonia.All is accepted; a subclass is rejected rather than written as if
        // it were the base type. obj must not be null, since GetType on a null reference throws
        // NullReferenceException before anything is written.
        if (((object)(obj)).GetType() != typeof(Quanonia.All))
        {
            // Both arguments are types, so the library can report which subclass it found. No byte
            // has been written when this is reached, so rejecting a subclass leaves writer as it
            // was on entry.
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Quanonia.All), ((object)(obj)).GetType());
        }
        // The member is read once into a local, so the null check and the loop work on the same
        // list even if obj.active_skill is assigned again while the write runs.
        global::System.Collections.Generic.List<Quanonia.ActiveSkill> active_skill = obj.active_skill;
        // A second local for the same reference. Assigning a reference copies no elements, so the
        // loop walks the live List and rows go out in index order.
        global::System.Collections.Generic.List<Quanonia.ActiveSkill> activeSkillList;
        // One token variable serves every loop in the method. Each value is used once, by the
        // EndSubItem right after its StartSubItem, so no token is still in use when the next one
        // is taken.
        ProtoBuf.SubItemToken token;
        // A null list and an empty list produce the same bytes: nothing at all for field 1. Only a
        // list with at least one row adds output.
        if (active_skill != null)
        {
            activeSkillList = active_skill;
            // Enumerating a List<T> throws InvalidOperationException if the list changes during
            // the loop, and rows already written stay in writer. Null elements are not skipped;
            // each element is passed on as it is.
            foreach (Quanonia.ActiveSkill entry in activeSkillList)
            {
                // The tag for field 1 with wire type String (value 2) is (1 << 3) | 2 = 10, one
                // varint byte 0x0A. The header is repeated for every row, because repeated message
                // fields are never packed, so the list has no count and no shared length.
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                // Opens a length-delimited region for this row. Its length is known only after the
                // row's fields are written, which is why a token comes back here and is handed in
                // again at the end.
                token = ProtoBuf.ProtoWriter.StartSubItem(entry, writer);
                // Overload resolution uses entry's static type to pick the Quanonia.ActiveSkill
                // overload. Whatever it writes lands inside the region just opened and belongs to
                // the row's message, not to Quanonia.All.
                Write(entry, writer);
                // Closes the region so that its length prefix matches the bytes written for the
                // row. This must happen before the next WriteFieldHeader. There is no try/finally,
                // so if the nested Write throws, this line is skipped and the region stays open.
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Unlike the other tables, the row type here is nested inside Quanonia.All; the Write
        // overload used below takes that nested type.
        global::System.Collections.Generic.List<Quanonia.All.AdventureResourceEntry> adventure_resource = obj.adventure_resource;
        global::System.Collections.Generic.List<Quanonia.All.AdventureResourceEntry> adventureResourceList;
        // As with field 1, nothing is written when the list is null or empty, and the later field
        // numbers stay the same.
        if (adventure_resource != null)
        {
            adventureResourceList = adventure_resource;
            foreach (Quanonia.All.AdventureResourceEntry entry in adventureResourceList)
            {
                // Field 2, tag (2 << 3) | 2 = 18, byte 0x12, still a single varint byte.
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(entry, writer);
                Write(entry, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Field 3 holds Quanonia.Ap rows, tag 26 (0x1A). The numbers rise from block to block, so
        // the known fields come out sorted from 1 up to 74.
        global::System.Collections.Generic.List<Quanonia.Ap> ap = obj.ap;
        global::System.Collections.Generic.List<Quanonia.Ap> apList;
        if (ap != null)
        {
            apList = ap;
            foreach (Quanonia.Ap entry in apList)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(entry, writer);
                Write(entry, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Field 4, tag 34. Each Appointment row gets its own header and length-prefixed body, so a
        // list of three rows gives three field-4 entries one after another.
        global::System.Collections.Generic.List<Quanonia.Appointment> appointment = obj.appointment;
        global::System.Collections.Generic.List<Quanonia.Appointment> appointmentList;
        if (appointment != null)
        {
            appointmentList = appointment;
            foreach (Quanonia.Appointment entry in appointmentList)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(entry, writer);
                Write(entry, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Field 5, tag 42. If the list holds the same row object twice, that row is written twice,
        // because nothing here removes duplicates.
        global::System.Collections.Generic.List<Quanonia.AppointmentMessage> appointment_message = obj.appointment_message;
        global::System.Collections.Generic.List<Quanonia.AppointmentMessage> appointmentMessageList;
        if (appointment_message != null)
        {
            appointmentMessageList = appointment_message;
            foreach (Quanonia.AppointmentMessage entry in appointmentMessageList)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(entry, writer);
                Write(entry, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Field 6, tag 50. The member name never reaches the wire, only the number 6, so renaming
        // the member leaves the encoding unchanged while changing the number does not.
        global::System.Collections.Generic.List<Quanonia.AwakeningReceipe> awakening_receipe = obj.awakening_receipe;
        global::System.Collections.Generic.List<Quanonia.AwakeningReceipe> awakeningReceipeList;
        if (awakening_receipe != null)
        {
            awakeningReceipeList = awakening_receipe;
            foreach (Quanonia.AwakeningReceipe entry in awakeningReceipeList)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(entry, writer);
                Write(entry, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Field 7, tag 58 (0x3A). Every Banner row is written before any row of field 8, so the
        // rows of one list stay together in the output.
        global::System.Collections.Generic.List<Quanonia.Banner> banner = obj.banner;
        global::System.Collections.Generic.List<Quanonia.Banner> bannerList;
        if (banner != null)
        {
            bannerList = banner;
            foreach (Quanonia.Banner entry in bannerList)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(entry, writer);
                Write(entry, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Field 8, tag 66. When this list is null the block is skipped, and birth_player still
        // goes out as field 9, because the numbers are fixed in code rather than counted.
        global::System.Collections.Generic.List<Quanonia.BirthFestival> birth_festival = obj.birth_festival;
        global::System.Collections.Generic.List<Quanonia.BirthFestival> birthFestivalList;
        if (birth_festival != null)
        {
            birthFestivalList = birth_festival;
            foreach (Quanonia.BirthFestival entry in birthFestivalList)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(entry, writer);
                Write(entry, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Field 9, tag 74. The BirthPlayer overload writes inside the sub-item opened for each
        // row, so the field numbers it uses are separate from this message's numbers.
        global::System.Collections.Generic.List<Quanonia.BirthPlayer> birth_player = obj.birth_player;
        global::System.Collections.Generic.List<Quanonia.BirthPlayer> birthPlayerList;
        if (birth_player != null)
        {
            birthPlayerList = birth_player;
            foreach (Quanonia.BirthPlayer entry in birthPlayerList)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(entry, writer);
                Write(entry, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Field 10, tag 82 (0x52). Each length prefix is itself a varint: a Boost row of 100 bytes
        // needs one prefix byte, and one of 200 bytes needs two.
        global::System.Collections.Generic.List<Quanonia.Boost> boost = obj.boost;
        global::System.Collections.Generic.List<Quanonia.Boost> boostList;
        if (boost != null)
        {
            boostList = boost;
            foreach (Quanonia.Boost entry in boostList)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(entry, writer);
                Write(entry, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Field 11, tag 90. For a Campaign row shorter than 128 bytes the framing costs 2 bytes:
        // one tag byte and one length byte.
        global::System.Collections.Generic.List<Quanonia.Campaign> campaign = obj.campaign;
        global::System.Collections.Generic.List<Quanonia.Campaign> campaignList;
        if (campaign != null)
        {
            campaignList = campaign;
            foreach (Quanonia.Campaign entry in campaignList)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(entry, writer);
                Write(entry, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Field 12, tag 98. Giving CampaignChapter another number would move its rows to a
        // different field on the wire, and a decoder expecting them under 12 would not find them
        // there.
        global::System.Collections.Generic.List<Quanonia.CampaignChapter> campaign_chapter = obj.campaign_chapter;
        global::System.Collections.Generic.List<Quanonia.CampaignChapter> campaignChapterList;
        if (campaign_chapter != null)
        {
            campaignChapterList = campaign_chapter;
            foreach (Quanonia.CampaignChapter entry in campaignChapterList)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(entry, writer);
                Write(entry, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Field 13, tag 106. No two blocks may share a number, or the rows of both lists would be
        // decoded as one field of mixed row types.
        global::System.Collections.Generic.List<Quanonia.CampaignReward> campaign_reward = obj.campaign_reward;
        global::System.Collections.Generic.List<Quanonia.CampaignReward> campaignRewardList;
        if (campaign_reward != null)
        {
            campaignRewardList = campaign_reward;
            foreach (Quanonia.CampaignReward entry in campaignRewardList)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(entry, writer);
                Write(entry, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Field 14, tag 114. If the Card overload throws, the exception leaves this method with
        // fields 1 to 13 and part of field 14 already in writer.
        global::System.Collections.Generic.List<Quanonia.Card> card = obj.card;
        global::System.Collections.Generic.List<Quanonia.Card> cardList;
        if (card != null)
        {
            cardList = card;
            foreach (Quanonia.Card entry in cardList)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(entry, writer);
                Write(entry, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Field 15, tag 122 (0x7A). This is the last field whose tag fits in one varint byte,
        // since (15 << 3) | 2 is still below 128.
        global::System.Collections.Generic.List<Quanonia.CardMaxLevel> card_max_level = obj.card_max_level;
        global::System.Collections.Generic.List<Quanonia.CardMaxLevel> cardMaxLevelList;
        if (card_max_level != null)
        {
            cardMaxLevelList = card_max_level;
            foreach (Quanonia.CardMaxLevel entry in cardMaxLevelList)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(15, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(entry, writer);
                Write(entry, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // From field 16 on, every tag needs two varint bytes: (16 << 3) | 2 = 130, written as 0x82
        // 0x01. Each CardPictureRelease row therefore costs one header byte more than a row of
        // fields 1 to 15.
        global::System.Collections.Generic.List<Quanonia.CardPictureRelease> card_picture_release = obj.card_picture_release;
        global::System.Collections.Generic.List<Quanonia.CardPictureRelease> cardPictureReleaseList;
        if (card_picture_release != null)
        {
            cardPictureReleaseList = card_picture_release;
            foreach (Quanonia.CardPictureRelease entry in cardPictureReleaseList)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(16, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(entry, writer);
                Write(entry, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Field 17, tag 138, bytes 0x8A 0x01: the low seven bits 10 with the continuation bit set,
        // then 1.
        global::System.Collections.Generic.List<Quanonia.CardProperty> card_property = obj.card_property;
        global::System.Collections.Generic.List<Quanonia.CardProperty> cardPropertyList;
        if (card_property != null)
        {
            cardPropertyList = card_property;
            foreach (Quanonia.CardProperty entry in cardPropertyList)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(17, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(entry, writer);
                Write(entry, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Field 18, tag 146 (0x92 0x01). Order is kept: the first Challenge in the list is the
        // first field-18 entry in the output.
        global::System.Collections.Generic.List<Quanonia.Challenge> challenge = obj.challenge;
        global::System.Collections.Generic.List<Quanonia.Challenge> challengeList;
        if (challenge != null)
        {
            challengeList = challenge;
            foreach (Quanonia.Challenge entry in challengeList)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(18, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(entry, writer);
                Write(entry, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Field 19, tag 154. If chapter is null, control goes straight on to chapter_term and no
        // placeholder or empty entry is written.
        global::System.Collections.Generic.List<Quanonia.Chapter> chapter = obj.chapter;
        global::System.Collections.Generic.List<Quanonia.Chapter> chapterList;
        if (chapter != null)
        {
            chapterList = chapter;
            foreach (Quanonia.Chapter entry in chapterList)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(19, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(entry, writer);
                Write(entry, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Field 20, tag 162 (0xA2 0x01). The row type has its own Write overload, and the call
        // below resolves to it at compile time, not from the row's runtime type.
        global::System.Collections.Generic.List<Quanonia.ChapterTerm> chapter_term = obj.chapter_term;
        global::System.Collections.Generic.List<Quanonia.ChapterTerm> chapterTermList;
        if (chapter_term != null)
        {
            chapterTermList = chapter_term;
            foreach (Quanonia.ChapterTerm entry in chapterTermList)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(20, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(entry, writer);
                Write(entry, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Field 21, tag 170. Every row goes through StartSubItem, Write and EndSubItem in that
        // order. Closing before writing would leave an empty region and put the row's fields
        // outside it.
        global::System.Collections.Generic.List<Quanonia.Constant> constant = obj.constant;
        global::System.Collections.Generic.List<Quanonia.Constant> constantList;
        if (constant != null)
        {
            constantList = constant;
            foreach (Quanonia.Constant entry in constantList)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(21, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(entry, writer);
                Write(entry, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Field 22, tag 178 (0xB2 0x01). A ContinuationBonus list with n rows adds n headers, n
        // length prefixes and n row bodies.
        global::System.Collections.Generic.List<Quanonia.ContinuationBonus> continuation_bonus = obj.continuation_bonus;
        global::System.Collections.Generic.List<Quanonia.ContinuationBonus> continuationBonusList;
        if (continuation_bonus != null)
        {
            continuationBonusList = continuation_bonus;
            foreach (Quanonia.ContinuationBonus entry in continuationBonusList)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(22, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(entry, writer);
                Write(entry, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Field 23, tag 186 (0xBA 0x01). The shared token is assigned again for every DefaultName
        // row, so earlier values are not needed once their EndSubItem has run.
        global::System.Collections.Generic.List<Quanonia.DefaultName> default_name = obj.default_name;
        global::System.Collections.Generic.List<Quanonia.DefaultName> defaultNameList;
        if (default_name != null)
        {
            defaultNameList = default_name;
            foreach (Quanonia.DefaultName entry in defaultNameList)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(23, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(entry, writer);
                Write(entry, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Field 24, tag 194 (0xC2 0x01). An empty Encore list and a missing one look the same in
        // the output.
        global::System.Collections.Generic.List<Quanonia.Encore> encore = obj.encore;
        global::System.Collections.Generic.List<Quanonia.Encore> encoreList;
        if (encore != null)
        {
            encoreList = encore;
            foreach (Quanonia.Encore entry in encoreList)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(24, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(entry, writer);
                Write(entry, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Field 25, tag 202 (0xCA 0x01). EncoreAppear rows follow every Encore row and come before
        // every EncoreStage row.
        global::System.Collections.Generic.List<Quanonia.EncoreAppear> encore_appear = obj.encore_appear;
        global::System.Collections.Generic.List<Quanonia.EncoreAppear> encoreAppearList;
        if (encore_appear != null)
        {
            encoreAppearList = encore_appear;
            foreach (Quanonia.EncoreAppear entry in encoreAppearList)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(25, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(entry, writer);
                Write(entry, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Field 26, tag 210 (0xD2 0x01). Each EncoreStage element is handed to its overload as it
        // is, with no filter or conversion first.
        global::System.Collections.Generic.List<Quanonia.EncoreStage> encore_stage = obj.encore_stage;
        global::System.Collections.Generic.List<Quanonia.EncoreStage> encoreStageList;
        if (encore_stage != null)
        {
            encoreStageList = encore_stage;
            foreach (Quanonia.EncoreStage entry in encoreStageList)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(26, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(entry, writer);
                Write(entry, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Field 27, tag 218 (0xDA 0x01). The Feature list is read from obj only once, here, before
        // its null check.
        global::System.Collections.Generic.List<Quanonia.Feature> feature = obj.feature;
        global::System.Collections.Generic.List<Quanonia.Feature> featureList;
        if (feature != null)
        {
            featureList = feature;
            foreach (Quanonia.Feature entry in featureList)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(27, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(entry, writer);
                Write(entry, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Field 28, tag 226 (0xE2 0x01). The length prefix of each FeatureEpReward row counts only
        // that row's body, not the header in front of it.
        global::System.Collections.Generic.List<Quanonia.FeatureEpReward> feature_ep_reward = obj.feature_ep_reward;
        global::System.Collections.Generic.List<Quanonia.FeatureEpReward> featureEpRewardList;
        if (feature_ep_reward != null)
        {
            featureEpRewardList = feature_ep_reward;
            foreach (Quanonia.FeatureEpReward entry in featureEpRewardList)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(28, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(entry, writer);
                Write(entry, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Field 29, tag 234 (0xEA 0x01). Adding or removing FeatureHowto rows changes only how
        // many field-29 entries appear; the other fields keep their numbers.
        global::System.Collections.Generic.List<Quanonia.FeatureHowto> feature_howto = obj.feature_howto;
        global::System.Collections.Generic.List<Quanonia.FeatureHowto> featureHowtoList;
        if (feature_howto != null)
        {
            featureHowtoList = feature_howto;
            foreach (Quanonia.FeatureHowto entry in featureHowtoList)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(29, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(entry, writer);
                Write(entry, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Field 30, tag 242 (0xF2 0x01). A list of 1,000 rows writes 1,000 two-byte headers,
        // because nothing groups the rows under one header.
        global::System.Collections.Generic.List<Quanonia.FeatureRankingReward> feature_ranking_reward = obj.feature_ranking_reward;
        global::System.Collections.Generic.List<Quanonia.FeatureRankingReward> featureRankingRewardList;
        if (feature_ranking_reward != null)
        {
            featureRankingRewardList = feature_ranking_reward;
            foreach (Quanonia.FeatureRankingReward entry in featureRankingRewardList)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(30, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(entry, writer);
                Write(entry, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Field 31, tag 250 (0xFA 0x01), the last field whose second tag byte is 1.
        global::System.Collections.Generic.List<Quanonia.FeatureTalk> feature_talk = obj.feature_talk;
        global::System.Collections.Generic.List<Quanonia.FeatureTalk> featureTalkList;
        if (feature_talk != null)
        {
            featureTalkList = feature_talk;
            foreach (Quanonia.FeatureTalk entry in featureTalkList)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(31, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(entry, writer);
                Write(entry, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Field 32, tag 258 = 2 × 128 + 2, written as 0x82 0x02. The first byte matches field 16's
        // and only the second byte tells them apart.
        global::System.Collections.Generic.List<Quanonia.FeatureTutorial> feature_tutorial = obj.feature_tutorial;
        global::System.Collections.Generic.List<Quanonia.FeatureTutorial> featureTutorialList;
        if (feature_tutorial != null)
        {
            featureTutorialList = feature_tutorial;
            foreach (Quanonia.FeatureTutorial entry in featureTutorialList)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(32, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(entry, writer);
                Write(entry, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Field 33, tag 266 (0x8A 0x02). Feed rows are written in list order, from index 0 to
        // Count - 1.
        global::System.Collections.Generic.List<Quanonia.Feed> feed = obj.feed;
        global::System.Collections.Generic.List<Quanonia.Feed> feedList;
        if (feed != null)
        {
            feedList = feed;
            foreach (Quanonia.Feed entry in feedList)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(33, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(entry, writer);
                Write(entry, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Field 34, tag 274 (0x92 0x02). FuncTutorial and FeatureTutorial are separate lists under
        // separate numbers, 34 and 32.
        global::System.Collections.Generic.List<Quanonia.FuncTutorial> func_tutorial = obj.func_tutorial;
        global::System.Collections.Generic.List<Quanonia.FuncTutorial> funcTutorialList;
        if (func_tutorial != null)
        {
            funcTutorialList = func_tutorial;
            foreach (Quanonia.FuncTutorial entry in funcTutorialList)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(34, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(entry, writer);
                Write(entry, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Field 35, tag 282 (0x9A 0x02). Changing the gacha list while it is being enumerated
        // throws before the next row's header is written.
        global::System.Collections.Generic.List<Quanonia.Gacha> gacha = obj.gacha;
        global::System.Collections.Generic.List<Quanonia.Gacha> gachaList;
        if (gacha != null)
        {
            gachaList = gacha;
            foreach (Quanonia.Gacha entry in gachaList)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(35, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(entry, writer);
                Write(entry, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Field 36, tag 290 (0xA2 0x02). Each GachaGroupWeight row is framed alone, so one row's
        // size does not affect how another is framed.
        global::System.Collections.Generic.List<Quanonia.GachaGroupWeight> gacha_group_weight = obj.gacha_group_weight;
        global::System.Collections.Generic.List<Quanonia.GachaGroupWeight> gachaGroupWeightList;
        if (gacha_group_weight != null)
        {
            gachaGroupWeightList = gacha_group_weight;
            foreach (Quanonia.GachaGroupWeight entry in gachaGroupWeightList)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(36, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(entry, writer);
                Write(entry, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Field 37, tag 298 (0xAA 0x02). Nothing is sorted here: the order of GachaLineup entries
        // in the output is exactly the order of the list.
        global::System.Collections.Generic.List<Quanonia.GachaLineup> gacha_lineup = obj.gacha_lineup;
        global::System.Collections.Generic.List<Quanonia.GachaLineup> gachaLineupList;
        if (gacha_lineup != null)
        {
            gachaLineupList = gacha_lineup;
            foreach (Quanonia.GachaLineup entry in gachaLineupList)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(37, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(entry, writer);
                Write(entry, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Field 38, tag 306 (0xB2 0x02). The StartSubItem and EndSubItem for a GachaOption row
        // nest strictly around that row's Write call.
        global::System.Collections.Generic.List<Quanonia.GachaOption> gacha_option = obj.gacha_option;
        global::System.Collections.Generic.List<Quanonia.GachaOption> gachaOptionList;
        if (gacha_option != null)
        {
            gachaOptionList = gacha_option;
            foreach (Quanonia.GachaOption entry in gachaOptionList)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(38, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(entry, writer);
                Write(entry, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Field 39, tag 314 (0xBA 0x02). GachaPickup ends the run of gacha lists, which take
        // fields 35 to 39.
        global::System.Collections.Generic.List<Quanonia.GachaPickup> gacha_pickup = obj.gacha_pickup;
        global::System.Collections.Generic.List<Quanonia.GachaPickup> gachaPickupList;
        if (gacha_pickup != null)
        {
            gachaPickupList = gacha_pickup;
            foreach (Quanonia.GachaPickup entry in gachaPickupList)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(39, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(entry, writer);
                Write(entry, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Field 40, tag 322 (0xC2 0x02). If help is null, nothing from this block reaches writer.
        global::System.Collections.Generic.List<Quanonia.Help> help = obj.help;
        global::System.Collections.Generic.List<Quanonia.Help> helpList;
        if (help != null)
        {
            helpList = help;
            foreach (Quanonia.Help entry in helpList)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(40, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(entry, writer);
                Write(entry, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Field 41, tag 330 (0xCA 0x02). HomeBackground rows are written before HomeMemberPicture
        // rows, because field numbers rise.
        global::System.Collections.Generic.List<Quanonia.HomeBackground> home_background = obj.home_background;
        global::System.Collections.Generic.List<Quanonia.HomeBackground> homeBackgroundList;
        if (home_background != null)
        {
            homeBackgroundList = home_background;
            foreach (Quanonia.HomeBackground entry in homeBackgroundList)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(41, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(entry, writer);
                Write(entry, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Field 42, tag 338 (0xD2 0x02). The list and its alias point to one List instance, so the
        // null check covers the loop as well.
        global::System.Collections.Generic.List<Quanonia.HomeMemberPicture> home_member_picture = obj.home_member_picture;
        global::System.Collections.Generic.List<Quanonia.HomeMemberPicture> homeMemberPictureList;
        if (home_member_picture != null)
        {
            homeMemberPictureList = home_member_picture;
            foreach (Quanonia.HomeMemberPicture entry in homeMemberPictureList)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(42, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(entry, writer);
                Write(entry, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Field 43, tag 346 (0xDA 0x02). A HomeMessage row that writes no fields still gets a
        // header and a zero-length prefix, one byte 0x00.
        global::System.Collections.Generic.List<Quanonia.HomeMessage> home_message = obj.home_message;
        global::System.Collections.Generic.List<Quanonia.HomeMessage> homeMessageList;
        if (home_message != null)
        {
            homeMessageList = home_message;
            foreach (Quanonia.HomeMessage entry in homeMessageList)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(43, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(entry, writer);
                Write(entry, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Field 44, tag 354 (0xE2 0x02). Item rows each go to the Item overload chosen from the
        // static element type of the list.
        global::System.Collections.Generic.List<Quanonia.Item> item = obj.item;
        global::System.Collections.Generic.List<Quanonia.Item> itemList;
        if (item != null)
        {
            itemList = item;
            foreach (Quanonia.Item entry in itemList)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(44, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(entry, writer);
                Write(entry, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Field 45, tag 362 (0xEA 0x02). ItemVip is a list of its own and is not merged with field
        // 44.
        global::System.Collections.Generic.List<Quanonia.ItemVip> item_vip = obj.item_vip;
        global::System.Collections.Generic.List<Quanonia.ItemVip> itemVipList;
        if (item_vip != null)
        {
            itemVipList = item_vip;
            foreach (Quanonia.ItemVip entry in itemVipList)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(45, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(entry, writer);
                Write(entry, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Field 46, tag 370 (0xF2 0x02). If the LevelGrowth overload fails partway, the sub-item
        // for that row is left open, as with every other block.
        global::System.Collections.Generic.List<Quanonia.LevelGrowth> level_growth = obj.level_growth;
        global::System.Collections.Generic.List<Quanonia.LevelGrowth> levelGrowthList;
        if (level_growth != null)
        {
            levelGrowthList = level_growth;
            foreach (Quanonia.LevelGrowth entry in levelGrowthList)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(46, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(entry, writer);
                Write(entry, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Field 47, tag 378 (0xFA 0x02). LoginBonus rows come right before LoginBonusSeq rows in
        // the output.
        global::System.Collections.Generic.List<Quanonia.LoginBonus> login_bonus = obj.login_bonus;
        global::System.Collections.Generic.List<Quanonia.LoginBonus> loginBonusList;
        if (login_bonus != null)
        {
            loginBonusList = login_bonus;
            foreach (Quanonia.LoginBonus entry in loginBonusList)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(47, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(entry, writer);
                Write(entry, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Field 48, tag 386 = 3 × 128 + 2, bytes 0x82 0x03. The second byte goes up by one for
        // every 16 field numbers.
        global::System.Collections.Generic.List<Quanonia.LoginBonusSeq> login_bonus_seq = obj.login_bonus_seq;
        global::System.Collections.Generic.List<Quanonia.LoginBonusSeq> loginBonusSeqList;
        if (login_bonus_seq != null)
        {
            loginBonusSeqList = login_bonus_seq;
            foreach (Quanonia.LoginBonusSeq entry in loginBonusSeqList)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(48, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(entry, writer);
                Write(entry, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Field 49, tag 394 (0x8A 0x03). The same Member object in two places in the list gives
        // two identical field-49 entries.
        global::System.Collections.Generic.List<Quanonia.Member> member = obj.member;
        global::System.Collections.Generic.List<Quanonia.Member> memberList;
        if (member != null)
        {
            memberList = member;
            foreach (Quanonia.Member entry in memberList)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(49, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(entry, writer);
                Write(entry, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Field 50, tag 402 (0x92 0x03). Only the presence of rows decides whether field 50
        // appears at all.
        global::System.Collections.Generic.List<Quanonia.MemberMessage> member_message = obj.member_message;
        global::System.Collections.Generic.List<Quanonia.MemberMessage> memberMessageList;
        if (member_message != null)
        {
            memberMessageList = member_message;
            foreach (Quanonia.MemberMessage entry in memberMessageList)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(50, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(entry, writer);
                Write(entry, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Field 51, tag 410 (0x9A 0x03). Each MemorialPhoto row's length prefix is a varint sized
        // to that row, one byte below 128 and two below 16384.
        global::System.Collections.Generic.List<Quanonia.MemorialPhoto> memorial_photo = obj.memorial_photo;
        global::System.Collections.Generic.List<Quanonia.MemorialPhoto> memorialPhotoList;
        if (memorial_photo != null)
        {
            memorialPhotoList = memorial_photo;
            foreach (Quanonia.MemorialPhoto entry in memorialPhotoList)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(51, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(entry, writer);
                Write(entry, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Field 52, tag 418 (0xA2 0x03). This block, like each other, needs writer to have no
        // sub-item left open from the block before.
        global::System.Collections.Generic.List<Quanonia.OfferWall> offer_wall = obj.offer_wall;
        global::System.Collections.Generic.List<Quanonia.OfferWall> offerWallList;
        if (offer_wall != null)
        {
            offerWallList = offer_wall;
            foreach (Quanonia.OfferWall entry in offerWallList)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(52, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(entry, writer);
                Write(entry, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Field 53, tag 426 (0xAA 0x03). PassiveSkill rows go here and ActiveSkill rows under
        // field 1; the two lists are written independently.
        global::System.Collections.Generic.List<Quanonia.PassiveSkill> passive_skill = obj.passive_skill;
        global::System.Collections.Generic.List<Quanonia.PassiveSkill> passiveSkillList;
        if (passive_skill != null)
        {
            passiveSkillList = passive_skill;
            foreach (Quanonia.PassiveSkill entry in passiveSkillList)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(53, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(entry, writer);
                Write(entry, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Field 54, tag 434 (0xB2 0x03). Player rows are handed over one at a time, and the list
        // itself is never changed here.
        global::System.Collections.Generic.List<Quanonia.Player> player = obj.player;
        global::System.Collections.Generic.List<Quanonia.Player> playerList;
        if (player != null)
        {
            playerList = player;
            foreach (Quanonia.Player entry in playerList)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(54, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(entry, writer);
                Write(entry, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Field 55, tag 442 (0xBA 0x03). A null PopRatio list costs zero bytes.
        global::System.Collections.Generic.List<Quanonia.PopRatio> pop_ratio = obj.pop_ratio;
        global::System.Collections.Generic.List<Quanonia.PopRatio> popRatioList;
        if (pop_ratio != null)
        {
            popRatioList = pop_ratio;
            foreach (Quanonia.PopRatio entry in popRatioList)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(55, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(entry, writer);
                Write(entry, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Field 56, tag 450 (0xC2 0x03). The shared token is assigned again here, and its earlier
        // value was closed in the block before.
        global::System.Collections.Generic.List<Quanonia.Promotion> promotion = obj.promotion;
        global::System.Collections.Generic.List<Quanonia.Promotion> promotionList;
        if (promotion != null)
        {
            promotionList = promotion;
            foreach (Quanonia.Promotion entry in promotionList)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(56, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(entry, writer);
                Write(entry, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Field 57, tag 458 (0xCA 0x03). Puzzle rows are framed the same way as every other row
        // type, with length-delimited wire type 2.
        global::System.Collections.Generic.List<Quanonia.Puzzle> puzzle = obj.puzzle;
        global::System.Collections.Generic.List<Quanonia.Puzzle> puzzleList;
        if (puzzle != null)
        {
            puzzleList = puzzle;
            foreach (Quanonia.Puzzle entry in puzzleList)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(57, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(entry, writer);
                Write(entry, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Field 58, tag 466 (0xD2 0x03). Quest rows keep their list order, so a list sorted by id
        // goes out sorted by id.
        global::System.Collections.Generic.List<Quanonia.Quest> quest = obj.quest;
        global::System.Collections.Generic.List<Quanonia.Quest> questList;
        if (quest != null)
        {
            questList = quest;
            foreach (Quanonia.Quest entry in questList)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(58, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(entry, writer);
                Write(entry, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Field 59, tag 474 (0xDA 0x03). ResourceInitial uses its own overload and number, apart
        // from the nested adventure entries under field 2.
        global::System.Collections.Generic.List<Quanonia.ResourceInitial> resource_initial = obj.resource_initial;
        global::System.Collections.Generic.List<Quanonia.ResourceInitial> resourceInitialList;
        if (resource_initial != null)
        {
            resourceInitialList = resource_initial;
            foreach (Quanonia.ResourceInitial entry in resourceInitialList)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(59, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(entry, writer);
                Write(entry, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Field 60, tag 482 (0xE2 0x03). Reward rows are written even when they hold nothing, as a
        // header followed by a zero length.
        global::System.Collections.Generic.List<Quanonia.Reward> reward = obj.reward;
        global::System.Collections.Generic.List<Quanonia.Reward> rewardList;
        if (reward != null)
        {
            rewardList = reward;
            foreach (Quanonia.Reward entry in rewardList)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(60, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(entry, writer);
                Write(entry, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Field 61, tag 490 (0xEA 0x03). The round member is only read, never reassigned, during
        // the write.
        global::System.Collections.Generic.List<Quanonia.Round> round = obj.round;
        global::System.Collections.Generic.List<Quanonia.Round> roundList;
        if (round != null)
        {
            roundList = round;
            foreach (Quanonia.Round entry in roundList)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(61, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(entry, writer);
                Write(entry, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Field 62, tag 498 (0xF2 0x03). Each ScenarioChoices row becomes one entry; a row is
        // never split across entries.
        global::System.Collections.Generic.List<Quanonia.ScenarioChoices> scenario_choices = obj.scenario_choices;
        global::System.Collections.Generic.List<Quanonia.ScenarioChoices> scenarioChoicesList;
        if (scenario_choices != null)
        {
            scenarioChoicesList = scenario_choices;
            foreach (Quanonia.ScenarioChoices entry in scenarioChoicesList)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(62, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(entry, writer);
                Write(entry, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Field 63, tag 506 (0xFA 0x03), the last field whose second tag byte is 3.
        global::System.Collections.Generic.List<Quanonia.Season> season = obj.season;
        global::System.Collections.Generic.List<Quanonia.Season> seasonList;
        if (season != null)
        {
            seasonList = season;
            foreach (Quanonia.Season entry in seasonList)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(63, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(entry, writer);
                Write(entry, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Field 64, tag 514 = 4 × 128 + 2, bytes 0x82 0x04. Fields 64 to 74 all have 4 as their
        // second byte.
        global::System.Collections.Generic.List<Quanonia.Shop> shop = obj.shop;
        global::System.Collections.Generic.List<Quanonia.Shop> shopList;
        if (shop != null)
        {
            shopList = shop;
            foreach (Quanonia.Shop entry in shopList)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(64, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(entry, writer);
                Write(entry, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Field 65, tag 522 (0x8A 0x04). ShopFragmentGroup rows come right after Shop rows and do
        // not mix with them.
        global::System.Collections.Generic.List<Quanonia.ShopFragmentGroup> shop_fragment_group = obj.shop_fragment_group;
        global::System.Collections.Generic.List<Quanonia.ShopFragmentGroup> shopFragmentGroupList;
        if (shop_fragment_group != null)
        {
            shopFragmentGroupList = shop_fragment_group;
            foreach (Quanonia.ShopFragmentGroup entry in shopFragmentGroupList)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(65, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(entry, writer);
                Write(entry, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Field 66, tag 530 (0x92 0x04). A Stage list with an element removed during enumeration
        // stops with InvalidOperationException after the rows already written.
        global::System.Collections.Generic.List<Quanonia.Stage> stage = obj.stage;
        global::System.Collections.Generic.List<Quanonia.Stage> stageList;
        if (stage != null)
        {
            stageList = stage;
            foreach (Quanonia.Stage entry in stageList)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(66, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(entry, writer);
                Write(entry, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Field 67, tag 538 (0x9A 0x04). Story and StoryGroup are separate repeated fields, 67 and
        // 68.
        global::System.Collections.Generic.List<Quanonia.Story> story = obj.story;
        global::System.Collections.Generic.List<Quanonia.Story> storyList;
        if (story != null)
        {
            storyList = story;
            foreach (Quanonia.Story entry in storyList)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(67, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(entry, writer);
                Write(entry, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Field 68, tag 546 (0xA2 0x04). The order inside StoryGroup rows depends on their own
        // overload; only the framing is decided here.
        global::System.Collections.Generic.List<Quanonia.StoryGroup> story_group = obj.story_group;
        global::System.Collections.Generic.List<Quanonia.StoryGroup> storyGroupList;
        if (story_group != null)
        {
            storyGroupList = story_group;
            foreach (Quanonia.StoryGroup entry in storyGroupList)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(68, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(entry, writer);
                Write(entry, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Field 69, tag 554 (0xAA 0x04). Tips rows are written only when the list exists and has
        // elements.
        global::System.Collections.Generic.List<Quanonia.Tips> tips = obj.tips;
        global::System.Collections.Generic.List<Quanonia.Tips> tipsList;
        if (tips != null)
        {
            tipsList = tips;
            foreach (Quanonia.Tips entry in tipsList)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(69, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(entry, writer);
                Write(entry, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Field 70, tag 562 (0xB2 0x04). This Tutorial list is apart from FeatureTutorial (32) and
        // FuncTutorial (34).
        global::System.Collections.Generic.List<Quanonia.Tutorial> tutorial = obj.tutorial;
        global::System.Collections.Generic.List<Quanonia.Tutorial> tutorialList;
        if (tutorial != null)
        {
            tutorialList = tutorial;
            foreach (Quanonia.Tutorial entry in tutorialList)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(70, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(entry, writer);
                Write(entry, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Field 71, tag 570 (0xBA 0x04). UnitGroup rows are all written before any UnitGroupMember
        // row.
        global::System.Collections.Generic.List<Quanonia.UnitGroup> unit_group = obj.unit_group;
        global::System.Collections.Generic.List<Quanonia.UnitGroup> unitGroupList;
        if (unit_group != null)
        {
            unitGroupList = unit_group;
            foreach (Quanonia.UnitGroup entry in unitGroupList)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(71, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(entry, writer);
                Write(entry, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Field 72, tag 578 (0xC2 0x04). UnitGroupMember is a list of its own, not nested inside
        // the UnitGroup rows.
        global::System.Collections.Generic.List<Quanonia.UnitGroupMember> unit_group_member = obj.unit_group_member;
        global::System.Collections.Generic.List<Quanonia.UnitGroupMember> unitGroupMemberList;
        if (unit_group_member != null)
        {
            unitGroupMemberList = unit_group_member;
            foreach (Quanonia.UnitGroupMember entry in unitGroupMemberList)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(72, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(entry, writer);
                Write(entry, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Quanonia.Version is a row type like the others here; it is written as repeated field 73
        // and plays no part in how the rest of the message is encoded.
        global::System.Collections.Generic.List<Quanonia.Version> version = obj.version;
        global::System.Collections.Generic.List<Quanonia.Version> versionList;
        if (version != null)
        {
            versionList = version;
            foreach (Quanonia.Version entry in versionList)
            {
                // Field 73, tag 586 = 4 × 128 + 74, bytes 0xCA 0x04: the low seven bits 74 with
                // the continuation bit set, then 4.
                ProtoBuf.ProtoWriter.WriteFieldHeader(73, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(entry, writer);
                Write(entry, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Field 74, tag 594 (0xD2 0x04), the highest known field. Two-byte tags reach up to field
        // 2047, since (2047 << 3) | 2 = 16378 is below 16384, so adding fields after this one
        // leaves the header size unchanged.
        global::System.Collections.Generic.List<Quanonia.VirtualUser> virtual_user = obj.virtual_user;
        global::System.Collections.Generic.List<Quanonia.VirtualUser> virtualUserList;
        if (virtual_user != null)
        {
            virtualUserList = virtual_user;
            foreach (Quanonia.VirtualUser entry in virtualUserList)
            {
                // Each VirtualUser row is closed before the loop moves on. After the last one, no
                // sub-item is open when the extension data is appended at the top level of this
                // message.
                ProtoBuf.ProtoWriter.WriteFieldHeader(74, ProtoBuf.WireType.String, writer);
                token = ProtoBuf.ProtoWriter.StartSubItem(entry, writer);
                Write(entry, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        // Extension data holds fields that were read into obj but have no member in Quanonia.All.
        // Appending it lets a bundle pass through this code without losing them. It comes after
        // every known field so the known fields stay in ascending order; readers accept fields in
        // any order, so placing it earlier would still give valid protocol buffers, just not
        // sorted by number.
        ProtoBuf.ProtoWriter.AppendExtensionData(obj, writer);
    }
}
