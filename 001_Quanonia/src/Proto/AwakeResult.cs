/*
 * A protobuf-net message that pairs a StoredData block with two signed 64-bit values,
 * before_resource_idx at tag 2 and after_resource_idx at tag 3.
 */
using System;
using ProtoBuf;
using Dorvatro;

namespace Proto
{
	[global::ProtoBuf.ProtoContract(Name=@"AwakeResult")]
	[global::System.Serializable]
  public partial class AwakeResult : global::ProtoBuf.IExtensible
  {
    private StoredData _stored_data = null;
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"stored_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public StoredData stored_data
		{
			get { return _stored_data; }
			set { _stored_data = value; }
		}
		/// <summary>
		/// TwosComplement makes this a plain varint. A value of 5 becomes the key byte 0x10
		/// followed by 0x05, and any negative value takes ten bytes. A value equal to the
		/// DefaultValue of 0 is not written at all.
		/// </summary>
		private long _before_resource_idx = default(long);
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"before_resource_idx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long before_resource_idx
		{
			get { return _before_resource_idx; }
			set { _before_resource_idx = value; }
		}
		private long _after_resource_idx = default(long);
		[global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"after_resource_idx", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long after_resource_idx
		{
			get { return _after_resource_idx; }
			set { _after_resource_idx = value; }
		}
		/// <summary>
		/// Holds fields whose tags this class does not declare. Extensible.GetExtensionObject
		/// creates it lazily, and only when called with createIfMissing true.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
 
}
