using System;

/// <summary>
/// The player's own choices on this device; the camera values are the home camera's last offset
/// and zoom.
/// </summary>
public class UserSettings : CacheData<UserSettings> {
    public LangConfig.LangType language = LangConfig.LangType.l_en;
    public bool musicOn = true;
    public bool soundOn = true;
    public bool qualityOn = true;
    public bool alreadyRated;
    public bool neverRate;
    public DateTime lastRateReminder;
    public float userCameraY;
    public float userCameraZ;
    public float userCameraZoom = 0.8f;
}
