using VALRARIX;

/// <summary>
/// Saves which team slot a battle type uses, as the server keeps it, a BeanTeamGroup.
/// </summary>
public class RpcCommandSetBattleTeamSlot : RpcCommand
{
	private BeanTeamGroup		_message;

	public RpcCommandSetBattleTeamSlot(int teamType, int teamSlot)
	{
		_message = new BeanTeamGroup();
		_message.teamUse	= teamType;
		_message.teamSave	= teamSlot;
	}

	protected override void executeOnline()
	{
		RpcProxy.inst.push<BeanTeamGroup>(this, _message, RpcType.SetBattleTeamSlot, RpcProxy.inst.getServerTimeMS(), true, null, null, false);
	}
}
