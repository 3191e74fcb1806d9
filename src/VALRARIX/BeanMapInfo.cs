/*
 * Holds three required integers, mapId, missionId and difficulty, at tags 1 to 3. Each is always
 * written, even when it is 0.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pro = global::ProtoBuf;
namespace VALRARIX {
  [global::System.Serializable, pro::ProtoContract(Name=@"BeanMapInfo")]
  public class BeanMapInfo : pro::IExtensible {
    public BeanMapInfo() {}
    private int _mapId;
    [pro::ProtoMember(1, IsRequired = true, Name=@"mapId", DataFormat = pro::DataFormat.TwosComplement)]
    public int mapId {
      get { return _mapId; }
      set { _mapId = value; }
    }
    private int _missionId;
    [pro::ProtoMember(2, IsRequired = true, Name=@"missionId", DataFormat = pro::DataFormat.TwosComplement)]
    public int missionId {
      get { return _missionId; }
      set { _missionId = value; }
    }
    /// <summary>
    /// The difficulty is an unchecked int, so any value, negative included, is accepted.
    /// </summary>
    private int _difficulty;
    [pro::ProtoMember(3, IsRequired = true, Name=@"difficulty", DataFormat = pro::DataFormat.TwosComplement)]
    public int difficulty {
      get { return _difficulty; }
      set { _difficulty = value; }
    }
    /// <summary>
    /// Stays null until an unknown tag is read or the extension is requested. GetExtensionObject
    /// with createIfMissing false then returns it without allocating one.
    /// </summary>
    private pro::IExtension extensionObject;
	  pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

#endregion Designer generated code
