/*
 * Holds one challenge result as three 64-bit integers, id, value and status, on protobuf fields 1
 * to 3, each set and returned as given. ResponseChallengeList carries several of them in one
 * message.
 */
using ProtoBuf;
using System;
using System.ComponentModel;

namespace Dorvatro
{
    /// <summary>
    /// The ResponseChallenge message as ProtoSerializer reads and writes it: fields 1 to 3. A field
    /// holding 0, "" or null is left out on write.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResponseChallenge")]
    public class ResponseChallenge : global::ProtoBuf.IExtensible
    {
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing) => Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        private long _id = default(long);
        private long _value = default(long);
        /// <summary>
        /// status 0 is not written, so a reader sees 0 both for an explicit zero and for a missing
        /// field.
        /// </summary>
        private long _status = default(long);

        [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name = @"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long id
        {
            get { return _id; }
            set { _id = value; }
        }

        /// <summary>
        /// Inside the setter, value is the C# setter keyword, so _value = value assigns the
        /// incoming argument; the property's own name does not shadow it.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name = @"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long value
        {
            get { return _value; }
            set { _value = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"status", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(long))]
        public long status
        {
            get { return _status; }
            set { _status = value; }
        }
    }
}
