/*
 * Two protobuf-net messages. ShopList carries the StoredData block and a list of Pmisc.Shop, and
 * ShopResult carries the StoredData block and a single id.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using Pmisc;
using Dorvatro;

namespace Proto
{
	[global::ProtoBuf.ProtoContract(Name=@"ShopList")]
	[global::System.Serializable]
  public partial class ShopList : global::ProtoBuf.IExtensible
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
		/// The list has no setter, so protobuf-net adds each tag-2 Pmisc.Shop into this same
		/// instance in wire order. Callers can clear or fill the list but never replace it.
		/// </summary>
		private readonly List<Pmisc.Shop> _list = new List<Pmisc.Shop>();
		[global::ProtoBuf.ProtoMemberAttribute(2, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<Pmisc.Shop> list
		{
			get { return _list; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

	[global::ProtoBuf.ProtoContract(Name=@"ShopResult")]
	[global::System.Serializable]
  public partial class ShopResult : global::ProtoBuf.IExtensible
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
		/// id is a plain varint under the key 0x10. For example, 150 is written as 0x10 0x96 0x01,
		/// and 0 is not written because it equals the DefaultValue.
		/// </summary>
		private long _id = default(long);
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// Keeps any tags other than 1 and 2 seen while reading a ShopResult, so they are emitted
		/// again if the object is serialized back.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
 
}
