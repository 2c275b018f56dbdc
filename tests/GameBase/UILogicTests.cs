/*
 * Checks one UILogic subclass against a small hierarchy: a button, a text nested one level deeper
 * under "top", and a plain "part" object. A single bind call does the binding, init and first
 * show. The test then drives Visible both ways and fires clicks. The expected matches show that
 * the "_" and "m_" prefixes are dropped when a field name is matched to a GameObject name.
 */
using System.Collections.Generic;
using mygui2;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests.GameBase
{
    using Assert = Xunit.Assert;

    // A UI logic bound to a GameObject: its unassigned control fields and sub-logic fields are bound by name, the
    // lifecycle follows the GameObject (init, show, hide), and a button's click reaches OnClick with the button's name.
    [Collection("UnityPlayerLoop")]
    public class UILogicTests
    {
        /// <summary>
        /// Counts OnShow calls, so the test can see that each show of the parent logic also shows
        /// this sub-logic once.
        /// </summary>
        public class PartLogic : UILogic
        {
            public int shows;
            protected override void OnShow() { shows++; }
        }

        class BoxLogic : UILogic
        {
            public readonly List<string> log = new List<string>();
            Button btn_ok;
            Text _title;
            PartLogic m_part;
            public Button Ok { get { return btn_ok; } }
            public Text Title { get { return _title; } }
            public PartLogic Part { get { return m_part; } }

            /// <summary>
            /// Exposes the base class's Bind1 to the test; the log afterwards shows that this one
            /// call both runs OnInit and shows the logic.
            /// </summary>
            public void BindTo(GameObject go) { Bind1(go); }
            /// <summary>
            /// Logs the bound title's name, so "init:title" rather than "init:null" proves the
            /// fields are bound before OnInit runs.
            /// </summary>
            protected override void OnInit() { log.Add("init:" + (_title != null ? _title.name : "null")); }
            protected override void OnShow() { log.Add("show"); }
            protected override void OnHide() { log.Add("hide"); }
            protected override void OnClick(string id) { log.Add("click:" + id); }
        }

        static GameObject Child(GameObject parent, string name, params System.Type[] comps)
        {
            var go = new GameObject(name, comps);
            go.transform.SetParent(parent.transform, false);
            return go;
        }

        [Fact]
        public void BindsFieldsByNameAndFollowsTheGameObject()
        {
            var root = new GameObject("box", typeof(RectTransform));
            var ok = Child(root, "btn_ok", typeof(RectTransform), typeof(Button));
            // The title sits under "top" rather than directly under the root, so binding has to
            // search deeper than the root's direct children.
            Child(Child(root, "top", typeof(RectTransform)), "title", typeof(RectTransform), typeof(Text));
            Child(root, "part", typeof(RectTransform));
            try
            {
                var box = new BoxLogic();
                box.BindTo(root);

                Assert.Same(ok.GetComponent<Button>(), box.Ok);
                Assert.Equal("title", box.Title.name);
                Assert.Equal(new[] { "init:title", "show" }, box.log);
                Assert.True(box.Visible);
                Assert.Equal(1, box.Part.shows);
                Assert.Same(box.Part.gameObject, root.transform.Find("part").gameObject);

                // A simulated click; the id that reaches OnClick is expected to be the button
                // GameObject's name, "btn_ok".
                box.Ok.FireBroadcastEvent("Click");
                Assert.Equal("click:btn_ok", box.log[box.log.Count - 1]);

                box.Visible = false;
                Assert.False(root.activeSelf);
                Assert.Equal("hide", box.log[box.log.Count - 1]);
                box.Ok.FireBroadcastEvent("Click");
                Assert.Equal("hide", box.log[box.log.Count - 1]);   // hidden logics take no clicks

                box.Visible = true;
                Assert.Equal("show", box.log[box.log.Count - 1]);
                Assert.Equal(2, box.Part.shows);
            }
            finally
            {
                // DestroyImmediate is used because no frame is run afterwards, and Unity's Destroy
                // waits for the end of a frame.
                Object.DestroyImmediate(root);
            }
        }
    }
}
