// Stand-in for the Unity engine: AsyncOperation and the requests built on it. A coroutine that yields one waits
// until it is done.
using System;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction, IStandInAwaitable
    {
        internal volatile bool m_done;
        internal Task m_task;

        public bool isDone { get { return m_done || (m_task != null && m_task.IsCompleted && Finish()); } }
        public float progress { get { return isDone ? 1f : 0f; } }
        public int priority { get; set; }
        bool IStandInAwaitable.standin_done { get { return isDone; } }

        // runs the work on the loop thread when the task ends (result fields are set by the subclass)
        internal virtual bool Finish() { m_done = true; return true; }

        internal void SetDone() { m_done = true; }
    }

    public class AssetBundleRequest : AsyncOperation
    {
        internal Object m_asset;
        internal Object[] m_all = new Object[0];
        public Object asset { get { return m_asset; } }
    }

    public class AssetBundleCreateRequest : AsyncOperation
    {
        internal Func<AssetBundle> m_make;
        AssetBundle m_bundle;
        public AssetBundle assetBundle { get { _ = isDone; return m_bundle; } }
        internal override bool Finish()
        {
            if (!m_done && m_make != null) { m_bundle = m_make(); m_make = null; }
            m_done = true;
            return true;
        }
    }
}
