/*
 * Declares three protobuf-net message contracts: Error, which holds numeric code, level and ts
 * values alongside text fields; Nocontent, which holds only a ts value; and Resources, which wraps
 * a repeated list of key/value ResourceEntry pairs. Every field is optional on the wire and is
 * skipped during serialization while it holds its declared default, so a reader sees 0 or an empty
 * string for anything the sender left unset. Each class keeps an extension object, so fields under
 * tags it does not declare are retained rather than dropped when a message is read and written
 * again.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
using System.ComponentModel;
namespace Pcommon
{
    [global::System.Serializable, ProtoContract(Name=@"Error")]
  public partial class Error : IExtensible
  {
    public Error() {}
    
    /// <summary>
    /// Tag numbers such as 1 identify the field on the wire, and changing one breaks reading of
    /// data written under the old number. ZigZag encoding keeps small negative values short: -1
    /// maps to 1 and 1 maps to 2, each taking one byte, where a plain varint -1 would take ten
    /// bytes.
    /// </summary>
    private long _code = (long)0;
    [ProtoMember(1, IsRequired = false, Name=@"code", DataFormat = DataFormat.ZigZag)]
    [DefaultValue((long)0)]
    public long code
    {
      get { return _code; }
      set { _code = value; }
    }
    private long _level = (long)0;
    [ProtoMember(2, IsRequired = false, Name=@"level", DataFormat = DataFormat.ZigZag)]
    [DefaultValue((long)0)]
    public long level
    {
      get { return _level; }
      set { _level = value; }
    }
    /// <summary>
    /// Strings start empty rather than null, matching the DefaultValue, so an empty msg is not
    /// written and an absent one reads back as empty.
    /// </summary>
    private string _msg = "";
    [ProtoMember(3, IsRequired = false, Name=@"msg", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string msg
    {
      get { return _msg; }
      set { _msg = value; }
    }
    private string _payload = "";
    [ProtoMember(4, IsRequired = false, Name=@"payload", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string payload
    {
      get { return _payload; }
      set { _payload = value; }
    }
    private string _detail = "";
    [ProtoMember(5, IsRequired = false, Name=@"detail", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string detail
    {
      get { return _detail; }
      set { _detail = value; }
    }
    private long _ts = (long)0;
    [ProtoMember(6, IsRequired = false, Name=@"ts", DataFormat = DataFormat.ZigZag)]
    [DefaultValue((long)0)]
    public long ts
    {
      get { return _ts; }
      set { _ts = value; }
    }
    private string _store_url = "";
    [ProtoMember(7, IsRequired = false, Name=@"store_url", DataFormat = DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string store_url
    {
      get { return _store_url; }
      set { _store_url = value; }
    }
    /// <summary>
    /// Holds unknown fields; GetExtensionObject creates the holder only when createIfMissing is
    /// true, so messages without extra fields allocate nothing.
    /// </summary>
    private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
    [global::System.Serializable, ProtoContract(Name=@"Nocontent")]
  public partial class Nocontent : IExtensible
  {
    public Nocontent() {}
    
    private long _ts = (long)0;
    [ProtoMember(1, IsRequired = false, Name=@"ts", DataFormat = DataFormat.ZigZag)]
    [DefaultValue((long)0)]
    public long ts
    {
      get { return _ts; }
      set { _ts = value; }
    }
    private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
    [global::System.Serializable, ProtoContract(Name=@"Resources")]
  public partial class Resources : IExtensible
  {
    public Resources() {}
    
    /// <summary>
    /// The list has no setter, so deserialization adds entries to this existing instance, and an
    /// empty list writes nothing and reads back empty. Duplicate keys are not merged: every entry
    /// is kept in wire order.
    /// </summary>
    private readonly List<ResourceEntry> _resource = new List<ResourceEntry>();
    [ProtoMember(1, Name=@"resource", DataFormat = DataFormat.Default)]
    public List<ResourceEntry> resource
    {
      get { return _resource; }
    }
    private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  
      [global::System.Serializable, ProtoContract(Name=@"ResourceEntry")]
    public partial class ResourceEntry : IExtensible
    {
      public ResourceEntry() {}
      
      private string _key = "";
      [ProtoMember(1, IsRequired = false, Name=@"key", DataFormat = DataFormat.Default)]
      [global::System.ComponentModel.DefaultValue("")]
      public string key
      {
        get { return _key; }
        set { _key = value; }
      }
      private string _value = "";
      [ProtoMember(2, IsRequired = false, Name=@"value", DataFormat = DataFormat.Default)]
      [global::System.ComponentModel.DefaultValue("")]
      public string value
      {
        get { return _value; }
        set { _value = value; }
      }
      private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
  
  }
  
}
