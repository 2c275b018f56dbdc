using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using resource;

namespace obj
{
    /// <summary>
    /// 物件的外观：在 Root 下加载外观数据（ObjAppearData.res_id）对应的模型，播放动作，找骨骼
    /// </summary>
    public class ObjAppear
    {
        private static readonly Dictionary<string, GameObject> s_cache = new Dictionary<string, GameObject>();

        public ObjModelQuality model_quality;
        public int appear_type;
        public bool AppearChanged;

        protected GameObject _root;
        protected GameObject _body;
        protected Animation _anim;
        protected ObjAppearData _appear_data;
        protected ObjData _obj_data;
        protected ObjBehaviour _master;
        private bool _visible = true;
        private bool _body_loaded;
        private float _fixed_model_times = 1f;
        private float _dynamic_model_times = 1f;
        private string _custom_anim;
        private int _body_res_id;
        private readonly Task _load_task = new Task(false);

        public GameObject Root { get { return _root; } }

        public float Height { get; protected set; }

        /// <summary>
        /// 在 parent 下建立外观的根节点
        /// </summary>
        public virtual void Init(GameObject parent, bool visible = true)
        {
            _root = new GameObject("appear");
            if (parent != null)
            {
                _root.transform.SetParent(parent.transform, false);
                _root.layer = parent.layer;
            }
            Visible = visible;
        }

        public void SetMaster(ObjBehaviour master)
        {
            _master = master;
        }

        public virtual void SetData(ObjAppearData appear_data, ObjData obj_data = null)
        {
            _appear_data = appear_data;
            _obj_data = obj_data;
            AppearChanged = true;
            if (appear_data != null)
                model_quality = appear_data.model_quality;
            LoadBody(GetBodyResId());
        }

        // 身体模型的资源 id: 外观数据的 res_id (角色的身体是它的衣服, 见 RoleAppear)
        protected virtual int GetBodyResId()
        {
            return _appear_data != null ? _appear_data.res_id : 0;
        }

        public ObjAppearData GetAppearData()
        {
            return _appear_data;
        }

        // 部件的原始资源 id (外观数据里的, 临时外观之前); 身体即 res_id
        public int GetPartOriResID(ObjAppearPart.Key part)
        {
            return _appear_data != null ? _appear_data.res_id : 0;
        }

        public bool Visible
        {
            get { return _visible; }
            set
            {
                _visible = value;
                if (_root != null)
                    _root.SetActive(value);
            }
        }

        public void SetActive(bool active)
        {
            Visible = active;
        }

        // 模型缩放：表里的固定倍数 × buffer 带来的倍数
        public float FixedModelTimes
        {
            get { return _fixed_model_times; }
            set { _fixed_model_times = value; UpdateScale(); }
        }

        public float DynamicModelTimes
        {
            get { return _dynamic_model_times; }
            set { _dynamic_model_times = value > 0f ? value : 1f; UpdateScale(); } // 0: 没有 buffer 的倍数 (同 ObjBehaviour 的 buff_model_times)
        }

        private void UpdateScale()
        {
            if (_root != null)
                _root.transform.localScale = Vector3.one * (_fixed_model_times * _dynamic_model_times);
        }

        public bool IsBodyLoaded()
        {
            return _body_loaded;
        }

        /// <summary>
        /// 动作是否可以播放（模型加载结束）
        /// </summary>
        public bool IsAnimLoaded(string anim_name)
        {
            return _body_loaded;
        }

        protected void LoadBody(int res_id)
        {
            _body_res_id = res_id;
            _load_task.Stop();
            _body_loaded = false;
            if (res_id <= 0)
            {
                SetBody(null);
                _body_loaded = true;
                return;
            }
            _load_task.Start(_LoadBody(res_id.ToString()));
        }

        // 换上身体模型; 旧的模型留到新的加载完成 (换外观时动作状态从旧模型存下, 再恢复)
        private void SetBody(GameObject go)
        {
            if (_body != null && _body != go)
                Object.Destroy(_body);
            _body = go;
            _anim = null;
            if (go == null)
                return;
            _body.transform.SetParent(_root.transform, false);
            _anim = _body.GetComponentInChildren<Animation>();
            OnBodySet(_body);
        }

        // 身体模型换上后 (子类设它的层等)
        protected virtual void OnBodySet(GameObject body)
        {
        }

        private IEnumerator _LoadBody(string res_id)
        {
            string res_name = PrefabBundle.GetResName(res_id);
            GameObject go;
            if (s_cache.TryGetValue(res_name, out go) && go != null)
            {
                s_cache.Remove(res_name);
                go.SetActive(true);
            }
            else
            {
                BaseBundle bundle = ObjUtils.GetAnimBundle(int.Parse(res_id), false);
                while (!bundle.IsDone)
                    yield return null;
                go = bundle.Build() as GameObject;
            }
            _body_loaded = true;
            if (_root == null)
                yield break;
            SetBody(go);
            if (go == null)
                yield break;
            Height = 2f;
            UpdateScale();
            if (_custom_anim != null)
                PlayAnim(_custom_anim, ObjAnimPlayMode.Play, WrapMode.Loop);
        }

        /// <summary>
        /// 物件的通知（开始移动、出招等），带动作名时播放该动作
        /// </summary>
        public void Notice(ObjNotice notice, object param = null)
        {
            if (notice == ObjNotice.ChangeAppear)
            {
                if (GetBodyResId() != _body_res_id)
                    LoadBody(GetBodyResId());
                return;
            }
            ObjAnimPlayInfo play_info = param as ObjAnimPlayInfo;
            if (play_info != null)
            {
                PlayCustomAnim(play_info.fname, play_info.type, play_info.play_mode, play_info.custom_anim_wrap_mode);
                return;
            }
            string anim_name = param as string;
            if (!string.IsNullOrEmpty(anim_name))
                PlayAnim(anim_name, ObjAnimPlayMode.CrossFade, WrapMode.Once);
        }

        public void PlayCustomAnim(string anim_name, ObjAnimType type, ObjAnimPlayMode play_mode, WrapMode wrap_mode)
        {
            PlayCustomAnim(anim_name, play_mode, wrap_mode);
        }

        public void PlayCustomAnim(string anim_name, ObjAnimPlayMode play_mode, WrapMode wrap_mode)
        {
            _custom_anim = anim_name;
            PlayAnim(anim_name, play_mode, wrap_mode);
        }

        public void StopCustomAnim()
        {
            if (_custom_anim != null && _anim != null)
                _anim.Stop(_custom_anim);
            _custom_anim = null;
        }

        private void PlayAnim(string anim_name, ObjAnimPlayMode play_mode, WrapMode wrap_mode)
        {
            if (_anim == null || _anim[anim_name] == null)
                return;
            _anim[anim_name].wrapMode = wrap_mode;
            if (play_mode == ObjAnimPlayMode.CrossFade)
                _anim.CrossFade(anim_name);
            else
                _anim.Play(anim_name);
        }

        public AnimTimeInfo GetAnimLength(ObjAnimType type)
        {
            if (_anim == null)
                return null;
            AnimationClip clip = _anim.GetClip(type.ToString());
            if (clip == null)
                return null;
            AnimTimeInfo info = new AnimTimeInfo();
            info.length = clip.length;
            info.end = clip.length;
            return info;
        }

        public void SetAnimCullingType(AnimationCullingType type)
        {
            if (_anim != null)
                _anim.cullingType = type;
        }

        public Transform GetBone(string bone_name)
        {
            return FindChild(_body, bone_name);
        }

        public Transform GetHorseBone(string bone_name)
        {
            return GetBone(bone_name);
        }

        /// <summary>
        /// 部件 (现在只有身体 ObjDefine.PART_BODY)
        /// </summary>
        public ObjPart GetPart(string part)
        {
            if (part != ObjDefine.PART_BODY || _body == null)
                return null;
            return new ObjPart(_body);
        }

        public bool IsPartLoaded(string part)
        {
            return part == ObjDefine.PART_BODY && _body_loaded;
        }

        public int GetPartResId(string part)
        {
            if (part != ObjDefine.PART_BODY || _appear_data == null)
                return 0;
            return GetBodyResId();
        }

        /// <summary>
        /// 部件某个动作的资源文件名
        /// </summary>
        public string GetAnimFileName(ObjPart part, ObjAnimType type, string name)
        {
            return ObjAnimUtils.GetNpcAnimFileName(GetPartResId(ObjDefine.PART_BODY), type, name);
        }

        public GameObject GetPartAppear(string name)
        {
            Transform t = FindChild(_root, name);
            return t != null ? t.gameObject : null;
        }

        private static Transform FindChild(GameObject go, string name)
        {
            if (go == null || string.IsNullOrEmpty(name))
                return null;
            foreach (Transform t in go.GetComponentsInChildren<Transform>(true))
            {
                if (t.name == name)
                    return t;
            }
            return null;
        }

        public virtual void Destroy(bool keep_root = false)
        {
            _load_task.Stop();
            _custom_anim = null;
            if (_body != null)
            {
                Object.Destroy(_body);
                _body = null;
                _anim = null;
            }
            if (!keep_root && _root != null)
            {
                Object.Destroy(_root);
                _root = null;
            }
            _body_loaded = false;
        }

        /// <summary>
        /// 预先加载好的模型放进缓存，加载外观时先取缓存
        /// </summary>
        public static void AddToCache(GameObject go)
        {
            if (go == null)
                return;
            go.SetActive(false);
            s_cache[go.name] = go;
        }

        /// <summary>
        /// 模型加载完成前的临时外观
        /// </summary>
        public static GameObject AddTempAppear(GameObject parent, float scale)
        {
            GameObject go = new GameObject("temp_appear");
            go.transform.SetParent(parent.transform, false);
            go.transform.localScale = Vector3.one * scale;
            return go;
        }

        public static void ClearTempAppear(GameObject go)
        {
            if (go != null)
                Object.Destroy(go);
        }
    }
}
