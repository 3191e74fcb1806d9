// Stands in for Unity's UnityEngine.SystemInfo: a fixed Android device.
namespace UnityEngine
{
    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier => "standin-device-0001";
        public static string deviceModel => "StandIn Phone";
        public static string operatingSystem => "Android OS 7.0 / API-24";
    }
}
