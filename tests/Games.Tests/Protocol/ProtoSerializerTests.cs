/*
 * Write and Read wrap one shared serializer around fresh memory streams. Each test can then
 * compare decoded objects after a round trip, or the exact bytes written. The byte tests pin the
 * protobuf wire format: each tag is the field number shifted left three bits, ORed with the wire
 * type (0 for a varint, 2 for length-delimited), and varints are written in seven-bit groups,
 * lowest first, with the high bit marking that more follow.
 */
using System;
using System.IO;
using Xunit;

namespace Games.Tests.Protocol
{
    // Through ProtoSerializer as the game calls it (GameMainManager.SerializeProtoData and
    // DeserializeProtoData): Serialize(stream, obj), then Deserialize(stream, null, typeof(T)).
    public class ProtoSerializerTests
    {
        static readonly ProtoSerializer Serializer = new ProtoSerializer();

        static byte[] Write(object obj)
        {
            using (var ms = new MemoryStream())
            {
                Serializer.Serialize(ms, obj);
                // ToArray copies only the bytes written, not the stream's spare capacity.
                return ms.ToArray();
            }
        }

        static T Read<T>(byte[] data)
        {
            using (var ms = new MemoryStream(data))
            {
                // Null is passed as the object to read into, so a new instance of T is made.
                return (T)Serializer.Deserialize(ms, null, typeof(T));
            }
        }

        [Fact]
        public void MasterDataRoundTrips()
        {
            var all = new Quanonia.All();
            all.card.Add(new Quanonia.Card { id = 10001, name = "first", rarity = 3, open_date = "2020-01-01" });
            all.card.Add(new Quanonia.Card { id = 10002, type = 1 });
            all.stage.Add(new Quanonia.Stage { id = 7 });

            var back = Read<Quanonia.All>(Write(all));

            // Repeated fields come back in the order they were written.
            Assert.Equal(new long[] { 10001, 10002 }, back.card.ConvertAll(c => c.id));
            Assert.Equal("first", back.card[0].name);
            Assert.Equal(3, back.card[0].rarity);
            Assert.Equal("2020-01-01", back.card[0].open_date);
            Assert.Equal(1, back.card[1].type);
            Assert.Equal(7, back.stage[0].id);
        }

        [Fact]
        public void UserDataRoundTrips()
        {
            var stored = new Proto.StoredData
            {
                user = new Dorvatro.User { uid = 42, nickname = "nick", level = 12 },
                currency = new Dorvatro.Currency { free_coin = 5, pay_coin = 300 },
                present_count = 2,
            };
            stored.card.Add(new Dorvatro.Card { id = 1, card_id = 10001, level = 20 });
            // A map entry goes over the wire as a repeated key and value message.
            stored.unlock_stories.Add(new Proto.StoredData.UnlockStoriesEntry { key = 3, value = 4 });
            stored.func_tutorial_ids.AddRange(new long[] { 1, 2, 300 });
            stored.clear.Add("stage1");

            var back = Read<Proto.StoredData>(Write(stored));

            Assert.Equal(42, back.user.uid);
            Assert.Equal("nick", back.user.nickname);
            Assert.Equal(12, back.user.level);
            Assert.Equal(300, back.currency.pay_coin);
            Assert.Equal(2, back.present_count);
            Assert.Equal(20, back.card[0].level);
            Assert.Equal(4, back.unlock_stories[0].value);
            Assert.Equal(new long[] { 1, 2, 300 }, back.func_tutorial_ids);
            Assert.Equal("stage1", Assert.Single(back.clear));
        }

        [Fact]
        public void ApiResponseWithNestedListRoundTrips()
        {
            var result = new Proto.GachaResult { stored_data = new Proto.StoredData { present_count = 1 } };
            var goods = new Proto.Goods { catetory = 2, target_id = 10001, quantity = 1,
                card_param = new Proto.GoodsCardParam { level = 5, interlude_voice3 = 1 } };
            goods.bonus.Add("new");
            result.cards.Add(goods);
            result.cards.Add(new Proto.Goods { target_id = 10002 });
            result.rewards.Add(new Proto.Goods { reward_id = 9 });

            var back = Read<Proto.GachaResult>(Write(result));

            Assert.Equal(1, back.stored_data.present_count);
            Assert.Equal(new long[] { 10001, 10002 }, back.cards.ConvertAll(g => g.target_id));
            Assert.Equal(5, back.cards[0].card_param.level);
            Assert.Equal(1, back.cards[0].card_param.interlude_voice3);
            Assert.Equal("new", Assert.Single(back.cards[0].bonus));
            // A sub-message that was never set reads back as null, not as an empty instance.
            Assert.Null(back.cards[1].card_param);
            Assert.Equal(9, Assert.Single(back.rewards).reward_id);
        }

        [Fact]
        public void BytesFollowTheTags()
        {
            var error = new Proto.Error { error = new Pcommon.Error { code = 300, msg = "x" } };

            // Field 2 length-delimited (0x12) of 6 bytes: field 1 varint (0x08) 300 = AC 02, then
            // field 3 length-delimited (0x1A) "x".
            Assert.Equal(new byte[] { 0x12, 0x06, 0x08, 0xAC, 0x02, 0x1A, 0x01, 0x78 }, Write(error));
        }

        [Fact]
        public void UnknownFieldsAreKeptAcrossReadAndWrite()
        {
            // Dorvatro.Block knows fields 1 and 2; field 9 (varint 5) and field 10 ("hi") are not its own.
            var data = new byte[] { 0x08, 0x01, 0x48, 0x05, 0x10, 0x02, 0x52, 0x02, 0x68, 0x69 };

            var block = Read<Dorvatro.Block>(data);

            Assert.Equal(1, block.uid);
            Assert.Equal(2, block.block_uid);
            // The known fields are written first, in field order, and then the unknown ones as
            // they were read. That reorders the bytes relative to the input.
            Assert.Equal(new byte[] { 0x08, 0x01, 0x10, 0x02, 0x48, 0x05, 0x52, 0x02, 0x68, 0x69 }, Write(block));
        }

        [Fact]
        public void ZeroAndEmptyValuesAreLeftOut()
        {
            // Every field here holds its default, so nothing at all is written.
            Assert.Empty(Write(new Dorvatro.User { uid = 0, nickname = "", level = 0, muid = null }));
            // A null sub-message is left out too, but an empty one is still written: field 4, length 0.
            Assert.Empty(Write(new Proto.Goods { card_param = null }));
            // The tag is (4 << 3) | 2 = 0x22, followed by a length of zero.
            Assert.Equal(new byte[] { 0x22, 0x00 }, Write(new Proto.Goods { card_param = new Proto.GoodsCardParam() }));
        }

        class UserSubtype : Dorvatro.User { }

        [Fact]
        public void SubtypeIsRefused()
        {
            var stored = new Proto.StoredData { user = new UserSubtype { uid = 1 } };

            // The subtype is refused when the nested user field is reached during serialisation,
            // and the exception message names it a sub-type.
            var error = Assert.Throws<InvalidOperationException>(() => Write(stored));
            Assert.Contains("sub-type", error.Message);
        }
    }
}
