/*
 * Drives the static UIChain with a minimal IPanel whose depth, show mode, hide flags and ignore
 * flag are plain fields. The test can therefore change them between calls. Panels are shown out of
 * depth order. A full-screen modal panel is then raised and closed, and the test checks alpha,
 * canvas state, top-panel queries and back handling at each step.
 */
using mygui2;
using UnityEngine;
using Xunit;

namespace Tests.Launcher
{
    // mygui2.UIChain: the stack of panels (PanelInfo), ordered by depth, hiding what is under a panel that hides UI.
    [Collection("UnityPlayerLoop")]
    public class UIChainTests
    {
        /// <summary>
        /// The IPanel properties read the public fields; thickness and both alphas are fixed at 1,
        /// and OnPressBack always reports the press as handled.
        /// </summary>
        class Panel : IPanel
        {
            public PanelInfo pi;
            public int d;
            public ShowMode mode = ShowMode.Normal;
            public HideFlag hide = HideFlag.None;
            public bool ignore;
            public string below;
            public PanelInfo info { get { return pi; } }
            public int depth { get { return d; } }
            public int thickness { get { return 1; } }
            public bool ignore_hide_ui { get { return ignore; } }
            public bool mouseEnabled { get { return true; } }
            public ShowMode showMode { get { return mode; } }
            public HideFlag hideFlag { get { return hide; } }
            public float hideAlpha { get { return 1f; } }
            public float selfAlpha { get { return 1f; } }
            public void OnClickBelow(string btn_id) { below = btn_id; }
            public bool OnPressBack() { return true; }
        }

        static Panel Show(string name, int depth)
        {
            var p = new Panel { d = depth };
            // CreatePanelInfo comes before ShowPanel, and the returned PanelInfo later carries the
            // group, canvas and GameObject that UIChain made for the panel.
            p.pi = UIChain.CreatePanelInfo(name, p);
            UIChain.ShowPanel(p.pi);
            return p;
        }

        [Fact]
        public void PanelsStackByDepthAndFullScreenPanelHidesThoseBelow()
        {
            // UIChain is static, so Init runs first. The order check below looks only at the last
            // three PanelList entries.
            UIChain.Init();
            var main = Show("main", 100);
            var bag = Show("bag", 300);
            // Tip is shown after bag but has the lower depth (200 < 300), so it ends up between
            // main and bag: main, tip, bag.
            var tip = Show("tip", 200);
            Assert.Equal(new[] { main.pi, tip.pi, bag.pi }, UIChain.PanelList.GetRange(UIChain.PanelList.Count - 3, 3));
            Assert.True(UIChain.IsTopActive(main));
            // No panel is modal yet, so there is no top-only panel.
            Assert.Null(UIChain.FindTopOnlyActive());

            // the bag covers the screen: what is under it fades out, a panel that ignores it stays
            tip.ignore = true;
            bag.hide = HideFlag.HideUI | HideFlag.HideScene;
            bag.mode = ShowMode.Modal;
            // UIChain is not told when panel fields change, so alpha is recomputed by hand after
            // setting the flags.
            UIChain.UpdateAlpha();
            Assert.Equal(1f, bag.pi.group.alpha);
            Assert.Equal(1f, tip.pi.group.alpha);
            Assert.Equal(0f, main.pi.group.alpha);
            Assert.False(main.pi.canvas.enabled);
            Assert.True(UIChain.HideScene);
            Assert.Same(bag, UIChain.FindTopOnlyActive());
            Assert.False(UIChain.IsTopActive(main));
            Assert.True(UIChain.OnPressBack());

            // closing it brings the rest back
            UIChain.HidePanel(bag.pi, true);
            Assert.Equal(1f, main.pi.group.alpha);
            Assert.True(main.pi.canvas.enabled);
            Assert.False(UIChain.HideScene);
            Assert.True(UIChain.IsTopActive(main));
            // The panel's GameObject carries a PanelInfoBehaviour that points back to the same
            // PanelInfo.
            Assert.Same(main.pi, main.pi.go.GetComponent<PanelInfoBehaviour>().info);
            // The remaining panels are hidden too, so none of this test's panels stay in the
            // static chain.
            UIChain.HidePanel(tip.pi, true);
            UIChain.HidePanel(main.pi, true);
        }
    }
}
