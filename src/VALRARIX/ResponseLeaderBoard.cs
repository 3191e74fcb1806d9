/*
 * Holds a list of leaderboard player messages as repeated field 1 of a protobuf-net reply. Unknown
 * fields are kept on the extension object.
 */
#pragma warning disable 1591, 0612, 3021
#region Designer generated code

using pro = global::ProtoBuf;
using stcg = System.Collections.Generic;
namespace VALRARIX {
  [global::System.Serializable, pro::ProtoContract(Name=@"ResponseLeaderBoard")]
  public class ResponseLeaderBoard : pro::IExtensible {
    public ResponseLeaderBoard() {}
    /// <summary>
    /// Each player is written as its own length-delimited field-1 entry, in list order. Reading
    /// appends players in arrival order into this list, which is never null.
    /// </summary>
    private readonly stcg::List<BeanLeaderBoardPlayer> _players = new stcg::List<BeanLeaderBoardPlayer>();
    [pro::ProtoMember(1, Name=@"players", DataFormat = pro::DataFormat.Default)]
    public stcg::List<BeanLeaderBoardPlayer> players {
      get { return _players; }
    }
    private pro::IExtension extensionObject;
	  pro::IExtension pro::IExtensible.GetExtensionObject(bool createIfMissing)
		{ return pro::Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
  }
}

#endregion Designer generated code
