using VALRARIX;

/// <summary>
/// Sent with the start time the client used, so both sides count from the same moment.
/// </summary>
public class RpcCommandStartTreeAppointment : RpcCommand
{
	private MessageIntId		_message;
	private long				_time;

	public RpcCommandStartTreeAppointment(int treeId, long time)
	{
		_message = new MessageIntId();
		_message.id = treeId;
		_time		= time;
	}

	protected override void executeOnline()
	{
		RpcProxy.inst.push<MessageIntId>(this, _message, RpcType.StartTreeAppointment, _time, true, null, null, false);
	}
}
