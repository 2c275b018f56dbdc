using System.Collections.Generic;
using UnityEngine;

namespace obj
{
    /// <summary>
    /// 物件身上的挂件特效，按名字管理
    /// </summary>
    public class ObjAttachment
    {
        private Transform _owner;
        private readonly Dictionary<string, Attachment> _attachments = new Dictionary<string, Attachment>();
        private bool _visible = true;

        public void Init(GameObject owner)
        {
            _owner = owner != null ? owner.transform : null;
        }

        public bool Visible
        {
            get { return _visible; }
            set
            {
                _visible = value;
                foreach (Attachment at in _attachments.Values)
                {
                    if (at.effect != null && at.effect.GO != null)
                        at.effect.GO.SetActive(value);
                }
            }
        }

        public void Add(string name, string res, Vector3 pos, float scale, long expire, bool is_static = false)
        {
            Remove(name);
            if (string.IsNullOrEmpty(res))
                return;
            Attachment at = new Attachment();
            at.name = name;
            at.res = res;
            at.pos = pos;
            at.expire = expire;
            at.is_static = is_static;
            at.effect = BaseApp.simpleEffect.AddEffect(res, pos, 0f, 0f, null, is_static ? null : _owner, Vector3.one * scale);
            at.Scale = scale;
            _attachments[name] = at;
        }

        public Attachment GetAttachment(string name)
        {
            Attachment at;
            _attachments.TryGetValue(name, out at);
            return at;
        }

        public void Remove(string name)
        {
            Attachment at;
            if (!_attachments.TryGetValue(name, out at))
                return;
            _attachments.Remove(name);
            at.Stop();
        }

        /// <summary>
        /// 去掉到期的挂件；不跟随旋转的挂件跟着物件的位置走
        /// </summary>
        public void Update()
        {
            if (_attachments.Count == 0)
                return;
            long now = TimeUtils.GetGameTimeMs();
            List<string> expired = null;
            foreach (Attachment at in _attachments.Values)
            {
                if (at.expire > 0 && now >= at.expire)
                {
                    if (expired == null)
                        expired = new List<string>();
                    expired.Add(at.name);
                }
                else if (at.is_static && _owner != null && at.effect != null && at.effect.GO != null)
                {
                    at.effect.GO.transform.position = _owner.position + at.pos;
                }
            }
            if (expired != null)
            {
                for (int i = 0; i < expired.Count; i++)
                    Remove(expired[i]);
            }
        }

        public void Stop()
        {
            foreach (Attachment at in _attachments.Values)
                at.Stop();
            _attachments.Clear();
        }

        public void Destroy()
        {
            Stop();
            _owner = null;
        }
    }
}
