/*
 * Protobuf-net message with two required integers in fields 1 and 2 and a repeated string list in
 * field 3.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pro = global::ProtoBuf;
using stcg = System.Collections.Generic;
namespace VALRARIX {
  [global::System.Serializable, pro::ProtoContract(Name=@"MessageFriendAction")]
  public class MessageFriendAction : pro::IExtensible {
    public MessageFriendAction() {}
    private int _itemType;
    [pro::ProtoMember(1, IsRequired = true, Name=@"itemType", DataFormat = pro::DataFormat.TwosComplement)]
    public int itemType {
      get { return _itemType; }
      set { _itemType = value; }
    }
    /// <summary>
    /// Any int is accepted here, because nothing in the class limits the value to a fixed set. Its
    /// meaning is left to whoever reads the message.
    /// </summary>
    private int _action;
    [pro::ProtoMember(2, IsRequired = true, Name=@"action", DataFormat = pro::DataFormat.TwosComplement)]
    public int action {
      get { return _action; }
      set { _action = value; }
    }
    /// <summary>
    /// Each string is sent as its own length-prefixed field-3 entry, in list order. An empty list
    /// writes nothing.
    /// </summary>
    private readonly stcg::List<string> _userIds = new stcg::List<string>();
    [pro::ProtoMember(3, Name=@"userIds", DataFormat = pro::DataFormat.Default)]
    public stcg::List<string> userIds {
      get { return _userIds; }
    }
    private pro::IExtension extensionObject;
	  pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

#endregion Designer generated code
