using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs delayed actions on the frame loop. A view owns a Proxy, so destroying the proxy when the
/// view closes cancels everything the view scheduled.
/// </summary>
public class Scheduler : MonoBehaviour
{
	private class Task
	{
		public Proxy owner;
		public float time;
		public Action action;
	}

	private static Scheduler _inst;
	private readonly List<Task> _tasks = new List<Task>();

	private static Scheduler inst
	{
		get
		{
			if (_inst == null)
			{
				GameObject go = new GameObject("Scheduler");
				DontDestroyOnLoad(go);
				_inst = go.AddComponent<Scheduler>();
			}
			return _inst;
		}
	}

	private void Update()
	{
		for (int i = 0; i < _tasks.Count; i++)
		{
			Task task = _tasks[i];
			if (task.time <= Time.time)
			{
				_tasks.RemoveAt(i--);
				task.action();
			}
		}
	}

	public class Proxy
	{
		private bool _destroyed;

		/// <summary>
		/// Runs the action after the delay in seconds, unless the proxy is destroyed first.
		/// </summary>
		public void Schedule(float delay, Action action)
		{
			if (!_destroyed)
			{
				inst._tasks.Add(new Task { owner = this, time = Time.time + delay, action = action });
			}
		}

		public void Destroy()
		{
			_destroyed = true;
			if (_inst != null)
			{
				_inst._tasks.RemoveAll(t => t.owner == this);
			}
		}
	}
}
