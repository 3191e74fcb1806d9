/// <summary>
/// The saved login: the game server's own uid and token once an account is loaded, else the
/// sign-in network's id, uid and token to log in with.
/// </summary>
public class Credentials : CacheData<Credentials> {
    public string caldalioUid;
    public string caldalioToken;
    public NetworkId currentNetworkId = NetworkId.unknown;
    public string currentNetworkUid;
    public string currentNetworkToken;

    public bool HasCaldalioCredentials() {
        return !string.IsNullOrEmpty(caldalioUid) && !string.IsNullOrEmpty(caldalioToken);
    }

    public bool HasNetworkCredentials() {
        return currentNetworkId != NetworkId.unknown && !string.IsNullOrEmpty(currentNetworkUid);
    }

    public void ClearCaldalioCredentials() {
        caldalioUid = null;
        caldalioToken = null;
    }

    void ClearNetworkCredentials() {
        currentNetworkId = NetworkId.unknown;
        currentNetworkUid = null;
        currentNetworkToken = null;
    }

    public void SaveCaldalioAndClearNetworkCredentials(string uid, string token) {
        caldalioUid = uid;
        caldalioToken = token;
        ClearNetworkCredentials();
        Save();
    }

    public void SaveCurrentNetworkCredentials(NetworkId networkId, string uid, string token) {
        currentNetworkId = networkId;
        currentNetworkUid = uid;
        currentNetworkToken = token;
        Save();
    }

    /// <summary>
    /// Forgets every credential, saved too, so the next start signs in afresh.
    /// </summary>
    public void Reset() {
        ClearCaldalioCredentials();
        ClearNetworkCredentials();
        Save();
    }
}
