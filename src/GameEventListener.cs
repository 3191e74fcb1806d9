/*
 * Relays game events, an id plus optional text, to the audio manager, the tutorial and any
 * registered callbacks. It runs from one persistent object, which also schedules or cancels local
 * notifications on pause and resume.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameEventListener : MonoBehaviour {
	private static GameEventListener _instance;

	private List<System.Action<int,string>> _eventListeners = new List<System.Action<int, string>>();

	static GameEventListener() {
		// Runs on first use of the class and creates an object kept across scene loads, so one
		// instance serves every scene.
		GameObject listener = new GameObject("GameEventListenerDerelegator");
		Object.DontDestroyOnLoad(listener);
		_instance = listener.AddComponent<GameEventListener>();
	}

	public static GameEventListener inst {
		get { return _instance; }
	}

	public void dispatchEvent(int eventId, string param = null) {
        AudioManager.inst.onAudioEvent(eventId, param);
        ModelTutorial.onGameEvent(eventId, param);
        // Walks from the end so a listener removing itself mid-dispatch does not shift those still
        // to run. Callbacks added during dispatch wait for the next event.
        for (int i = _eventListeners.Count-1; i >= 0; --i) {
			_eventListeners[i](eventId, param);
		}
	}

	/// <summary>
	/// In the background the reminders (energy, farm, free egg) are set; back in the game they are
	/// cancelled.
	/// </summary>
	void OnApplicationPause(bool paused) {
		if (paused) {
			LocalNotificationController.Instance.ScheduleAllNotifications();
		} else {
			LocalNotificationController.Instance.CancelAllNotifications();
		}
	}

	public void addListener(System.Action<int, string> listener) {
		_eventListeners.Add(listener);
	}

	public void removeListener(System.Action<int, string> listener) {
		_eventListeners.Remove(listener);
	}
}
