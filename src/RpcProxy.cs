using System;
using System.IO;
using UnityEngine;
using VALRARIX;

/// <summary>
/// Entry point of every server command: holds the RpcQueue of the session and the server clock.
/// RpcProxyDelegator steps it each frame, which sends the queue whenever it is ready.
/// </summary>
public class RpcProxy
{
	private static RpcProxy _inst = new RpcProxy();
	public static RpcProxy inst { get { return _inst; } }

	private RpcQueue	_queue;
	/// <summary>
	/// Server time in ms at the engine time _syncRealtime. Until the server answers
	/// GetServerTime, the device clock stands in.
	/// </summary>
	private long		_serverTimeMS;
	private float		_syncRealtime;

	private RpcProxy()
	{
		_serverTimeMS = UtilDateTime.time(DateTime.UtcNow);
		_syncRealtime = Time.realtimeSinceStartup;
	}

	/// <summary>
	/// A new session: commands still waiting in an older queue are dropped.
	/// </summary>
	public void initServer(string sessionId, string rpcUrl)
	{
		_queue = new RpcQueue(sessionId, rpcUrl);
		RpcProxyDelegator.getInst();
	}

	/// <summary>
	/// Queues a command. sendImmediate false lets it wait for the next command that sends;
	/// canFail makes it a CanFail command, sent alone, whose errors go to onFail.
	/// </summary>
	public void push<T>(RpcCommand command, T message, RpcType type, long time, bool sendImmediate,
		Action<RpcSuccessParam> onSuccess, Action<int> onFail, bool canFail)
	{
		if (_queue == null)
		{
			Debug.LogWarning("RpcProxy: no session, " + type + " dropped");
			return;
		}
		command.sendImmedidate = sendImmediate;
		if (canFail)
		{
			command.batchType = RpcCommand.BATCH_CAN_FAIL;
		}
		_queue.pushRpc<T>(command, message, type, time, onSuccess, onFail);
	}

	/// <summary>
	/// Called once a frame by RpcProxyDelegator.
	/// </summary>
	public void update()
	{
		if (_queue != null && _queue.Ready())
		{
			_queue.send();
		}
	}

	/// <summary>
	/// After an unrecoverable error the queue is stopped for good; the game reloads and logs in
	/// again, which makes a new one.
	/// </summary>
	public void resetWhenError()
	{
		_queue = null;
	}

	public void initServerTime(long serverTimeMS)
	{
		_serverTimeMS = serverTimeMS;
		_syncRealtime = Time.realtimeSinceStartup;
	}

	public long getServerTimeMS()
	{
		return _serverTimeMS + (long)((Time.realtimeSinceStartup - _syncRealtime) * 1000f);
	}

	public DateTime getServerDate()
	{
		return UtilDateTime.ConvertFromUnixTimestamp(getServerTimeMS());
	}

	/// <summary>
	/// Serializes a reply built on the client, for an RpcSuccessParam.
	/// </summary>
	public static byte[] getBeanData<T>(T bean)
	{
		using (MemoryStream stream = new MemoryStream())
		{
			ProtoBuf.Serializer.Serialize<T>(stream, bean);
			return stream.ToArray();
		}
	}
}
