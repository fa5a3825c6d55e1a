/*
 * Four protobuf-net messages. ReviewURLResult pairs the StoredData block with a url string, and
 * NoticeAll pairs it with a list of NoticeNews and a list of NoticeLoginBonus. NoticeNews and
 * NoticeLoginBonus have no StoredData and are the element types of NoticeAll's two lists. Each
 * class keeps unread tags in its own extension object, so a nested NoticeNews carries its unknown
 * fields apart from the NoticeAll that contains it.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace Proto
{
	[global::ProtoBuf.ProtoContract(Name=@"ReviewURLResult")]
	[global::System.Serializable]
  public partial class ReviewURLResult : global::ProtoBuf.IExtensible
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
		/// The initializer and the DefaultValue agree on the empty string. If they differed, a
		/// value equal to the DefaultValue would be skipped on write, and the reader would see the
		/// initializer instead.
		/// </summary>
		private string _url = "";
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"url", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string url
		{
			get { return _url; }
			set { _url = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }

	[global::ProtoBuf.ProtoContract(Name=@"NoticeAll")]
	[global::System.Serializable]
  public partial class NoticeAll : global::ProtoBuf.IExtensible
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
		/// protobuf-net fills this list in place through the getter. Each NoticeNews arrives as its
		/// own length-delimited tag-2 entry, in list order.
		/// </summary>
		private readonly List<NoticeNews> _news_list = new List<NoticeNews>();
		[global::ProtoBuf.ProtoMemberAttribute(2, Name=@"news_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<NoticeNews> news_list
		{
			get { return _news_list; }
		}

		/// <summary>
		/// Tag 3 entries may be interleaved with tag 2 entries on the wire. protobuf-net routes
		/// each entry by its tag, so the two lists fill independently.
		/// </summary>
		private readonly List<NoticeLoginBonus> _login_bonus_list = new List<NoticeLoginBonus>();
		[global::ProtoBuf.ProtoMemberAttribute(3, Name=@"login_bonus_list", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public List<NoticeLoginBonus> login_bonus_list
		{
			get { return _login_bonus_list; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
 
	[global::ProtoBuf.ProtoContract(Name=@"NoticeNews")]
	[global::System.Serializable]
  public partial class NoticeNews : global::ProtoBuf.IExtensible
  {
		/// <summary>
		/// Tag numbers restart here because each class is its own message, so id at tag 1 never
		/// clashes with NoticeAll's stored_data at tag 1.
		/// </summary>
		private long _id = default(long);
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// category, type, priority, banner_type and banner_id are all plain signed varints with a
		/// default of 0. On the reader's side, a 0 in any of them cannot be told apart from the
		/// field being absent.
		/// </summary>
		private long _category = default(long);
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"category", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long category
		{
			get { return _category; }
			set { _category = value; }
		}
		private long _type = default(long);
		[global::ProtoBuf.ProtoMemberAttribute(3, IsRequired = false, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long type
		{
			get { return _type; }
			set { _type = value; }
		}
		private long _priority = default(long);
		[global::ProtoBuf.ProtoMemberAttribute(4, IsRequired = false, Name=@"priority", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long priority
		{
			get { return _priority; }
			set { _priority = value; }
		}
		private long _banner_type = default(long);
		[global::ProtoBuf.ProtoMemberAttribute(5, IsRequired = false, Name=@"banner_type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long banner_type
		{
			get { return _banner_type; }
			set { _banner_type = value; }
		}
		private long _banner_id = default(long);
		[global::ProtoBuf.ProtoMemberAttribute(6, IsRequired = false, Name=@"banner_id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long banner_id
		{
			get { return _banner_id; }
			set { _banner_id = value; }
		}
		/// <summary>
		/// title and body are UTF-8 length-delimited strings. A 10-character ASCII title costs the
		/// key byte 0x3A, the length byte 0x0A and ten bytes of text.
		/// </summary>
		private string _title = "";
		[global::ProtoBuf.ProtoMemberAttribute(7, IsRequired = false, Name=@"title", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string title
		{
			get { return _title; }
			set { _title = value; }
		}
		private string _body = "";
		[global::ProtoBuf.ProtoMemberAttribute(8, IsRequired = false, Name=@"body", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string body
		{
			get { return _body; }
			set { _body = value; }
		}
		/// <summary>
		/// open_date and close_date are carried as text, not as a time type. This class does no
		/// parsing, so their format is whatever the writer puts in.
		/// </summary>
		private string _open_date = "";
		[global::ProtoBuf.ProtoMemberAttribute(9, IsRequired = false, Name=@"open_date", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string open_date
		{
			get { return _open_date; }
			set { _open_date = value; }
		}
		private string _close_date = "";
		[global::ProtoBuf.ProtoMemberAttribute(10, IsRequired = false, Name=@"close_date", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string close_date
		{
			get { return _close_date; }
			set { _close_date = value; }
		}
		/// <summary>
		/// is_read is a long, not a bool, so any integer value round-trips. 0 matches the default
		/// and is not written.
		/// </summary>
		private long _is_read = default(long);
		[global::ProtoBuf.ProtoMemberAttribute(11, IsRequired = false, Name=@"is_read", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long is_read
		{
			get { return _is_read; }
			set { _is_read = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
 
	[global::ProtoBuf.ProtoContract(Name=@"NoticeLoginBonus")]
	[global::System.Serializable]
  public partial class NoticeLoginBonus : global::ProtoBuf.IExtensible
  {
		/// <summary>
		/// The tag-1 key byte is 0x08 (field 1, varint). An id of 1 is written as 0x08 0x01, while
		/// an id of 0 is skipped.
		/// </summary>
		private long _id = default(long);
		[global::ProtoBuf.ProtoMemberAttribute(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long id
		{
			get { return _id; }
			set { _id = value; }
		}
		/// <summary>
		/// num at tag 2 uses the key 0x10. As with id, a negative value takes ten bytes as a
		/// two's-complement varint.
		/// </summary>
		private long _num = default(long);
		[global::ProtoBuf.ProtoMemberAttribute(2, IsRequired = false, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long num
		{
			get { return _num; }
			set { _num = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
		{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
 
}
