/*
 * Each test gets a fresh fixture. The constructor resets the engine, finds a free loopback port,
 * points GAME_SERVER_URL at it and starts a background thread that serves batches. Dispose undoes
 * those steps and resets RpcProxy. Tests set _answer before they execute commands, pump EngineLoop
 * until the callbacks fire, and then read _batches to see how the commands were grouped into
 * posts. The delay-call test uses only the simulated clock and never reaches the listener.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using ProtoBuf;
using UnityEngine;
using VALRARIX;
using Xunit;

// RpcQueue (src/RpcQueue.cs) through RpcProxy and the commands, against an HttpListener on 127.0.0.1 that
// reads each RpcRequestBatch and answers every request of it with _answer.
[Collection("Engine")]
public class RpcTests : IDisposable
{
	readonly HttpListener _listener = new HttpListener();
	/// <summary>
	/// Filled from the Serve thread under a lock, and read by the tests once RunUntil has seen the
	/// replies.
	/// </summary>
	readonly List<RpcRequestBatch> _batches = new List<RpcRequestBatch>();
	/// <summary>Answers one request of a batch: error code and reply bean.</summary>
	Func<RpcRequest, (int code, object bean)> _answer = r => (0, null);

	public RpcTests()
	{
		EngineLoop.Reset();
		// Binding to port 0 lets the OS pick a free port. The probe is stopped at once so the
		// HttpListener prefix can take that same port.
		var port = new TcpListener(IPAddress.Loopback, 0);
		port.Start();
		Url = "http://127.0.0.1:" + ((IPEndPoint)port.LocalEndpoint).Port + "/rpc/";
		port.Stop();
		_listener.Prefixes.Add(Url);
		// Requests go to GAME_SERVER_URL when it is set; point it at this listener.
		_serverUrl = Environment.GetEnvironmentVariable("GAME_SERVER_URL");
		Environment.SetEnvironmentVariable("GAME_SERVER_URL", Url.Substring(0, Url.Length - "/rpc/".Length));
		_listener.Start();
		// A background thread cannot keep the process alive while it is blocked in GetContext.
		new Thread(Serve) { IsBackground = true }.Start();
	}

	/// <summary>
	/// _serverUrl keeps the earlier value of GAME_SERVER_URL, which may be null, so that Dispose
	/// can put it back.
	/// </summary>
	string Url, _serverUrl;

	void Serve()
	{
		while (_listener.IsListening)
		{
			HttpListenerContext ctx;
			// When Dispose closes the listener, GetContext throws, and that ends this thread.
			try { ctx = _listener.GetContext(); } catch { return; }
			var batch = Serializer.Deserialize<RpcRequestBatch>(ctx.Request.InputStream);
			lock (_batches) _batches.Add(batch);
			// The reply echoes the batch token and holds one response per request, in request
			// order, so each command is paired with its own answer.
			var reply = new RpcResponseBatch { erroCode = 0, token = batch.token };
			foreach (var r in batch.requestList)
			{
				var (code, bean) = _answer(r);
				var data = new MemoryStream();
				// A null bean leaves data empty, so an answer that is only an error code carries
				// no payload.
				if (bean != null) Serializer.NonGeneric.Serialize(data, bean);
				reply.responseList.Add(new RpcResponse { errorCode = code, data = data.ToArray() });
			}
			var body = new MemoryStream();
			Serializer.Serialize(body, reply);
			ctx.Response.OutputStream.Write(body.ToArray(), 0, (int)body.Length);
			ctx.Response.Close();
		}
	}

	public void Dispose()
	{
		_listener.Close();
		Environment.SetEnvironmentVariable("GAME_SERVER_URL", _serverUrl);
		// RpcProxy.inst is shared across tests, so it is reset before the next fixture uses it.
		RpcProxy.inst.resetWhenError();
		EngineLoop.Reset();
	}

	static T Read<T>(byte[] data) => Serializer.Deserialize<T>(new MemoryStream(data));

	[Fact]
	public void PushedCommandsReachTheServerAsOneBatchAndEachGetsItsOwnReply()
	{
		_answer = r => r.rpcType == (int)RpcType.GetServerTime
			? (0, new ResponseGetServerTime { time = 1500000000000L })
			: (0, new ResponseUserInfo { user = new BeanUserInfo { uid = "u-9" } });
		var got = new List<string>();
		RpcProxy.inst.initServer("session-1", Url);

		// Both commands are executed in the same frame, before the loop runs, so they are queued
		// together.
		new RpcCommandGetServerTime(p => got.Add("time " + p.getBean<ResponseGetServerTime>().time), null).execute();
		new RpcCommandGetUserInfo("u-9", p => got.Add("user " + p.getBean<ResponseUserInfo>().user.uid)).execute();
		Assert.True(EngineLoop.RunUntil(() => got.Count == 2, 5f));

		var batch = Assert.Single(_batches);
		Assert.Equal("session-1", batch.token);
		Assert.Equal(new[] { (int)RpcType.GetServerTime, (int)RpcType.GetUserInfo }, batch.requestList.ConvertAll(r => r.rpcType).ToArray());
		Assert.Equal("u-9", Read<MessageStringId>(batch.requestList[1].data).id);
		Assert.Equal(new[] { "time 1500000000000", "user u-9" }, got.ToArray());
	}

	[Fact]
	public void CanFailCommandGoesAloneAndNotFailOnesGoTogether()
	{
		RpcProxy.inst.initServer("s", Url);
		int answered = 0;
		Action<RpcSuccessParam> ok = p => answered++;
		// The commands here are grouped as follows. Combine and GetServerTime share the first
		// batch. TransferProfile, the only command given a fail handler, goes alone. EvolveMonster
		// and GetUserInfo follow in a third batch.
		new RpcCommandCombine(301, 5).execute();
		new RpcCommandGetServerTime(ok, null).execute();
		new RpcCommandTransferProfile("token", ok, code => { }).execute();
		new RpcCommandEvolveMonster(11, 12).execute();
		new RpcCommandGetUserInfo("u", ok).execute();
		// Three of the five commands were given ok, so the count reaches 3 only after all three
		// batches have been answered.
		Assert.True(EngineLoop.RunUntil(() => answered == 3, 5f));

		Assert.Equal(3, _batches.Count);
		Assert.Equal(new[] { (int)RpcType.CombineItem, (int)RpcType.GetServerTime }, _batches[0].requestList.ConvertAll(r => r.rpcType).ToArray());
		Assert.Equal((int)RpcType.TransferProfile, Assert.Single(_batches[1].requestList).rpcType);
		Assert.Equal(new[] { (int)RpcType.EvolveMonster, (int)RpcType.GetUserInfo }, _batches[2].requestList.ConvertAll(r => r.rpcType).ToArray());
	}

	[Fact]
	public void NonZeroErrorCodeOfACanFailCommandReachesOnFail()
	{
		_answer = r => (5, null);
		RpcProxy.inst.initServer("s", Url);
		int failed = 0; bool succeeded = false;
		new RpcCommandTransferProfile("bad-token", p => succeeded = true, code => failed = code).execute();
		Assert.True(EngineLoop.RunUntil(() => failed != 0, 5f));
		Assert.Equal(5, failed);
		Assert.False(succeeded);
	}

	[Fact]
	public void NonZeroErrorCodeOfANotFailCommandIsThrownAndStopsTheQueue()
	{
		_answer = r => (9, null);
		var errors = new List<string>();
		Application.LogCallback log = (text, stack, type) => { if (type == LogType.Exception) errors.Add(text); };
		Application.logMessageReceived += log;
		try
		{
			RpcProxy.inst.initServer("s", Url);
			bool succeeded = false;
			new RpcCommandGetUserInfo("x", p => succeeded = true).execute();
			Assert.True(EngineLoop.RunUntil(() => errors.Count > 0, 2f));
			// The error code 9 appears in the logged exception text.
			Assert.Equal("Exception: RpcResponseError9", Assert.Single(errors));
			Assert.False(succeeded);
			new RpcCommandEvolveMonster(1, 2).execute();
			EngineLoop.Run(0.5f);
			// Only the first batch was ever posted, so the queue sent nothing after the error.
			Assert.Single(_batches);
		}
		finally { Application.logMessageReceived -= log; }
	}

	[Fact]
	public void DelayCallRunsAfterTheSimulatedDelayUnlessCleared()
	{
		int ran = 0;
		// The time is simulated. After 0.5 s the call has not run, and after 0.5 + 0.6 = 1.1 s it
		// has passed its 1 s delay.
		RpcProxyDelegator.getInst().delayCall(1f, () => ran++);
		EngineLoop.Run(0.5f);
		Assert.Equal(0, ran);
		EngineLoop.Run(0.6f);
		Assert.Equal(1, ran);

		RpcProxyDelegator.getInst().delayCall(0.2f, () => ran++);
		RpcProxyDelegator.getInst().clearAllDelayCall();
		EngineLoop.Run(0.5f);
		Assert.Equal(1, ran);
	}
}
