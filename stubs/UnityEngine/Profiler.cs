// Stands in for Unity 5's UnityEngine.Profiler (old static API); memory figures come from the .NET runtime.
namespace UnityEngine
{
    public static class Profiler
    {
        public static bool enabled { get; set; }
        public static uint GetMonoUsedSize() => (uint)System.GC.GetTotalMemory(false);
        public static uint GetMonoHeapSize() => (uint)System.GC.GetGCMemoryInfo().HeapSizeBytes;
        public static uint GetTotalAllocatedMemory() => (uint)System.GC.GetTotalAllocatedBytes();
        public static uint GetTotalUnusedReservedMemory() => 0;
    }
}
