using System;
using UnityEngine;
using SignIn;

/// <summary>
/// Signs in to a network and answers (success, network, uid, token). The local network is this
/// device itself; the others are their platforms' services.
/// </summary>
public static class Network {
    public static void LogInPlatform(NetworkId networkId, Action<bool, NetworkId, string, string> callback) {
        LogInForId(networkId, callback);
    }

    /// <summary>
    /// Signs in with the platform's own network: Game Center on iOS, Google Play Games elsewhere.
    /// </summary>
    public static void LoginForPlatform(Action<bool, NetworkId, string, string> callback) {
        LogInForId(Platform.IOS ? NetworkId.gameCenter : NetworkId.googlePlus, callback);
    }

    public static void LogInForId(NetworkId networkId, Action<bool, NetworkId, string, string> callback) {
        Action<bool, string, string> answer = (success, uid, token) => callback(success, networkId, uid, token);
        switch (networkId) {
        case NetworkId.local:
            // The device id is both the uid and the token of a local account.
            answer(true, SystemInfo.deviceUniqueIdentifier, SystemInfo.deviceUniqueIdentifier);
            break;
        case NetworkId.googlePlus:
            GooglePlayGamesSignIn.Authenticate(answer);
            break;
        case NetworkId.gameCenter:
            GameCenterSignIn.Authenticate(answer);
            break;
        case NetworkId.facebook:
            FacebookSignIn.LogIn(answer);
            break;
        default:
            answer(false, null, null);
            break;
        }
    }
}
