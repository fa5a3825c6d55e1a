/*
 * Two protobuf-net messages built on Pmisc.Present. PresentList carries the StoredData block and
 * one list of Present. PresentResult carries the StoredData block, request_cnt and receive_cnt, a
 * list of Goods and a list of Present. In PresentResult the Present list sits at tag 5, not at tag
 * 2 as in PresentList, so one type's bytes do not read as the other.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using Pmisc;

namespace Proto
{
	[global::ProtoBuf.ProtoContract(Name=@"PresentList")]
	[global::System.Serializable]
  public partial class PresentList : global::ProtoBuf.IExtensible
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
		/// The list is getter-only and created once, so deserializing appends elements. Merging a
		/// second payload into the same PresentList leaves the first payload's entries ahead of the
		/// second's.
		/// </summary>
		private readonly List<Pmisc.Present> _list = new List<Pmisc.Present>();
		[global::ProtoBuf.ProtoMemberAttribute(2, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<Pmisc.Present> list
		{
			get { return _list; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

	[global::ProtoBuf.ProtoContract(Name=@"PresentResult")]
	[global::System.Serializable]
  public partial class PresentResult : global::ProtoBuf.IExtensible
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
		/// The class keeps no relation between request_cnt and receive_cnt. Each is written only
		/// when non-zero and reads back as 0 when absent.
		/// </summary>
		private long _request_cnt = default(long);
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"request_cnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long request_cnt
		{
			get { return _request_cnt; }
			set { _request_cnt = value; }
		}
		private long _receive_cnt = default(long);
		[global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"receive_cnt", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long receive_cnt
		{
			get { return _receive_cnt; }
			set { _receive_cnt = value; }
		}
		/// <summary>
		/// goods and list are separate repeated tags, 4 and 5, with different element types, so
		/// either can be empty while the other is full. An empty list writes nothing.
		/// </summary>
		private readonly List<Goods> _goods = new List<Goods>();
		[global::ProtoBuf.ProtoMemberAttribute(4, Name=@"goods", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<Goods> goods
		{
			get { return _goods; }
		}

		private readonly List<Pmisc.Present> _list = new List<Pmisc.Present>();
		[global::ProtoBuf.ProtoMemberAttribute(5, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<Pmisc.Present> list
		{
			get { return _list; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

}
