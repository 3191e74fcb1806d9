using System;
using SignIn;

/// <summary>
/// The game's Facebook access: login state, the player's profile with friends, app invites.
/// </summary>
public static class FacebookMobileNetwork {
    public static void Initialize() {
        FacebookSignIn.Init();
    }

    public static bool IsLoggedIn {
        get { return FacebookSignIn.IsLoggedIn; }
    }

    public static void Login(Action<bool> callback) {
        FacebookSignIn.LogIn((success, uid, token) => callback(success));
    }

    /// <summary>
    /// Answers null when no profile can be had.
    /// </summary>
    public static void GetProfileAndFriends(Action<FacebookUserProfile> callback) {
        FacebookSignIn.GetProfileAndFriends(json => callback(json == null ? null :
            Newtonsoft.Json.JsonConvert.DeserializeObject<FacebookUserProfile>(json)));
    }

    public static void AppInvite() {
        FacebookSignIn.AppInvite();
    }
}
