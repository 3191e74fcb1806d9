/*
 * Builds a scrolling battle ground from one ground prefab and keeps it under the camera. Start
 * picks the prefab name (the inspector mapID if set, otherwise from the team type, mission map or
 * dungeon id), lines up five copies along z, adds rank medals and fences for map_8, and applies
 * fog and light colors from the prefab's GroundConfig. FixedUpdate then moves any tile more than
 * 45 units behind or ahead of GameCamera.currentZ to the other end of the row, so the five copies
 * form an endless strip. The static inst and the two light colors expose the chosen setup to other
 * code.
 */
using UnityEngine;
using System.Collections.Generic;

public class BackgroundController : MonoBehaviour
{
    /// <summary>
    /// The five ground copies in creation order; FixedUpdate moves them but never adds or removes
    /// any.
    /// </summary>
    List<GameObject> _list = new List<GameObject>();
    /// <summary>
    /// Length of one ground tile along z; tiles sit 18 apart and a wrap jumps 18 times the tile
    /// count.
    /// </summary>
    float diffZ = 18;
    /// <summary>
    /// Counts physics steps so that wrapping normally runs on every fifth one.
    /// </summary>
    int tickCount;
    public static BackgroundController inst;
    /// <summary>
    /// When non-empty, this name is used as it stands and the lookup by team and mission is
    /// skipped.
    /// </summary>
    public string mapID = string.Empty;
    [HideInInspector]
    public Color lightAmbientColor;
    [HideInInspector]
    public Color lightColor;
    void Start()
    {
        // Set in Start, so inst is null for any code that runs before this object starts.
        inst = this;
        string ground_prefab_name = mapID;

        GameBattleStatus status = GameData.getInst().battleStatus;
        if (status != null)
        {
            // The prefab is chosen here only when no mapID was given and a battle status exists; a
            // team type or id with no branch leaves the name empty.
            if (string.IsNullOrEmpty(ground_prefab_name))
            {
                 
                    // 剧情关                  
                    if (status.currentTeam.teamType == 1 && status.missionBean != null)
                    {
                        // Until tutorial step 2 is done, story battles use map_9_blue whatever the
                        // mission map is.
                        if (!GameUser.inst.modelTutorial.isStepDone(2))
                        {
                            ground_prefab_name = "map_9_blue";
                        }
                        else if (status.missionBean.mapID == 1)
                        {
                            ground_prefab_name = "map_1";
                        }
                        else if (status.missionBean.mapID == 2)
                        {
                            ground_prefab_name = "map_4";
                        }
                        else if (status.missionBean.mapID == 3)
                        {
                            ground_prefab_name = "map_5";
                        }
                        else if (status.missionBean.mapID == 4)
                        {
                            ground_prefab_name = "map_2";
                        }
                        else if (status.missionBean.mapID == 5)
                        {
                            ground_prefab_name = "map_7";
                        }
                        else if (status.missionBean.mapID == 6)
                        {
                            ground_prefab_name = "map_3";
                        }
                        else if (status.missionBean.mapID == 7)
                        {
                            ground_prefab_name = "map_6";
                        }
                    }
                    else if (status.currentTeam.teamType == 2)
                    {
                        ground_prefab_name = "map_8";
                    }
                    else if (status.currentTeam.teamType == 5)
                    {
                        ground_prefab_name = "map_10";
                    }
                    else if (status.currentTeam.teamType == 3)
                    {
                        // Dungeon ids map to colored variants of map_9; 104 and 106 share
                        // map_9_green, and 102 and 105 share plain map_9.
                        if (status.dungeonBean.dungeonId == 100)
                        {
                            ground_prefab_name = "map_9_red";
                        }
                        else if (status.dungeonBean.dungeonId == 104)
                        {
                            ground_prefab_name = "map_9_green";
                        }
                        else if (status.dungeonBean.dungeonId == 101)
                        {
                            ground_prefab_name = "map_9_blue";
                        }
                        else if (status.dungeonBean.dungeonId == 103)
                        {
                            ground_prefab_name = "map_9_yellow";
                        }
                        else if (status.dungeonBean.dungeonId == 102)
                        {
                            ground_prefab_name = "map_9";
                        }
                        else if (status.dungeonBean.dungeonId == 106)
                        {
                            ground_prefab_name = "map_9_green";
                        }
                        else if (status.dungeonBean.dungeonId == 105)
                        {
                            ground_prefab_name = "map_9";
                        }
                    }
            }
           
        }

        GroundConfig config = null;
        // Five tiles, i from 0 to 4, at local z -4, 14, 32, 50 and 68.
        for (int i = 0; i <= 4; i++)
        {
            GameObject go = AllPrefabs.inst.instantiateGameObject(ground_prefab_name);
            go.transform.SetParent(this.transform, false);
            go.transform.localPosition = new Vector3(0, 0, -4 + i * diffZ);

            // Only map_8 tiles get medals, and only when leaderboard data with a tier config is
            // loaded; the prefab must contain children named shield1 and shield2.
            if (ground_prefab_name == "map_8" && GameUser.inst.modelLeaderBoard != null && GameUser.inst.modelLeaderBoard.configPvPTierLevel != null)
            {
                GameObject shieldLeft = go.transform.Find("shield1").gameObject;
                GameObject shieldRight = go.transform.Find("shield2").gameObject;

                int rank = GameUser.inst.modelLeaderBoard.userRank;
                int tierLevel = GameUser.inst.modelLeaderBoard.configPvPTierLevel.tierConfig.id;

                string prefabKey = "";
                // Rank 1 always shows medal 9; otherwise the tier id picks the medal one below it,
                // with tiers 0 and 1 both on medal 0, e.g. tier 4 gives prefab_medal_3.
                if (rank == 1)
                    prefabKey = "prefab_medal_9";
                else
                {
                    if (tierLevel <= 1)
                    {
                        prefabKey = "prefab_medal_0";
                    }
                    else
                    {
                        prefabKey = "prefab_medal_" + (tierLevel-1);
                    }
                    
                }

                GameObject medalLeft = AllPrefabs.inst.instantiateGameObject(prefabKey);
                GameObject medalRight = AllPrefabs.inst.instantiateGameObject(prefabKey);
                // The medal prefab's own local rotation is saved before parenting, because
                // SetParent keeps the world pose and would change it; both medals get the left
                // one's value.
                Quaternion rot = medalLeft.transform.localRotation;

                medalLeft.transform.SetParent(shieldLeft.transform);
                medalRight.transform.SetParent(shieldRight.transform);
                medalLeft.transform.localPosition = Vector3.zero;
                medalRight.transform.localPosition = Vector3.zero;
                medalLeft.transform.localRotation = rot;
                medalRight.transform.localRotation = rot;

            }


            // Every tile is the same prefab, so the config of the last copy stands for all of
            // them.
            config = go.GetComponent<GroundConfig>();

            _list.Add(go);
        }

        // The fences are neither parented nor added to _list, so they stay at world z -3 and 33
        // and never wrap.
        if (ground_prefab_name == "map_8")
        {
            // Add Fence
            GameObject fenceGo = AllPrefabs.inst.instantiateGameObject("prefab_fence");
            GameObject fenceGo2 = AllPrefabs.inst.instantiateGameObject("prefab_fence");
            fenceGo.transform.position = new Vector3(0, 0, -3);
            fenceGo2.transform.position = new Vector3(0, 0, 33);
        }

        // Fog needs both the ground's needFog and the user's quality setting; otherwise it is
        // turned off explicitly so an earlier fog setting does not carry over.
        if (config.needFog && Session.userSettings.qualityOn)
        {
            RenderSettings.fog = true;
            RenderSettings.fogColor = config.fogColor;
            RenderSettings.fogStartDistance = config.fogStart;
            RenderSettings.fogEndDistance = config.fogEnd;

        }
        else
        {
            RenderSettings.fog = false;
        }

        lightAmbientColor = config.lightAmbientColor;
        lightColor = config.lightColor;
    }

    void FixedUpdate()
    {
        tickCount ++;

        // Wrapping is checked every fifth physics step, or on every step while a boss is coming.
        if (tickCount % 5 == 0 || GameCore.inst.bossComing)
        {

            for (int i = 0; i < _list.Count; i++)
            {
                GameObject go = _list[i];
                // A tile more than 45 behind the camera jumps forward by the whole strip, 18 × 5 =
                // 90; e.g. with the camera at z 100, a tile at 50 moves to 140.
                if (go.transform.position.z < GameCamera.currentZ - 45)
                {
                    Vector3 pos = go.transform.position;
                    pos.z += diffZ * _list.Count;
                    go.transform.position = pos;
                }
                // The mirror case: a tile more than 45 ahead jumps back by 90, which keeps the
                // strip around the camera when it moves backward.
                if (go.transform.position.z > GameCamera.currentZ + 45)
                {
                    Vector3 pos = go.transform.position;
                    pos.z -= diffZ * _list.Count;
                    go.transform.position = pos;
                }
            }
        }
    }
}
