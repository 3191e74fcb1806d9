using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Drives RpcProxy each frame and runs delayed calls on the engine's clock. Lives on its own
/// object that survives scene loads.
/// </summary>
public class RpcProxyDelegator : MonoBehaviour
{
	private static RpcProxyDelegator _inst;

	private class DelayedCall
	{
		public float	time;
		public Action	action;
	}

	private List<DelayedCall>	_calls		= new List<DelayedCall>();
	/// <summary>
	/// Bumped by clearAllDelayCall, so calls already taken out for this frame stop too.
	/// </summary>
	private int					_clearCount	= 0;

	public static RpcProxyDelegator getInst()
	{
		if (_inst == null)
		{
			GameObject go = new GameObject("RpcProxyDelegator");
			DontDestroyOnLoad(go);
			_inst = go.AddComponent<RpcProxyDelegator>();
		}
		return _inst;
	}

	public void delayCall(float seconds, Action action)
	{
		DelayedCall call	= new DelayedCall();
		call.time			= Time.realtimeSinceStartup + seconds;
		call.action			= action;
		_calls.Add(call);
	}

	public void clearAllDelayCall()
	{
		_calls.Clear();
		_clearCount++;
	}

	void Update()
	{
		RpcProxy.inst.update();

		float now = Time.realtimeSinceStartup;
		List<DelayedCall> due = null;
		for (int i = 0; i < _calls.Count; i++)
		{
			if (_calls[i].time <= now)
			{
				if (due == null)
				{
					due = new List<DelayedCall>();
				}
				due.Add(_calls[i]);
			}
		}
		if (due == null)
		{
			return;
		}
		_calls.RemoveAll(c => due.Contains(c));
		int clearCount = _clearCount;
		// Earliest first; equal times keep the order they were asked in.
		foreach (DelayedCall call in due.OrderBy(c => c.time))
		{
			if (clearCount != _clearCount)
			{
				break;
			}
			if (call.action != null)
			{
				call.action();
			}
		}
	}
}
