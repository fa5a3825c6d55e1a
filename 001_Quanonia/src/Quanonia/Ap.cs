/*
 * Declares the Ap message and ApList, which carries Ap entries as repeated tag 1. Ap has five
 * optional fields under tags 1 to 5: id, recover_amount and price as varint longs, and name and
 * product_id as strings. Fields equal to their defaults are not written, and unknown tags are kept
 * in a lazily created extension object so they are written back out.
 */
namespace Quanonia {
  #region MessageType
  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"Ap")]
  public partial class Ap : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;

    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((long)0)]
    public long id {
      get {
        return _id;
      }
      set {
        _id = value;
      }
    }

    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name {
      get {
        return _name;
      }
      set {
        _name = value;
      }
    }

    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"product_id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string product_id {
      get {
        return _product_id;
      }
      set {
        _product_id = value;
      }
    }

    /// <summary>
    /// recover_amount and price are 64-bit values with no range check here. A negative value is
    /// accepted and, under TwosComplement, costs ten bytes on the wire.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"recover_amount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((long)0)]
    public long recover_amount {
      get {
        return _recover_amount;
      }
      set {
        _recover_amount = value;
      }
    }

    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue((long)0)]
    public long price {
      get {
        return _price;
      }
      set {
        _price = value;
      }
    }

public Ap() {}

private long _id = (long)0;
private string _name = "";
/// <summary>
/// product_id is text, not a long like id, so its initializer and default are both "". Any value,
/// even one made only of digits, is written as a length-prefixed string under tag 3.
/// </summary>
private string _product_id = "";
private long _recover_amount = (long)0;
private long _price = (long)0;

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }

  [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ApList")]
  public partial class ApList : global::ProtoBuf.IExtensible {
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// Each Ap in this list becomes its own length-prefixed sub-message under tag 1. An empty list
    /// writes nothing, and reading an ApList with no such tags leaves the list empty rather than
    /// null.
    /// </summary>
    private readonly global::System.Collections.Generic.List<Quanonia.Ap> _list = new global::System.Collections.Generic.List<Quanonia.Ap>();
    [global::ProtoBuf.ProtoMember(1, Name=@"list", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public System.Collections.Generic.List<Quanonia.Ap> list {
      get { return _list; }
    }

  public ApList() {}

    ProtoBuf.IExtension ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing) {
      return ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
  }
	#endregion

}
