using VALRARIX;

/// <summary>
/// step is the main step, or the whole mini-tutorial bit mask when isMini is set.
/// </summary>
public class RpcCommandSaveTutorial : RpcCommand
{
	private MessageSaveTutorial		_message;
	private System.Action<RpcSuccessParam>	_onSuccess;

	public RpcCommandSaveTutorial(int step, bool isMini, System.Action<RpcSuccessParam> onSuccess)
	{
		_message = new MessageSaveTutorial();
		_message.step		= step;
		_message.isMini	= isMini;
		_onSuccess = onSuccess;
	}

	protected override void executeOnline()
	{
		RpcProxy.inst.push<MessageSaveTutorial>(this, _message, RpcType.SaveTutorial, RpcProxy.inst.getServerTimeMS(), true, _onSuccess, null, false);
	}
}
