/*
 * Protocol buffer message of an id, a count and a last update time, all required.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pro = global::ProtoBuf;
namespace VALRARIX {
  [global::System.Serializable, pro::ProtoContract(Name=@"BeanEnergy")]
  public class BeanEnergy : pro::IExtensible {
    public BeanEnergy() {}
    private int _id;
    [pro::ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = pro::DataFormat.TwosComplement)]
    public int id {
      get { return _id; }
      set { _id = value; }
    }
    private int _count;
    [pro::ProtoMember(2, IsRequired = true, Name=@"count", DataFormat = pro::DataFormat.TwosComplement)]
    public int count {
      get { return _count; }
      set { _count = value; }
    }
    /// <summary>
    /// An unsigned 64-bit value; TwosComplement on a ulong writes it as a plain varint, and this
    /// class does not fix its unit.
    /// </summary>
    private ulong _lastUpdateTime;
    [pro::ProtoMember(3, IsRequired = true, Name=@"lastUpdateTime", DataFormat = pro::DataFormat.TwosComplement)]
    public ulong lastUpdateTime {
      get { return _lastUpdateTime; }
      set { _lastUpdateTime = value; }
    }
    /// <summary>
    /// Keeps fields with unknown tags for writing back.
    /// </summary>
    private pro::IExtension extensionObject;
	  pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

#endregion Designer generated code
