using UnityEngine;

/// <summary>
/// This device as analytics report it, reached through Singleton&lt;Device&gt;.
/// </summary>
public class Device {
    public string platform;
    public string id;
    public string model;
    public string os;

    public Device() {
        platform = Platform.IOS ? "ios" : "android";
        id = SystemInfo.deviceUniqueIdentifier;
        model = SystemInfo.deviceModel;
        os = SystemInfo.operatingSystem;
    }
}
