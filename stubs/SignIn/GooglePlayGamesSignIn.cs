// Stands in for Google Play Games sign-in (the Android platform's player account): never signed in here.
using System;

namespace SignIn {
    public static class GooglePlayGamesSignIn {
        /// <summary>Answers (signed in, player id, token): always not signed in.</summary>
        public static void Authenticate(Action<bool, string, string> callback) {
            callback(false, null, null);
        }
    }
}
