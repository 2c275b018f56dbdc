using UnityEngine;

namespace obj
{
    /// <summary>
    /// 挂在物件身上的一个特效（影子、保护罩等）
    /// </summary>
    public class Attachment
    {
        public string name;
        public string res;
        public Vector3 pos;         // 相对物件的位置
        public long expire;         // 到期时间（游戏时间毫秒），0 表示一直存在
        public bool is_static;      // 不跟随物件旋转
        public SimpleEffect effect;

        private float _scale = 1f;

        public float Scale
        {
            get { return _scale; }
            set
            {
                _scale = value;
                if (effect != null && effect.GO != null)
                    effect.GO.transform.localScale = Vector3.one * value;
            }
        }

        public void Stop()
        {
            if (effect != null)
                effect.StopNow();
            effect = null;
        }
    }
}
