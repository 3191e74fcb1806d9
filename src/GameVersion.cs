/*
 * Holds the client version, picks the server environment and derives the server URL and analytics
 * id from that pick. serverType starts at live and can be switched by initServerMap from a
 * version-to-server-type map. needForceUpgrade compares the client version with serverMinVersion.
 */
using System.Collections.Generic;

using UnityEngine;

public class GameVersion {
    public const int version = 14;
    public static int CurrentVersion { get { return version; } }
    public static int serverMinVersion = -1;

    //ServerData
    public const int ServerLive = 0;
    public const int ServerQA = 1;
    public const int ServerDev = 2;
    public static int serverType = ServerLive;
    /// <summary>
    /// Indexed by serverType, so the order must stay live, QA, dev to match the constants above.
    /// ANALYTICS_GAME_ID follows the same order.
    /// </summary>
    private static string[] serverURLMap = new string[] {
        "https://live.game.example/g/main/",
        "https://qa.game.example/g/main/",
        "https://dev.game.example/g/main/",
    };

    public const string S3_URL = "http://cdn.game.example/";
    public const string BUNDLE_URL = S3_URL;
    public const string PLATFORM_EDIATOR = "e_";
    public static int updateTime = 3;
    public const int ServerEditor = 1;


    public const int ServerBundleOffline = 1;

    private static string[] ANALYTICS_GAME_ID = new string[] {
        "ht2_prod","ht2_qa","ht2_dev"
    };

    public const int EditorGameMiniVersion = 1;
    public const int BundleOfflineMiniVersion = 1;

    //BundleNames
    public static string BUNDLE_EDIATOR = "ui,monsteranim,mp3,enemy,skillicon,monstericon,misc,data,lang";
    public static string BUNDLE_ANDROID = "ui,monsteranim,mp3,enemy,skillicon,monstericon,misc,data,lang";
    public static string BUNDLE_IOS = "ui,map";

    public static void initServerMap(Dictionary<int, int> map) {
        // Only an entry keyed by this exact client version changes serverType; otherwise the
        // current value stays.
        if (map.ContainsKey(version)) {
            serverType = map[version];
        }
    }

    public static string serverUrl {
        get {
            // serverType must be 0 to 2, or the array index throws.
            return serverURLMap[serverType];
        }
    }

    public static string analyticsGameId {
        get {
            return ANALYTICS_GAME_ID[serverType];
        }
    }

    public static bool needForceUpgrade() {
        // -1 means no minimum is known. With version 14, a minimum of 15 forces an upgrade and 14
        // does not.
        return serverMinVersion >= 0 && serverMinVersion > version;
    }
}
