/*
 * A protobuf-net message with a StoredData block at tag 1, a repeated list of Goods at tag 2 and a
 * signed 64-bit dearpoint at tag 3. Tags it does not declare are kept in an extension object, so
 * they survive being written back out.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using Dorvatro;

namespace Proto
{
	[global::ProtoBuf.ProtoContract(Name=@"AppointmentResult")]
	[global::System.Serializable]
  public partial class AppointmentResult : global::ProtoBuf.IExtensible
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
		/// The list is created once and has only a getter, so protobuf-net fills it in place.
		/// Merging a second payload into the same instance appends to what it already holds rather
		/// than replacing it.
		/// </summary>
		private readonly List<Goods> _rewards = new List<Goods>();
		[global::ProtoBuf.ProtoMemberAttribute(2, Name=@"rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<Goods> rewards
		{
			get { return _rewards; }
		}

		private long _dearpoint = default(long);
		[global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"dearpoint", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long dearpoint
		{
			get { return _dearpoint; }
			set { _dearpoint = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
 
}
