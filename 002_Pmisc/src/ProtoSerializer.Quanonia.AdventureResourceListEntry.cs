/*
 * Reads a ListEntry from a protobuf stream: field 1 sets the key, field 2 sets a nested value, and
 * any other field goes to extension data.
 */
using ProtoBuf; using ProtoBuf.Meta; using System.Collections.Generic;
#pragma warning disable CS0612
public sealed partial class ProtoSerializer : TypeModel {
#pragma warning restore CS0612
    static global::Quanonia.AdventureResourceList.ListEntry Read(global::Quanonia.AdventureResourceList.ListEntry obj, ProtoReader reader) {
        int num; while ((num = reader.ReadFieldHeader()) > 0) {
            if (num == 1) {
                // The entry is created lazily and registered with the reader on whichever field
                // arrives first.
                if(obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Quanonia.AdventureResourceList.ListEntry(), reader); }
                var tmp = reader.ReadString(); if (tmp != null) obj.key = tmp;
            } else if (num == 2) {
                if(obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Quanonia.AdventureResourceList.ListEntry(), reader); }
                // The current value is handed to the nested read so it starts from it, and it is
                // replaced only by a non-null result.
                var obj_tmp = obj.value;
                // StartSubItem and EndSubItem bound the nested message so its fields are not read
                // as this entry's.
                var token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                var tmp = Read(obj_tmp, reader);
                global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                if(tmp != null) obj.value = tmp;
            } else {
                /*unknown handler*/
                if(obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Quanonia.AdventureResourceList.ListEntry(), reader); }
                reader.AppendExtensionData(obj);
            }
        }
        // An empty message still yields a new, registered entry instead of null.
        if(obj == null) { global::ProtoBuf.ProtoReader.NoteObject(obj = new global::Quanonia.AdventureResourceList.ListEntry(), reader); }
        return obj;
    }
}
