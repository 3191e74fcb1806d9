// Stands in for the Facebook SDK (login, the player's profile and friends, app invites): never logged in here.
using System;

namespace SignIn {
    public static class FacebookSignIn {
        public static void Init() {
        }

        public static bool IsLoggedIn {
            get { return false; }
        }

        /// <summary>Answers (logged in, user id, access token): always not logged in.</summary>
        public static void LogIn(Action<bool, string, string> callback) {
            callback(false, null, null);
        }

        /// <summary>Answers the profile-with-friends JSON, or null when not logged in: always null.</summary>
        public static void GetProfileAndFriends(Action<string> callback) {
            callback(null);
        }

        public static void AppInvite() {
        }
    }
}
