/*
 * Converts feature tutorial, feed and function tutorial records, their list wrappers and gacha
 * records to and from the protocol buffer wire format, using a protobuf-net ProtoWriter and
 * ProtoReader. Each Write first checks the exact runtime type. It then emits each member it
 * handles as a field header followed by the value, but only when the value is not zero, null or
 * empty. It ends by writing back any extension data kept from an earlier read. Each Read loops
 * over field headers until the reader reports zero, creates the target object on demand, and sends
 * unknown field numbers to extension data. List wrappers nest their elements as length-prefixed
 * sub-items under field 1, and their Read calls the element Read with a null target between
 * StartSubItem and EndSubItem.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

public sealed partial class ProtoSerializer : TypeModel
{
    /// <summary>
    /// Serializes a FeatureTutorial: feature_id and seq go out as varint int64 fields 1 and 2, and
    /// the four strings as length-delimited fields 3 to 6. For example, feature_id 0, seq 5, cmd
    /// "go" and the other strings empty produce only the headers and values for fields 2 and 3.
    /// </summary>
    private static void Write(global::Quanonia.FeatureTutorial obj, ProtoWriter dest)
    {
        // The field layout below covers exactly this class, so a subclass instance throws here
        // instead of being written with only the base members.
        if(obj.GetType()!= typeof(global::Quanonia.FeatureTutorial)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Quanonia.FeatureTutorial), obj.GetType());
        {
            long val = obj.feature_id;
            // Zero is not written, so on read this member is left untouched and keeps whatever
            // value the new object starts with.
            if(val!=default(long))
            {
                // WireType.Variant with WriteInt64 encodes the long as a plain varint, so a
                // negative value takes ten bytes on the wire.
                ProtoWriter.WriteFieldHeader((int)1, WireType.Variant, dest);
                ProtoWriter.WriteInt64(val, dest);
            }
        }
        {
            long val = obj.seq;
            if(val!=default(long))
            {
                ProtoWriter.WriteFieldHeader((int)2, WireType.Variant, dest);
                ProtoWriter.WriteInt64(val, dest);
            }
        }
        {
            string val = obj.cmd;
            // Both null and "" are skipped, so the two cannot be told apart once the record has
            // been read back.
            if(val!=default(string)&&val!=(""))
            {
                // A string field is written as a length prefix followed by its UTF-8 bytes.
                ProtoWriter.WriteFieldHeader((int)3, WireType.String, dest);
                ProtoWriter.WriteString(val, dest);
            }
        }
        {
            string val = obj.val1;
            if(val!=default(string)&&val!=(""))
            {
                ProtoWriter.WriteFieldHeader((int)4, WireType.String, dest);
                ProtoWriter.WriteString(val, dest);
            }
        }
        {
            string val = obj.val2;
            if(val!=default(string)&&val!=(""))
            {
                ProtoWriter.WriteFieldHeader((int)5, WireType.String, dest);
                ProtoWriter.WriteString(val, dest);
            }
        }
        {
            string val = obj.val3;
            if(val!=default(string)&&val!=(""))
            {
                ProtoWriter.WriteFieldHeader((int)6, WireType.String, dest);
                ProtoWriter.WriteString(val, dest);
            }
        }
        // Unknown fields that Read stored on this object are written back after the known ones, so
        // a round trip keeps fields this code does not map.
        ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Deserializes into obj, or into a new FeatureTutorial when obj is null. ReadFieldHeader
    /// returns 0 at the end of the message or of the enclosing sub-item, which ends the loop.
    /// NoteObject registers each newly created instance with the reader before any field is stored
    /// into it.
    /// </summary>
    private static global::Quanonia.FeatureTutorial Read(global::Quanonia.FeatureTutorial obj, ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader())>0)
        switch(num)
        {
            // Field numbers outside 1 to 6 are buffered as extension data rather than skipped,
            // which is what lets Write re-emit them.
            default:
                if(obj==null) { ProtoReader.NoteObject(obj = new global::Quanonia.FeatureTutorial(),source); }
                source.AppendExtensionData(obj);
                break;
            case 1:
                    if(obj==null) { ProtoReader.NoteObject(obj = new global::Quanonia.FeatureTutorial(),source); }
                    // A repeated field 1 overwrites the earlier value, so the last occurrence in
                    // the stream wins.
                    obj.feature_id = source.ReadInt64();
                break;
            case 2:
                    if(obj==null) { ProtoReader.NoteObject(obj = new global::Quanonia.FeatureTutorial(),source); }
                    obj.seq = source.ReadInt64();
                break;
            case 3:
                    if(obj==null) { ProtoReader.NoteObject(obj = new global::Quanonia.FeatureTutorial(),source); }
                    string _cmd;
                    // The member is assigned only when ReadString yields a non-null value;
                    // otherwise the value already on obj is kept.
                    if((_cmd = source.ReadString())!=null) obj.cmd = _cmd;
                break;
            case 4:
                    if(obj==null) { ProtoReader.NoteObject(obj = new global::Quanonia.FeatureTutorial(),source); }
                    string _val1;
                    if((_val1 = source.ReadString())!=null) obj.val1 = _val1;
                break;
            case 5:
                    if(obj==null) { ProtoReader.NoteObject(obj = new global::Quanonia.FeatureTutorial(),source); }
                    string _val2;
                    if((_val2 = source.ReadString())!=null) obj.val2 = _val2;
                break;
            case 6:
                    if(obj==null) { ProtoReader.NoteObject(obj = new global::Quanonia.FeatureTutorial(),source); }
                    string _val3;
                    if((_val3 = source.ReadString())!=null) obj.val3 = _val3;
                break;
        }
        // A message with no fields never enters the switch, so this still returns a fresh object
        // rather than null.
        if(obj == null) { ProtoReader.NoteObject(obj = new global::Quanonia.FeatureTutorial(),source); }
        return obj;
    }
    /// <summary>
    /// Writes each list element as field 1 with wire type String, that is, as a length-delimited
    /// nested message. A null list and an empty list both write no element fields.
    /// </summary>
    private static void Write(global::Quanonia.FeatureTutorialList obj, ProtoWriter dest)
    {
        if(obj.GetType()!= typeof(global::Quanonia.FeatureTutorialList)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Quanonia.FeatureTutorialList), obj.GetType());
        {
            List<global::Quanonia.FeatureTutorial> val = obj.list;
            if(val!=null)
            {
                foreach(global::Quanonia.FeatureTutorial x in (IList)val)
                {
                    ProtoWriter.WriteFieldHeader((int)1, WireType.String, dest);
                    // StartSubItem opens the nested element and EndSubItem closes it with the
                    // token it returned. The element's own fields, including its extension data,
                    // are written between the two calls.
                    SubItemToken token = ProtoWriter.StartSubItem(x, dest);
                    Write(x, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
        // Extension data of the wrapper itself follows all of the elements.
        ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Reads the wrapper: each field 1 record becomes one FeatureTutorial appended through _list,
    /// and other field numbers go to extension data.
    /// </summary>
    private static global::Quanonia.FeatureTutorialList Read(global::Quanonia.FeatureTutorialList obj, ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader())>0)
        switch(num)
        {
            default:
                if(obj==null) { ProtoReader.NoteObject(obj = new global::Quanonia.FeatureTutorialList(),source); }
                source.AppendExtensionData(obj);
                break;
            case 1:
            {
                    if(obj==null) { ProtoReader.NoteObject(obj = new global::Quanonia.FeatureTutorialList(),source); }
                    List<global::Quanonia.FeatureTutorial> _list = obj.list;
                    if(_list==null) _list = new List<global::Quanonia.FeatureTutorial>();
                    // The field number just read is kept so the loop can go on consuming
                    // consecutive records of the same field without going back through the outer
                    // switch.
                    int fieldNumber = source.FieldNumber;                    
                    // The outer loop has already consumed the first header, so the body runs at
                    // least once, and TryReadFieldHeader consumes the next header only when it
                    // matches. For headers 1, 1, 1, 7, three elements are appended, then 7 is left
                    // for the outer ReadFieldHeader and reaches the default case.
                    do
                    {
                        // The token limits the reader to this element's bytes, so the nested Read
                        // stops at the element boundary when its own ReadFieldHeader returns 0.
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        // Passing null makes the element Read create a new instance for each
                        // record instead of merging into an earlier one.
                        global::Quanonia.FeatureTutorial item = Read((global::Quanonia.FeatureTutorial)null, source);
                        ProtoReader.EndSubItem(token, source);
                        _list.Add(item);
                    } while (source.TryReadFieldHeader(fieldNumber));
                    
                break;
            }
        }
        // Empty input still yields a wrapper object.
        if(obj == null) { ProtoReader.NoteObject(obj = new global::Quanonia.FeatureTutorialList(),source); }
        return obj;
    }
    /// <summary>
    /// Serializes a Feed with id as field 1 and message as field 2. Order, target, type, min_level
    /// and max_level go out as varint fields 3 to 7, and the date and time strings as fields 8 to
    /// 11. A feed whose min_level is 0 and max_level is 10 writes field 7 but not field 6.
    /// </summary>
    private static void Write(global::Quanonia.Feed obj, ProtoWriter dest)
    {
        if(obj.GetType()!= typeof(global::Quanonia.Feed)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Quanonia.Feed), obj.GetType());
        {
            long val = obj.id;
            if(val!=default(long))
            {
                ProtoWriter.WriteFieldHeader((int)1, WireType.Variant, dest);
                ProtoWriter.WriteInt64(val, dest);
            }
        }
        {
            string val = obj.message;
            if(val!=default(string)&&val!=(""))
            {
                ProtoWriter.WriteFieldHeader((int)2, WireType.String, dest);
                ProtoWriter.WriteString(val, dest);
            }
        }
        {
            long val = obj.order;
            if(val!=default(long))
            {
                ProtoWriter.WriteFieldHeader((int)3, WireType.Variant, dest);
                ProtoWriter.WriteInt64(val, dest);
            }
        }
        {
            long val = obj.target;
            if(val!=default(long))
            {
                ProtoWriter.WriteFieldHeader((int)4, WireType.Variant, dest);
                ProtoWriter.WriteInt64(val, dest);
            }
        }
        {
            long val = obj.type;
            if(val!=default(long))
            {
                ProtoWriter.WriteFieldHeader((int)5, WireType.Variant, dest);
                ProtoWriter.WriteInt64(val, dest);
            }
        }
        {
            long val = obj.min_level;
            if(val!=default(long))
            {
                ProtoWriter.WriteFieldHeader((int)6, WireType.Variant, dest);
                ProtoWriter.WriteInt64(val, dest);
            }
        }
        {
            long val = obj.max_level;
            if(val!=default(long))
            {
                ProtoWriter.WriteFieldHeader((int)7, WireType.Variant, dest);
                ProtoWriter.WriteInt64(val, dest);
            }
        }
        {
            // Date and time values travel as plain strings; no parsing or format check happens at
            // this layer.
            string val = obj.open_date;
            if(val!=default(string)&&val!=(""))
            {
                ProtoWriter.WriteFieldHeader((int)8, WireType.String, dest);
                ProtoWriter.WriteString(val, dest);
            }
        }
        {
            string val = obj.close_date;
            if(val!=default(string)&&val!=(""))
            {
                ProtoWriter.WriteFieldHeader((int)9, WireType.String, dest);
                ProtoWriter.WriteString(val, dest);
            }
        }
        {
            string val = obj.open_time;
            if(val!=default(string)&&val!=(""))
            {
                ProtoWriter.WriteFieldHeader((int)10, WireType.String, dest);
                ProtoWriter.WriteString(val, dest);
            }
        }
        {
            string val = obj.close_time;
            if(val!=default(string)&&val!=(""))
            {
                ProtoWriter.WriteFieldHeader((int)11, WireType.String, dest);
                ProtoWriter.WriteString(val, dest);
            }
        }
        ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Deserializes a Feed with the same field numbering as its Write. Fields may arrive in any
    /// order, and a later duplicate replaces the earlier value.
    /// </summary>
    private static global::Quanonia.Feed Read(global::Quanonia.Feed obj, ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader())>0)
        switch(num)
        {
            // Unmapped field numbers, such as 12 or above, are kept as extension data.
            default:
                if(obj==null) { ProtoReader.NoteObject(obj = new global::Quanonia.Feed(),source); }
                source.AppendExtensionData(obj);
                break;
            case 1:
                    if(obj==null) { ProtoReader.NoteObject(obj = new global::Quanonia.Feed(),source); }
                    obj.id = source.ReadInt64();
                break;
            case 2:
                    if(obj==null) { ProtoReader.NoteObject(obj = new global::Quanonia.Feed(),source); }
                    string _message;
                    if((_message = source.ReadString())!=null) obj.message = _message;
                break;
            case 3:
                    if(obj==null) { ProtoReader.NoteObject(obj = new global::Quanonia.Feed(),source); }
                    obj.order = source.ReadInt64();
                break;
            case 4:
                    if(obj==null) { ProtoReader.NoteObject(obj = new global::Quanonia.Feed(),source); }
                    obj.target = source.ReadInt64();
                break;
            case 5:
                    if(obj==null) { ProtoReader.NoteObject(obj = new global::Quanonia.Feed(),source); }
                    obj.type = source.ReadInt64();
                break;
            case 6:
                    if(obj==null) { ProtoReader.NoteObject(obj = new global::Quanonia.Feed(),source); }
                    obj.min_level = source.ReadInt64();
                break;
            case 7:
                    if(obj==null) { ProtoReader.NoteObject(obj = new global::Quanonia.Feed(),source); }
                    obj.max_level = source.ReadInt64();
                break;
            case 8:
                    if(obj==null) { ProtoReader.NoteObject(obj = new global::Quanonia.Feed(),source); }
                    string _open_date;
                    if((_open_date = source.ReadString())!=null) obj.open_date = _open_date;
                break;
            case 9:
                    if(obj==null) { ProtoReader.NoteObject(obj = new global::Quanonia.Feed(),source); }
                    string _close_date;
                    if((_close_date = source.ReadString())!=null) obj.close_date = _close_date;
                break;
            case 10:
                    if(obj==null) { ProtoReader.NoteObject(obj = new global::Quanonia.Feed(),source); }
                    string _open_time;
                    if((_open_time = source.ReadString())!=null) obj.open_time = _open_time;
                break;
            case 11:
                    if(obj==null) { ProtoReader.NoteObject(obj = new global::Quanonia.Feed(),source); }
                    string _close_time;
                    if((_close_time = source.ReadString())!=null) obj.close_time = _close_time;
                break;
        }
        // When no fields are read, a new Feed with its initial values is returned.
        if(obj == null) { ProtoReader.NoteObject(obj = new global::Quanonia.Feed(),source); }
        return obj;
    }
    /// <summary>
    /// Uses the same nesting scheme as the feature tutorial list: each Feed becomes one
    /// length-delimited field 1 record, written in list order.
    /// </summary>
    private static void Write(global::Quanonia.FeedList obj, ProtoWriter dest)
    {
        if(obj.GetType()!= typeof(global::Quanonia.FeedList)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Quanonia.FeedList), obj.GetType());
        {
            List<global::Quanonia.Feed> val = obj.list;
            if(val!=null)
            {
                foreach(global::Quanonia.Feed x in (IList)val)
                {
                    ProtoWriter.WriteFieldHeader((int)1, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(x, dest);
                    Write(x, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
        ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Reads a FeedList. Consecutive field 1 records are drained by the inner do-while. A field 1
    /// record that appears again after some other field is picked up by a fresh pass through case
    /// 1.
    /// </summary>
    private static global::Quanonia.FeedList Read(global::Quanonia.FeedList obj, ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader())>0)
        switch(num)
        {
            default:
                if(obj==null) { ProtoReader.NoteObject(obj = new global::Quanonia.FeedList(),source); }
                source.AppendExtensionData(obj);
                break;
            case 1:
            {
                    if(obj==null) { ProtoReader.NoteObject(obj = new global::Quanonia.FeedList(),source); }
                    List<global::Quanonia.Feed> _list = obj.list;
                    if(_list==null) _list = new List<global::Quanonia.Feed>();
                    // Kept so that TryReadFieldHeader accepts only further field 1 headers.
                    int fieldNumber = source.FieldNumber;                    
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        // A null target gives each record its own Feed.
                        global::Quanonia.Feed item = Read((global::Quanonia.Feed)null, source);
                        ProtoReader.EndSubItem(token, source);
                        _list.Add(item);
                    } while (source.TryReadFieldHeader(fieldNumber));
                    
                break;
            }
        }
        if(obj == null) { ProtoReader.NoteObject(obj = new global::Quanonia.FeedList(),source); }
        return obj;
    }
    /// <summary>
    /// Serializes a FuncTutorial: id, level and version as varint fields 1, 3 and 6, and title,
    /// org_scene and scene as string fields 2, 4 and 5. The Read below maps each of these numbers
    /// back to the same member, so the two must change together.
    /// </summary>
    private static void Write(global::Quanonia.FuncTutorial obj, ProtoWriter dest)
    {
        if(obj.GetType()!= typeof(global::Quanonia.FuncTutorial)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Quanonia.FuncTutorial), obj.GetType());
        {
            long val = obj.id;
            if(val!=default(long))
            {
                ProtoWriter.WriteFieldHeader((int)1, WireType.Variant, dest);
                ProtoWriter.WriteInt64(val, dest);
            }
        }
        {
            string val = obj.title;
            if(val!=default(string)&&val!=(""))
            {
                ProtoWriter.WriteFieldHeader((int)2, WireType.String, dest);
                ProtoWriter.WriteString(val, dest);
            }
        }
        {
            long val = obj.level;
            if(val!=default(long))
            {
                ProtoWriter.WriteFieldHeader((int)3, WireType.Variant, dest);
                ProtoWriter.WriteInt64(val, dest);
            }
        }
        {
            string val = obj.org_scene;
            if(val!=default(string)&&val!=(""))
            {
                ProtoWriter.WriteFieldHeader((int)4, WireType.String, dest);
                ProtoWriter.WriteString(val, dest);
            }
        }
        {
            string val = obj.scene;
            if(val!=default(string)&&val!=(""))
            {
                ProtoWriter.WriteFieldHeader((int)5, WireType.String, dest);
                ProtoWriter.WriteString(val, dest);
            }
        }
        {
            long val = obj.version;
            if(val!=default(long))
            {
                ProtoWriter.WriteFieldHeader((int)6, WireType.Variant, dest);
                ProtoWriter.WriteInt64(val, dest);
            }
        }
        ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Deserializes a FuncTutorial: numbers 1, 3 and 6 are read as int64 and 2, 4 and 5 as strings,
    /// matching the wire types chosen in Write.
    /// </summary>
    private static global::Quanonia.FuncTutorial Read(global::Quanonia.FuncTutorial obj, ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader())>0)
        switch(num)
        {
            // Other field numbers are held as extension data for a later Write.
            default:
                if(obj==null) { ProtoReader.NoteObject(obj = new global::Quanonia.FuncTutorial(),source); }
                source.AppendExtensionData(obj);
                break;
            case 1:
                    if(obj==null) { ProtoReader.NoteObject(obj = new global::Quanonia.FuncTutorial(),source); }
                    obj.id = source.ReadInt64();
                break;
            case 2:
                    if(obj==null) { ProtoReader.NoteObject(obj = new global::Quanonia.FuncTutorial(),source); }
                    string _title;
                    if((_title = source.ReadString())!=null) obj.title = _title;
                break;
            case 3:
                    if(obj==null) { ProtoReader.NoteObject(obj = new global::Quanonia.FuncTutorial(),source); }
                    obj.level = source.ReadInt64();
                break;
            case 4:
                    if(obj==null) { ProtoReader.NoteObject(obj = new global::Quanonia.FuncTutorial(),source); }
                    string _org_scene;
                    if((_org_scene = source.ReadString())!=null) obj.org_scene = _org_scene;
                break;
            case 5:
                    if(obj==null) { ProtoReader.NoteObject(obj = new global::Quanonia.FuncTutorial(),source); }
                    string _scene;
                    if((_scene = source.ReadString())!=null) obj.scene = _scene;
                break;
            case 6:
                    if(obj==null) { ProtoReader.NoteObject(obj = new global::Quanonia.FuncTutorial(),source); }
                    obj.version = source.ReadInt64();
                break;
        }
        // Returns a new instance when the message carried no fields.
        if(obj == null) { ProtoReader.NoteObject(obj = new global::Quanonia.FuncTutorial(),source); }
        return obj;
    }
    /// <summary>
    /// Writes FuncTutorial elements as nested length-delimited field 1 records, each bracketed by a
    /// sub-item token.
    /// </summary>
    private static void Write(global::Quanonia.FuncTutorialList obj, ProtoWriter dest)
    {
        if(obj.GetType()!= typeof(global::Quanonia.FuncTutorialList)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Quanonia.FuncTutorialList), obj.GetType());
        {
            List<global::Quanonia.FuncTutorial> val = obj.list;
            if(val!=null)
            {
                foreach(global::Quanonia.FuncTutorial x in (IList)val)
                {
                    ProtoWriter.WriteFieldHeader((int)1, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(x, dest);
                    Write(x, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
            }
        }
        ProtoWriter.AppendExtensionData(obj, dest);
    }
    /// <summary>
    /// Reads a FuncTutorialList. Each element is read inside its own sub-item, so its fields cannot
    /// run into the next record.
    /// </summary>
    private static global::Quanonia.FuncTutorialList Read(global::Quanonia.FuncTutorialList obj, ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader())>0)
        switch(num)
        {
            default:
                if(obj==null) { ProtoReader.NoteObject(obj = new global::Quanonia.FuncTutorialList(),source); }
                source.AppendExtensionData(obj);
                break;
            case 1:
            {
                    if(obj==null) { ProtoReader.NoteObject(obj = new global::Quanonia.FuncTutorialList(),source); }
                    List<global::Quanonia.FuncTutorial> _list = obj.list;
                    if(_list==null) _list = new List<global::Quanonia.FuncTutorial>();
                    // Used to keep reading field 1 records back to back.
                    int fieldNumber = source.FieldNumber;                    
                    do
                    {
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        global::Quanonia.FuncTutorial item = Read((global::Quanonia.FuncTutorial)null, source);
                        ProtoReader.EndSubItem(token, source);
                        _list.Add(item);
                    } while (source.TryReadFieldHeader(fieldNumber));
                    
                break;
            }
        }
        if(obj == null) { ProtoReader.NoteObject(obj = new global::Quanonia.FuncTutorialList(),source); }
        return obj;
    }
    /// <summary>
    /// Serializes a Gacha across fields 1 to 22, numbered in the order the members are written.
    /// Integer members use varint int64 and text members use length-delimited strings. A Gacha
    /// whose only non-default members are id 4 and name "x" writes just fields 1 and 4.
    /// </summary>
    private static void Write(global::Quanonia.Gacha obj, ProtoWriter dest)
    {
        // As with the other records, a subclass throws here instead of being written with only the
        // base members.
        if(obj.GetType()!= typeof(global::Quanonia.Gacha)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Quanonia.Gacha), obj.GetType());
        {
            long val = obj.id;
            if(val!=default(long))
            {
                ProtoWriter.WriteFieldHeader((int)1, WireType.Variant, dest);
                ProtoWriter.WriteInt64(val, dest);
            }
        }
        {
            long val = obj.type;
            if(val!=default(long))
            {
                ProtoWriter.WriteFieldHeader((int)2, WireType.Variant, dest);
                ProtoWriter.WriteInt64(val, dest);
            }
        }
        {
            long val = obj.priority;
            if(val!=default(long))
            {
                ProtoWriter.WriteFieldHeader((int)3, WireType.Variant, dest);
                ProtoWriter.WriteInt64(val, dest);
            }
        }
        {
            string val = obj.name;
            if(val!=default(string)&&val!=(""))
            {
                ProtoWriter.WriteFieldHeader((int)4, WireType.String, dest);
                ProtoWriter.WriteString(val, dest);
            }
        }
        {
            string val = obj.description;
            if(val!=default(string)&&val!=(""))
            {
                ProtoWriter.WriteFieldHeader((int)5, WireType.String, dest);
                ProtoWriter.WriteString(val, dest);
            }
        }
        {
            long val = obj.lineup_id;
            if(val!=default(long))
            {
                ProtoWriter.WriteFieldHeader((int)6, WireType.Variant, dest);
                ProtoWriter.WriteInt64(val, dest);
            }
        }
        {
            long val = obj.limit_count;
            if(val!=default(long))
            {
                ProtoWriter.WriteFieldHeader((int)7, WireType.Variant, dest);
                ProtoWriter.WriteInt64(val, dest);
            }
        }
        {
            long val = obj.limit_over;
            if(val!=default(long))
            {
                ProtoWriter.WriteFieldHeader((int)8, WireType.Variant, dest);
                ProtoWriter.WriteInt64(val, dest);
            }
        }
        {
            // Reset times, dates and times are written as the strings stored on the object, with
            // no conversion at this layer.
            string val = obj.paid_reset_time;
            if(val!=default(string)&&val!=(""))
            {
                ProtoWriter.WriteFieldHeader((int)9, WireType.String, dest);
                ProtoWriter.WriteString(val, dest);
            }
        }
        {
            // A step_repeat of 0 is omitted like any other zero number, so it cannot be told apart
            // from an unset value after reading.
            long val = obj.step_repeat;
            if(val!=default(long))
            {
                ProtoWriter.WriteFieldHeader((int)10, WireType.Variant, dest);
                ProtoWriter.WriteInt64(val, dest);
            }
        }
        {
            string val = obj.step_reset_time;
            if(val!=default(string)&&val!=(""))
            {
                ProtoWriter.WriteFieldHeader((int)11, WireType.String, dest);
                ProtoWriter.WriteString(val, dest);
            }
        }
        {
            long val = obj.gacha_option_id;
            if(val!=default(long))
            {
                ProtoWriter.WriteFieldHeader((int)12, WireType.Variant, dest);
                ProtoWriter.WriteInt64(val, dest);
            }
        }
        {
            long val = obj.ticket_id;
            if(val!=default(long))
            {
                ProtoWriter.WriteFieldHeader((int)13, WireType.Variant, dest);
                ProtoWriter.WriteInt64(val, dest);
            }
        }
        {
            string val = obj.promotion;
            if(val!=default(string)&&val!=(""))
            {
                ProtoWriter.WriteFieldHeader((int)14, WireType.String, dest);
                ProtoWriter.WriteString(val, dest);
            }
        }
        {
            string val = obj.introduce;
            if(val!=default(string)&&val!=(""))
            {
                ProtoWriter.WriteFieldHeader((int)15, WireType.String, dest);
                ProtoWriter.WriteString(val, dest);
            }
        }
        {
            long val = obj.banner_num;
            if(val!=default(long))
            {
                ProtoWriter.WriteFieldHeader((int)16, WireType.Variant, dest);
                ProtoWriter.WriteInt64(val, dest);
            }
        }
        {
            long val = obj.disable_period;
            if(val!=default(long))
            {
                ProtoWriter.WriteFieldHeader((int)17, WireType.Variant, dest);
                ProtoWriter.WriteInt64(val, dest);
            }
        }
        {
            string val = obj.open_date;
            if(val!=default(string)&&val!=(""))
            {
                ProtoWriter.WriteFieldHeader((int)18, WireType.String, dest);
                ProtoWriter.WriteString(val, dest);
            }
        }
        {
            string val = obj.close_date;
            if(val!=default(string)&&val!=(""))
            {
                ProtoWriter.WriteFieldHeader((int)19, WireType.String, dest);
                ProtoWriter.WriteString(val, dest);
            }
        }
        {
            long val = obj.open_week;
            if(val!=default(long))
            {
                ProtoWriter.WriteFieldHeader((int)20, WireType.Variant, dest);
                ProtoWriter.WriteInt64(val, dest);
            }
        }
        {
            string val = obj.open_time;
            if(val!=default(string)&&val!=(""))
            {
                ProtoWriter.WriteFieldHeader((int)21, WireType.String, dest);
                ProtoWriter.WriteString(val, dest);
            }
        }
        {
            string val = obj.close_time;
            if(val!=default(string)&&val!=(""))
            {
                ProtoWriter.WriteFieldHeader((int)22, WireType.String, dest);
                ProtoWriter.WriteString(val, dest);
            }
        }
        // Written last, so preserved unknown fields follow all of the mapped Gacha fields.
        ProtoWriter.AppendExtensionData(obj, dest);
    }
}
