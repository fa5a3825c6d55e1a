/*
 * A protobuf-net message that puts three Pmisc.ChallengeList values (total_list, daily_list and
 * limit_list, at tags 2 to 4) beside the StoredData block at tag 1. Each is an optional embedded
 * message that stays null when its tag is absent from the input.
 */
using System;
using ProtoBuf;
using Pmisc;

namespace Proto
{
	[global::ProtoBuf.ProtoContract(Name=@"ChallengeListAll")]
	[global::System.Serializable]
  public partial class ChallengeListAll : global::ProtoBuf.IExtensible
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
		/// A null value is skipped on write and reads back as null. An empty but non-null
		/// ChallengeList is still written as a zero-length entry and comes back non-null, so the
		/// two cases stay distinguishable.
		/// </summary>
		private Pmisc.ChallengeList _total_list = null;
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"total_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public Pmisc.ChallengeList total_list
		{
			get { return _total_list; }
			set { _total_list = value; }
		}
		private Pmisc.ChallengeList _daily_list = null;
		[global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"daily_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public Pmisc.ChallengeList daily_list
		{
			get { return _daily_list; }
			set { _daily_list = value; }
		}
		private Pmisc.ChallengeList _limit_list = null;
		[global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"limit_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public Pmisc.ChallengeList limit_list
		{
			get { return _limit_list; }
			set { _limit_list = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
 
}
