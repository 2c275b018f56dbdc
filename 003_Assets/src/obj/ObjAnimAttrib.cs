using UnityEngine;

namespace obj
{
    /// <summary>
    /// 动作的层次和循环方式
    /// </summary>
    public class ObjAnimAttrib
    {
        public int layer;
        public WrapMode wrapMode;
    }
}
