/*
 * Opens a lazily created control panel and blocks input whose position hits that panel, using a
 * handler registered at app init.
 */
using gmt;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.EventSystems;

public class GMTControl : Control
{
	private GMTControlPanel _panel;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void OnAppInit()
	{
		EventSystem.isCanInputHandler += new IsCanInputHandler(IsCanInput);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void IsCanInput(CheckInputInfo info)
	{
		bool flag = _panel == null || !_panel.HitTest(info.pos);
		if (!flag)
		{
			info.can_input = false;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void ShowControlPanel(bool check = true)
	{
		BaseApp.config.has_open_gmt = true;
		// With check left true, the panel opens only in the editor or when App.is_test_169 is set,
		// while the config flag is set either way.
		bool flag = !check || Application.isEditor || App.is_test_169;
		if (flag)
		{
			if (_panel == null)
			{
				_panel = new GMTControlPanel();
			}
			_panel.Show();
		}
	}
}
