public sealed partial class ProtoSerializer : ProtoBuf.Meta.TypeModel
{
    private static Proto.StoredData Read(Proto.StoredData object_, ProtoBuf.ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
            switch (field)
            {
                // Field 1 is a repeated string. Its header has already been consumed, so the
                // do-while reads one string before it checks for more.
                case 1:
                {
                    // Every case creates the target only when the first field arrives and object_
                    // is still null. A StoredData passed in by the caller is filled in place and
                    // merged into rather than replaced. NoteObject records the new instance with
                    // the reader before any nested Read runs.
                    if (object_ == null)
                    {
                        Proto.StoredData loc1 = new Proto.StoredData();
                        ProtoBuf.ProtoReader.NoteObject(loc1, source);
                        object_ = loc1;
                    }
                    // Strings are added to the list already on object_. A StoredData passed in
                    // with entries keeps them, and the decoded values follow them.
                    var list = object_.clear;
                    if (list == null)
                    {
                        list = new System.Collections.Generic.List<string>();
                    }
                    // The current field number is kept so that TryReadFieldHeader can tell whether
                    // the next header repeats this field.
                    int fieldNumber = source.FieldNumber;
                    // TryReadFieldHeader consumes the next header only when it carries the same
                    // field number. Otherwise it leaves that header for ReadFieldHeader in the
                    // outer loop. Three back-to-back field-1 strings are taken in one pass. A
                    // field-1 string after some other field re-enters this case later and is
                    // appended too.
                    do {list.Add(source.ReadString());}
                    while (source.TryReadFieldHeader(fieldNumber));
                    // continue goes back to the outer while, which reads the next header. It
                    // returns 0 at the end of the message or of the current length-limited
                    // sub-item, and that ends the loop.
                    continue;
                }
                // Field 2 is a single nested message. The current user value is handed to its Read
                // overload, so the nested fields merge into it. If field 2 appears twice, the
                // second occurrence updates the same object instead of discarding the first.
                case 2:
                {
                    if (object_ == null)
                    {
                        Proto.StoredData loc2 = new Proto.StoredData();
                        ProtoBuf.ProtoReader.NoteObject(loc2, source);
                        object_ = loc2;
                    }
                    Dorvatro.User object__field__ = object_.user;
                    // StartSubItem reads the length prefix and limits the reader to that many
                    // bytes. The nested Read's own loop then stops at the end of the sub-message,
                    // not at the end of the whole stream.
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                    var token__ = Read(object__field__, source);
                    // EndSubItem must pair with the StartSubItem token. It restores the outer
                    // limit so that decoding resumes with the next StoredData field.
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                    Dorvatro.User newVal = token__;
                    // A null result leaves the existing value untouched. A non-null result is
                    // stored, which covers the case where the field was null and the nested Read
                    // created a fresh instance.
                    if (newVal != null)
                    {
                        object_.user = newVal;
                    }
                    continue;
                }
                // Field 3 uses the same merge-into-existing pattern as field 2, with the currency
                // overload chosen by the static type of object__field__.
                case 3:
                {
                    if (object_ == null)
                    {
                        Proto.StoredData loc3 = new Proto.StoredData();
                        ProtoBuf.ProtoReader.NoteObject(loc3, source);
                        object_ = loc3;
                    }
                    Dorvatro.Currency object__field__ = object_.currency;
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                    var token__ = Read(object__field__, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                    Dorvatro.Currency newVal = token__;
                    if (newVal != null)
                    {
                        object_.currency = newVal;
                    }
                    continue;
                }
                // Field 4 decodes a nested puzzle message with the same start, read, end and
                // store-if-not-null sequence.
                case 4:
                {
                    if (object_ == null)
                    {
                        Proto.StoredData loc4 = new Proto.StoredData();
                        ProtoBuf.ProtoReader.NoteObject(loc4, source);
                        object_ = loc4;
                    }
                    Dorvatro.Puzzle object__field__ = object_.puzzle;
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                    var token__ = Read(object__field__, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                    Dorvatro.Puzzle newVal = token__;
                    if (newVal != null)
                    {
                        object_.puzzle = newVal;
                    }
                    continue;
                }
                // Field 5 is the nested appointment message. The matching Write overload appears
                // at the end of this class.
                case 5:
                {
                    if (object_ == null)
                    {
                        Proto.StoredData loc5 = new Proto.StoredData();
                        ProtoBuf.ProtoReader.NoteObject(loc5, source);
                        object_ = loc5;
                    }
                    Dorvatro.Appointment object__field__ = object_.appointment;
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                    var token__ = Read(object__field__, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                    Dorvatro.Appointment newVal = token__;
                    if (newVal != null)
                    {
                        object_.appointment = newVal;
                    }
                    continue;
                }
                // Field 6 merges the nested options message into any options object already
                // present.
                case 6:
                {
                    if (object_ == null)
                    {
                        Proto.StoredData loc6 = new Proto.StoredData();
                        ProtoBuf.ProtoReader.NoteObject(loc6, source);
                        object_ = loc6;
                    }
                    Dorvatro.Options object__field__ = object_.options;
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                    var token__ = Read(object__field__, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                    Dorvatro.Options newVal = token__;
                    if (newVal != null)
                    {
                        object_.options = newVal;
                    }
                    continue;
                }
                // Field 7 is a repeated nested message. Unlike the single-message fields, each
                // element is read into a fresh instance and appended, so no element is merged into
                // another.
                case 7:
                {
                    if (object_ == null)
                    {
                        Proto.StoredData loc7 = new Proto.StoredData();
                        ProtoBuf.ProtoReader.NoteObject(loc7, source);
                        object_ = loc7;
                    }
                    var list = object_.member;
                    if (list == null)
                    {
                        list = new System.Collections.Generic.List<Dorvatro.Member>();
                    }
                    int fieldNumber = source.FieldNumber;
                    // Each repeated element carries its own header and length prefix. Every pass
                    // therefore brackets one element with its own StartSubItem and EndSubItem
                    // pair.
                    do {ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                    // The null argument is cast to Dorvatro.Member only to choose the matching
                    // Read overload. That overload builds a new Member, including for an empty
                    // sub-message.
                    var token__ = Read((Dorvatro.Member)null, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                        list.Add(token__);}
                    while (source.TryReadFieldHeader(fieldNumber));
                    continue;
                }
                // Field 8 appends each decoded unit in stream order, and consecutive occurrences
                // are read in one do-while pass.
                case 8:
                {
                    if (object_ == null)
                    {
                        Proto.StoredData loc8 = new Proto.StoredData();
                        ProtoBuf.ProtoReader.NoteObject(loc8, source);
                        object_ = loc8;
                    }
                    var list = object_.unit;
                    if (list == null)
                    {
                        list = new System.Collections.Generic.List<Dorvatro.Unit>();
                    }
                    int fieldNumber = source.FieldNumber;
                    do {ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                    var token__ = Read((Dorvatro.Unit)null, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                        list.Add(token__);}
                    while (source.TryReadFieldHeader(fieldNumber));
                    continue;
                }
                // Field 9 follows the same repeated-message pattern for chapters. Duplicates in
                // the stream become duplicate list entries.
                case 9:
                {
                    if (object_ == null)
                    {
                        Proto.StoredData loc9 = new Proto.StoredData();
                        ProtoBuf.ProtoReader.NoteObject(loc9, source);
                        object_ = loc9;
                    }
                    var list = object_.chapter;
                    if (list == null)
                    {
                        list = new System.Collections.Generic.List<Dorvatro.Chapter>();
                    }
                    int fieldNumber = source.FieldNumber;
                    do {ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                    var token__ = Read((Dorvatro.Chapter)null, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                        list.Add(token__);}
                    while (source.TryReadFieldHeader(fieldNumber));
                    continue;
                }
                // Field 10 is a repeated stage message, decoded one sub-item per header.
                case 10:
                {
                    if (object_ == null)
                    {
                        Proto.StoredData loc10 = new Proto.StoredData();
                        ProtoBuf.ProtoReader.NoteObject(loc10, source);
                        object_ = loc10;
                    }
                    var list = object_.stage;
                    if (list == null)
                    {
                        list = new System.Collections.Generic.List<Dorvatro.Stage>();
                    }
                    int fieldNumber = source.FieldNumber;
                    do {ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                    var token__ = Read((Dorvatro.Stage)null, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                        list.Add(token__);}
                    while (source.TryReadFieldHeader(fieldNumber));
                    continue;
                }
                // Field 11 is a repeated card message. It uses the same Card Read overload that
                // UnitCard's field 2 uses below.
                case 11:
                {
                    if (object_ == null)
                    {
                        Proto.StoredData loc11 = new Proto.StoredData();
                        ProtoBuf.ProtoReader.NoteObject(loc11, source);
                        object_ = loc11;
                    }
                    var list = object_.card;
                    if (list == null)
                    {
                        list = new System.Collections.Generic.List<Dorvatro.Card>();
                    }
                    int fieldNumber = source.FieldNumber;
                    do {ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                    var token__ = Read((Dorvatro.Card)null, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                        list.Add(token__);}
                    while (source.TryReadFieldHeader(fieldNumber));
                    continue;
                }
                // Field 12 collects repeated item messages in arrival order.
                case 12:
                {
                    if (object_ == null)
                    {
                        Proto.StoredData loc12 = new Proto.StoredData();
                        ProtoBuf.ProtoReader.NoteObject(loc12, source);
                        object_ = loc12;
                    }
                    var list = object_.item;
                    if (list == null)
                    {
                        list = new System.Collections.Generic.List<Dorvatro.Item>();
                    }
                    int fieldNumber = source.FieldNumber;
                    do {ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                    var token__ = Read((Dorvatro.Item)null, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                        list.Add(token__);}
                    while (source.TryReadFieldHeader(fieldNumber));
                    continue;
                }
                // Field 13 is a repeated message whose elements use the Dorvatro.MemberPicture
                // overload.
                case 13:
                {
                    if (object_ == null)
                    {
                        Proto.StoredData loc13 = new Proto.StoredData();
                        ProtoBuf.ProtoReader.NoteObject(loc13, source);
                        object_ = loc13;
                    }
                    var list = object_.member_picture;
                    if (list == null)
                    {
                        list = new System.Collections.Generic.List<Dorvatro.MemberPicture>();
                    }
                    int fieldNumber = source.FieldNumber;
                    do {ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                    var token__ = Read((Dorvatro.MemberPicture)null, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                        list.Add(token__);}
                    while (source.TryReadFieldHeader(fieldNumber));
                    continue;
                }
                // Field 14 is a repeated message typed from the Pmisc namespace. It is decoded
                // like the Dorvatro lists.
                case 14:
                {
                    if (object_ == null)
                    {
                        Proto.StoredData loc14 = new Proto.StoredData();
                        ProtoBuf.ProtoReader.NoteObject(loc14, source);
                        object_ = loc14;
                    }
                    var list = object_.member_dearpoint;
                    if (list == null)
                    {
                        list = new System.Collections.Generic.List<Pmisc.MemberDearpoint>();
                    }
                    int fieldNumber = source.FieldNumber;
                    do {ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                    var token__ = Read((Pmisc.MemberDearpoint)null, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                        list.Add(token__);}
                    while (source.TryReadFieldHeader(fieldNumber));
                    continue;
                }
                // Field 15 is a repeated home background message.
                case 15:
                {
                    if (object_ == null)
                    {
                        Proto.StoredData loc15 = new Proto.StoredData();
                        ProtoBuf.ProtoReader.NoteObject(loc15, source);
                        object_ = loc15;
                    }
                    var list = object_.home_background;
                    if (list == null)
                    {
                        list = new System.Collections.Generic.List<Dorvatro.HomeBackground>();
                    }
                    int fieldNumber = source.FieldNumber;
                    do {ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                    var token__ = Read((Dorvatro.HomeBackground)null, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                        list.Add(token__);}
                    while (source.TryReadFieldHeader(fieldNumber));
                    continue;
                }
                // Field 16 is a repeated book message.
                case 16:
                {
                    if (object_ == null)
                    {
                        Proto.StoredData loc16 = new Proto.StoredData();
                        ProtoBuf.ProtoReader.NoteObject(loc16, source);
                        object_ = loc16;
                    }
                    var list = object_.book;
                    if (list == null)
                    {
                        list = new System.Collections.Generic.List<Dorvatro.Book>();
                    }
                    int fieldNumber = source.FieldNumber;
                    do {ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                    var token__ = Read((Dorvatro.Book)null, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                        list.Add(token__);}
                    while (source.TryReadFieldHeader(fieldNumber));
                    continue;
                }
                // Field 17 is a repeated story message.
                case 17:
                {
                    if (object_ == null)
                    {
                        Proto.StoredData loc17 = new Proto.StoredData();
                        ProtoBuf.ProtoReader.NoteObject(loc17, source);
                        object_ = loc17;
                    }
                    var list = object_.story;
                    if (list == null)
                    {
                        list = new System.Collections.Generic.List<Dorvatro.Story>();
                    }
                    int fieldNumber = source.FieldNumber;
                    do {ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                    var token__ = Read((Dorvatro.Story)null, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                        list.Add(token__);}
                    while (source.TryReadFieldHeader(fieldNumber));
                    continue;
                }
                // Field 18 is a repeated card story message.
                case 18:
                {
                    if (object_ == null)
                    {
                        Proto.StoredData loc18 = new Proto.StoredData();
                        ProtoBuf.ProtoReader.NoteObject(loc18, source);
                        object_ = loc18;
                    }
                    var list = object_.card_story;
                    if (list == null)
                    {
                        list = new System.Collections.Generic.List<Dorvatro.CardStory>();
                    }
                    int fieldNumber = source.FieldNumber;
                    do {ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                    var token__ = Read((Dorvatro.CardStory)null, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                        list.Add(token__);}
                    while (source.TryReadFieldHeader(fieldNumber));
                    continue;
                }
                // Field 19 is a repeated vip message.
                case 19:
                {
                    if (object_ == null)
                    {
                        Proto.StoredData loc19 = new Proto.StoredData();
                        ProtoBuf.ProtoReader.NoteObject(loc19, source);
                        object_ = loc19;
                    }
                    var list = object_.vip;
                    if (list == null)
                    {
                        list = new System.Collections.Generic.List<Dorvatro.Vip>();
                    }
                    int fieldNumber = source.FieldNumber;
                    do {ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                    var token__ = Read((Dorvatro.Vip)null, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                        list.Add(token__);}
                    while (source.TryReadFieldHeader(fieldNumber));
                    continue;
                }
                // Field 20 is a repeated Pmisc.GachaHistory message.
                case 20:
                {
                    if (object_ == null)
                    {
                        Proto.StoredData loc20 = new Proto.StoredData();
                        ProtoBuf.ProtoReader.NoteObject(loc20, source);
                        object_ = loc20;
                    }
                    var list = object_.gacha_history;
                    if (list == null)
                    {
                        list = new System.Collections.Generic.List<Pmisc.GachaHistory>();
                    }
                    int fieldNumber = source.FieldNumber;
                    do {ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                    var token__ = Read((Pmisc.GachaHistory)null, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                        list.Add(token__);}
                    while (source.TryReadFieldHeader(fieldNumber));
                    continue;
                }
                // Field 21 is a repeated Pmisc.ShopStock message.
                case 21:
                {
                    if (object_ == null)
                    {
                        Proto.StoredData loc21 = new Proto.StoredData();
                        ProtoBuf.ProtoReader.NoteObject(loc21, source);
                        object_ = loc21;
                    }
                    var list = object_.shop_stock;
                    if (list == null)
                    {
                        list = new System.Collections.Generic.List<Pmisc.ShopStock>();
                    }
                    int fieldNumber = source.FieldNumber;
                    do {ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                    var token__ = Read((Pmisc.ShopStock)null, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                        list.Add(token__);}
                    while (source.TryReadFieldHeader(fieldNumber));
                    continue;
                }
                // Field 22 is a single nested message, so it merges into the existing
                // shop_fragment_lock like fields 2 to 6.
                case 22:
                {
                    if (object_ == null)
                    {
                        Proto.StoredData loc22 = new Proto.StoredData();
                        ProtoBuf.ProtoReader.NoteObject(loc22, source);
                        object_ = loc22;
                    }
                    Pmisc.ShopFragmentLock object__field__ = object_.shop_fragment_lock;
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                    var token__ = Read(object__field__, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                    Pmisc.ShopFragmentLock newVal = token__;
                    if (newVal != null)
                    {
                        object_.shop_fragment_lock = newVal;
                    }
                    continue;
                }
                case 23:
                {
                    if (object_ == null)
                    {
                        Proto.StoredData loc23 = new Proto.StoredData();
                        ProtoBuf.ProtoReader.NoteObject(loc23, source);
                        object_ = loc23;
                    }
                    // A scalar field is simply overwritten, so when field 23 appears more than
                    // once the last value read wins. ReadInt64 decodes a varint; a negative count
                    // occupies ten bytes on the wire.
                    long @long = source.ReadInt64();
                    object_.present_count = @long;
                    continue;
                }
                case 24:
                {
                    if (object_ == null)
                    {
                        Proto.StoredData loc24 = new Proto.StoredData();
                        ProtoBuf.ProtoReader.NoteObject(loc24, source);
                        object_ = loc24;
                    }
                    // Field 24 holds key/value entries as a list of UnlockStoriesEntry messages,
                    // each with its own key and value fields. Repeated keys are not merged here;
                    // each entry is appended as read.
                    var list = object_.unlock_stories;
                    if (list == null)
                    {
                        list = new System.Collections.Generic.List<Proto.StoredData.UnlockStoriesEntry>();
                    }
                    int fieldNumber = source.FieldNumber;
                    do {ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                    var token__ = Read((Proto.StoredData.UnlockStoriesEntry)null, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                        list.Add(token__);}
                    while (source.TryReadFieldHeader(fieldNumber));
                    continue;
                }
                case 25:
                {
                    if (object_ == null)
                    {
                        Proto.StoredData loc25 = new Proto.StoredData();
                        ProtoBuf.ProtoReader.NoteObject(loc25, source);
                        object_ = loc25;
                    }
                    // Field 25 is a 64-bit scalar, with last value wins as for field 23.
                    long @long = source.ReadInt64();
                    object_.review = @long;
                    continue;
                }
                case 26:
                {
                    if (object_ == null)
                    {
                        Proto.StoredData loc26 = new Proto.StoredData();
                        ProtoBuf.ProtoReader.NoteObject(loc26, source);
                        object_ = loc26;
                    }
                    // Field 26 is read as a plain int64. No bit interpretation is applied here.
                    long @long = source.ReadInt64();
                    object_.login_bonus_flag = @long;
                    continue;
                }
                case 27:
                {
                    if (object_ == null)
                    {
                        Proto.StoredData loc27 = new Proto.StoredData();
                        ProtoBuf.ProtoReader.NoteObject(loc27, source);
                        object_ = loc27;
                    }
                    // Field 27 is a scalar with the same overwrite behaviour.
                    long @long = source.ReadInt64();
                    object_.news_latest_id = @long;
                    continue;
                }
                case 28:
                {
                    if (object_ == null)
                    {
                        Proto.StoredData loc28 = new Proto.StoredData();
                        ProtoBuf.ProtoReader.NoteObject(loc28, source);
                        object_ = loc28;
                    }
                    // Field 28 is a scalar with the same overwrite behaviour.
                    long @long = source.ReadInt64();
                    object_.news_unread_count = @long;
                    continue;
                }
                case 29:
                {
                    if (object_ == null)
                    {
                        Proto.StoredData loc29 = new Proto.StoredData();
                        ProtoBuf.ProtoReader.NoteObject(loc29, source);
                        object_ = loc29;
                    }
                    // Field 29 is a single nested message merged into the existing challenge_done
                    // value, if there is one.
                    Proto.ChallengeDoneCount object__field__ = object_.challenge_done;
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                    var token__ = Read(object__field__, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                    Proto.ChallengeDoneCount newVal = token__;
                    if (newVal != null)
                    {
                        object_.challenge_done = newVal;
                    }
                    continue;
                }
                case 30:
                {
                    if (object_ == null)
                    {
                        Proto.StoredData loc30 = new Proto.StoredData();
                        ProtoBuf.ProtoReader.NoteObject(loc30, source);
                        object_ = loc30;
                    }
                    // Field 30 is a repeated encore puzzle message.
                    var list = object_.encore_puzzle;
                    if (list == null)
                    {
                        list = new System.Collections.Generic.List<Dorvatro.EncorePuzzle>();
                    }
                    int fieldNumber = source.FieldNumber;
                    do {ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                    var token__ = Read((Dorvatro.EncorePuzzle)null, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                        list.Add(token__);}
                    while (source.TryReadFieldHeader(fieldNumber));
                    continue;
                }
                case 31:
                {
                    if (object_ == null)
                    {
                        Proto.StoredData loc31 = new Proto.StoredData();
                        ProtoBuf.ProtoReader.NoteObject(loc31, source);
                        object_ = loc31;
                    }
                    // Field 31 is a repeated encore message.
                    var list = object_.encore;
                    if (list == null)
                    {
                        list = new System.Collections.Generic.List<Dorvatro.Encore>();
                    }
                    int fieldNumber = source.FieldNumber;
                    do {ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                    var token__ = Read((Dorvatro.Encore)null, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                        list.Add(token__);}
                    while (source.TryReadFieldHeader(fieldNumber));
                    continue;
                }
                case 32:
                {
                    if (object_ == null)
                    {
                        Proto.StoredData loc32 = new Proto.StoredData();
                        ProtoBuf.ProtoReader.NoteObject(loc32, source);
                        object_ = loc32;
                    }
                    // Field 32 is a repeated int64 that can arrive packed or unpacked, and both
                    // forms are accepted. Packed field 32 has header (32<<3)|2 = 258, sent as
                    // bytes 0x82 0x02. Unpacked it is (32<<3)|0 = 256, sent as 0x80 0x02.
                    var list = object_.func_tutorial_ids;
                    if (list == null)
                    {
                        list = new System.Collections.Generic.List<long>();
                    }
                    // Wire type String means the packed form: one length-delimited block of
                    // back-to-back varints with no per-value headers.
                    if (source.WireType == ProtoBuf.WireType.String)
                    {
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                        // HasSubValue reports whether bytes remain inside the packed block. The
                        // loop reads varints until the block's length is used up, and an empty
                        // block adds nothing.
                        while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, source))
                        {
                            list.Add(source.ReadInt64());
                        }
                        ProtoBuf.ProtoReader.EndSubItem(token, source);
                    }
                    else
                    {
                        // In the unpacked form each value has its own varint header. The same
                        // TryReadFieldHeader loop as the string list gathers consecutive ones.
                        int fieldNumber = source.FieldNumber;
                        do {list.Add(source.ReadInt64());}
                        while (source.TryReadFieldHeader(fieldNumber));
                    }
                    continue;
                }
                case 33:
                {
                    if (object_ == null)
                    {
                        Proto.StoredData loc33 = new Proto.StoredData();
                        ProtoBuf.ProtoReader.NoteObject(loc33, source);
                        object_ = loc33;
                    }
                    // Field 33 is a scalar with last value wins.
                    long @long = source.ReadInt64();
                    object_.received_greeting_count = @long;
                    continue;
                }
                // Any field number not listed above lands here.
                default:
                {
                    if (object_ == null)
                    {
                        Proto.StoredData loc34 = new Proto.StoredData();
                        ProtoBuf.ProtoReader.NoteObject(loc34, source);
                        object_ = loc34;
                    }
                    
                    // AppendExtensionData consumes the unknown field's payload and keeps its bytes
                    // on object_. Without this the reader would not advance past the field, and
                    // fields added later would be lost on a read-write round trip.
                    source.AppendExtensionData(object_);
                    
                    continue;
                }
            }
        
        // A message with no fields, such as a zero-length sub-item, never enters the switch. This
        // final check still returns an instance rather than null.
        if (object_ == null)
        {
            Proto.StoredData loc35 = new Proto.StoredData();
            ProtoBuf.ProtoReader.NoteObject(loc35, source);
            object_ = loc35;
        }
        
        // The result is the caller's instance when one was passed in. Otherwise it is the instance
        // created on the first field or by the check above.
        return object_;
    }
    
    /// <summary>
    /// UnlockStoriesEntry is encoded as two optional int64 varint fields, key as 1 and value as 2.
    /// </summary>
    private static void Write(Proto.StoredData.UnlockStoriesEntry object_, ProtoBuf.ProtoWriter dest)
    {
        // Only the exact type is accepted. A derived instance raises through
        // ThrowUnexpectedSubtype rather than being written with a partial field set.
        if (object_.GetType()  != typeof(Proto.StoredData.UnlockStoriesEntry))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Proto.StoredData.UnlockStoriesEntry), object_.GetType());
        }
        
        {
            long val = object_.key;
            // Zero is the protobuf default, so it is not written. A key of 0 and value of 5
            // produce only field 2, header 0x10 then 0x05, and the reader leaves key at its
            // default.
            if (val != 0)
            {
                // Header byte (1<<3)|0 = 0x08 marks field 1 as a varint.
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt64(val, dest);
            }
            
            long val2 = object_.value;
            if (val2 != 0)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt64(val2, dest);
            }
        }
        
        // Unknown fields captured during Read are written back after the known ones, so data this
        // model does not name survives a round trip.
        ProtoBuf.ProtoWriter.AppendExtensionData(object_, dest);
    }
    
    /// <summary>
    /// The reader for UnlockStoriesEntry, used for each element of StoredData field 24. It is
    /// called with null there, so every entry is a new instance.
    /// </summary>
    private static Proto.StoredData.UnlockStoriesEntry Read(Proto.StoredData.UnlockStoriesEntry object_, ProtoBuf.ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
            switch (field)
            {
                case 1:
                {
                    if (object_ == null)
                    {
                        Proto.StoredData.UnlockStoriesEntry loc36 = new Proto.StoredData.UnlockStoriesEntry();
                        ProtoBuf.ProtoReader.NoteObject(loc36, source);
                        object_ = loc36;
                    }
                    // A repeated key field overwrites the earlier one.
                    long @long = source.ReadInt64();
                    object_.key = @long;
                    continue;
                }
                case 2:
                {
                    if (object_ == null)
                    {
                        Proto.StoredData.UnlockStoriesEntry loc37 = new Proto.StoredData.UnlockStoriesEntry();
                        ProtoBuf.ProtoReader.NoteObject(loc37, source);
                        object_ = loc37;
                    }
                    long @long = source.ReadInt64();
                    // Field 2 is stored into value with the same overwrite rule.
                    object_.value = @long;
                    continue;
                }
                default:
                {
                    if (object_ == null)
                    {
                        Proto.StoredData.UnlockStoriesEntry loc38 = new Proto.StoredData.UnlockStoriesEntry();
                        ProtoBuf.ProtoReader.NoteObject(loc38, source);
                        object_ = loc38;
                    }
                    
                    // Unknown entry fields are kept for writing back by the matching Write.
                    source.AppendExtensionData(object_);
                    
                    continue;
                }
            }
        
        // An empty entry sub-message still produces an entry with key and value left at their
        // defaults.
        if (object_ == null)
        {
            Proto.StoredData.UnlockStoriesEntry loc39 = new Proto.StoredData.UnlockStoriesEntry();
            ProtoBuf.ProtoReader.NoteObject(loc39, source);
            object_ = loc39;
        }
        
        return object_;
    }
    
    /// <summary>
    /// TutorialDone has one int64 field, step. It is omitted from the output when zero.
    /// </summary>
    private static void Write(Proto.TutorialDone object_, ProtoBuf.ProtoWriter dest)
    {
        if (object_.GetType()  != typeof(Proto.TutorialDone))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Proto.TutorialDone), object_.GetType());
        }
        
        {
            // A step of 0 writes nothing but any captured extension data. Reading that back leaves
            // step at its default.
            long val = object_.step;
            if (val != 0)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt64(val, dest);
            }
        }
        
        ProtoBuf.ProtoWriter.AppendExtensionData(object_, dest);
    }
    
    /// <summary>
    /// Mirrors the writer: field 1 fills step, and everything else is kept as extension data.
    /// </summary>
    private static Proto.TutorialDone Read(Proto.TutorialDone object_, ProtoBuf.ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
            switch (field)
            {
                case 1:
                {
                    if (object_ == null)
                    {
                        Proto.TutorialDone loc40 = new Proto.TutorialDone();
                        ProtoBuf.ProtoReader.NoteObject(loc40, source);
                        object_ = loc40;
                    }
                    // Last value wins if step appears more than once.
                    long @long = source.ReadInt64();
                    object_.step = @long;
                    continue;
                }
                default:
                {
                    if (object_ == null)
                    {
                        Proto.TutorialDone loc41 = new Proto.TutorialDone();
                        ProtoBuf.ProtoReader.NoteObject(loc41, source);
                        object_ = loc41;
                    }
                    
                    source.AppendExtensionData(object_);
                    
                    continue;
                }
            }
        
        // A TutorialDone with no fields on the wire still yields a non-null instance.
        if (object_ == null)
        {
            Proto.TutorialDone loc42 = new Proto.TutorialDone();
            ProtoBuf.ProtoReader.NoteObject(loc42, source);
            object_ = loc42;
        }
        
        return object_;
    }
    
    /// <summary>
    /// UnitCard writes an int64 idx as field 1 and an optional nested Card as length-delimited
    /// field 2.
    /// </summary>
    private static void Write(Proto.UnitCard object_, ProtoBuf.ProtoWriter dest)
    {
        if (object_.GetType()  != typeof(Proto.UnitCard))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Proto.UnitCard), object_.GetType());
        }
        
        {
            // idx is skipped when zero, like the other int64 fields in this class.
            long val = object_.idx;
            if (val != 0)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt64(val, dest);
            }
            
            Dorvatro.Card val2 = object_.card;
            // A null card writes no field 2 at all, so the reader keeps whatever card it already
            // holds.
            if (val2 != null)
            {
                // Header (2<<3)|2 = 0x12 marks field 2 as length-delimited.
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, dest);
                // StartSubItem opens the length-prefixed region for the nested card. The nested
                // Write call must come before EndSubItem, which completes the prefix from the
                // bytes written in between.
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(val2, dest);
                // Overload resolution on Dorvatro.Card picks the card writer in this class. It can
                // throw for a subclass in the same way as the check above.
                Write(val2, dest);
                ProtoBuf.ProtoWriter.EndSubItem(token, dest);
            }
        }
        
        // Extension data is appended after the nested card closes, at UnitCard's own level.
        ProtoBuf.ProtoWriter.AppendExtensionData(object_, dest);
    }
    
    /// <summary>
    /// The reader for UnitCard: field 1 sets idx, and field 2 merges into the existing card.
    /// </summary>
    private static Proto.UnitCard Read(Proto.UnitCard object_, ProtoBuf.ProtoReader source)
    {
        int field;
        while ((field = source.ReadFieldHeader()) > 0)
            switch (field)
            {
                case 1:
                {
                    if (object_ == null)
                    {
                        Proto.UnitCard loc43 = new Proto.UnitCard();
                        ProtoBuf.ProtoReader.NoteObject(loc43, source);
                        object_ = loc43;
                    }
                    long @long = source.ReadInt64();
                    // The idx field is overwritten each time field 1 appears.
                    object_.idx = @long;
                    continue;
                }
                case 2:
                {
                    if (object_ == null)
                    {
                        Proto.UnitCard loc44 = new Proto.UnitCard();
                        ProtoBuf.ProtoReader.NoteObject(loc44, source);
                        object_ = loc44;
                    }
                    // The existing card is passed to the Card reader, so a second field 2 merges
                    // into the first card rather than replacing it.
                    Dorvatro.Card object__field__ = object_.card;
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                    var token__ = Read(object__field__, source);
                    ProtoBuf.ProtoReader.EndSubItem(token, source);
                    Dorvatro.Card newVal = token__;
                    // The card is replaced only when the nested Read returns an instance. An
                    // existing card is otherwise kept as is.
                    if (newVal != null)
                    {
                        object_.card = newVal;
                    }
                    continue;
                }
                default:
                {
                    if (object_ == null)
                    {
                        Proto.UnitCard loc45 = new Proto.UnitCard();
                        ProtoBuf.ProtoReader.NoteObject(loc45, source);
                        object_ = loc45;
                    }
                    
                    // Unknown UnitCard fields are kept for round-tripping.
                    source.AppendExtensionData(object_);
                    
                    continue;
                }
            }
        
        // An empty UnitCard sub-message still returns an instance with idx 0 and card null.
        if (object_ == null)
        {
            Proto.UnitCard loc46 = new Proto.UnitCard();
            ProtoBuf.ProtoReader.NoteObject(loc46, source);
            object_ = loc46;
        }
        
        return object_;
    }
    
    /// <summary>
    /// Appointment is encoded as four int64 varint fields, 1 to 4, followed by a string field 5.
    /// Each is written only when it differs from its default.
    /// </summary>
    private static void Write(Dorvatro.Appointment object_, ProtoBuf.ProtoWriter dest)
    {
        // The exact-type check prevents a derived appointment from being written as if it were the
        // base type.
        if (object_.GetType()  != typeof(Dorvatro.Appointment))
        {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Dorvatro.Appointment), object_.GetType());
        }
        
        {
            long val = object_.uid;
            // A zero uid is omitted. Decoding the output then leaves uid at zero, so omission and
            // zero are equivalent.
            if (val != 0)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt64(val, dest);
            }
            
            long val2 = object_.status;
            // status follows the same zero-omission rule, so a status of 0 cannot be told apart
            // from an absent one.
            if (val2 != 0)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt64(val2, dest);
            }
            
            long val3 = object_.short_min;
            // short_min is written as field 3 only when it is non-zero.
            if (val3 != 0)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt64(val3, dest);
            }
            
            long val4 = object_.wait_min;
            // wait_min is written as field 4 only when it is non-zero.
            if (val4 != 0)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt64(val4, dest);
            }
            
            string val5 = object_.start_date;
            // Null and empty strings are both left out. A reader of the output therefore cannot
            // tell an empty start_date from a missing one.
            if (val5 != null && val5 != "")
            {
                // Header (5<<3)|2 = 0x2A, followed by the UTF-8 byte length and the bytes written
                // by WriteString.
                ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(val5, dest);
            }
        }
        
        // Extension data read earlier into this appointment is emitted after the known fields.
        ProtoBuf.ProtoWriter.AppendExtensionData(object_, dest);
    }
}
