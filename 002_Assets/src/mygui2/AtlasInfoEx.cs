/*
 * Loads a sprite atlas from a downloaded item: a binary info asset that describes sprite
 * rectangles, plus textures named tex_0, tex_1 and so on. After Load takes out the textures, it
 * unloads the item's asset bundle and keeps only a weak reference to the item, which IsValid and
 * IsValidItem use. Sprites are built with Sprite.Create on first request and cached by name.
 * Unload destroys the cached sprites and drops the textures. Load must run before any other
 * member.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using resource;
using Object = UnityEngine.Object;

namespace mygui2
{
    // AtlasInfo的扩展，Info中不再依赖于Texture2D
    class AtlasInfoEx
    {
        private string _name;
        private bool _is_q2;
        private AtlasInfo _info = null;
        private Texture2D[] _texs = null;
        /// <summary>
        /// Weak, so holding this atlas does not keep the DownloadItem alive. IsValid turns false
        /// once the item is collected.
        /// </summary>
        private WeakReference _item_ref = null;
        private Dictionary<string, Sprite> _sprites = null;

        private static Vector2 s_pivot = new Vector2(0.5f, 0.5f);
        private static float s_ppu = 100f;

        public bool IsValid { get { return _item_ref.IsAlive; } }
        public bool IsValidItem(DownloadItem item)
        {
            return _item_ref.Target == item;
        }
        public void CollectResUse(ResUseInfo info)
        {
            foreach(Texture2D tex in _texs)
            {
                info.AddObj(tex);
            }
        }

        public void Load(string name, DownloadItem item)
        {
            TextAsset asset = item.LoadObj("info") as TextAsset;
            MemoryStream stream = new MemoryStream(asset.bytes, false);
            var reader = new BinaryReader(stream);

            _name = name;
            // Paths containing -q2 get half the pixels-per-unit in CreateSprite.
            _is_q2 = item.RelPathname.Contains("-q2");

            _info = new AtlasInfo();
            _info.Read(reader);

            _texs = new Texture2D[_info.NumTex];
            for (int i = 0; i < _texs.Length; i++)
            {
                Texture2D tex = _texs[i] = item.LoadObj("tex_" + i) as Texture2D;
                Assert.AssertTrue(tex);
            }
            _item_ref = new WeakReference(item);
            _sprites = new Dictionary<string, Sprite>();

            // Runs only after every texture has been loaded into _texs, and those loaded objects
            // are kept.
            item.UnloadAssetbundle();
        }

        public void Unload()
        {
            _info = null;
            _texs = null;
            _item_ref = null;
            foreach (var sprite in _sprites.Values)
            {
                Object.Destroy(sprite);
            }
            _sprites = null;
        }

        public Sprite GetSprite(string name)
        {
            Sprite sprite;
            // A missing sprite is logged and stored as null too, so later requests for that name
            // return null without another lookup or log.
            if (!_sprites.TryGetValue(name, out sprite))
            {
                sprite = CreateSprite(_info, name, _texs, _is_q2);
                if(sprite != null)
                {
                    sprite.name = name;
                    sprite.hideFlags = HideFlags.DontSaveInEditor;
                }
                else
                {
                    Log.LogError("GetSprite, cant find sprite:{0} in atlas:{1}, cur ui:{2}", name, _name, UIBundle2.CurrentBundleConfig);
                }
                _sprites.Add(name, sprite);
            }
            return sprite;
        }

        public bool HasSprite(string name)
        {
            return _info.Get(name) != null;
        }

        public string[] GetAllSpriteNames()
        {
            return _info.GetAllNames();
        }

        public string Dump()
        {
            return _info.Dump();
        }

        private static Sprite CreateSprite(AtlasInfo info, string name, Texture2D[] texs, bool is_q2)
        {
            var sprite_info = info.Get(name);
            if(sprite_info != null)
            {
                if(sprite_info.tex_idx >= texs.Length)
                {
                    Log.LogError("CreateSprite, name:{0}, tex_idx:{1}, tex_count:{2}, info:{3}",
                        name, sprite_info.tex_idx, texs.Length, info.Dump());
                }
                var tex = texs[sprite_info.tex_idx];
                try
                {
                    // Example: a rect 64 pixels wide gives 0.64 world units at 100 ppu, or 1.28
                    // units at 50 ppu for -q2 atlases.
                    var ppu = is_q2 ? s_ppu/2 : s_ppu;
                    // Uses a centred pivot, no extrusion, a full-rect mesh and the stored border
                    // for nine-slice use.
                    var sprite = Sprite.Create(tex, sprite_info.rect, s_pivot, ppu, 0, SpriteMeshType.FullRect, sprite_info.border);
                    return sprite;
                }
                catch(Exception exp)
                {
                    Log.LogError("CreateSprite failed, info:{0}, err:{1}", info, exp.Message);
                }
            }
            return null;
        }
    }
}
