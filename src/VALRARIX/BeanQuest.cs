/*
 * Tracks a quest with a required id, count and finish flag at tags 1 to 3, all of which are always
 * written.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pro = global::ProtoBuf;
namespace VALRARIX {
  [global::System.Serializable, pro::ProtoContract(Name=@"BeanQuest")]
  public class BeanQuest : pro::IExtensible {
    public BeanQuest() {}
    private int _id;
    [pro::ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = pro::DataFormat.TwosComplement)]
    public int id {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// The count and finish fields are stored separately, so nothing here keeps them consistent
    /// with each other.
    /// </summary>
    private int _count;
    [pro::ProtoMember(2, IsRequired = true, Name=@"count", DataFormat = pro::DataFormat.TwosComplement)]
    public int count {
      get { return _count; }
      set { _count = value; }
    }
    /// <summary>
    /// A bool in the Default format is sent as a one-byte varint, 0 or 1. Because it is required,
    /// false is still written.
    /// </summary>
    private bool _finish;
    [pro::ProtoMember(3, IsRequired = true, Name=@"finish", DataFormat = pro::DataFormat.Default)]
    public bool finish {
      get { return _finish; }
      set { _finish = value; }
    }
    private pro::IExtension extensionObject;
	  pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

#endregion Designer generated code
