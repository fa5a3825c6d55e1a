/*
 * Converts a set of message classes to and from the protobuf wire format through protobuf-net's
 * ProtoWriter and ProtoReader. Each type has a static Write/Read pair. Write checks that the
 * object is exactly the expected type, then emits fields in ascending field-number order, skipping
 * zero numbers and null or empty strings, and finally re-emits stored unknown fields. Read loops
 * over field headers until the reader reports the end of the message. It creates the object
 * lazily, assigns each known field and stores unknown fields as extension data. Nested and
 * repeated messages are framed with StartSubItem/EndSubItem and handled by recursive calls to the
 * matching overload.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using System.Collections.Generic;
public sealed partial class ProtoSerializer : ProtoBuf.Meta.TypeModel {
    static readonly Dictionary<System.Type, int> knownTypes = null;
    /// <summary>
    /// Field map: 1 code, 2 level, 3 msg, 4 payload, 5 detail, 6 ts, 7 store_url. A zero number or
    /// a null or empty string produces no bytes, so the reader keeps whatever value the constructor
    /// gave that field. A null argument fails at the GetType call with a NullReferenceException.
    /// </summary>
    static void Write(global::Pcommon.Error a, ProtoWriter b) {
        // Exact type match only. A subclass could carry members this method does not know, so
        // ThrowUnexpectedSubtype throws rather than writing a partial message.
        if(a.GetType() != typeof (global::Pcommon.Error)) {
            TypeModel.ThrowUnexpectedSubtype(typeof (global::Pcommon.Error), a.GetType());
        }
        long c = a.code;
        // Example: code 0 writes nothing. Code 5 writes tag byte 0x08 ((1 << 3) | 0 for Variant)
        // followed by the varint 0x05.
        if (c != default(long)) {
            // The header must come before its value. Variant matches the varint encoding of
            // WriteInt64, and a negative long takes ten bytes in that encoding.
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
            ProtoWriter.WriteInt64(c, b);
        }
        long d = a.level;
        if (d != default(long)) {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
            ProtoWriter.WriteInt64(d, b);
        }
        string e = a.msg;
        // Null and "" are treated alike. Neither is written, so after a round trip both come back
        // as the constructor's value.
        if (e != null && e != "") {
            // The String wire type is length-delimited: header, then a length prefix, then the
            // UTF-8 bytes of the value.
            ProtoWriter.WriteFieldHeader(3, WireType.String, b);
            ProtoWriter.WriteString(e, b);
        }
        string f = a.payload;
        if (f != null && f != "") {
            ProtoWriter.WriteFieldHeader(4, WireType.String, b);
            ProtoWriter.WriteString(f, b);
        }
        string g = a.detail;
        if (g != null && g != "") {
            ProtoWriter.WriteFieldHeader(5, WireType.String, b);
            ProtoWriter.WriteString(g, b);
        }
        long h = a.ts;
        if (h != default(long)) {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, b);
            ProtoWriter.WriteInt64(h, b);
        }
        string i = a.store_url;
        if (i != null && i != "") {
            ProtoWriter.WriteFieldHeader(7, WireType.String, b);
            ProtoWriter.WriteString(i, b);
        }
        // Writes back any unknown fields that Read stored on this object, so fields from a newer
        // schema survive a read-then-write cycle. The cast requires the type to implement
        // IExtensible.
        ProtoWriter.AppendExtensionData((IExtensible)a, b);
    }
    /// <summary>
    /// The argument is either null or an existing instance to merge into. Fields present in the
    /// stream overwrite its members, and absent fields leave them as they are.
    /// </summary>
    static global::Pcommon.Error Read(global::Pcommon.Error a, ProtoReader b) {
        int num;
        // ReadFieldHeader returns 0 at the end of the input or at the end of the sub-message
        // currently being read. That return value is what stops this loop for nested messages.
        while((num = b.ReadFieldHeader()) > 0) {
            switch (num) {
case 1: {
    // Each case repeats the lazy creation, so the object exists before assignment whichever field
    // comes first.
    if(a == null) {
        global::Pcommon.Error newObj = (global::Pcommon.Error)new global::Pcommon.Error();
        // Registers the new instance with the reader before any of its fields are filled in.
        ProtoReader.NoteObject(newObj, b);
        a = newObj;
    }
    // A repeated scalar field keeps its last value. For example, code 3 followed by code 7 leaves
    // code = 7.
    long val = b.ReadInt64();
    a.code = val;
    break;
}
case 2: {
    if(a == null) {
        global::Pcommon.Error newObj = (global::Pcommon.Error)new global::Pcommon.Error();
        ProtoReader.NoteObject(newObj, b);
        a = newObj;
    }
    long val = b.ReadInt64();
    a.level = val;
    break;
}
case 3: {
    if(a == null) {
        global::Pcommon.Error newObj = (global::Pcommon.Error)new global::Pcommon.Error();
        ProtoReader.NoteObject(newObj, b);
        a = newObj;
    }
    string val = b.ReadString();
    // The check keeps a null result from replacing a value the object already holds.
    if(val != null) {
        a.msg = val;
    }
    break;
}
case 4: {
    if(a == null) {
        global::Pcommon.Error newObj = (global::Pcommon.Error)new global::Pcommon.Error();
        ProtoReader.NoteObject(newObj, b);
        a = newObj;
    }
    string val = b.ReadString();
    if(val != null) {
        a.payload = val;
    }
    break;
}
case 5: {
    if(a == null) {
        global::Pcommon.Error newObj = (global::Pcommon.Error)new global::Pcommon.Error();
        ProtoReader.NoteObject(newObj, b);
        a = newObj;
    }
    string val = b.ReadString();
    if(val != null) {
        a.detail = val;
    }
    break;
}
case 6: {
    if(a == null) {
        global::Pcommon.Error newObj = (global::Pcommon.Error)new global::Pcommon.Error();
        ProtoReader.NoteObject(newObj, b);
        a = newObj;
    }
    long val = b.ReadInt64();
    a.ts = val;
    break;
}
case 7: {
    if(a == null) {
        global::Pcommon.Error newObj = (global::Pcommon.Error)new global::Pcommon.Error();
        ProtoReader.NoteObject(newObj, b);
        a = newObj;
    }
    string val = b.ReadString();
    if(val != null) {
        a.store_url = val;
    }
    break;
}
// An unknown field number, such as 8 here, is neither read into a member nor discarded.
// AppendExtensionData copies it into the object's extension store, and Write re-emits it from
// there.
default: {
    if(a == null) {
        global::Pcommon.Error newObj = (global::Pcommon.Error)new global::Pcommon.Error();
        ProtoReader.NoteObject(newObj, b);
        a = newObj;
    }
    b.AppendExtensionData((IExtensible)a);
    break;
}
            }
        }
        
        // A message with no fields at all still yields a fresh instance with constructor defaults.
        // When the input is empty, the caller never gets null back.
        if(a == null) {
            global::Pcommon.Error newObj = (global::Pcommon.Error)new global::Pcommon.Error();
            ProtoReader.NoteObject(newObj, b);
            a = newObj;
        }
        return a;
    }
    /// <summary>
    /// Single field: ts at number 1, omitted when zero. Extension data follows it as with every
    /// type here.
    /// </summary>
    static void Write(global::Pcommon.Nocontent a, ProtoWriter b) {
        if(a.GetType() != typeof (global::Pcommon.Nocontent)) {
            TypeModel.ThrowUnexpectedSubtype(typeof (global::Pcommon.Nocontent), a.GetType());
        }
        long c = a.ts;
        if (c != default(long)) {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
            ProtoWriter.WriteInt64(c, b);
        }
        ProtoWriter.AppendExtensionData((IExtensible)a, b);
    }
    /// <summary>
    /// Same loop shape as the Error reader, with only field 1 known. Every other number goes to
    /// extension data.
    /// </summary>
    static global::Pcommon.Nocontent Read(global::Pcommon.Nocontent a, ProtoReader b) {
        int num;
        while((num = b.ReadFieldHeader()) > 0) {
            switch (num) {
case 1: {
    if(a == null) {
        global::Pcommon.Nocontent newObj = (global::Pcommon.Nocontent)new global::Pcommon.Nocontent();
        ProtoReader.NoteObject(newObj, b);
        a = newObj;
    }
    long val = b.ReadInt64();
    a.ts = val;
    break;
}
default: {
    if(a == null) {
        global::Pcommon.Nocontent newObj = (global::Pcommon.Nocontent)new global::Pcommon.Nocontent();
        ProtoReader.NoteObject(newObj, b);
        a = newObj;
    }
    b.AppendExtensionData((IExtensible)a);
    break;
}
            }
        }
        
        if(a == null) {
            global::Pcommon.Nocontent newObj = (global::Pcommon.Nocontent)new global::Pcommon.Nocontent();
            ProtoReader.NoteObject(newObj, b);
            a = newObj;
        }
        return a;
    }
    /// <summary>
    /// Repeated ResourceEntry at field 1. Neither a null list nor an empty list writes anything, so
    /// the two are indistinguishable on the wire.
    /// </summary>
    static void Write(global::Pcommon.Resources a, ProtoWriter b) {
        if(a.GetType() != typeof (global::Pcommon.Resources)) {
            TypeModel.ThrowUnexpectedSubtype(typeof (global::Pcommon.Resources), a.GetType());
        }
        List<global::Pcommon.Resources.ResourceEntry> collectionTemp121;
        global::Pcommon.Resources.ResourceEntry collectionTemp122;
        if (((collectionTemp121 = a.resource) != null)) {
            // The List enumerator is disposed in finally, so an exception thrown while writing an
            // element still releases it.
            List<global::Pcommon.Resources.ResourceEntry>.Enumerator en = collectionTemp121.GetEnumerator();
            try {
                while (en.MoveNext()) {
                    collectionTemp122 = en.Current;
                    // Each element gets its own field-1 header, so three entries produce three
                    // separate length-delimited records.
                    ProtoWriter.WriteFieldHeader(1, WireType.String, b);
                    // StartSubItem and EndSubItem bracket the nested write so the writer can emit
                    // the sub-message's length prefix. The token has to be handed back to
                    // EndSubItem in matching order.
                    SubItemToken token = ProtoWriter.StartSubItem(collectionTemp122, b);
                    // Dispatches to the ResourceEntry overload, which writes key and value inside
                    // the framed region.
                    Write((global::Pcommon.Resources.ResourceEntry)collectionTemp122, b);
                    ProtoWriter.EndSubItem(token, b);
                }
            } finally {
                en.Dispose();
            }
        }
        ProtoWriter.AppendExtensionData((IExtensible)a, b);
    }
    /// <summary>
    /// Field 1 records are collected as ResourceEntry objects, and anything else becomes extension
    /// data.
    /// </summary>
    static global::Pcommon.Resources Read(global::Pcommon.Resources a, ProtoReader b) {
        int num;
        while((num = b.ReadFieldHeader()) > 0) {
            switch (num) {
case 1: {
        if(a == null) {
            global::Pcommon.Resources newObj = (global::Pcommon.Resources)new global::Pcommon.Resources();
            ProtoReader.NoteObject(newObj, b);
            a = newObj;
        }
        // An existing list on a merged instance is reused, so new entries are appended after its
        // current ones instead of replacing them.
        List<global::Pcommon.Resources.ResourceEntry> oldVal = (List<global::Pcommon.Resources.ResourceEntry>)a.resource;
        if (oldVal == null) {
            oldVal = new List<global::Pcommon.Resources.ResourceEntry>();
        }
        // Remembers the current field number so the inner loop can consume a run of same-numbered
        // records without returning to the outer switch.
        int field = b.FieldNumber;
        do {
            List<global::Pcommon.Resources.ResourceEntry> newVal = oldVal;
            // Reads the length prefix and limits the reader to that sub-message. The nested Read
            // stops when ReadFieldHeader returns 0 at the limit, and EndSubItem then restores the
            // outer position.
            SubItemToken token = ProtoReader.StartSubItem(b);
            // Passing null makes the nested Read create a new entry for every record, so no two
            // list items share an instance.
            global::Pcommon.Resources.ResourceEntry newObj = Read((global::Pcommon.Resources.ResourceEntry)null, b);
            ProtoReader.EndSubItem(token, b);
            newVal.Add(newObj);
        } while (b.TryReadFieldHeader(field));
        break;
}
default: {
    if(a == null) {
        global::Pcommon.Resources newObj = (global::Pcommon.Resources)new global::Pcommon.Resources();
        ProtoReader.NoteObject(newObj, b);
        a = newObj;
    }
    b.AppendExtensionData((IExtensible)a);
    break;
}
            }
        }
        
        if(a == null) {
            global::Pcommon.Resources newObj = (global::Pcommon.Resources)new global::Pcommon.Resources();
            ProtoReader.NoteObject(newObj, b);
            a = newObj;
        }
        return a;
    }
    /// <summary>
    /// Field 1 key and field 2 value, both strings, each omitted when null or empty.
    /// </summary>
    static void Write(global::Pcommon.Resources.ResourceEntry a, ProtoWriter b) {
        if(a.GetType() != typeof (global::Pcommon.Resources.ResourceEntry)) {
            TypeModel.ThrowUnexpectedSubtype(typeof (global::Pcommon.Resources.ResourceEntry), a.GetType());
        }
        string c = a.key;
        if (c != null && c != "") {
            ProtoWriter.WriteFieldHeader(1, WireType.String, b);
            ProtoWriter.WriteString(c, b);
        }
        string d = a.value;
        if (d != null && d != "") {
            ProtoWriter.WriteFieldHeader(2, WireType.String, b);
            ProtoWriter.WriteString(d, b);
        }
        ProtoWriter.AppendExtensionData((IExtensible)a, b);
    }
    /// <summary>
    /// Called with null from the Resources reader, so the instance is usually created by the lazy
    /// branches below.
    /// </summary>
    static global::Pcommon.Resources.ResourceEntry Read(global::Pcommon.Resources.ResourceEntry a, ProtoReader b) {
        int num;
        while((num = b.ReadFieldHeader()) > 0) {
            switch (num) {
case 1: {
    if(a == null) {
        global::Pcommon.Resources.ResourceEntry newObj = (global::Pcommon.Resources.ResourceEntry)new global::Pcommon.Resources.ResourceEntry();
        ProtoReader.NoteObject(newObj, b);
        a = newObj;
    }
    // A repeated key record overwrites the earlier one, so the last key in the stream wins.
    string val = b.ReadString();
    if(val != null) {
        a.key = val;
    }
    break;
}
case 2: {
    if(a == null) {
        global::Pcommon.Resources.ResourceEntry newObj = (global::Pcommon.Resources.ResourceEntry)new global::Pcommon.Resources.ResourceEntry();
        ProtoReader.NoteObject(newObj, b);
        a = newObj;
    }
    string val = b.ReadString();
    if(val != null) {
        a.value = val;
    }
    break;
}
default: {
    if(a == null) {
        global::Pcommon.Resources.ResourceEntry newObj = (global::Pcommon.Resources.ResourceEntry)new global::Pcommon.Resources.ResourceEntry();
        ProtoReader.NoteObject(newObj, b);
        a = newObj;
    }
    b.AppendExtensionData((IExtensible)a);
    break;
}
            }
        }
        
        if(a == null) {
            global::Pcommon.Resources.ResourceEntry newObj = (global::Pcommon.Resources.ResourceEntry)new global::Pcommon.Resources.ResourceEntry();
            ProtoReader.NoteObject(newObj, b);
            a = newObj;
        }
        return a;
    }
    /// <summary>
    /// Fifteen fields in ascending order: all are int64 varints except name (3) and description
    /// (4), which are strings. Every one is omitted when it holds its default.
    /// </summary>
    static void Write(global::Quanonia.ActiveSkill a, ProtoWriter b) {
        if(a.GetType() != typeof (global::Quanonia.ActiveSkill)) {
            TypeModel.ThrowUnexpectedSubtype(typeof (global::Quanonia.ActiveSkill), a.GetType());
        }
        long c = a.id;
        if (c != default(long)) {
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, b);
            ProtoWriter.WriteInt64(c, b);
        }
        long d = a.level;
        if (d != default(long)) {
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, b);
            ProtoWriter.WriteInt64(d, b);
        }
        string e = a.name;
        if (e != null && e != "") {
            ProtoWriter.WriteFieldHeader(3, WireType.String, b);
            ProtoWriter.WriteString(e, b);
        }
        string f = a.description;
        if (f != null && f != "") {
            ProtoWriter.WriteFieldHeader(4, WireType.String, b);
            ProtoWriter.WriteString(f, b);
        }
        long g = a.exp;
        if (g != default(long)) {
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, b);
            ProtoWriter.WriteInt64(g, b);
        }
        long h = a.invoke_count;
        if (h != default(long)) {
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, b);
            ProtoWriter.WriteInt64(h, b);
        }
        // Field numbers up to 15 still fit a one-byte tag. Field 15 with Variant gives (15 << 3) |
        // 0 = 120, which is below 128.
        long i = a.area_type;
        if (i != default(long)) {
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, b);
            ProtoWriter.WriteInt64(i, b);
        }
        long j = a.area_param1;
        if (j != default(long)) {
            ProtoWriter.WriteFieldHeader(8, WireType.Variant, b);
            ProtoWriter.WriteInt64(j, b);
        }
        long k = a.area_param2;
        if (k != default(long)) {
            ProtoWriter.WriteFieldHeader(9, WireType.Variant, b);
            ProtoWriter.WriteInt64(k, b);
        }
        long l = a.area_param3;
        if (l != default(long)) {
            ProtoWriter.WriteFieldHeader(10, WireType.Variant, b);
            ProtoWriter.WriteInt64(l, b);
        }
        // Numbers continue consecutively: erase_score is 11 and skill_type is 12, and the skill
        // parameters take 13 to 15.
        long m = a.erase_score;
        if (m != default(long)) {
            ProtoWriter.WriteFieldHeader(11, WireType.Variant, b);
            ProtoWriter.WriteInt64(m, b);
        }
        long n = a.skill_type;
        if (n != default(long)) {
            ProtoWriter.WriteFieldHeader(12, WireType.Variant, b);
            ProtoWriter.WriteInt64(n, b);
        }
        long o = a.skill_param1;
        if (o != default(long)) {
            ProtoWriter.WriteFieldHeader(13, WireType.Variant, b);
            ProtoWriter.WriteInt64(o, b);
        }
        long p = a.skill_param2;
        if (p != default(long)) {
            ProtoWriter.WriteFieldHeader(14, WireType.Variant, b);
            ProtoWriter.WriteInt64(p, b);
        }
        long q = a.skill_param3;
        if (q != default(long)) {
            ProtoWriter.WriteFieldHeader(15, WireType.Variant, b);
            ProtoWriter.WriteInt64(q, b);
        }
        ProtoWriter.AppendExtensionData((IExtensible)a, b);
    }
    /// <summary>
    /// Any of the fifteen numbers may arrive in any order or more than once, and each assignment
    /// simply overwrites the member. Numbers 16 and above go to extension data.
    /// </summary>
    static global::Quanonia.ActiveSkill Read(global::Quanonia.ActiveSkill a, ProtoReader b) {
        int num;
        while((num = b.ReadFieldHeader()) > 0) {
            switch (num) {
case 1: {
    if(a == null) {
        global::Quanonia.ActiveSkill newObj = (global::Quanonia.ActiveSkill)new global::Quanonia.ActiveSkill();
        ProtoReader.NoteObject(newObj, b);
        a = newObj;
    }
    long val = b.ReadInt64();
    a.id = val;
    break;
}
case 2: {
    if(a == null) {
        global::Quanonia.ActiveSkill newObj = (global::Quanonia.ActiveSkill)new global::Quanonia.ActiveSkill();
        ProtoReader.NoteObject(newObj, b);
        a = newObj;
    }
    long val = b.ReadInt64();
    a.level = val;
    break;
}
case 3: {
    if(a == null) {
        global::Quanonia.ActiveSkill newObj = (global::Quanonia.ActiveSkill)new global::Quanonia.ActiveSkill();
        ProtoReader.NoteObject(newObj, b);
        a = newObj;
    }
    // Name and description keep their current values when ReadString yields null.
    string val = b.ReadString();
    if(val != null) {
        a.name = val;
    }
    break;
}
case 4: {
    if(a == null) {
        global::Quanonia.ActiveSkill newObj = (global::Quanonia.ActiveSkill)new global::Quanonia.ActiveSkill();
        ProtoReader.NoteObject(newObj, b);
        a = newObj;
    }
    string val = b.ReadString();
    if(val != null) {
        a.description = val;
    }
    break;
}
case 5: {
    if(a == null) {
        global::Quanonia.ActiveSkill newObj = (global::Quanonia.ActiveSkill)new global::Quanonia.ActiveSkill();
        ProtoReader.NoteObject(newObj, b);
        a = newObj;
    }
    long val = b.ReadInt64();
    a.exp = val;
    break;
}
case 6: {
    if(a == null) {
        global::Quanonia.ActiveSkill newObj = (global::Quanonia.ActiveSkill)new global::Quanonia.ActiveSkill();
        ProtoReader.NoteObject(newObj, b);
        a = newObj;
    }
    long val = b.ReadInt64();
    a.invoke_count = val;
    break;
}
case 7: {
    if(a == null) {
        global::Quanonia.ActiveSkill newObj = (global::Quanonia.ActiveSkill)new global::Quanonia.ActiveSkill();
        ProtoReader.NoteObject(newObj, b);
        a = newObj;
    }
    long val = b.ReadInt64();
    a.area_type = val;
    break;
}
case 8: {
    if(a == null) {
        global::Quanonia.ActiveSkill newObj = (global::Quanonia.ActiveSkill)new global::Quanonia.ActiveSkill();
        ProtoReader.NoteObject(newObj, b);
        a = newObj;
    }
    long val = b.ReadInt64();
    a.area_param1 = val;
    break;
}
case 9: {
    if(a == null) {
        global::Quanonia.ActiveSkill newObj = (global::Quanonia.ActiveSkill)new global::Quanonia.ActiveSkill();
        ProtoReader.NoteObject(newObj, b);
        a = newObj;
    }
    long val = b.ReadInt64();
    a.area_param2 = val;
    break;
}
case 10: {
    if(a == null) {
        global::Quanonia.ActiveSkill newObj = (global::Quanonia.ActiveSkill)new global::Quanonia.ActiveSkill();
        ProtoReader.NoteObject(newObj, b);
        a = newObj;
    }
    long val = b.ReadInt64();
    a.area_param3 = val;
    break;
}
case 11: {
    if(a == null) {
        global::Quanonia.ActiveSkill newObj = (global::Quanonia.ActiveSkill)new global::Quanonia.ActiveSkill();
        ProtoReader.NoteObject(newObj, b);
        a = newObj;
    }
    long val = b.ReadInt64();
    a.erase_score = val;
    break;
}
case 12: {
    if(a == null) {
        global::Quanonia.ActiveSkill newObj = (global::Quanonia.ActiveSkill)new global::Quanonia.ActiveSkill();
        ProtoReader.NoteObject(newObj, b);
        a = newObj;
    }
    long val = b.ReadInt64();
    a.skill_type = val;
    break;
}
case 13: {
    if(a == null) {
        global::Quanonia.ActiveSkill newObj = (global::Quanonia.ActiveSkill)new global::Quanonia.ActiveSkill();
        ProtoReader.NoteObject(newObj, b);
        a = newObj;
    }
    long val = b.ReadInt64();
    a.skill_param1 = val;
    break;
}
case 14: {
    if(a == null) {
        global::Quanonia.ActiveSkill newObj = (global::Quanonia.ActiveSkill)new global::Quanonia.ActiveSkill();
        ProtoReader.NoteObject(newObj, b);
        a = newObj;
    }
    long val = b.ReadInt64();
    a.skill_param2 = val;
    break;
}
case 15: {
    if(a == null) {
        global::Quanonia.ActiveSkill newObj = (global::Quanonia.ActiveSkill)new global::Quanonia.ActiveSkill();
        ProtoReader.NoteObject(newObj, b);
        a = newObj;
    }
    // skill_param3 is the highest known number, so a field 16 sent by a newer writer falls through
    // to the default case.
    long val = b.ReadInt64();
    a.skill_param3 = val;
    break;
}
default: {
    if(a == null) {
        global::Quanonia.ActiveSkill newObj = (global::Quanonia.ActiveSkill)new global::Quanonia.ActiveSkill();
        ProtoReader.NoteObject(newObj, b);
        a = newObj;
    }
    b.AppendExtensionData((IExtensible)a);
    break;
}
            }
        }
        
        if(a == null) {
            global::Quanonia.ActiveSkill newObj = (global::Quanonia.ActiveSkill)new global::Quanonia.ActiveSkill();
            ProtoReader.NoteObject(newObj, b);
            a = newObj;
        }
        return a;
    }
    /// <summary>
    /// Repeated ActiveSkill at field 1, written one framed sub-message per element in list order.
    /// The order is preserved on read because entries are appended.
    /// </summary>
    static void Write(global::Quanonia.ActiveSkillList a, ProtoWriter b) {
        if(a.GetType() != typeof (global::Quanonia.ActiveSkillList)) {
            TypeModel.ThrowUnexpectedSubtype(typeof (global::Quanonia.ActiveSkillList), a.GetType());
        }
        List<global::Quanonia.ActiveSkill> collectionTemp121;
        global::Quanonia.ActiveSkill collectionTemp122;
        if (((collectionTemp121 = a.list) != null)) {
            List<global::Quanonia.ActiveSkill>.Enumerator en = collectionTemp121.GetEnumerator();
            try {
                while (en.MoveNext()) {
                    collectionTemp122 = en.Current;
                    ProtoWriter.WriteFieldHeader(1, WireType.String, b);
                    SubItemToken token = ProtoWriter.StartSubItem(collectionTemp122, b);
                    // Dispatches to the ActiveSkill overload, which writes all fifteen fields
                    // inside this element's length-delimited region.
                    Write((global::Quanonia.ActiveSkill)collectionTemp122, b);
                    ProtoWriter.EndSubItem(token, b);
                }
            } finally {
                en.Dispose();
            }
        }
        ProtoWriter.AppendExtensionData((IExtensible)a, b);
    }
    /// <summary>
    /// Mirrors the Resources reader: consecutive field-1 records are read as nested ActiveSkill
    /// messages and added to the list taken from the instance.
    /// </summary>
    static global::Quanonia.ActiveSkillList Read(global::Quanonia.ActiveSkillList a, ProtoReader b) {
        int num;
        while((num = b.ReadFieldHeader()) > 0) {
            switch (num) {
case 1: {
        if(a == null) {
            global::Quanonia.ActiveSkillList newObj = (global::Quanonia.ActiveSkillList)new global::Quanonia.ActiveSkillList();
            ProtoReader.NoteObject(newObj, b);
            a = newObj;
        }
        List<global::Quanonia.ActiveSkill> oldVal = (List<global::Quanonia.ActiveSkill>)a.list;
        if (oldVal == null) {
            oldVal = new List<global::Quanonia.ActiveSkill>();
        }
        // Remembers field 1 so that a run of skill records is consumed in one do/while pass.
        int field = b.FieldNumber;
        do {
            List<global::Quanonia.ActiveSkill> newVal = oldVal;
            SubItemToken token = ProtoReader.StartSubItem(b);
            // Each skill is read from a null start, producing a separate ActiveSkill per record.
            global::Quanonia.ActiveSkill newObj = Read((global::Quanonia.ActiveSkill)null, b);
            ProtoReader.EndSubItem(token, b);
            newVal.Add(newObj);
        } while (b.TryReadFieldHeader(field));
        break;
}
default: {
    if(a == null) {
        global::Quanonia.ActiveSkillList newObj = (global::Quanonia.ActiveSkillList)new global::Quanonia.ActiveSkillList();
        ProtoReader.NoteObject(newObj, b);
        a = newObj;
    }
    b.AppendExtensionData((IExtensible)a);
    break;
}
            }
        }
        
        if(a == null) {
            global::Quanonia.ActiveSkillList newObj = (global::Quanonia.ActiveSkillList)new global::Quanonia.ActiveSkillList();
            ProtoReader.NoteObject(newObj, b);
            a = newObj;
        }
        return a;
    }
    /// <summary>
    /// Repeated string data at field 1. Every element, including an empty string, is written as its
    /// own record, unlike single string fields, which skip empty values.
    /// </summary>
    static void Write(global::Quanonia.AdventureResource a, ProtoWriter b) {
        if(a.GetType() != typeof (global::Quanonia.AdventureResource)) {
            TypeModel.ThrowUnexpectedSubtype(typeof (global::Quanonia.AdventureResource), a.GetType());
        }
        List<string> collectionTemp121;
        string collectionTemp122;
        if (((collectionTemp121 = a.data) != null)) {
            List<string>.Enumerator en = collectionTemp121.GetEnumerator();
            try {
                while (en.MoveNext()) {
                    collectionTemp122 = en.Current;
                    // Strings need no StartSubItem framing because the String wire type already
                    // carries its own length prefix.
                    ProtoWriter.WriteFieldHeader(1, WireType.String, b);
                    ProtoWriter.WriteString(collectionTemp122, b);
                }
            } finally {
                en.Dispose();
            }
        }
        ProtoWriter.AppendExtensionData((IExtensible)a, b);
    }
    /// <summary>
    /// Collects each field-1 record as one string, in stream order.
    /// </summary>
    static global::Quanonia.AdventureResource Read(global::Quanonia.AdventureResource a, ProtoReader b) {
        int num;
        while((num = b.ReadFieldHeader()) > 0) {
            switch (num) {
case 1: {
        if(a == null) {
            global::Quanonia.AdventureResource newObj = (global::Quanonia.AdventureResource)new global::Quanonia.AdventureResource();
            ProtoReader.NoteObject(newObj, b);
            a = newObj;
        }
        List<string> oldVal = (List<string>)a.data;
        if (oldVal == null) {
            oldVal = new List<string>();
        }
        int field = b.FieldNumber;
        do {
            // A direct read with no sub-item: each string record is self-delimiting. Repeats with
            // the same number are consumed through TryReadFieldHeader as in the message lists.
            oldVal.Add(b.ReadString());
        } while (b.TryReadFieldHeader(field));
        break;
}
default: {
    if(a == null) {
        global::Quanonia.AdventureResource newObj = (global::Quanonia.AdventureResource)new global::Quanonia.AdventureResource();
        ProtoReader.NoteObject(newObj, b);
        a = newObj;
    }
    b.AppendExtensionData((IExtensible)a);
    break;
}
            }
        }
        
        if(a == null) {
            global::Quanonia.AdventureResource newObj = (global::Quanonia.AdventureResource)new global::Quanonia.AdventureResource();
            ProtoReader.NoteObject(newObj, b);
            a = newObj;
        }
        return a;
    }
    /// <summary>
    /// Repeated ListEntry at field 1, each entry framed as a sub-message holding a key and a nested
    /// AdventureResource.
    /// </summary>
    static void Write(global::Quanonia.AdventureResourceList a, ProtoWriter b) {
        if(a.GetType() != typeof (global::Quanonia.AdventureResourceList)) {
            TypeModel.ThrowUnexpectedSubtype(typeof (global::Quanonia.AdventureResourceList), a.GetType());
        }
        List<global::Quanonia.AdventureResourceList.ListEntry> collectionTemp121;
        global::Quanonia.AdventureResourceList.ListEntry collectionTemp122;
        if (((collectionTemp121 = a.list) != null)) {
            List<global::Quanonia.AdventureResourceList.ListEntry>.Enumerator en = collectionTemp121.GetEnumerator();
            try {
                while (en.MoveNext()) {
                    collectionTemp122 = en.Current;
                    ProtoWriter.WriteFieldHeader(1, WireType.String, b);
                    SubItemToken token = ProtoWriter.StartSubItem(collectionTemp122, b);
                    // Dispatches to the ListEntry overload, which nests one more level by writing
                    // its AdventureResource value as a sub-message.
                    Write((global::Quanonia.AdventureResourceList.ListEntry)collectionTemp122, b);
                    ProtoWriter.EndSubItem(token, b);
                }
            } finally {
                en.Dispose();
            }
        }
        ProtoWriter.AppendExtensionData((IExtensible)a, b);
    }
    /// <summary>
    /// Same collection pattern as the other list readers, with the element type
    /// AdventureResourceList.ListEntry.
    /// </summary>
    static global::Quanonia.AdventureResourceList Read(global::Quanonia.AdventureResourceList a, ProtoReader b) {
        int num;
        while((num = b.ReadFieldHeader()) > 0) {
            switch (num) {
case 1: {
        if(a == null) {
            global::Quanonia.AdventureResourceList newObj = (global::Quanonia.AdventureResourceList)new global::Quanonia.AdventureResourceList();
            ProtoReader.NoteObject(newObj, b);
            a = newObj;
        }
        List<global::Quanonia.AdventureResourceList.ListEntry> oldVal = (List<global::Quanonia.AdventureResourceList.ListEntry>)a.list;
        if (oldVal == null) {
            oldVal = new List<global::Quanonia.AdventureResourceList.ListEntry>();
        }
        int field = b.FieldNumber;
        do {
            List<global::Quanonia.AdventureResourceList.ListEntry> newVal = oldVal;
            SubItemToken token = ProtoReader.StartSubItem(b);
            // Entries are read from a null start, so each record becomes a new ListEntry object.
            global::Quanonia.AdventureResourceList.ListEntry newObj = Read((global::Quanonia.AdventureResourceList.ListEntry)null, b);
            ProtoReader.EndSubItem(token, b);
            newVal.Add(newObj);
        } while (b.TryReadFieldHeader(field));
        break;
}
default: {
    if(a == null) {
        global::Quanonia.AdventureResourceList newObj = (global::Quanonia.AdventureResourceList)new global::Quanonia.AdventureResourceList();
        ProtoReader.NoteObject(newObj, b);
        a = newObj;
    }
    b.AppendExtensionData((IExtensible)a);
    break;
}
            }
        }
        
        if(a == null) {
            global::Quanonia.AdventureResourceList newObj = (global::Quanonia.AdventureResourceList)new global::Quanonia.AdventureResourceList();
            ProtoReader.NoteObject(newObj, b);
            a = newObj;
        }
        return a;
    }
    /// <summary>
    /// Field 1 key (string, skipped when null or empty) and field 2 value (nested AdventureResource
    /// message).
    /// </summary>
    static void Write(global::Quanonia.AdventureResourceList.ListEntry a, ProtoWriter b) {
        if(a.GetType() != typeof (global::Quanonia.AdventureResourceList.ListEntry)) {
            TypeModel.ThrowUnexpectedSubtype(typeof (global::Quanonia.AdventureResourceList.ListEntry), a.GetType());
        }
        string c = a.key;
        if (c != null && c != "") {
            ProtoWriter.WriteFieldHeader(1, WireType.String, b);
            ProtoWriter.WriteString(c, b);
        }
        global::Quanonia.AdventureResource d = a.value;
        // The object cast forces a reference comparison, so any == operator defined on the type
        // plays no part. A null value writes nothing.
        if ((object)d != null) {
            // A non-null value is always framed, even if it has no data. Example: an
            // AdventureResource with a null data list and no extensions writes tag 0x12 ((2 << 3)
            // | 2) and length 0x00, which a reader can tell apart from an absent value.
            ProtoWriter.WriteFieldHeader(2, WireType.String, b);
            SubItemToken token = ProtoWriter.StartSubItem(d, b);
            // Recursion into the AdventureResource overload writes its string records inside this
            // entry's length-delimited region.
            Write((global::Quanonia.AdventureResource)d, b);
            ProtoWriter.EndSubItem(token, b);
        }
        // Unknown fields stored on the entry are re-emitted after key and value, as with every
        // other type here.
        ProtoWriter.AppendExtensionData((IExtensible)a, b);
    }
} // end of type:ProtoSerializer
