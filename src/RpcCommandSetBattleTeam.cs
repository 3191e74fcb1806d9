using VALRARIX;

/// <summary>
/// Saves one team as the server keeps it, a BeanTeam.
/// </summary>
public class RpcCommandSetBattleTeam : RpcCommand
{
	private BeanTeam		_message;

	public RpcCommandSetBattleTeam(BeanSavedTeam team)
	{
		_message = new BeanTeam();
		_message.teamType	= team.teamSlot;
		_message.leaderId	= team.leaderId;
		_message.spiritId	= team.spiritId;
		_message.monsters.AddRange(team.monsterIdList);
	}

	protected override void executeOnline()
	{
		RpcProxy.inst.push<BeanTeam>(this, _message, RpcType.SetBattleTeam, RpcProxy.inst.getServerTimeMS(), true, null, null, false);
	}
}
