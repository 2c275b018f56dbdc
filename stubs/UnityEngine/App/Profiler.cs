// Stand-in for the Unity engine: Profiler (Unity 5 era, in UnityEngine), answering with this process's memory.
using System;

namespace UnityEngine
{
    public sealed class Profiler
    {
        public static bool enabled { get; set; }
        public static uint usedHeapSize { get { return (uint)Math.Min(uint.MaxValue, GC.GetTotalMemory(false)); } }
        public static uint GetTotalAllocatedMemory() { return usedHeapSize; }
        public static uint GetTotalReservedMemory() { return (uint)Math.Min(uint.MaxValue, GC.GetGCMemoryInfo().HeapSizeBytes); }
        public static int GetRuntimeMemorySize(Object o) { return 0; }
    }
}
