/// <summary>
/// Asks the server to put a jewel into a given slot of a monster, sending all three ids with the
/// current server time. It registers no callbacks and has no offline override.
/// </summary>
public class RpcCommandJewelPutToMonster : RpcCommand {
    private VALRARIX.MessageJewelMonsterSlot _message;
    public RpcCommandJewelPutToMonster(int jewelId, int slotId, int monsterId) {
        _message = new VALRARIX.MessageJewelMonsterSlot();
        _message.jewelId = jewelId;
        _message.slotId = slotId;
        _message.monsterId = monsterId;
    }
    protected override void executeOnline() {
        RpcProxy.inst.push<VALRARIX.MessageJewelMonsterSlot>(this, _message, VALRARIX.RpcType.PutJewelOnMonsterSlot, RpcProxy.inst.getServerTimeMS(), true, null, null, false);
    }
}
