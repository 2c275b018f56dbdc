/*
 * Shows a modal dialog whose enter button stays disabled until both toggles tgl_1 and tgl_2 are
 * on. Every toggle change rechecks them, and pressing enter plays the hide effect. Showing the
 * panel also schedules a delayed refresh of its child canvases.
 */
using UnityEngine;
using UnityEngine.UI;
using mygui2;

namespace BaseLoader
{
	public class KoreanItemPanel : MyPanel2
	{
		public KoreanItemPanel () : base("item_panel", false, 3000) {
			_show_mode = ShowMode.ModalDialog;
			_depth = 8000;
			_hide_when_leave_scene = false;
			_show_effect = ShowEffect.Alpha;
		}

		public override bool OnPressBack() {
			return true;
		}

		protected override void OnShow() {
			UpdateButtonState();
			// The refresh runs after a delay of 100.
			Task.DelayCall(null, 100, UpdateCanvas);
		}

		// 강제 Canvas Update - layout 이 보이지 않은 GameObject가 계산되지 않음.
		private void UpdateCanvas() {
			// The panel can be destroyed before the delayed call fires, and this guard stops the
			// refresh from touching a dead object.
			if (gameObject == null) return;
			Canvas[] cs = gameObject.GetComponentsInChildren<Canvas>();
			Canvas c;
			foreach (var cc in cs) {
				c = cc;
				c.gameObject.SetActive(false);
				c.gameObject.SetActive(true);
			}
		}

		protected override void OnChange(string id) {
			UpdateButtonState();
		}

		protected override void OnClick(string id) {
			if (id == "btn_enter") {
				PlayHide();
			}
		}

		private void UpdateButtonState() {
			bool t1 = FindChild<Toggle>("tgl_1", false, true).isOn;
			bool t2 = FindChild<Toggle>("tgl_2", false, true).isOn;
			var btn_enter = FindChild<Button>("btn_enter", false, true);
			btn_enter.interactable = t1 && t2;
		}
	}
}
