/*
 * Sends queued commands as one protobuf POST at a time: pushRpc serializes each message into the
 * waiting list, send() moves a batch into _sendingList and posts it, and onSend pairs the reply's
 * responses with that list by position. _isSending and _sendingRequest keep one request in flight,
 * and _toSend records that a send is wanted. In a batch of one fail-able command, errors go to
 * onFail; in any other batch they throw. Transport failures resend the same bytes, for three
 * attempts in total.
 */
using System;
using System.IO;
using System.Collections.Generic;
using BestHTTP;
using VALRARIX;

/// <summary>
/// auto/manual send rpc command
/// </summary>
public class RpcQueue
{
	private const int		RETRY_MAX				= 3;

	/// <summary>
	/// Sent with each batch and replaced by the token from every error-free batch reply.
	/// </summary>
	private string					_rpcToken;
	private string					_rpcUrl;
	private	bool					_isSending				= false;
	private bool					_toSend					= false;
    private int						_retryCount				= 0;

	private List<WaitingRpc>		_waitingList			= new List<WaitingRpc>();
	private List<WaitingRpc>		_sendingList			= null;
	/// <summary>
	/// True only while the in-flight batch is a single BATCH_CAN_FAIL command; it decides whether
	/// errors go to onFail or throw.
	/// </summary>
	private bool					_canQueueFail			= false;
	/// <summary>
	/// While set, send() starts no new batch; retries reuse its RawData.
	/// </summary>
	private HTTPRequest				_sendingRequest			= null;

	public RpcQueue(string token, string url)
	{
		_rpcToken	= token;
		_rpcUrl		= url;
	}

	public bool Ready()
	{
		return _toSend && !_isSending;
	}

	public void markSend()
	{
		_toSend = true;
	}

	public void pushRpc<T>(RpcCommand command, T param, VALRARIX.RpcType type, long time, Action<RpcSuccessParam> onSuccess, Action<int> onFail)
	{
		VALRARIX.RpcRequest rpc	= new VALRARIX.RpcRequest();
		rpc.rpcType			= (int)type;
		rpc.rpcTime			= time;
		if (param != null)
		{
			MemoryStream dataStream     = new MemoryStream();
			ProtoBuf.Serializer.Serialize(dataStream, param);
			rpc.data = dataStream.ToArray();
			dataStream.Close();
		}
		_waitingList.Add(new WaitingRpc(command, rpc, onSuccess, onFail));
		// Commands with sendImmedidate false only wait; they go out with the next batch that some
		// other markSend triggers.
		if (command.sendImmedidate)
		{
			markSend();
		}
	}

	public void send()
	{
		if (_toSend && !_isSending)
		{
			_toSend = false;
			//avoid sending commmand twice
			if (_sendingRequest == null && _waitingList.Count > 0)
			{
				_isSending                  = true;
				_toSend						= false;
				_retryCount					= 0;
				RpcRequestBatch rpcBatch    = new RpcRequestBatch();
				rpcBatch.token              = _rpcToken;
				_sendingList				= new List<WaitingRpc>();

				//can fail指令单独一起发，发完队列中止发送
				//"不可Fail指令"和"上一次发送可Fail"指令一起发送
				int commandCount = 0;
				// Example: for waiting [A, B, F, C] with F fail-able, the count reaches 3 and
				// drops back to 2, so A and B are sent and F waits. Next time F is first, so it
				// goes alone and sets _canQueueFail. With no fail-able command, the whole list is
				// sent.
				for (int i = 0; i < _waitingList.Count; i++)
				{
					commandCount++;
					WaitingRpc w = _waitingList[i];
					if (w.command.batchType == RpcCommand.BATCH_CAN_FAIL)
					{
						if (commandCount == 1)
						{
							_canQueueFail = true;
							_sendingList.Add(w);
							rpcBatch.requestList.Add(w.rpc);
						}
						else
						{
							commandCount--;
						}
						break;
					}
					_canQueueFail = false;
					_sendingList.Add(w);
					rpcBatch.requestList.Add(w.rpc);
				}

				// The batch is always a prefix of the waiting list, so this removes exactly the
				// commands sent.
				_waitingList.RemoveRange(0, commandCount);

		        MemoryStream rpcStream  = new MemoryStream();
		        ProtoBuf.Serializer.Serialize(rpcStream, rpcBatch);
		        byte[] sendData         = rpcStream.ToArray();
		        rpcStream.Close();
				createNewRequest(sendData);
			}
		}
	}

    private void onSend(HTTPRequest request, HTTPResponse response)
    {
		request.Callback = null;
        int httpErr = 0;

		switch (request.State)
        {
			case HTTPRequestStates.Finished:
				if (!response.IsSuccess)
                {
                    httpErr = response.StatusCode;
                }
				break;
			case HTTPRequestStates.Error:
			case HTTPRequestStates.ConnectionTimedOut:
			case HTTPRequestStates.TimedOut:
				// _retryCount starts at 0 for each batch, so the first and second failures resend
				// and the third gives up.
				_retryCount++;
				if (_retryCount < RETRY_MAX)
				{
					createNewRequest(_sendingRequest.RawData);
					// Returning keeps _isSending true and the batch in _sendingList while the
					// retry is in flight.
					return;
				}
				httpErr = (int)request.State;
				break;
		}

        if (httpErr == 0)
        {
        	//first parse message
            MemoryStream responseStream = new MemoryStream(response.Data);
            RpcResponseBatch rpcBatch   = null;
            try
            {
                rpcBatch   = ProtoBuf.Serializer.Deserialize<RpcResponseBatch>(responseStream);
                responseStream.Close();
            }
            catch (Exception)
            {
            	throw new Exception("RpcDataProtoError");
            }

            //if server maintenance, throw exception straight away
            if (rpcBatch.maintenance)
            {
				throw new Exception("RpcMaintenance");
            }
            GameUser.inst.maintenanceTime  = rpcBatch.maintenanceTime;
        	//check batch response's ok or not
        	if (rpcBatch.erroCode != 0)
        	{
        		//if we don't know can fail cue or fail
        		if(!_canQueueFail)
        		{
        			throw new Exception("RpcBatchError" + rpcBatch.erroCode);
        		}
        		//if batch erro, can' get token, must can not fail
        		if (String.IsNullOrEmpty(rpcBatch.token))
        		{
        			throw new Exception("RpcBatchError" + rpcBatch.erroCode);
        		}
        		// A batch-level error in a fail-able batch sends the code to its onFail, and the
        		// per-response loop below is skipped.
        		handleCanFaillFailCallback(rpcBatch.erroCode);
        	}

        	//batch go well, check single command's response
        	if (rpcBatch.erroCode == 0)
        	{
	        	//if some token not match, accidentally, we can refresh the token to save commands
	        	_rpcToken   = rpcBatch.token;
				// Responses are matched to _sendingList by index, so the server must answer in
				// request order with no more entries than were sent.
				for (int i = 0; i < rpcBatch.responseList.Count; i++)
				{
					if (rpcBatch.responseList[i].errorCode == 0)
					{
						if (_sendingList[i].onSuccess != null)
						{
							_sendingList[i].onSuccess(new RpcSuccessParam(rpcBatch.responseList[i].data, _sendingList[i].command));
						}
					}
					else if (_canQueueFail)
					{
						if (_sendingList[i].onFail != null)
						{
							_sendingList[i].onFail(rpcBatch.responseList[i].errorCode);
						}
					}
					else
					{
						throw new Exception("RpcResponseError" + rpcBatch.responseList[i].errorCode);
					}
					// Callbacks are cleared after use so this entry can't fire again.
					_sendingList[i].onSuccess	= null;
					_sendingList[i].onFail		= null;
				}
			}
        }
        else
        {
			// An HTTP or transport error fails the fail-able command through onFail; otherwise it
			// throws.
			if(_canQueueFail)
			{
				handleCanFaillFailCallback(httpErr);
			}
        	else
			{
				throw new Exception("RpcHttpError" + httpErr);
			}
        }

		// Exceptions thrown above skip this reset, leaving _isSending true.
		_sendingList						= null;
		_sendingRequest						= null;

		// Only a waiting immediate command re-arms sending; deferred ones stay until markSend is
		// called.
		for (int i = 0; i < _waitingList.Count; i++)
		{
			if (_waitingList[i].command.sendImmedidate)
			{
				markSend();
				break;
			}
		}

		_isSending = false;
    }

    /// <summary>
    /// Fails every command of the in-flight batch with one code and clears their callbacks; it is
    /// reached only for fail-able batches, which hold a single command.
    /// </summary>
    private void handleCanFaillFailCallback(int code)
    {
		for (int i = 0; i < _sendingList.Count; i++)
		{
			if (_sendingList[i].onFail!= null)
			{
				_sendingList[i].onFail(code);
			}
			_sendingList[i].onSuccess	= null;
			_sendingList[i].onFail		= null;
		}
    }

    private void createNewRequest(byte[] data)
    {
        // Each attempt is a new POST with onSend as its callback.
        HTTPRequest request     = new HTTPRequest(new Uri(_rpcUrl), HTTPMethods.Post, onSend);
        _sendingRequest			= request;
        request.SetHeader("Content-Type", "application/octet-datatype");
        request.RawData         = data;
        request.Send();
    }
}

/// <summary>
/// One queued command with its serialized request and callbacks; onSend sets the callbacks to null
/// once the command's response is handled.
/// </summary>
public class WaitingRpc
{
	public RpcCommand				command;
	public VALRARIX.RpcRequest 			rpc;
	public Action<RpcSuccessParam>	onSuccess;
	public Action<int>				onFail;

	public WaitingRpc(RpcCommand command, VALRARIX.RpcRequest rpc, Action<RpcSuccessParam> onSuccess, Action<int> onFail)
	{
		this.command	= command;
		this.rpc		= rpc;
		this.onSuccess	= onSuccess;
		this.onFail		= onFail;
	}
}

public class RpcSuccessParam
{
	public byte[] data;
	public RpcCommand command;

	public RpcSuccessParam(byte[] data, RpcCommand command)
	{
		this.data 		= data;
		this.command	= command;
	}

	/// <summary>
	/// Decodes data as protobuf type T, which must match what the command's RPC returns; data must
	/// not be null, because MemoryStream rejects null.
	/// </summary>
	public T getBean<T>()
	{
		using(var stream = new MemoryStream(data))
		{
			return ProtoBuf.Serializer.Deserialize<T>(stream);
		}
	}
}
