/*
 * Pairs a typeId with a startTime, both required, at tags 1 and 2. The time is an unsigned 64-bit
 * varint.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pro = global::ProtoBuf;
namespace VALRARIX {
  [global::System.Serializable, pro::ProtoContract(Name=@"BeanTree")]
  public class BeanTree : pro::IExtensible {
    public BeanTree() {}
    private int _typeId;
    [pro::ProtoMember(1, IsRequired = true, Name=@"typeId", DataFormat = pro::DataFormat.TwosComplement)]
    public int typeId {
      get { return _typeId; }
      set { _typeId = value; }
    }
    /// <summary>
    /// Only holds the value; nothing here compares it with the current time or does any arithmetic
    /// on it.
    /// </summary>
    private ulong _startTime;
    [pro::ProtoMember(2, IsRequired = true, Name=@"startTime", DataFormat = pro::DataFormat.TwosComplement)]
    public ulong startTime {
      get { return _startTime; }
      set { _startTime = value; }
    }
    private pro::IExtension extensionObject;
	  pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

#endregion Designer generated code
