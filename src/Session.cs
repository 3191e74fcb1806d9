using UnityEngine;

/// <summary>
/// What this run of the game knows about its player: the saved credentials and settings (kept in
/// preferences through CacheData) and what the last login answered.
/// </summary>
public static class Session {
    private static Credentials _credentials;
    private static UserSettings _userSettings;

    public static Credentials credentials {
        get {
            if (_credentials == null) {
                // Unreadable saved data gives null; a fresh instance then takes its place.
                _credentials = Credentials.Load() ?? new Credentials();
            }
            return _credentials;
        }
    }

    public static UserSettings userSettings {
        get {
            if (_userSettings == null) {
                _userSettings = UserSettings.Load() ?? new UserSettings();
            }
            return _userSettings;
        }
    }

    public static string clientIP;
    public static string clientCountry;
    public static string announcementsMd5;
    public static string announcementsUrl;
    // True once the main menu has been shown in this run.
    public static bool visitedHome;

    /// <summary>
    /// Starts again from the loading scene with open dialogs dismissed and the user dropped, so it
    /// logs in anew with the saved credentials and lands on the main menu.
    /// </summary>
    public static void ReloadGame() {
        DialogController.DismissAll();
        GameUser.inst.reset();
        visitedHome = false;
        GameData.getInst().sceneName = GameConfig.SCENE_gameMainMenu;
        LoadSwitchScene();
    }

    /// <summary>
    /// Goes through the loading scene again (bundles, texts, tables) keeping the loaded user, back
    /// to the current scene.
    /// </summary>
    public static void ReLoadWithSameData() {
        LoadSwitchScene();
    }

    private static void LoadSwitchScene() {
        // A pause left on (timeScale 0) would stall the next scene, as in Helper.changeScene.
        Time.timeScale = 1.0f;
        Application.LoadLevel(GameConfig.SCENE_gameSwitch);
    }
}
