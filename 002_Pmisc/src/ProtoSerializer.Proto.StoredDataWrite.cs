using System;

public sealed partial class ProtoSerializer : global::ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Serializes one StoredData message into dest, emitting fields 1 to 33 in ascending
    /// field-number order and then any retained unknown fields. A null section or list writes
    /// nothing, and a scalar equal to zero writes nothing, so a reader cannot tell an absent value
    /// from a zero one. Nested messages are written by the matching Write overload for their type.
    /// </summary>
    private static void Write(Proto.StoredData obj, global::ProtoBuf.ProtoWriter dest)
    {
        // Only the exact StoredData type is accepted; a derived instance throws instead of being
        // written with fields this method does not know about, which would silently lose its extra
        // data.
        if(obj.GetType() != typeof(Proto.StoredData)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Proto.StoredData), obj.GetType());
        { // repeated string clear = 1 at index 0

            // Each string in the list gets its own field-1 header, so an empty list and a null
            // list both produce no bytes at all.
            System.Collections.Generic.List<string> __clear_list = obj.clear;
            if(__clear_list != null)
            {
                foreach(string __clear_item in __clear_list)
                {
                    // Wire type String is the length-delimited type in protobuf, used here for
                    // text; a null entry inside the list reaches WriteString as is, with no check
                    // in this method.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.ProtoWriter.WriteString(__clear_item, dest);
                } // foreach item in __clear_list
            } // __clear_list != null

        } // message field clear
        { // message type Dorvatro.User field user = 2 at index 1

            Dorvatro.User __user = obj.user;
            if(__user != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                // StartSubItem and EndSubItem must always be paired around the nested Write,
                // because the returned token is what lets the writer fix up the length prefix once
                // the nested message size is known.
                global::ProtoBuf.SubItemToken __user_token = global::ProtoBuf.ProtoWriter.StartSubItem(__user, dest);
                // This resolves to the Write overload for Dorvatro.User, not to this method, because
                // overload selection uses the static type of the argument.
                Write(__user, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(__user_token, dest);
            } // field.ObjectValue != null

        } // message field user
        { // message type Dorvatro.Currency field currency = 3 at index 2

            Dorvatro.Currency __currency = obj.currency;
            if(__currency != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken __currency_token = global::ProtoBuf.ProtoWriter.StartSubItem(__currency, dest);
                Write(__currency, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(__currency_token, dest);
            } // field.ObjectValue != null

        } // message field currency
        { // message type Dorvatro.Puzzle field puzzle = 4 at index 3

            Dorvatro.Puzzle __puzzle = obj.puzzle;
            if(__puzzle != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken __puzzle_token = global::ProtoBuf.ProtoWriter.StartSubItem(__puzzle, dest);
                Write(__puzzle, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(__puzzle_token, dest);
            } // field.ObjectValue != null

        } // message field puzzle
        { // message type Dorvatro.Appointment field appointment = 5 at index 4

            Dorvatro.Appointment __appointment = obj.appointment;
            if(__appointment != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken __appointment_token = global::ProtoBuf.ProtoWriter.StartSubItem(__appointment, dest);
                Write(__appointment, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(__appointment_token, dest);
            } // field.ObjectValue != null

        } // message field appointment
        { // message type Dorvatro.Options field options = 6 at index 5

            Dorvatro.Options __options = obj.options;
            if(__options != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken __options_token = global::ProtoBuf.ProtoWriter.StartSubItem(__options, dest);
                Write(__options, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(__options_token, dest);
            } // field.ObjectValue != null

        } // message field options
        { // repeated message type Dorvatro.Member field member = 7 at index 6

            // Repeated messages are written as one length-delimited entry per element, each with
            // its own field-7 header; element order in the list is kept on the wire.
            System.Collections.Generic.List<Dorvatro.Member> __member_list = obj.member;
            if(__member_list != null)
            {
                foreach(Dorvatro.Member __member_item in __member_list)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.String, dest);
                    // Each element opens its own sub-item token; sharing one token across elements
                    // would corrupt the length prefixes.
                    global::ProtoBuf.SubItemToken __member_item_token = global::ProtoBuf.ProtoWriter.StartSubItem(__member_item, dest);
                    Write(__member_item, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(__member_item_token, dest);
                } // foreach item in __member_list
            } // __member_list != null

        } // message field member
        { // repeated message type Dorvatro.Unit field unit = 8 at index 7

            System.Collections.Generic.List<Dorvatro.Unit> __unit_list = obj.unit;
            if(__unit_list != null)
            {
                foreach(Dorvatro.Unit __unit_item in __unit_list)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.SubItemToken __unit_item_token = global::ProtoBuf.ProtoWriter.StartSubItem(__unit_item, dest);
                    Write(__unit_item, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(__unit_item_token, dest);
                } // foreach item in __unit_list
            } // __unit_list != null

        } // message field unit
        { // repeated message type Dorvatro.Chapter field chapter = 9 at index 8

            System.Collections.Generic.List<Dorvatro.Chapter> __chapter_list = obj.chapter;
            if(__chapter_list != null)
            {
                foreach(Dorvatro.Chapter __chapter_item in __chapter_list)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.SubItemToken __chapter_item_token = global::ProtoBuf.ProtoWriter.StartSubItem(__chapter_item, dest);
                    Write(__chapter_item, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(__chapter_item_token, dest);
                } // foreach item in __chapter_list
            } // __chapter_list != null

        } // message field chapter
        { // repeated message type Dorvatro.Stage field stage = 10 at index 9

            System.Collections.Generic.List<Dorvatro.Stage> __stage_list = obj.stage;
            if(__stage_list != null)
            {
                foreach(Dorvatro.Stage __stage_item in __stage_list)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.SubItemToken __stage_item_token = global::ProtoBuf.ProtoWriter.StartSubItem(__stage_item, dest);
                    Write(__stage_item, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(__stage_item_token, dest);
                } // foreach item in __stage_list
            } // __stage_list != null

        } // message field stage
        { // repeated message type Dorvatro.Card field card = 11 at index 10

            System.Collections.Generic.List<Dorvatro.Card> __card_list = obj.card;
            if(__card_list != null)
            {
                foreach(Dorvatro.Card __card_item in __card_list)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.SubItemToken __card_item_token = global::ProtoBuf.ProtoWriter.StartSubItem(__card_item, dest);
                    Write(__card_item, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(__card_item_token, dest);
                } // foreach item in __card_list
            } // __card_list != null

        } // message field card
        { // repeated message type Dorvatro.Item field item = 12 at index 11

            System.Collections.Generic.List<Dorvatro.Item> __item_list = obj.item;
            if(__item_list != null)
            {
                foreach(Dorvatro.Item __item_item in __item_list)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.SubItemToken __item_item_token = global::ProtoBuf.ProtoWriter.StartSubItem(__item_item, dest);
                    Write(__item_item, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(__item_item_token, dest);
                } // foreach item in __item_list
            } // __item_list != null

        } // message field item
        { // repeated message type Dorvatro.MemberPicture field member_picture = 13 at index 12

            System.Collections.Generic.List<Dorvatro.MemberPicture> __member_picture_list = obj.member_picture;
            if(__member_picture_list != null)
            {
                foreach(Dorvatro.MemberPicture __member_picture_item in __member_picture_list)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.SubItemToken __member_picture_item_token = global::ProtoBuf.ProtoWriter.StartSubItem(__member_picture_item, dest);
                    Write(__member_picture_item, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(__member_picture_item_token, dest);
                } // foreach item in __member_picture_list
            } // __member_picture_list != null

        } // message field member_picture
        { // repeated message type Pmisc.MemberDearpoint field member_dearpoint = 14 at index 13

            System.Collections.Generic.List<Pmisc.MemberDearpoint> __member_dearpoint_list = obj.member_dearpoint;
            if(__member_dearpoint_list != null)
            {
                foreach(Pmisc.MemberDearpoint __member_dearpoint_item in __member_dearpoint_list)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.SubItemToken __member_dearpoint_item_token = global::ProtoBuf.ProtoWriter.StartSubItem(__member_dearpoint_item, dest);
                    Write(__member_dearpoint_item, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(__member_dearpoint_item_token, dest);
                } // foreach item in __member_dearpoint_list
            } // __member_dearpoint_list != null

        } // message field member_dearpoint
        { // repeated message type Dorvatro.HomeBackground field home_background = 15 at index 14

            System.Collections.Generic.List<Dorvatro.HomeBackground> __home_background_list = obj.home_background;
            if(__home_background_list != null)
            {
                foreach(Dorvatro.HomeBackground __home_background_item in __home_background_list)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.SubItemToken __home_background_item_token = global::ProtoBuf.ProtoWriter.StartSubItem(__home_background_item, dest);
                    Write(__home_background_item, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(__home_background_item_token, dest);
                } // foreach item in __home_background_list
            } // __home_background_list != null

        } // message field home_background
        { // repeated message type Dorvatro.Book field book = 16 at index 15

            System.Collections.Generic.List<Dorvatro.Book> __book_list = obj.book;
            if(__book_list != null)
            {
                foreach(Dorvatro.Book __book_item in __book_list)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.SubItemToken __book_item_token = global::ProtoBuf.ProtoWriter.StartSubItem(__book_item, dest);
                    Write(__book_item, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(__book_item_token, dest);
                } // foreach item in __book_list
            } // __book_list != null

        } // message field book
        { // repeated message type Dorvatro.Story field story = 17 at index 16

            System.Collections.Generic.List<Dorvatro.Story> __story_list = obj.story;
            if(__story_list != null)
            {
                foreach(Dorvatro.Story __story_item in __story_list)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(17, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.SubItemToken __story_item_token = global::ProtoBuf.ProtoWriter.StartSubItem(__story_item, dest);
                    Write(__story_item, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(__story_item_token, dest);
                } // foreach item in __story_list
            } // __story_list != null

        } // message field story
        { // repeated message type Dorvatro.CardStory field card_story = 18 at index 17

            System.Collections.Generic.List<Dorvatro.CardStory> __card_story_list = obj.card_story;
            if(__card_story_list != null)
            {
                foreach(Dorvatro.CardStory __card_story_item in __card_story_list)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(18, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.SubItemToken __card_story_item_token = global::ProtoBuf.ProtoWriter.StartSubItem(__card_story_item, dest);
                    Write(__card_story_item, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(__card_story_item_token, dest);
                } // foreach item in __card_story_list
            } // __card_story_list != null

        } // message field card_story
        { // repeated message type Dorvatro.Vip field vip = 19 at index 18

            System.Collections.Generic.List<Dorvatro.Vip> __vip_list = obj.vip;
            if(__vip_list != null)
            {
                foreach(Dorvatro.Vip __vip_item in __vip_list)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(19, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.SubItemToken __vip_item_token = global::ProtoBuf.ProtoWriter.StartSubItem(__vip_item, dest);
                    Write(__vip_item, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(__vip_item_token, dest);
                } // foreach item in __vip_list
            } // __vip_list != null

        } // message field vip
        { // repeated message type Pmisc.GachaHistory field gacha_history = 20 at index 19

            System.Collections.Generic.List<Pmisc.GachaHistory> __gacha_history_list = obj.gacha_history;
            if(__gacha_history_list != null)
            {
                foreach(Pmisc.GachaHistory __gacha_history_item in __gacha_history_list)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(20, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.SubItemToken __gacha_history_item_token = global::ProtoBuf.ProtoWriter.StartSubItem(__gacha_history_item, dest);
                    Write(__gacha_history_item, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(__gacha_history_item_token, dest);
                } // foreach item in __gacha_history_list
            } // __gacha_history_list != null

        } // message field gacha_history
        { // repeated message type Pmisc.ShopStock field shop_stock = 21 at index 20

            System.Collections.Generic.List<Pmisc.ShopStock> __shop_stock_list = obj.shop_stock;
            if(__shop_stock_list != null)
            {
                foreach(Pmisc.ShopStock __shop_stock_item in __shop_stock_list)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(21, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.SubItemToken __shop_stock_item_token = global::ProtoBuf.ProtoWriter.StartSubItem(__shop_stock_item, dest);
                    Write(__shop_stock_item, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(__shop_stock_item_token, dest);
                } // foreach item in __shop_stock_list
            } // __shop_stock_list != null

        } // message field shop_stock
        { // message type Pmisc.ShopFragmentLock field shop_fragment_lock = 22 at index 21

            Pmisc.ShopFragmentLock __shop_fragment_lock = obj.shop_fragment_lock;
            if(__shop_fragment_lock != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(22, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken __shop_fragment_lock_token = global::ProtoBuf.ProtoWriter.StartSubItem(__shop_fragment_lock, dest);
                Write(__shop_fragment_lock, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(__shop_fragment_lock_token, dest);
            } // field.ObjectValue != null

        } // message field shop_fragment_lock
        { // typed variant of int64 Var present_count = 23 at index 22

            // Zero is the proto3 default and is skipped, so a present_count of 0 is read back as
            // the default rather than as an explicit value.
            long __present_count = obj.present_count;
            if(__present_count != default(long))
            {
                // Varint wire type encodes small non-negative values in few bytes, for example 5
                // takes one byte and 300 takes two; a negative long always takes ten bytes.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(23, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt64(__present_count, dest);
            } // value not default

        } // Var field present_count
        { // repeated message type Proto.StoredData.UnlockStoriesEntry field unlock_stories = 24 at index 23

            // Map-style entries are written as a repeated message of key/value entry objects, one
            // field-24 record per entry, in list order.
            System.Collections.Generic.List<Proto.StoredData.UnlockStoriesEntry> __unlock_stories_list = obj.unlock_stories;
            if(__unlock_stories_list != null)
            {
                foreach(Proto.StoredData.UnlockStoriesEntry __unlock_stories_item in __unlock_stories_list)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(24, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.SubItemToken __unlock_stories_item_token = global::ProtoBuf.ProtoWriter.StartSubItem(__unlock_stories_item, dest);
                    Write(__unlock_stories_item, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(__unlock_stories_item_token, dest);
                } // foreach item in __unlock_stories_list
            } // __unlock_stories_list != null

        } // message field unlock_stories
        { // typed variant of int64 Var review = 25 at index 24

            // As with the other int64 scalars, a zero value is not written.
            long __review = obj.review;
            if(__review != default(long))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(25, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt64(__review, dest);
            } // value not default

        } // Var field review
        { // typed variant of int64 Var login_bonus_flag = 26 at index 25

            // A zero flag value is omitted, so only non-zero flags reach the output.
            long __login_bonus_flag = obj.login_bonus_flag;
            if(__login_bonus_flag != default(long))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(26, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt64(__login_bonus_flag, dest);
            } // value not default

        } // Var field login_bonus_flag
        { // typed variant of int64 Var news_latest_id = 27 at index 26

            long __news_latest_id = obj.news_latest_id;
            if(__news_latest_id != default(long))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(27, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt64(__news_latest_id, dest);
            } // value not default

        } // Var field news_latest_id
        { // typed variant of int64 Var news_unread_count = 28 at index 27

            long __news_unread_count = obj.news_unread_count;
            if(__news_unread_count != default(long))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(28, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt64(__news_unread_count, dest);
            } // value not default

        } // Var field news_unread_count
        { // message type Proto.ChallengeDoneCount field challenge_done = 29 at index 28

            Proto.ChallengeDoneCount __challenge_done = obj.challenge_done;
            if(__challenge_done != null)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(29, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken __challenge_done_token = global::ProtoBuf.ProtoWriter.StartSubItem(__challenge_done, dest);
                Write(__challenge_done, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(__challenge_done_token, dest);
            } // field.ObjectValue != null

        } // message field challenge_done
        { // repeated message type Dorvatro.EncorePuzzle field encore_puzzle = 30 at index 29

            System.Collections.Generic.List<Dorvatro.EncorePuzzle> __encore_puzzle_list = obj.encore_puzzle;
            if(__encore_puzzle_list != null)
            {
                foreach(Dorvatro.EncorePuzzle __encore_puzzle_item in __encore_puzzle_list)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(30, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.SubItemToken __encore_puzzle_item_token = global::ProtoBuf.ProtoWriter.StartSubItem(__encore_puzzle_item, dest);
                    Write(__encore_puzzle_item, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(__encore_puzzle_item_token, dest);
                } // foreach item in __encore_puzzle_list
            } // __encore_puzzle_list != null

        } // message field encore_puzzle
        { // repeated message type Dorvatro.Encore field encore = 31 at index 30

            System.Collections.Generic.List<Dorvatro.Encore> __encore_list = obj.encore;
            if(__encore_list != null)
            {
                foreach(Dorvatro.Encore __encore_item in __encore_list)
                {
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(31, global::ProtoBuf.WireType.String, dest);
                    global::ProtoBuf.SubItemToken __encore_item_token = global::ProtoBuf.ProtoWriter.StartSubItem(__encore_item, dest);
                    Write(__encore_item, dest);
                    global::ProtoBuf.ProtoWriter.EndSubItem(__encore_item_token, dest);
                } // foreach item in __encore_list
            } // __encore_list != null

        } // message field encore
        { // simple (unpacked) variant of int64 
          // repeated int64 func_tutorial_ids = 32 at index 31

            System.Collections.Generic.List<long> __func_tutorial_ids_list = obj.func_tutorial_ids;
            // Written unpacked: each id gets its own field-32 header with Varint wire type instead
            // of one length-delimited packed block, so a list of n ids costs n extra header bytes.
            // Readers that accept both encodings still decode it, but switching to packed changes
            // the byte layout.
            if(__func_tutorial_ids_list != null)
            {
                foreach(long __func_tutorial_ids_item in __func_tutorial_ids_list)
                {
                    // A zero id inside the list is still written, unlike the single scalar fields,
                    // because repeated elements are never skipped by value.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(32, global::ProtoBuf.WireType.Variant, dest);
                    global::ProtoBuf.ProtoWriter.WriteInt64(__func_tutorial_ids_item, dest);
                } // foreach item in __func_tutorial_ids_list
            } // __func_tutorial_ids_list != null

        } // simple Var field func_tutorial_ids
        { // typed variant of int64 Var received_greeting_count = 33 at index 32

            // Zero greeting counts are omitted like the other scalar counters.
            long __received_greeting_count = obj.received_greeting_count;
            if(__received_greeting_count != default(long))
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(33, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt64(__received_greeting_count, dest);
            } // value not default

        } // Var field received_greeting_count
        // Unknown fields kept from an earlier read are appended last, after all known fields, so
        // data written by a newer schema survives a load-and-save round trip through this code.
        global::ProtoBuf.ProtoWriter.AppendExtensionData(obj, dest);
    }
}
