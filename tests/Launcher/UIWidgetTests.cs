using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UIList = UnityEngine.UI.List;

namespace Tests.Launcher
{
    // The launcher assembly's UI pieces: the UIWidgets List, RawImage with a loading texture, RichTextRender links.
    [Collection("UnityPlayerLoop")]
    public class UIWidgetTests
    {
        class Loader : IResourceLoader
        {
            public int reloads;
            public Sprite SpriteFromId(Component comp, string id) { return null; }
            public Texture TextureFromId(Component comp, string id) { return null; }
            public Font FontFromId(Component comp, string id) { return null; }
            public string LangFromId(Component comp, string id) { return id; }
            public void ReloadResource(GameObject go) { reloads++; }
        }

        [Fact]
        public void StaticListHasOneItemPerDataAndReusesFreedItems()
        {
            var loader = new Loader();
            ItemCache.instance.Init(loader);
            UIList.item_cache = ItemCache.instance;

            var root = new GameObject("list", typeof(RectTransform));
            var item0 = new GameObject("item", typeof(RectTransform), typeof(UIState));
            item0.transform.SetParent(root.transform, false);
            var list = root.AddComponent<UIList>();
            list.list_uni_id = "test/list/" + Guid.NewGuid().ToString("N");
            list.item_proto_id = "test_item";

            var shown = new List<string>();
            global::Action<GameObject, string> show = (go, s) => { go.GetComponent<UIState>().data = s; shown.Add(s); };
            list.UpdateItems(new List<string> { "a", "b", "c" }, show);
            Assert.Equal(3, list.ItemCount);
            Assert.Equal(new[] { "a", "b", "c" }, shown);
            Assert.False(item0.activeSelf);
            Assert.Equal("item 1", list.GetItem(1).name);
            Assert.Same(list.GetItem(2), list.FindItemByData("c"));
            Assert.Null(list.FindItemByData("z"));

            // new data: the old items go back to the cache and come out again for the same list
            shown.Clear();
            list.UpdateItems(new List<string> { "x", "y" }, show);
            Assert.Equal(2, list.ItemCount);
            Assert.Equal(new[] { "x", "y" }, shown);
            Assert.Equal(2, loader.reloads);

            list.RemoveAllItems();
            Assert.Equal(0, list.ItemCount);
            Assert.Throws<Exception>(() => list.GetDataIndex("x")); // a static list has no data index
        }

        class DynTexture : IDynTexture
        {
            System.Action _done;
            public string res_id { get { return "tex/1"; } }
            public Texture Texture { get; set; }
            public bool IsDone { get; set; }
            public void AddListener(System.Action cb) { _done += cb; }
            public void RemoveListener(System.Action cb) { _done -= cb; }
            public void Finish(Texture t) { Texture = t; IsDone = true; if (_done != null) _done(); }
            public bool HasListener { get { return _done != null; } }
        }

        [Fact]
        public void RawImageShowsDynamicTextureWhenLoaded()
        {
            var go = new GameObject("raw", typeof(RectTransform));
            var img = go.AddComponent<RawImage>();
            var loading = new DynTexture();
            img.DynTexture = loading;
            Assert.Null(img.texture);
            Assert.True(loading.HasListener);

            var tex = new Texture2D(4, 4);
            loading.Finish(tex);
            Assert.Same(tex, img.texture);

            // a texture already loaded shows at once; the old one is no longer listened to
            var ready = new DynTexture();
            var tex2 = new Texture2D(2, 2);
            ready.Finish(tex2);
            img.DynTexture = ready;
            Assert.Same(tex2, img.texture);
            Assert.False(loading.HasListener);
            img.DynTexture = null;
            Assert.False(ready.HasListener);
        }

        class Faces : IRichTextManager
        {
            public int GetCharNum(int face_id) { return face_id >= 1 && face_id <= 10 ? 1 : 0; }
            public Sprite GetSprite(int face_id, float time_start) { return null; }
            public Sprite GetUnderLineSprite(bool has_anim) { return null; }
            public bool HasAnim(int face_id) { return face_id == 5; }
        }

        [Fact]
        public void RichTextRenderFindsLinkUnderPointer()
        {
            RichTextRender.manager = new Faces();
            var text_go = new GameObject("text", typeof(RectTransform));
            var text = text_go.AddComponent<Text>();
            // the render lives in the text's child "_rich_text_render"; Create finds it
            var child = new GameObject("_rich_text_render", typeof(RectTransform), typeof(RichTextRender));
            child.transform.SetParent(text_go.transform, false);
            var render = RichTextRender.Create(text_go.transform as RectTransform);
            Assert.Same(child.GetComponent<RichTextRender>(), render);

            render.Parse("hi <link=npc_7>Bob</link> #3 ##4 #99", 20, null);
            Assert.True(render.HasLink);
            Assert.Equal("hi Bob <size=20>\u3000</size> #4 #99", render.DisplayText);

            // the text's vertices: 4 per character, 10 wide and 20 high, left to right
            string shown = render.DisplayText;
            var vbo = new UIVertex[shown.Length * 4];
            for (int i = 0; i < shown.Length; i++)
            {
                vbo[i * 4 + 0].position = new Vector3(i * 10, 0);
                vbo[i * 4 + 1].position = new Vector3(i * 10, 20);
                vbo[i * 4 + 2].position = new Vector3(i * 10 + 10, 20);
                vbo[i * 4 + 3].position = new Vector3(i * 10 + 10, 0);
            }
            render.BuildRichInfo(text, vbo);
            Assert.Equal("npc_7", render.TestHit(new Vector2(45, 10), 8));
            Assert.Null(render.TestHit(new Vector2(5, 10), 8));

            // the face size comes from the handler when it gives one
            render.Parse("#5", 20, id => 32);
            Assert.Equal("<size=32>\u3000</size>", render.DisplayText);
            Assert.False(render.HasLink);
            // full-width digits (as Chinese input methods type them) after '#' stay text
            render.Parse("#\uFF13", 20, null);
            Assert.Equal("#\uFF13", render.DisplayText);
            render.HideOrDestroy();
            Assert.Equal(string.Empty, render.DisplayText);
        }
    }
}
