/*
 * Finishes a quest flagged as an achievement through FinishQuest; executeOffline reports an empty
 * ResponseReward instead.
 */
using VALRARIX;

public class RpcCommandFinishAchivement : RpcCommand
{
	private MessageQuest _message;

	private System.Action<RpcSuccessParam> _callback;

	public RpcCommandFinishAchivement(int id, System.Action<RpcSuccessParam> onSuccess)
	{
		_message				= new MessageQuest();
		_message.questId		= id;
		_message.achivement		= true;

		_callback				= onSuccess;
	}

	protected override void executeOnline()
	{
		RpcProxy.inst.push<MessageQuest>(this, _message, RpcType.FinishQuest, RpcProxy.inst.getServerTimeMS(), true, _callback, null, false);
	}

	protected override void executeOffline()
	{
		ResponseReward list = new ResponseReward();
		RpcSuccessParam param = new RpcSuccessParam(RpcProxy.getBeanData(list), this);
		// A null callback is tolerated here, and the empty response is then dropped.
		if (_callback != null)
		{
			_callback.Invoke(param);
		}
	}
}
