// Stand-in for the Unity engine: Animator (Mecanim). Holds its parameters; animates nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Animator : Behaviour
    {
        readonly Dictionary<string, bool> m_bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) { m_bools[name] = value; }
    }
}
