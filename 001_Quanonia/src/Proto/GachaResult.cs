/*
 * A protobuf-net message that holds the StoredData block and two separate repeated lists of Goods:
 * cards at tag 2 and rewards at tag 3.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using Dorvatro;

namespace Proto
{
	[global::ProtoBuf.ProtoContract(Name=@"GachaResult")]
	[global::System.Serializable]
  public partial class GachaResult : global::ProtoBuf.IExtensible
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
		/// Both lists share the element type Goods but keep their own tags, so an entry's meaning
		/// comes from the list it arrives in. Each element is its own length-delimited entry. An
		/// empty list writes nothing and reads back empty.
		/// </summary>
		private readonly List<Goods> _cards = new List<Goods>();
		[global::ProtoBuf.ProtoMemberAttribute(2, Name=@"cards", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<Goods> cards
		{
			get { return _cards; }
		}

		private readonly List<Goods> _rewards = new List<Goods>();
		[global::ProtoBuf.ProtoMemberAttribute(3, Name=@"rewards", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<Goods> rewards
		{
			get { return _rewards; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
 
}
