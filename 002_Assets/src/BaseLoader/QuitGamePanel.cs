/*
 * Shows an alert whose first button quits the application and that never hides on its own; a
 * cancel button that hides it is added only when cancelable.
 */
using app = UnityEngine.Application;

namespace BaseLoader
{
	class QuitGamePanel : SimpleAlert
	{
		public void Show(string desc, bool cancelable) {
			_depth = 8001;
			txt_desc = desc;
			AutoHide = false;

			txt1 = LocalLang.GetLang("btn_quit_game");
			fn1 = app.Quit;

			if (cancelable) {
				txt3 = LocalLang.GetLang("btn_cancel");
				fn3 = PlayHide;
			}

			Show();
		}

		public override bool OnPressBack() {
			return true;
		}
	}
}
