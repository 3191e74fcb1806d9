using UnityEngine;

/// <summary>
/// Root script of the `monsters` scene: the player's own collection, UINormalMonsterList over the
/// UIMonsterBg background.
/// </summary>
public class GameMonsters : MonoBehaviour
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
        // A visit to another player's roster (from the leaderboard) leaves visit mode on; this
        // scene always shows the player's own monsters.
        UINormalMonsterList.isVisitMode = false;

        ViewMgr.Open<UIMonsterBg>();
        ViewMgr.Open<UINormalMonsterList>();

        if (GameUser.inst.modelTutorial.isOn)
        {
            ViewMgr.Open<UITutorial>();
        }
    }
}
