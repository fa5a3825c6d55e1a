/*
 * Two protobuf-net messages. PuzzleRanking carries the StoredData block and two optional Ranking
 * values, leader and friend. PuzzleHelper carries the StoredData block and a list of ListUser.
 * Their attributes are written as ProtoMember, which C# resolves to the same ProtoMemberAttribute
 * used in the other classes.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using Dorvatro;

namespace Proto
{
	[global::ProtoBuf.ProtoContract(Name=@"PuzzleRanking")]
	[global::System.Serializable]
  public partial class PuzzleRanking : global::ProtoBuf.IExtensible
  {
    private StoredData _stored_data = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"stored_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public StoredData stored_data
		{
			get { return _stored_data; }
			set { _stored_data = value; }
		}
		/// <summary>
		/// leader and friend share the Ranking type and differ only in tag, 2 and 3. Either may be
		/// null, in which case it is left off the wire and reads back as null.
		/// </summary>
		private Ranking _leader = null;
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"leader", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public Ranking leader
		{
			get { return _leader; }
			set { _leader = value; }
		}
		private Ranking _friend = null;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"friend", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public Ranking friend
		{
			get { return _friend; }
			set { _friend = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }



	[global::ProtoBuf.ProtoContract(Name=@"PuzzleHelper")]
	[global::System.Serializable]
  public partial class PuzzleHelper : global::ProtoBuf.IExtensible
  {
    private StoredData _stored_data = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"stored_data", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public StoredData stored_data
		{
			get { return _stored_data; }
			set { _stored_data = value; }
		}
		/// <summary>
		/// Each ListUser is an embedded message under tag 2 with the key byte 0x12. The list keeps
		/// wire order and starts empty, so a message with no helpers yields an empty list, not
		/// null.
		/// </summary>
		private readonly List<ListUser> _helpers = new List<ListUser>();
		[global::ProtoBuf.ProtoMember(2, Name=@"helpers", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<ListUser> helpers
		{
			get { return _helpers; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
 
}
