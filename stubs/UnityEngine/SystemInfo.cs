// Stands in for Unity's UnityEngine.SystemInfo: a fixed Android device.
namespace UnityEngine
{
    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier => "standin-device-0001";
        public static string deviceModel => "StandIn Phone";
        public static string deviceName => "standin";
        public static string operatingSystem => "Android OS 7.0 / API-24";
        public static int systemMemorySize => 4096;
        public static int graphicsMemorySize => 1024;
        public static int processorCount => System.Environment.ProcessorCount;
    }
}
