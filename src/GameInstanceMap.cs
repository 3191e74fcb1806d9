using UnityEngine;

/// <summary>
/// Root script of the `instanceMap` scene: opens UINormalInstanceMap, which itself reopens
/// the arena, dungeon, tower or expedition GameData's enter mode names.
/// </summary>
public class GameInstanceMap : MonoBehaviour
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
        ViewMgr.Open<UINormalInstanceMap>();

        if (GameUser.inst.modelTutorial.isOn)
        {
            ViewMgr.Open<UITutorial>();
        }
    }
}
