using System.Collections.Generic;
using UnityEngine;

namespace obj
{
    /// <summary>
    /// 挂在物件身上的一个特效（影子、保护罩等）；静态物件的附件从缓存的预制体实例化，挂到父节点下
    /// </summary>
    public class Attachment
    {
        // 资源名 -> 已加载的预制体 (场景资源包加载 PrefabType.Attachment 时放入)
        static Dictionary<string, GameObject> _cache = new Dictionary<string, GameObject>();

        public string id;
        public string name;
        public string res;
        public string res_name;
        public Vector3 pos;         // 相对物件的位置
        public long expire;         // 到期时间（游戏时间毫秒），0 表示一直存在
        public bool is_static;      // 不跟随物件旋转
        public SimpleEffect effect;

        private GameObject _go;
        private float _scale = 1f;

        public static void AddToCache(string res_name, GameObject go)
        {
            _cache[res_name] = go;
        }

        public Attachment()
        {
        }

        public Attachment(GameObject parent, string id, string res_name, Vector3 pos)
        {
            this.id = id;
            this.res_name = res_name;
            this.pos = pos;

            GameObject prefab;
            _go = _cache.TryGetValue(res_name, out prefab) && prefab != null ? Object.Instantiate(prefab) : new GameObject(id);
            _go.name = id;
            _go.transform.SetParent(parent.transform, false);
            _go.transform.localPosition = pos;
        }

        public bool Visible
        {
            get { return _go != null && _go.activeSelf; }
            set { if (_go != null) _go.SetActive(value); }
        }

        public float Scale
        {
            get { return _scale; }
            set
            {
                _scale = value;
                if (effect != null && effect.GO != null)
                    effect.GO.transform.localScale = Vector3.one * value;
                if (_go != null)
                    _go.transform.localScale = Vector3.one * value;
            }
        }

        public void Stop()
        {
            if (effect != null)
                effect.StopNow();
            effect = null;
        }

        public void Destroy()
        {
            if (_go != null) Object.Destroy(_go);
            _go = null;
        }
    }
}
