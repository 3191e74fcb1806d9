/*
 * Asks the server to check mails, sending maxMailId in the message, and hands the response to the
 * success callback.
 */
using VALRARIX;

public class RpcCommandCheckMails : RpcCommand
{
	private MessageCheckMails				_message;
	private System.Action<RpcSuccessParam>	_onSuccess;

	public RpcCommandCheckMails(int maxMailId, System.Action<RpcSuccessParam> onSuccess)
	{
		_message				= new MessageCheckMails();
		_message.maxMailId		= maxMailId;
		_onSuccess				= onSuccess;
	}

	protected override void executeOnline()
	{
		RpcProxy.inst.push<MessageCheckMails>(this, _message, RpcType.CheckMails, RpcProxy.inst.getServerTimeMS(), true, _onSuccess, null, false);
	}
}
