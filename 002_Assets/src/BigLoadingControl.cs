/*
 * Drives the full-screen loading panel. It shows the panel with a title and then forwards title,
 * error, progress, background image, random tip and health notice to it; each setter does nothing
 * while no panel exists. Hiding also clears the progress. Errors are logged only when they change.
 * A progress object exposing a scene_bundle property gets that bundle sped up.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using mygui2;
using loading;
using resource;
using BaseLoader;

// 이미 완성된 panel이라면 Control에 넣을 이유가 없다. Control은 이벤트 처리 및 복잡한 처리가 필요할때 사용.
// 이벤트 처리의 중계만 필요한 경우면 Control 에 넣지 않고 [싱글턴 스테틱 메소드]로 가능.
// 이벤트 처리가 필요할때는 Panel 이 아니라 Control 에 넣어서 구현.
public class BigLoadingControl : Control
{
	BigLoadingPanel _panel;

	public bool Visible {
		get {
			return _panel != null && _panel.Visible;
		}
	}

	public void ShowBigLoading(string title) {
		Log.LogGameState("ShowBigLoading, title:{0}", title);
		ShowPanel<BigLoadingPanel>(ref _panel);
		SetLoadingTitle(title);
	}

	public void HideBigLoading() {
		Log.LogGameState("HideBigLoading");
		HidePanels(_panel);
		// Runs after hiding, so the panel drops its progress and formatter references.
		SetProgress(null, null);
	}

	public void SetLoadingTitle(string title) {
		Log.LogGameState("SetLoadingTitle, title:{0}", title);
		if (_panel != null) {
			_panel.Tip1 = title;
		}
	}

	string _last_error;
	public void SetErrorTitle(string error) {
		if (BaseApp.hide_error) return;
		Log.LogGameState("SetErrorTitle, title:{0}", error);

		// A repeated identical error is not logged again, but the panel still gets every error. A
		// null or empty error is remembered but not logged.
		if (_last_error != error) {
			_last_error = error;
			if (!string.IsNullOrEmpty(error)) {
				Log.LogError(error);
			}
		}
		if (_panel != null) {
			_panel.Error = error;
		}
	}

	public void SetProgress(IProgress prog, ProgressFormater formater) {
		if (_panel != null) {
			_panel.Progress = prog;
			_panel.ProgressFormater = formater;

			FixOldVersion(prog);
		}
	}

	static void FixOldVersion(IProgress prog) {
		// 기존 버전의 Bundle 을 이용해서 Bundle2를 속도를 보정한다.
		if (prog != null) {
			// The lookup is by name through reflection, so any progress type with a public
			// scene_bundle property holding a SceneBundle2 qualifies.
			var pi = prog.GetType().GetProperty("scene_bundle", 
				BindingFlags.Instance | BindingFlags.Public);
			if (pi != null) {
				var o = pi.GetValue(prog, null);
				var sb = o as SceneBundle2;
				if (sb != null) {
					sb.Speedup();
				}
			}
		}
	}

	public void SetBackImageId(string res_id) {
		if (BaseApp.IsMajia) return;
		if (_panel != null && !string.IsNullOrEmpty(res_id) && res_id != "0") {
			_panel.BackImageId = res_id;
		}
	}

	List<string> _tip_ids = null;
	public void ShowRandomSceneTip(bool bShow) {
		if (_panel != null) {
			if (bShow) {
				// The id list is fetched once and cached. With no ids, the title is left
				// unchanged.
				if (_tip_ids == null) _tip_ids = Lang.FilterId("scene_tip");
				if (_tip_ids.Count > 0) {
					int i = UnityEngine.Random.Range(0, _tip_ids.Count);
					string id = _tip_ids[i];
					string current_tip = Lang.GetString(id);
					if (BuilderConfig.lang_id == "cn1") {
						_panel.Title = Lang.GetString("bigloading_tip", current_tip);
					} else {
						_panel.Title = "Tips: " + current_tip;
					}
				}
			} else {
				_panel.Title = null;
			}
		}
	}

	public void ShowHealthGame(bool bShow) {
		Log.LogGameState("ShowHealthGame, bShow:{0}", bShow);
		// The notice is forced off for every language except cn and cn1.
		if (BuilderConfig.lang_id != "cn" && BuilderConfig.lang_id != "cn1") bShow = false;
		if (_panel != null) {
			if (bShow) {
				_panel.Tip2 = App.GetHealthGameTip();
			} else {
				_panel.Tip2 = null;
			}
		}
	}
}
