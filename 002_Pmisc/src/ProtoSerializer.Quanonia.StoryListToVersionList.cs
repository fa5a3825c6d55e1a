/*
 * Reads and writes protobuf messages for a set of record types and their list wrappers, as static
 * overloads on a partial protobuf-net type model. Each Read loops over field headers until the
 * reader reports the end of the current message. It creates its target instance only when needed
 * and registers it with the reader, then returns it even when no field arrived. List readers bound
 * each entry as a sub-item and hand it to the element's Read overload, and list writers wrap each
 * element in a length-prefixed sub-item around the element's Write overload, so nesting works by
 * overload resolution. Unknown fields are kept as extension data on read, and the writers append
 * them after the known fields.
 */
using System;
using System.Collections.Generic;
using Quanonia;

public sealed partial class ProtoSerializer : ProtoBuf.Meta.TypeModel
{
/// <summary>
/// serializer for instances of type "StoryList". <br />
/// 
/// class StoryList { <br />
///     repeated Story list = 1; <br />
/// } <br />
/// </summary>
private static Quanonia.StoryList Read(Quanonia.StoryList a, ProtoBuf.ProtoReader b)
{
// Passing null asks for a fresh instance; passing an existing one merges the incoming fields into
// it.
int num;
// ReadFieldHeader returns 0 at the end of the message or the current sub-item, which ends the
// loop; a positive value is the field number from the wire.
while ((num = b.ReadFieldHeader()) > 0)
{
switch (num)
{
case 1:
{
// The instance is built only when a field arrives, so an instance passed in by the caller is
// reused; NoteObject registers a new object with the reader before any field is stored in it.
if (a == null)
{
Quanonia.StoryList obj = new Quanonia.StoryList();
ProtoBuf.ProtoReader.NoteObject(obj, b);
a = obj;
}
List<Quanonia.Story> list = a.list;
if (list == null) {
list = new List<Quanonia.Story>();
}
int fieldNumber;
// The field number is kept so the loop below goes on reading entries while the next header repeats
// it: three consecutive field-1 headers run the body three times, and a header with another number
// ends the loop and is left for the outer ReadFieldHeader.
fieldNumber = b.FieldNumber;
do
{
List<Quanonia.Story> targetList;
targetList = list;
Quanonia.Story subItem;
ProtoBuf.SubItemToken token2;
// StartSubItem reads the entry's length prefix and bounds the reader to it, so the element Read
// stops at the entry's end; EndSubItem with the same token must follow to move past the entry.
token2 = ProtoBuf.ProtoReader.StartSubItem(b);
subItem = Read((Quanonia.Story)(null), b);
ProtoBuf.ProtoReader.EndSubItem(token2, b);
targetList.Add(subItem);
}
while (b.TryReadFieldHeader(fieldNumber));
break;
}
default:
{
if (a == null)
{
Quanonia.StoryList obj = new Quanonia.StoryList();
ProtoBuf.ProtoReader.NoteObject(obj, b);
a = obj;
}
// Unrecognised field numbers are stored on the instance as extension data instead of being
// skipped, so a writer that appends extension data can emit them again.
b.AppendExtensionData(a);
} break;
}
}
// An empty message yields no headers, so this branch still returns a new registered instance
// rather than null.
if (a == null)
{
Quanonia.StoryList obj = new Quanonia.StoryList();
ProtoBuf.ProtoReader.NoteObject(obj, b);
a = obj;
}
return a;
}
/// <summary>
/// serializer for instances of type "Tips". <br />
/// 
/// class Tips { <br />
///     long id = 1; <br />
///     long type = 2; <br />
///     string message = 3; <br />
/// } <br />
/// </summary>
private static Tips Read(Tips a, ProtoBuf.ProtoReader b)
{
int num;
while ((num = b.ReadFieldHeader()) > 0)
{
switch (num)
{
case 1:
{
if (a == null)
{
Tips obj = new Tips();
ProtoBuf.ProtoReader.NoteObject(obj, b);
a = obj;
}
// A repeated field 1 simply overwrites the member, so the last value on the wire wins.
a.id = b.ReadInt64();
break;
}
case 2:
{
if (a == null)
{
Tips obj = new Tips();
ProtoBuf.ProtoReader.NoteObject(obj, b);
a = obj;
}
a.type = b.ReadInt64();
break;
}
case 3:
{
if (a == null)
{
Tips obj = new Tips();
ProtoBuf.ProtoReader.NoteObject(obj, b);
a = obj;
}
string str = b.ReadString();
// A null result leaves any string already held by the instance in place.
if (str != null) {
a.message = str;
}
break;
}
default:
{
if (a == null)
{
Tips obj = new Tips();
ProtoBuf.ProtoReader.NoteObject(obj, b);
a = obj;
}
// Field numbers other than 1 to 3 land here, whatever their wire type.
b.AppendExtensionData(a);
} break;
}
}
if (a == null)
{
Tips obj = new Tips();
ProtoBuf.ProtoReader.NoteObject(obj, b);
a = obj;
}
return a;
}
private static void Write(Tips a, ProtoBuf.ProtoWriter b)
{
// Only the exact type is written; a subclass instance makes ThrowUnexpectedSubtype throw before
// any byte is emitted. a must be non-null, as GetType is called on it first.
if (a.GetType() != typeof(Tips))
{
ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Tips), a.GetType());
}
long field;
field = a.id;
// Zero is left off the wire: with id 0 and type 5 only field 2 is written, and reading that back
// leaves id at whatever the target instance already holds.
if (field != (long)0)
{
ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
// Field 1 is written as a varint; a negative value takes ten bytes.
ProtoBuf.ProtoWriter.WriteInt64(field, b);
}
field = a.type;
if (field != (long)0)
{
ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, b);
ProtoBuf.ProtoWriter.WriteInt64(field, b);
}
string stringVal;
string text = stringVal = a.message;
// Null and empty strings are both skipped, so neither produces a field 3 record.
if (text != null && !(text == ""))
{
ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, b);
ProtoBuf.ProtoWriter.WriteString(stringVal, b);
}
// Extension data captured by Read goes after the known fields, so unknown fields survive a read
// and write round trip but move to the end of the message.
ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
}
/// <summary>
/// serializer for instances of type "TipsList". <br />
/// 
/// class TipsList { <br />
///     repeated Tips list = 1; <br />
/// } <br />
/// </summary>
private static TipsList Read(TipsList a, ProtoBuf.ProtoReader b)
{
int num;
while ((num = b.ReadFieldHeader()) > 0)
{
switch (num)
{
case 1:
{
if (a == null)
{
TipsList obj = new TipsList();
ProtoBuf.ProtoReader.NoteObject(obj, b);
a = obj;
}
// Entries are taken from consecutive field-1 records, each a nested Tips message.
List<Tips> list = a.list;
if (list == null) {
list = new List<Tips>();
}
int fieldNumber;
fieldNumber = b.FieldNumber;
do
{
List<Tips> targetList;
targetList = list;
Tips subItem;
ProtoBuf.SubItemToken token2;
token2 = ProtoBuf.ProtoReader.StartSubItem(b);
// The null argument makes the Tips Read build a new element for each entry instead of merging into
// the previous one.
subItem = Read((Tips)(null), b);
ProtoBuf.ProtoReader.EndSubItem(token2, b);
targetList.Add(subItem);
}
while (b.TryReadFieldHeader(fieldNumber));
break;
}
default:
{
if (a == null)
{
TipsList obj = new TipsList();
ProtoBuf.ProtoReader.NoteObject(obj, b);
a = obj;
}
b.AppendExtensionData(a);
} break;
}
}
if (a == null)
{
TipsList obj = new TipsList();
ProtoBuf.ProtoReader.NoteObject(obj, b);
a = obj;
}
return a;
}
private static void Write(TipsList a, ProtoBuf.ProtoWriter b)
{
// Only an exact TipsList instance is accepted; a subtype throws before any element is written.
if (a.GetType() != typeof(TipsList))
{
ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TipsList), a.GetType());
}
List<Tips> list;
list = a.list;
// A null list writes nothing, and so does an empty one; either way the output has no field-1
// records.
if (list != null)
{
List<Tips>.Enumerator enm;
enm = list.GetEnumerator();
while (enm.MoveNext())
{
Tips listItemCopy;
listItemCopy = enm.Current;
// Each element is its own field-1 record with the length-delimited String wire type; the
// SubItemToken pair brackets the element's Write so the length written before it matches its
// bytes, and the pair must stay balanced.
ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, b);
ProtoBuf.SubItemToken token;
token = ProtoBuf.ProtoWriter.StartSubItem((object)(listItemCopy), b);
Write(listItemCopy, b);
ProtoBuf.ProtoWriter.EndSubItem(token, b);
}
}
// List-level extension data follows all elements.
ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
}
/// <summary>
/// serializer for instances of type "Tutorial". <br />
/// 
/// class Tutorial { <br />
///     long step = 1; <br />
///     string title = 2; <br />
///     string scene = 3; <br />
/// } <br />
/// </summary>
private static Quanonia.Tutorial Read(Quanonia.Tutorial a, ProtoBuf.ProtoReader b)
{
// The same lazy-creation pattern as the other readers: whichever field comes first triggers
// creation of the instance.
int num;
while ((num = b.ReadFieldHeader()) > 0)
{
switch (num)
{
case 1:
{
if (a == null)
{
Quanonia.Tutorial obj = new Quanonia.Tutorial();
ProtoBuf.ProtoReader.NoteObject(obj, b);
a = obj;
}
// The step value is decoded from a varint; reading field 1 twice keeps the second value.
a.step = b.ReadInt64();
break;
}
case 2:
{
if (a == null)
{
Quanonia.Tutorial obj = new Quanonia.Tutorial();
ProtoBuf.ProtoReader.NoteObject(obj, b);
a = obj;
}
// The title and scene cases behave the same way: a null read keeps the previous string.
string str = b.ReadString();
if (str != null) {
a.title = str;
}
break;
}
case 3:
{
if (a == null)
{
Quanonia.Tutorial obj = new Quanonia.Tutorial();
ProtoBuf.ProtoReader.NoteObject(obj, b);
a = obj;
}
string str = b.ReadString();
if (str != null) {
a.scene = str;
}
break;
}
default:
{
if (a == null)
{
Quanonia.Tutorial obj = new Quanonia.Tutorial();
ProtoBuf.ProtoReader.NoteObject(obj, b);
a = obj;
}
b.AppendExtensionData(a);
} break;
}
}
if (a == null)
{
Quanonia.Tutorial obj = new Quanonia.Tutorial();
ProtoBuf.ProtoReader.NoteObject(obj, b);
a = obj;
}
return a;
}
/// <summary>
/// Writes step, title and scene as fields 1, 2 and 3 in that order, skipping defaults.
/// </summary>
private static void Write(Quanonia.Tutorial a, ProtoBuf.ProtoWriter b)
{
if (a.GetType() != typeof(Quanonia.Tutorial))
{
ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Quanonia.Tutorial), a.GetType());
}
long field;
field = a.step;
if (field != (long)0)
{
ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
ProtoBuf.ProtoWriter.WriteInt64(field, b);
}
string stringVal;
string text = stringVal = a.title;
if (text != null && !(text == ""))
{
ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, b);
ProtoBuf.ProtoWriter.WriteString(stringVal, b);
}
// stringVal is reused for the second string; the check reads text2 and the write uses stringVal,
// which hold the same reference.
string text2 = stringVal = a.scene;
if (text2 != null && !(text2 == ""))
{
ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, b);
ProtoBuf.ProtoWriter.WriteString(stringVal, b);
}
ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
}
/// <summary>
/// serializer for instances of type "TutorialList". <br />
/// 
/// class TutorialList { <br />
///     repeated Tutorial list = 1; <br />
/// } <br />
/// </summary>
private static Quanonia.TutorialList Read(Quanonia.TutorialList a, ProtoBuf.ProtoReader b)
{
int num;
while ((num = b.ReadFieldHeader()) > 0)
{
switch (num)
{
case 1:
{
if (a == null)
{
Quanonia.TutorialList obj = new Quanonia.TutorialList();
ProtoBuf.ProtoReader.NoteObject(obj, b);
a = obj;
}
// Tutorial entries are read one sub-item at a time for as long as field 1 repeats.
List<Quanonia.Tutorial> list = a.list;
if (list == null) {
list = new List<Quanonia.Tutorial>();
}
int fieldNumber;
fieldNumber = b.FieldNumber;
do
{
List<Quanonia.Tutorial> targetList;
targetList = list;
Quanonia.Tutorial subItem;
ProtoBuf.SubItemToken token2;
token2 = ProtoBuf.ProtoReader.StartSubItem(b);
// Each entry goes to the Tutorial Read overload with null, producing a new Tutorial per record.
subItem = Read((Quanonia.Tutorial)(null), b);
ProtoBuf.ProtoReader.EndSubItem(token2, b);
targetList.Add(subItem);
}
while (b.TryReadFieldHeader(fieldNumber));
break;
}
default:
{
if (a == null)
{
Quanonia.TutorialList obj = new Quanonia.TutorialList();
ProtoBuf.ProtoReader.NoteObject(obj, b);
a = obj;
}
b.AppendExtensionData(a);
} break;
}
}
if (a == null)
{
Quanonia.TutorialList obj = new Quanonia.TutorialList();
ProtoBuf.ProtoReader.NoteObject(obj, b);
a = obj;
}
return a;
}
private static void Write(Quanonia.TutorialList a, ProtoBuf.ProtoWriter b)
{
if (a.GetType() != typeof(Quanonia.TutorialList))
{
ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Quanonia.TutorialList), a.GetType());
}
List<Quanonia.Tutorial> list;
list = a.list;
if (list != null)
{
List<Quanonia.Tutorial>.Enumerator enm;
enm = list.GetEnumerator();
while (enm.MoveNext())
{
Quanonia.Tutorial listItemCopy;
listItemCopy = enm.Current;
// Two tutorials produce two separate field-1 records, each with its own length prefix, not one
// packed block.
ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, b);
ProtoBuf.SubItemToken token;
token = ProtoBuf.ProtoWriter.StartSubItem((object)(listItemCopy), b);
Write(listItemCopy, b);
ProtoBuf.ProtoWriter.EndSubItem(token, b);
}
}
ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
}
/// <summary>
/// serializer for instances of type "UnitGroup". <br />
/// 
/// class UnitGroup { <br />
///     long id = 1; <br />
///     string name = 2; <br />
/// } <br />
/// </summary>
private static UnitGroup Read(UnitGroup a, ProtoBuf.ProtoReader b)
{
int num;
while ((num = b.ReadFieldHeader()) > 0)
{
switch (num)
{
case 1:
{
if (a == null)
{
UnitGroup obj = new UnitGroup();
ProtoBuf.ProtoReader.NoteObject(obj, b);
a = obj;
}
// A group id arrives as a varint for field 1; field 2 carries the name as a length-delimited
// string.
a.id = b.ReadInt64();
break;
}
case 2:
{
if (a == null)
{
UnitGroup obj = new UnitGroup();
ProtoBuf.ProtoReader.NoteObject(obj, b);
a = obj;
}
string str = b.ReadString();
if (str != null) {
a.name = str;
}
break;
}
default:
{
if (a == null)
{
UnitGroup obj = new UnitGroup();
ProtoBuf.ProtoReader.NoteObject(obj, b);
a = obj;
}
b.AppendExtensionData(a);
} break;
}
}
if (a == null)
{
UnitGroup obj = new UnitGroup();
ProtoBuf.ProtoReader.NoteObject(obj, b);
a = obj;
}
return a;
}
/// <summary>
/// An id of 0 and an empty or null name each emit nothing, so a default UnitGroup writes only its
/// extension data.
/// </summary>
private static void Write(UnitGroup a, ProtoBuf.ProtoWriter b)
{
if (a.GetType() != typeof(UnitGroup))
{
ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(UnitGroup), a.GetType());
}
long field;
field = a.id;
if (field != (long)0)
{
ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
ProtoBuf.ProtoWriter.WriteInt64(field, b);
}
string stringVal;
string text = stringVal = a.name;
if (text != null && !(text == ""))
{
ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, b);
ProtoBuf.ProtoWriter.WriteString(stringVal, b);
}
ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
}
/// <summary>
/// serializer for instances of type "UnitGroupList". <br />
/// 
/// class UnitGroupList { <br />
///     repeated UnitGroup list = 1; <br />
/// } <br />
/// </summary>
private static UnitGroupList Read(UnitGroupList a, ProtoBuf.ProtoReader b)
{
int num;
while ((num = b.ReadFieldHeader()) > 0)
{
switch (num)
{
case 1:
{
if (a == null)
{
UnitGroupList obj = new UnitGroupList();
ProtoBuf.ProtoReader.NoteObject(obj, b);
a = obj;
}
// Groups are read as nested messages while field 1 repeats; any other number returns control to
// the outer loop.
List<UnitGroup> list = a.list;
if (list == null) {
list = new List<UnitGroup>();
}
int fieldNumber;
fieldNumber = b.FieldNumber;
do
{
List<UnitGroup> targetList;
targetList = list;
UnitGroup subItem;
ProtoBuf.SubItemToken token2;
token2 = ProtoBuf.ProtoReader.StartSubItem(b);
// The nested Read runs inside the sub-item bounds set just above, so it stops at the group's
// length rather than at the list's end.
subItem = Read((UnitGroup)(null), b);
ProtoBuf.ProtoReader.EndSubItem(token2, b);
targetList.Add(subItem);
}
while (b.TryReadFieldHeader(fieldNumber));
break;
}
default:
{
if (a == null)
{
UnitGroupList obj = new UnitGroupList();
ProtoBuf.ProtoReader.NoteObject(obj, b);
a = obj;
}
b.AppendExtensionData(a);
} break;
}
}
if (a == null)
{
UnitGroupList obj = new UnitGroupList();
ProtoBuf.ProtoReader.NoteObject(obj, b);
a = obj;
}
return a;
}
private static void Write(UnitGroupList a, ProtoBuf.ProtoWriter b)
{
if (a.GetType() != typeof(UnitGroupList))
{
ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(UnitGroupList), a.GetType());
}
List<UnitGroup> list;
list = a.list;
if (list != null)
{
List<UnitGroup>.Enumerator enm;
enm = list.GetEnumerator();
while (enm.MoveNext())
{
UnitGroup listItemCopy;
listItemCopy = enm.Current;
// Every group, in list order, becomes a field-1 record with a length prefix.
ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, b);
ProtoBuf.SubItemToken token;
token = ProtoBuf.ProtoWriter.StartSubItem((object)(listItemCopy), b);
Write(listItemCopy, b);
ProtoBuf.ProtoWriter.EndSubItem(token, b);
}
}
ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
}
/// <summary>
/// serializer for instances of type "UnitGroupMember". <br />
/// 
/// class UnitGroupMember { <br />
///     long id = 1; <br />
///     long group_id = 2; <br />
///     long member_id = 3; <br />
/// } <br />
/// </summary>
private static UnitGroupMember Read(UnitGroupMember a, ProtoBuf.ProtoReader b)
{
int num;
while ((num = b.ReadFieldHeader()) > 0)
{
switch (num)
{
case 1:
{
if (a == null)
{
UnitGroupMember obj = new UnitGroupMember();
ProtoBuf.ProtoReader.NoteObject(obj, b);
a = obj;
}
// Fields 1 to 3 are each plain int64 values; a missing field leaves the member as the instance
// already had it.
a.id = b.ReadInt64();
break;
}
case 2:
{
if (a == null)
{
UnitGroupMember obj = new UnitGroupMember();
ProtoBuf.ProtoReader.NoteObject(obj, b);
a = obj;
}
a.group_id = b.ReadInt64();
break;
}
case 3:
{
if (a == null)
{
UnitGroupMember obj = new UnitGroupMember();
ProtoBuf.ProtoReader.NoteObject(obj, b);
a = obj;
}
a.member_id = b.ReadInt64();
break;
}
default:
{
if (a == null)
{
UnitGroupMember obj = new UnitGroupMember();
ProtoBuf.ProtoReader.NoteObject(obj, b);
a = obj;
}
b.AppendExtensionData(a);
} break;
}
}
if (a == null)
{
UnitGroupMember obj = new UnitGroupMember();
ProtoBuf.ProtoReader.NoteObject(obj, b);
a = obj;
}
return a;
}
private static void Write(UnitGroupMember a, ProtoBuf.ProtoWriter b)
{
if (a.GetType() != typeof(UnitGroupMember))
{
ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(UnitGroupMember), a.GetType());
}
// The three longs are written in field order 1, 2, 3, each only when non-zero: id 7, group_id 0
// and member_id 9 emit fields 1 and 3 only.
long field;
field = a.id;
if (field != (long)0)
{
ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, b);
ProtoBuf.ProtoWriter.WriteInt64(field, b);
}
field = a.group_id;
if (field != (long)0)
{
ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, b);
ProtoBuf.ProtoWriter.WriteInt64(field, b);
}
field = a.member_id;
if (field != (long)0)
{
ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, b);
ProtoBuf.ProtoWriter.WriteInt64(field, b);
}
ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
}
/// <summary>
/// serializer for instances of type "UnitGroupMemberList". <br />
/// 
/// class UnitGroupMemberList { <br />
///     repeated UnitGroupMember list = 1; <br />
/// } <br />
/// </summary>
private static UnitGroupMemberList Read(UnitGroupMemberList a, ProtoBuf.ProtoReader b)
{
int num;
while ((num = b.ReadFieldHeader()) > 0)
{
switch (num)
{
case 1:
{
if (a == null)
{
UnitGroupMemberList obj = new UnitGroupMemberList();
ProtoBuf.ProtoReader.NoteObject(obj, b);
a = obj;
}
List<UnitGroupMember> list = a.list;
if (list == null) {
list = new List<UnitGroupMember>();
}
int fieldNumber;
fieldNumber = b.FieldNumber;
do
{
List<UnitGroupMember> targetList;
targetList = list;
UnitGroupMember subItem;
ProtoBuf.SubItemToken token2;
token2 = ProtoBuf.ProtoReader.StartSubItem(b);
// Each member record is decoded by the UnitGroupMember overload into a new instance.
subItem = Read((UnitGroupMember)(null), b);
ProtoBuf.ProtoReader.EndSubItem(token2, b);
targetList.Add(subItem);
}
while (b.TryReadFieldHeader(fieldNumber));
break;
}
default:
{
if (a == null)
{
UnitGroupMemberList obj = new UnitGroupMemberList();
ProtoBuf.ProtoReader.NoteObject(obj, b);
a = obj;
}
b.AppendExtensionData(a);
} break;
}
}
if (a == null)
{
UnitGroupMemberList obj = new UnitGroupMemberList();
ProtoBuf.ProtoReader.NoteObject(obj, b);
a = obj;
}
return a;
}
private static void Write(UnitGroupMemberList a, ProtoBuf.ProtoWriter b)
{
if (a.GetType() != typeof(UnitGroupMemberList))
{
ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(UnitGroupMemberList), a.GetType());
}
List<UnitGroupMember> list;
list = a.list;
if (list != null)
{
List<UnitGroupMember>.Enumerator enm;
enm = list.GetEnumerator();
while (enm.MoveNext())
{
UnitGroupMember listItemCopy;
listItemCopy = enm.Current;
// Members are written in list order, one length-prefixed field-1 record apiece.
ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, b);
ProtoBuf.SubItemToken token;
token = ProtoBuf.ProtoWriter.StartSubItem((object)(listItemCopy), b);
Write(listItemCopy, b);
ProtoBuf.ProtoWriter.EndSubItem(token, b);
}
}
ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
}
/// <summary>
/// serializer for instances of type "Version". <br />
/// 
/// class Version { <br />
///     string platform = 1; <br />
///     string application = 2; <br />
///     long resource = 3; <br />
///     long master = 4; <br />
///     long term = 5; <br />
///     long revision = 6; <br />
/// } <br />
/// </summary>
private static Quanonia.Version Read(Quanonia.Version a, ProtoBuf.ProtoReader b)
{
// Fields may arrive in any order; each case sets only its own member, so a message holding only
// field 4 changes master and nothing else on an instance passed in.
int num;
while ((num = b.ReadFieldHeader()) > 0)
{
switch (num)
{
case 1:
{
if (a == null)
{
Quanonia.Version obj = new Quanonia.Version();
ProtoBuf.ProtoReader.NoteObject(obj, b);
a = obj;
}
// Fields 1 and 2 are strings, fields 3 to 6 are int64 varints; a wire type that does not match is
// left to the reader to reject.
string str = b.ReadString();
if (str != null) {
a.platform = str;
}
break;
}
case 2:
{
if (a == null)
{
Quanonia.Version obj = new Quanonia.Version();
ProtoBuf.ProtoReader.NoteObject(obj, b);
a = obj;
}
string str = b.ReadString();
if (str != null) {
a.application = str;
}
break;
}
case 3:
{
if (a == null)
{
Quanonia.Version obj = new Quanonia.Version();
ProtoBuf.ProtoReader.NoteObject(obj, b);
a = obj;
}
a.resource = b.ReadInt64();
break;
}
case 4:
{
if (a == null)
{
Quanonia.Version obj = new Quanonia.Version();
ProtoBuf.ProtoReader.NoteObject(obj, b);
a = obj;
}
a.master = b.ReadInt64();
break;
}
case 5:
{
if (a == null)
{
Quanonia.Version obj = new Quanonia.Version();
ProtoBuf.ProtoReader.NoteObject(obj, b);
a = obj;
}
a.term = b.ReadInt64();
break;
}
case 6:
{
if (a == null)
{
Quanonia.Version obj = new Quanonia.Version();
ProtoBuf.ProtoReader.NoteObject(obj, b);
a = obj;
}
a.revision = b.ReadInt64();
break;
}
default:
{
if (a == null)
{
Quanonia.Version obj = new Quanonia.Version();
ProtoBuf.ProtoReader.NoteObject(obj, b);
a = obj;
}
// Any field beyond 6 is kept as extension data on the Version instance.
b.AppendExtensionData(a);
} break;
}
}
if (a == null)
{
Quanonia.Version obj = new Quanonia.Version();
ProtoBuf.ProtoReader.NoteObject(obj, b);
a = obj;
}
return a;
}
private static void Write(Quanonia.Version a, ProtoBuf.ProtoWriter b)
{
if (a.GetType() != typeof(Quanonia.Version))
{
ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Quanonia.Version), a.GetType());
}
// Strings come first as fields 1 and 2, then the four longs as fields 3 to 6, matching the
// numbering in the summary above.
string stringVal;
string text = stringVal = a.platform;
if (text != null && !(text == ""))
{
ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, b);
ProtoBuf.ProtoWriter.WriteString(stringVal, b);
}
text = stringVal = a.application;
if (text != null && !(text == ""))
{
ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, b);
ProtoBuf.ProtoWriter.WriteString(stringVal, b);
}
long field;
field = a.resource;
// Each long is written only when non-zero: resource 3, master 0, term 0 and revision 12 emit
// fields 3 and 6 only.
if (field != (long)0)
{
ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, b);
ProtoBuf.ProtoWriter.WriteInt64(field, b);
}
field = a.master;
if (field != (long)0)
{
ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, b);
ProtoBuf.ProtoWriter.WriteInt64(field, b);
}
field = a.term;
if (field != (long)0)
{
ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, b);
ProtoBuf.ProtoWriter.WriteInt64(field, b);
}
field = a.revision;
if (field != (long)0)
{
ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, b);
ProtoBuf.ProtoWriter.WriteInt64(field, b);
}
// Extension data is written last, after field 6.
ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
}
/// <summary>
/// serializer for instances of type "VersionList". <br />
/// 
/// class VersionList { <br />
///     repeated Version list = 1; <br />
/// } <br />
/// </summary>
private static Quanonia.VersionList Read(Quanonia.VersionList a, ProtoBuf.ProtoReader b)
{
int num;
while ((num = b.ReadFieldHeader()) > 0)
{
switch (num)
{
case 1:
{
if (a == null)
{
Quanonia.VersionList obj = new Quanonia.VersionList();
ProtoBuf.ProtoReader.NoteObject(obj, b);
a = obj;
}
// Version entries accumulate for as long as consecutive field-1 headers keep arriving.
List<Quanonia.Version> list = a.list;
if (list == null) {
list = new List<Quanonia.Version>();
}
int fieldNumber;
fieldNumber = b.FieldNumber;
do
{
List<Quanonia.Version> targetList;
targetList = list;
Quanonia.Version subItem;
ProtoBuf.SubItemToken token2;
token2 = ProtoBuf.ProtoReader.StartSubItem(b);
// A null target makes each entry a new Version instead of a merge into the one before.
subItem = Read((Quanonia.Version)(null), b);
ProtoBuf.ProtoReader.EndSubItem(token2, b);
targetList.Add(subItem);
}
while (b.TryReadFieldHeader(fieldNumber));
break;
}
default:
{
if (a == null)
{
Quanonia.VersionList obj = new Quanonia.VersionList();
ProtoBuf.ProtoReader.NoteObject(obj, b);
a = obj;
}
b.AppendExtensionData(a);
} break;
}
}
if (a == null)
{
Quanonia.VersionList obj = new Quanonia.VersionList();
ProtoBuf.ProtoReader.NoteObject(obj, b);
a = obj;
}
return a;
}
private static void Write(Quanonia.VersionList a, ProtoBuf.ProtoWriter b)
{
if (a.GetType() != typeof(Quanonia.VersionList))
{
ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Quanonia.VersionList), a.GetType());
}
List<Quanonia.Version> list;
list = a.list;
// A null list is skipped, leaving only the extension data in the output.
if (list != null)
{
List<Quanonia.Version>.Enumerator enm;
enm = list.GetEnumerator();
while (enm.MoveNext())
{
Quanonia.Version listItemCopy;
listItemCopy = enm.Current;
// Each Version becomes a length-delimited field-1 record whose contents come from the Version
// Write overload.
ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, b);
ProtoBuf.SubItemToken token;
token = ProtoBuf.ProtoWriter.StartSubItem((object)(listItemCopy), b);
Write(listItemCopy, b);
ProtoBuf.ProtoWriter.EndSubItem(token, b);
}
}
ProtoBuf.ProtoWriter.AppendExtensionData(a, b);
}
}
