/*
 * Wraps a single repeated string field under tag 1.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
namespace Proto
{
    [global::System.Serializable, ProtoContract(Name=@"ImportFileNameList")]
  public partial class ImportFileNameList : IExtensible
  {
    public ImportFileNameList() {}
    
    /// <summary>
    /// No setter: decoded strings are appended to this list in wire order, and an empty list
    /// produces no bytes.
    /// </summary>
    private readonly List<string> _list = new List<string>();
    [ProtoMember(1, Name=@"list", DataFormat = DataFormat.Default)]
    public List<string> list
    {
      get { return _list; }
    }
  
    private IExtension extensionObject;
      IExtension IExtensible.GetExtensionObject(bool createIfMissing)
        { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
  
}
