// Stand-in for the Unity engine (UI): pooled lists for temporary use.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public static class ListPool<T>
    {
        private static readonly Stack<List<T>> s_Pool = new Stack<List<T>>();

        public static List<T> Get() { return s_Pool.Count > 0 ? s_Pool.Pop() : new List<T>(); }

        public static void Release(List<T> toRelease)
        {
            toRelease.Clear();
            s_Pool.Push(toRelease);
        }
    }

    public static class ComponentListPool
    {
        public static List<Component> Get() { return ListPool<Component>.Get(); }
        public static void Release(List<Component> toRelease) { ListPool<Component>.Release(toRelease); }
    }
}
