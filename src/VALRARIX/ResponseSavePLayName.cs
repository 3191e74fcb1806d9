/*
 * Holds an unsigned result as required field 1 of a protobuf-net reply. It also declares a nested
 * enum whose one member is SUCCESS = 0.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pro = global::ProtoBuf;
namespace VALRARIX {
  [global::System.Serializable, pro::ProtoContract(Name=@"ResponseSavePLayName")]
  public class ResponseSavePLayName : pro::IExtensible {
    public ResponseSavePLayName() {}
    
    #region Nested type: ResponseType
    [pro::ProtoContract(Name=@"ResponseType")]
    public enum ResponseType {
      
      [pro::ProtoEnum(Name=@"SUCCESS", Value=0)]
      SUCCESS = 0
    }
    
    #endregion
    /// <summary>
    /// result is declared uint rather than ResponseType, so comparing it with SUCCESS needs a cast.
    /// SUCCESS stands for 0, and IsRequired writes that 0 as well.
    /// </summary>
    private uint _result;
    [pro::ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = pro::DataFormat.TwosComplement)]
    public uint result {
      get { return _result; }
      set { _result = value; }
    }
    private pro::IExtension extensionObject;
	  pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

#endregion Designer generated code
