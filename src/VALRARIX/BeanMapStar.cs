/*
 * Pairs an optional string id with a required integer star count at tags 1 and 2.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pro = global::ProtoBuf;
namespace VALRARIX {
  [global::System.Serializable, pro::ProtoContract(Name=@"BeanMapStar")]
  public class BeanMapStar : pro::IExtensible {
    public BeanMapStar() {}
    /// <summary>
    /// Starts as an empty string, unlike the null-default strings in the other messages. With
    /// DefaultValue("") an empty id is not written, and a message lacking tag 1 leaves this "" in
    /// place.
    /// </summary>
    private string _id = "";
    [pro::ProtoMember(1, IsRequired = false, Name=@"id", DataFormat = pro::DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string id {
      get { return _id; }
      set { _id = value; }
    }
    private int _star;
    [pro::ProtoMember(2, IsRequired = true, Name=@"star", DataFormat = pro::DataFormat.TwosComplement)]
    public int star {
      get { return _star; }
      set { _star = value; }
    }
    private pro::IExtension extensionObject;
	  pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

#endregion Designer generated code
