/*
 * An IPanel with no info, zero depth, thickness and alphas, and mouse input off. UIChain.Init
 * wraps one in the prototype canvas that later panel canvases are cloned from.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace mygui2
{
	class EmptyPanel : IPanel
	{
		public PanelInfo info { get { return null; } }
		public int depth { get { return 0; } }
		public int thickness { get { return 0; } }
		public bool ignore_hide_ui { get { return false; } }
		public bool mouseEnabled { get { return false; } }
		public ShowMode showMode { get { return ShowMode.Effect; } }
		public HideFlag hideFlag { get { return HideFlag.None; } }
		public float hideAlpha { get { return 0; } }
		public float selfAlpha { get { return 0; } }
		public void OnClickBelow(string btn_id) { }
		public bool OnPressBack() { return false; }
	}
}
