/*
 * Base for server commands: execute() runs the subclass's executeOnline, and RpcQueue reads
 * sendImmedidate and batchType to decide when a command is sent and what it is batched with.
 */
using System;
using System.Collections.Generic;

public abstract class RpcCommand
{

	// 批量发送时，可以一起发送「NotFail」指令，「CanFail」指令只能自己一个人发送
	public const int BATCH_CAN_NOT_FAIL = 1; 
	
	public const int BATCH_CAN_FAIL		= 2;


	public bool				sendImmedidate		= true;
	public int				batchType			= BATCH_CAN_NOT_FAIL;
	private List<Action> 	_offlineCallback	= new List<Action>();

	protected abstract void executeOnline();
	public void execute()
	{
		executeOnline();
	}
	protected virtual void executeOffline(){}
	/// <summary>
	/// Runs every stored action in order, then empties the list so each runs once.
	/// </summary>
	private void executeAllOffline()
	{
		if (_offlineCallback.Count > 0)
		{
			foreach (var item in _offlineCallback)
			{
				item();
			}
			_offlineCallback.Clear();
		}
	}
}
