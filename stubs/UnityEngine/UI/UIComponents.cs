// Stand-in for the Unity engine (UI): helper that lists the components of an object that are of a given type.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    internal static class UIComponents
    {
        public static void Get(Component owner, Type type, List<Component> results)
        {
            results.Clear();
            if (owner == null || owner.gameObject == null) return;
            foreach (var c in owner.gameObject.GetComponents<Component>())
                if (c != null && type.IsInstanceOfType(c)) results.Add(c);
        }
    }
}
