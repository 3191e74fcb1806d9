// Stands in for Apple Game Center sign-in (the iOS platform's player account): never signed in here.
using System;

namespace SignIn {
    public static class GameCenterSignIn {
        /// <summary>Answers (signed in, player id, token): always not signed in.</summary>
        public static void Authenticate(Action<bool, string, string> callback) {
            callback(false, null, null);
        }
    }
}
