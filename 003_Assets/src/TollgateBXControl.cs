/*
 * Shows the tollgate BX panel when the model reports a discovery. Discoveries that are not online
 * responses start a coroutine on the task. The coroutine waits for the scene with sort id 1 and
 * for scene entry to finish, then shows the panel. The result panel is shown only when
 * ShowTollgateBXJieSuanPanel is called.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TollgateBXControl:Control
{
	public TollgateBXModel model;
	private TollgateBXPanel _tollgate_bx_panel;
	private TollgateBXJieSuanPanel _tollgate_bx_jiesuan_panel;
	private Task _task;

	public override void OnAppInit ()
	{
		model.TollgateBXDiscoverEvent += TollgateBXDiscoverEvent;
		_task = new Task (true);
	}

	void TollgateBXDiscoverEvent (bool is_online_rsp)
	{
		if (is_online_rsp) {
			return;
		}
		_task.Start (ProcessShowTollgateBXPanel ());
	}

	public void HideTollgateBXPanel ()
	{
		_tollgate_bx_panel.PlayHide ();
	}

	private IEnumerator ProcessShowTollgateBXPanel ()
	{
		SceneModel scene_model = PluginMM.scene.model;
		// Each check yields 200 and repeats, so the panel never opens mid-transition.
		while (scene_model.scene_base.scene_sort_id != 1) {
			yield return 200;
		}
		while (PluginMM.scene.IsEntering) {
			yield return 200;
		}
		ShowTollgateBXPanel ();
	}

	public void ShowTollgateBXPanel ()
	{
		ShowPanel (ref _tollgate_bx_panel);
	}

	public void ShowTollgateBXJieSuanPanel ()
	{
		ShowPanel (ref _tollgate_bx_jiesuan_panel);
	}

}
