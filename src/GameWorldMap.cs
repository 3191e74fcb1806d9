using UnityEngine;

/// <summary>
/// Root script of the `worldMap` scene: opens UINormalWorldMap, which itself reopens
/// the mission GameData's PVE enter mode names (back from a battle result).
/// </summary>
public class GameWorldMap : MonoBehaviour
{
    private void Awake()
    {
        // -1 equals SleepTimeout.NeverSleep, keeping the screen awake.
        Screen.sleepTimeout = -1;

        // Disabling here skips Start, so no views open before prefabs are ready.
        if (!AllPrefabs.isReady())
        {
            enabled = false;
        }
    }

    private void Start()
    {
        ViewMgr.Open<UINormalWorldMap>();

        if (GameUser.inst.modelTutorial.isOn)
        {
            ViewMgr.Open<UITutorial>();
        }
    }
}
