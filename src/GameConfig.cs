/*
 * Gathers the client's shared constants in one class: scene names, bundle names, animator and tag
 * strings, client-side skill ids, store and social links, and analytics settings. It also offers a
 * lookup of the bundles a scene needs. Almost every member is a const, so callers read values
 * straight from the class with no setup. The static constructor only prepares the scene-to-bundle
 * map that getSceneBundles reads.
 */
using System.Collections.Generic;

public class GameConfig {
    //Scene
    public const string SCENE_gameDeck = "gameDeck";
    /// <summary>
    /// These values are const, so they are copied into each caller at compile time. Changing one
    /// means rebuilding every assembly that uses it.
    /// </summary>
    public const string SCENE_gameRunning = "gameRunning";
    public const string SCENE_gameSwitch = "gameSwitch";
    /// <summary>
    /// Callers get the string value, not the constant name, so this one yields "worldMap" and
    /// SCENE_gameMonsters yields "monsters".
    /// </summary>
    public const string SCENE_gameWorldMap = "worldMap";
    public const string SCENE_gameMainMenu = "gameMainMenu"; //figure v2, so-called "home screen"
    public const string SCENE_gameMonsters = "monsters";
    public const string SCENE_effectTest = "effectTest";
    public const string SCENE_instanceMap = "instanceMap";
    public const string SCENE_tutorialStory = "tutorialStory";
    public const string SCENE_tutorialStoryNew = "tutorialStoryNew";

    //Asset Bundle Name
    public const string BUNDLE_UI = "ui";
    public const string BUNDLE_DATA = "data";
    public const string BUNDLE_CONFIG = "config";

    /// <summary>
    /// Stored as an int; the value stays below int.MaxValue (2147483647), so raising it past that
    /// needs a wider type.
    /// </summary>
    public const int CACHE_SIZE = 2097152000;
    //Animation
    public const string ANIM_LAYER_heightLayer = "Height Layer";
    /// <summary>
    /// These are used as text keys, so any change must match the looked-up name exactly, including
    /// case.
    /// </summary>
    public const string ANIM_PARA_isMove = "isMove";
    public const string ANIM_PARA_isAttacking = "isAttacking";
    public const string ANIM_PARA_hurt = "hurt";
    public const string ANIM_PARA_attack = "attack";
    public const string ANIM_PARA_attack2 = "attack2";
    public const string ANIM_PARA_attack3 = "attack3";
    public const string ANIM_PARA_relax = "relax";
    public const string ANIM_PARA_die = "die";
    public const string ANIM_STATE_move = "MOVE";

    //Tags

    public const string TAG_ROLE = "role";
    public const string TAG_ENEMY = "enemy";
    public const string TAG_res = "res";
    public const string TAG_CameraWraper = "CameraWraper";
    public const string TAG_SPIRIT = "spirit";

    //Image Path
    public const string SHADOW_PREFAB = "shadow";

    //only client use
    public const int __AVALON_SPECIAL = 4462;
    /// <summary>
    /// Integer skill ids, each value in this block distinct. Some run in sequence, such as 5110 to
    /// 5112 for the three ROLY_AUTO entries and 5200 to 5204 for the boss group.
    /// </summary>
    public const int __FIERY_SPECIAL = 4052;
    public const int __SPQUABBER_SKILL = 4411;
    public const int __MEEKO_SPECIAL = 4062;
    public const int __ROLY_PASSIVE = 4013;
    public const int __ROLY_AUTO1 = 5110;
    public const int __ROLY_AUTO2 = 5111;
    public const int __ROLY_AUTO3 = 5112;
    public const int __GAIA_SPECIAL = 4152;
    public const int __GAIA_SPECIAL_HEAL_FLOWER = 4154;
    public const int __GAIA_SPECIAL_DMG_FLOWER = 4155;
    public const int __BARBTOOTH_SPECIAL = 4112;
    public const int __SPITECLAW_SPECIAL = 4162;
    public const int __FALGEE_SPECIAL = 4422;
    public const int __SPITECLAW_AUTO = 4164;
    public const int __TUROC_SPECIAL = 4122;
    public const int __CRABCA_SPECIAL = 4432;
    public const int __CRABCA_AUTO = 4434;
    public const int __GALVINE_SPECIAL = 4492;
    public const int __SKITAR_SPECIAL = 4503;
    public const int __SKITAR_PASSIVE = 4502;
    public const int __SPIRITE_WATER = 5101;
    public const int __SPIRITE_LIGHTNING = 5102;
    public const int __SPIRITE_GRASS = 5107;

    public const int __BOSS_ATK_INC = 5200;
    public const int __BOSS_Shield = 5201;
    public const int __BOSS_FireAll = 5202;
    public const int __BOSS_THRON = 5203;
    public const int __BOSS_HEAL = 5204;

    public const int __MOVE_TO_RANDOM_ENEMY = 5113;
    public const int __POS_RECORD = 5114;
    public const int __POS_BACK = 5115;
    public const int __TEMP_RANGE_SKILL = 5121;
    public const int __ANMU_SPECIAL = 4592;
    public const int __XUANZANG_PASSIVE = 4603;
    public const int __SIWEN_PASSIVE = 4623;
    public const int __DELUYI_SKILL = 4641;
    public const int __YINGMO_PASSIVE = 4533;
    public const int __TUFU_SPECIAL = 4682;
    public const int __TUFU_PASSIVE = 4683;
    public const int __BINGNV_PASSIVE = 4573;
    public const int __DELUYI_PASSIVE = 4643;


    //unity
    public const float FIXED_UPDATE_TIME = 0.02f;





    // game config of setting-page
    public const string FACEBOOK_SCOPE = "email,public_profile,user_friends";
    public const string APPSFLYER_DEV_KEY = "YOUR_APPSFLYER_DEV_KEY";



    //game url
    public const string APP_GOOGLE_PLAY_ID = "com.example.monster";
    public const string APP_APPLE_ID = "YOUR_APPLE_APP_ID";
    public const string APP_GOOGLE_PLAY_URL = "market://details?id=com.example.monster";
    public const string APP_APPLE_URL = "itms-apps://itunes.apple.com/app/idYOUR_APPLE_APP_ID";
    public const string FACEBOOK_APP_LINK_URL = "https://fb.me/YOUR_FACEBOOK_APP_LINK_ID";
    public const string FACEBOOK_INVITE_IMAGE_URL = "https://cdn.game.example/images/fb-invite.jpg";
    public const string LINK_PRIVACY_POLICY = "http://www.studio.example/privacy.html";
    public const string LINK_TERMS_OF_USE = "http://www.studio.example/terms.html";
    public const string ANNOUNCEMENTS_OFFLINE_URL = "https://s3-us-west-2.amazonaws.com/game-announcements/ht2/dev/LATEST_NEWS.json";

    public const string CYMEVEL_GAME_ID = "YOUR_GAME_ID";
    public const string CYMEVEL_CHANNEL_ID = "YOUR_CHANNEL_ID";
    /// <summary>
    /// Kept as the string "3", unlike the int ids elsewhere in this class.
    /// </summary>
    public const string CYMEVEL_PLATFORM_ID = "3";
    public const string CYMEVEL_SERVER_ID = "YOUR_SERVER_ID";
    public const string CYMEVEL_LOG_KEY = "YOUR_LOG_KEY";
    /// <summary>
    /// As a const, branches on this value in callers are fixed at compile time.
    /// </summary>
    public const bool CYMEVEL_IN_CHINA = false;
    



    //---------------------------------------------------------
    //private config
    private static Dictionary<string, string[]> _bundleNeed;

    //Resources
    static GameConfig() {
        // Runs once, before any static member is first used. No entries are added here, so every
        // lookup in getSceneBundles misses.
        _bundleNeed = new Dictionary<string, string[]>();
    }

    /// <summary>
    /// TryGetValue leaves node null when the scene has no entry, and that null is returned
    /// unchanged, so callers must check for null before iterating. A null scene name makes
    /// TryGetValue throw ArgumentNullException.
    /// </summary>
    public static string[] getSceneBundles(string scene) {
        string[] node;
        _bundleNeed.TryGetValue(scene, out node);
        //no need bundle
        return node;
    }
}
