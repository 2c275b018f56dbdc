/*
 * Serves sprites, textures, fonts and language strings to UI components by string id, from static
 * caches filled as resource packs finish loading. A single instance, created lazily, implements
 * the engine's loader interfaces. ReloadResource walks a GameObject's components and asks each
 * resource owner to load through it. Atlases are checked on every lookup and dropped once their
 * source item is gone. The pool also builds chat emoticon sprites: ids up to 500 are animated
 * frames in the chatface atlas, and higher ids are single icons in the common atlas.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using resource;

namespace mygui2
{
    // 以下，所有的key都是小写!!!

    // UI中使用的资源池
    public class UIResPool : UnityEngine.IResourceLoader, UnityEngine.UI.IRichTextManager, UnityEngine.UI.IArtTextManager
    {
        private static UIResPool _instance = null;

        /// <summary>
        /// Textures are keyed by the lowercased item base name, as AddTexture stores them.
        /// </summary>
        private static WeakDictionary<string, Texture> _texs = new WeakDictionary<string, Texture>();
        private static Dictionary<string, AtlasInfoEx> _atlas = new Dictionary<string, AtlasInfoEx>();

        private static Dictionary<string, string> _langs = null;
        private static Dictionary<string, Font> _fonts = new Dictionary<string, Font>();
        private static Font _def_font = null;

        // UI使用的语言是外部填充的，因此可能不支持unicode，为保证正确性，需要缩放下字体来获得正确结果
        public static bool NeedResizeArabic = false;

        public static void CollectResUse(ResUseMap map)
        {
            var info1 = map.GetOrCreate("UIResPool.texs");
            foreach (var tex in _texs.GetAllValues())
            {
                info1.AddObj(tex);
            }

            var info2 = map.GetOrCreate("UIResPool.atlas");
            foreach (var atlas in _atlas.Values)
            {
                atlas.CollectResUse(info2);
            }

            var info3 = map.GetOrCreate("UIResPool.font");
            foreach (var font in _fonts.Values)
            {
                info3.AddObj(font);
            }
        }

        public static void DumpAtlas(string name)
        {
            var atlas = GetAtlasInfo(name);
            if (atlas == null)
            {
                Log.LogError("DumpAtlas, cant find:{0}", name);
            }
            else
            {
                Log.LogInfo("DumpAtlas, name:{0}, info:{1}", name, atlas.Dump());
            }
        }

        /// <summary>
        /// Items with errors are ignored; a second item for an atlas name that is still valid is
        /// logged, and the first atlas is kept.
        /// </summary>
        public static void AddAtlas(DownloadItem item)
        {
            if (item.HasError) return;
            var name = item.BaseName.ToLower();

            var atlas = GetAtlasInfo(name);
            if(atlas != null)
            {
                if(!atlas.IsValidItem(item))
                {
                    Log.LogError("AddAtlas, item 重复加载, item2:{0}", item);
                }
            }
            else
            {
                atlas = new AtlasInfoEx();
                atlas.Load(name, item);
                _atlas[name] = atlas;
            }
        }

        // 返回为null表示未找到到，或被卸载掉
        private static AtlasInfoEx GetAtlasInfo(string atlas_name)
        {
            AtlasInfoEx atlas;
            if (_atlas.TryGetValue(atlas_name, out atlas))
            {
                // An atlas whose item was collected is removed and its sprites destroyed here, so
                // callers get null as if it had never been added.
                if (!atlas.IsValid)
                {
                    _atlas.Remove(atlas_name);
                    atlas.Unload();
                    atlas = null;
                }
            }
            return atlas;
        }

        public static void AddTexture(DownloadItem item)
        {
            if (item.HasError) return;

            try
            {
                // Any exception from the cast or the add is logged together with the item instead
                // of being passed on.
                string name = item.BaseName.ToLower();
                _texs.Add(name, item.MainObj as Texture2D);
            }
            catch (System.Exception)
            {
                Log.LogError("[REPORT]AddTexture, exception! item:{0}", item);
            }
        }

        public static void AddLang(Dictionary<string, string> dict)
        {
            // The first dictionary is kept by reference, so later calls write their entries into
            // it, and later values replace earlier ones for the same key.
            if(_langs == null)
            {
                _langs = dict;
            }
            else
            {
                foreach (var pair in dict)
                {
                    _langs[pair.Key] = pair.Value;
                }
            }
        }

        public static void AddFont(string id, Font font)
        {
            UnityEngine.UI.Text.RegisterFont(font);
            _fonts[id] = font;
        }

        public static void SetDefaultFont(Font font)
        {
            UnityEngine.UI.Text.RegisterFont(font);
            _def_font = font;
        }

        public bool HasSprite(string atlas_name, string sprite_name)
        {
            var atlas = GetAtlasInfo(atlas_name);
            return atlas != null && atlas.HasSprite(sprite_name);
        }

        /// <summary>
        /// Builds the message in steps: "msg, id:x", then the current UI config and the component's
        /// object path when a component is given.
        /// </summary>
        private void OnLoadFailed(string msg, Component comp, string id)
        {
            if (id != null)
            {
                msg = string.Format("{0}, id:{1}", msg, id);
            }
            if (comp != null)
            {
                msg = string.Format("{0}, ui:{1}, path:{2}", msg, UIBundle2.CurrentBundleConfig, ugui_ext.GetPath(comp.gameObject));
            }
            Log.LogError(msg);
        }

        public Sprite SpriteFromId(Component comp, string id)
        {
            if (string.IsNullOrEmpty(id)) return null;

            // Ids take the form "atlas/sprite", for example "common/white"; any other number of
            // slashes is rejected, and the atlas name is used as given.
            var arr = id.Split('/');
            if (arr.Length != 2)
            {
                Log.LogError("SpriteFromId, 格式错误, id:{0}", id);
                return null;
            }

            var atlas_name = arr[0];
            var sprite_name = arr[1];

            AtlasInfoEx atlas = GetAtlasInfo(atlas_name);
            if (atlas == null)
            {
                OnLoadFailed("SpriteFromId, 图集不存在!", comp, id);
                return null;
            }

            var sprite = atlas.GetSprite(sprite_name);
            if (sprite == null)
            {
                return null;
            }

            return sprite;
        }

        public Texture TextureFromId(Component comp, string id)
        {
            if (string.IsNullOrEmpty(id)) return null;

            // Looked up by the id as given, which must match the lowercased base name AddTexture
            // used.
            var tex = _texs.Get(id);
            if (tex == null) OnLoadFailed("TextureFromId, 贴图不存在", comp, id);
            return tex;
        }

        public Font FontFromId(Component comp, string id = null)
        {
            Font font;
            // A null or unregistered id falls back to the default font, which stays null until
            // SetDefaultFont is called.
            if(id == null || !_fonts.TryGetValue(id, out font))
            {
                font = _def_font;
            }
            return font;
        }

        public string LangFromId(Component comp, string id)
        {
            // "__clear" is a reserved id that yields null; an unknown id returns a visible
            // placeholder, so "btn_ok" shows as "{btn_ok}".
            if (id == "__clear") return null;

            string lang;
            if (!_langs.TryGetValue(id, out lang))
            {
                lang = "{" + id + "}"; OnLoadFailed("LangFromId, 语言包不存在", comp, id);
            }
            return lang;
        }

        public void ReloadResource(GameObject go)
        {
            // Includes inactive children and fills the shared s_comp_list, which is cleared after
            // the pass.
            go.GetComponentsInChildren<Component>(true, s_comp_list);
            foreach (Component comp in s_comp_list)
            {
                // 阿语，强制要求大一号的字体，但对一些有差异的字体，这种强制的大一号是不够的
                if (NeedResizeArabic && comp is UnityEngine.UI.Text)
                {
                    var text = comp as UnityEngine.UI.Text;
                    // The private size id is set to Normal through reflection; if the field is
                    // absent, the whole resize is skipped.
                    var field = typeof(UnityEngine.UI.Text).GetField("m_SizeId", BindingFlags.NonPublic | BindingFlags.Instance);
                    if(field!=null)
                    {
                        field.SetValue(text, UnityEngine.UI.TextSizeId.Normal);
                        text.fontSize += 4;
                        text.resizeTextMaxSize += 4;
                        // Sizes grow by 4 with a floor of 24: 18 becomes 22 and then 24, while 30
                        // becomes 34.
                        if (text.fontSize < 24) text.fontSize = 24;
                        if (text.resizeTextMaxSize < 24) text.resizeTextMaxSize = 24;
                    }
                }

                var owner = comp as UnityEngine.IResourceOwner;
                if(owner!=null)
                {
                    owner.LoadResource(instance);
                }
            }
            // The flag covers a single call, so it must be set again before each GameObject that
            // needs enlarging.
            NeedResizeArabic = false;
            s_comp_list.Clear();
        }

        public void ReloadFonts(GameObject go)
        {
            go.GetComponentsInChildren<Component>(true, s_comp_list);
            foreach (Component comp in s_comp_list)
            {
                var text = comp as UnityEngine.UI.Text;
                if (text != null)
                {
                    // Every Text, inactive ones included, gets the default font, whatever font id
                    // it had.
                    text.font = _def_font;
                }
            }
            s_comp_list.Clear();
        }

        public static UIResPool instance
        {
            get
            {
                // With the constructor private, this property is the only way to get the instance.
                if (_instance == null) _instance = new UIResPool();
                return _instance;
            }
        }

        private static List<Component> s_comp_list = new List<Component>();

        // chat表情抽出来复用！构造读取字符串

        private Dictionary<int, int> _anim_lens_info = null;
        /// <summary>
        /// Caches the width in characters of each face; _anim_lens_info above caches frame counts.
        /// </summary>
        private Dictionary<int, int> _anim_nums_info = null;

        private UIResPool()
        {
        }

        private int GetAnimLen(int face_id)
        {
            // Built once from the chatface atlas; if that atlas is absent, nothing is cached and 0
            // is returned, so the next call tries again.
            if(_anim_lens_info == null)
            {
                var info = GetAtlasInfo("chatface");
                if(info == null)
                {
                    Log.LogError("GetAnimLen cant find atlas: chatface!");
                    return 0;
                }
                _anim_lens_info = new Dictionary<int, int>();

                var names = info.GetAllSpriteNames();
                Array.Sort(names);

                int cur_face = -1;
                // Names are sorted and walked from the end, so each face's highest frame comes
                // first. Only 15-character names count: in "chatface-012_07", characters 9 to 11
                // give face 12 and characters 13 to 14 give frame 7, so its length is 8.
                for(int i = names.Length-1; i >= 0; i--)
                {
                    var name = names[i];
                    if(name.Length != 15) continue;

                    int tmp_face_id = int.Parse(name.Substring(9, 3));
                    if(tmp_face_id != cur_face)
                    {
                        int len = int.Parse(name.Substring(13, 2)) + 1;
                        _anim_lens_info.Add(tmp_face_id, len);
                        cur_face = tmp_face_id;
                    }
                }
            }
            int anim_len = 0;
            _anim_lens_info.TryGetValue(face_id, out anim_len);
            return anim_len;
        }
        
        public int GetCharNum(int face_id)
        {
            if (_anim_nums_info == null) _anim_nums_info = new Dictionary<int, int>();

            int num = 0;
            if (!_anim_nums_info.TryGetValue(face_id, out num))
            {
                var id = GetSpriteId(face_id, 0);
                var sprite = SpriteFromId(null, id);
                if (sprite == null)
                {
                    num = 0;
                }
                else
                {
                    // Width in multiples of height, rounded: a 96x32 frame counts as 3 characters;
                    // a missing sprite caches 0.
                    float c = sprite.rect.width / sprite.rect.height;
                    num = Mathf.RoundToInt(c);
                }
                _anim_nums_info.Add(face_id, num);
            }
            return num;
        }

        public Sprite GetSprite(int face_id, float time_start)
        {
            int fid = 0;
            if (HasAnim(face_id))
            {
                var anim_len = GetAnimLen(face_id);
                if (anim_len == 0) return null;
                // Plays 5 frames per second in a loop: with 8 frames, 1.3 s elapsed gives 6 % 8 =
                // 6, and 2.0 s gives 10 % 8 = 2.
                fid = (int)((Time.time - time_start) * 5) % anim_len;
            }

            var id = GetSpriteId(face_id, fid);
            var sprite = SpriteFromId(null, id);
            return sprite;
        }
        
        private string GetSpriteId(int face_id, int fid)
        {
            if (HasAnim(face_id))
            {
                // For example, face 12 frame 3 gives "chatface/chatface-012_03", and face 601
                // gives "common/icon-601".
                return string.Format("chatface/chatface-{0:d3}_{1:d2}", face_id, fid);
            }
            else
            {
                return string.Format("common/icon-{0:d3}", face_id);
            }
        }

        public Sprite GetUnderLineSprite(bool has_anim)
        {
            if (has_anim)
            {
                return SpriteFromId(null, "chatface/white");
            }
            else
            {
                return SpriteFromId(null, "common/white");
            }
        }

        public bool HasAnim(int face_id)
        {
            return face_id <= 500;
        }

        public List<Sprite> GetSpriteList(string fmt, string text)
        {
            var info = GetAtlasInfo("common");
            if (info == null) return null;

            // The shared static builder is reset first, so each call starts from an empty id list;
            // ids missing from common stay as null entries in the result.
            _builder.Reset();
            _builder.AppendCharList(fmt, text);
            var sprites = _builder.ConvertAll(id =>
            {
                var sprite = info.GetSprite(id);
                if (sprite == null) Log.LogError("GetSpriteList, sprite not found, id:{0}", id);
                return sprite;
            });
            return sprites;
        }

        private static StringListBuilder _builder = new StringListBuilder(32);
    }
}
