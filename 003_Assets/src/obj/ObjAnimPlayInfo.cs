using UnityEngine;

namespace obj
{
    /// <summary>
    /// 播放一个动作的参数 (随 ObjNotice.OnPlayCustom 发给外观)
    /// </summary>
    public class ObjAnimPlayInfo
    {
        public ObjAnimType type;
        public string fname;
        public ObjAnimPlayMode play_mode;
        public WrapMode custom_anim_wrap_mode;
    }
}
