using System.Collections.Generic;

/// <summary>
/// Response data:
/// 
/// ERROR_CODE:  0 for success, otherwise is a general error. More specific type
///              is put in ERROR_MESSAGE.
/// UID:         Local user id for differentiating users in a network. 
/// TOKEN:       A token that can (and have to) be used later for local logins.
/// 
/// Conditional response (will be presented in after-validation stage only):
/// IS_NEW:      Will be 0 or 1. 
///              If 1, application should do stuff like asking for a user name or
///              group. Otherwise the user should be already there.
///
/// More response may be available from different game server.
/// </summary>
public class AccountData
{
    public const string ERROR_CODE = "gs_error_code";
    public const string LOCAL_TOKEN = "gs_local_token";
    public const string UID = "gs_uid";
    public const string RPC_URL = "gs_rpc_url";    
    public const string NETWORK_ID = "gs_network_id";
    public const string FIRST_PLAY = "gs_firstplay";
    public const string RPC_SESSION_ID = "gs_rpc_session_id";
    public const string IS_NEW = "gs_is_new";
    public const string CLIENT_IP = "gs_client_ip";
    public const string CLIENT_COUNTRY = "gs_client_country";
    public const string ANNOUNCEMENTS_MD5 = "gs_announcements_md5";
    public const string ANNOUNCEMENTS_URL = "gs_announcements_url";

    /// <summary>
    /// A missing error field is read as this code, so an empty response counts as success.
    /// </summary>
    public static string ERROR_CODE_NONE = "0";
    public static string ERROR_CODE_MAINTAINANCE = "1";
    public static string ERROR_CODE_USER_BANNED = "2";
    public static string ERROR_CODE_USER_NOT_FOUND = "3";

    public static string ERROR_CODE_INVALID_NETWORK = "5001";
    public static string ERROR_CODE_INVALID_TOKEN = "5100";
    public static string ERROR_CODE_EXPIRED_TOKEN = "5101";
    public static string ERROR_CODE_NOT_LOGGED_ON_FACEBOOK = "5102";
    public static string ERROR_CODE_ALREADY_LINKED_TO_ANOTHER = "5202";
    public static string ERROR_CODE_GAME_SERVER_INTERNAL_ERROR = "5555";

    /// <summary>
    /// HTTP failures store this prefix plus the status code or "EMPTY", e.g. "HTTP404", which
    /// matches none of the numeric codes.
    /// </summary>
    public static string ERROR_HTTP = "HTTP";

    public NetworkId networkId;
    public string platformUid;
    public string token;

    Dictionary<string, string> _data;

    public AccountData(Dictionary<string, string> data, NetworkId networkId,
        string platformUid, string token)
    {
        this._data = data;
        this.networkId = networkId;
        this.platformUid = platformUid;
        this.token = token;
    }
    public AccountData clone()
    {
        // The new copy shares the same dictionary, so setError on either changes both.
        AccountData newData = new AccountData(_data, networkId, platformUid, token);
        return newData;
    }

    public string getInfoByKey(string key, string defaultValue = "")
    {
        if (_data.ContainsKey(key))
            return _data[key];
        return defaultValue;
    }

    public bool containsKey(string key)
    {
        return _data.ContainsKey(key);
    }

    /// <summary>
    /// False only when built with a null dictionary; getInfoByKey and setError would then throw.
    /// </summary>
    public bool isReady
    {
        get
        {
            return _data != null;
        }
    }

    public string getErrorCode()
    {
        return getInfoByKey(ERROR_CODE, ERROR_CODE_NONE);
    }

    public void setError(string error)
    {
        _data[ERROR_CODE] = error;
    }
}
