using UnityEngine;

/// <summary>
/// 北美 iOS 包首次启动选择区域 (北美 / 巴西), OnGUI 画两个按钮, 选中后交给 GameLoader.doSelectArea
/// showMode: 0 首次启动 (必须选择), 1 从设置打开 (可以取消)
/// </summary>
public class SelectNaBrArea
{
	public int showMode;

	static readonly string[] s_area_ids = { "na", "br" };
	static readonly string[] s_area_names = { "North America", "Brasil" };

	bool _is_show;

	public bool IsShow { get { return _is_show; } }

	public void Show()
	{
		if (_is_show)
			return;
		_is_show = true;
		App.OnGUIEvent2 += OnGUI;
	}

	public void Hide()
	{
		if (!_is_show)
			return;
		_is_show = false;
		App.OnGUIEvent2 -= OnGUI;
	}

	void OnGUI()
	{
		int w = GUIScale.Scale(260);
		int h = GUIScale.Scale(50);
		int spacing = GUIScale.Scale(16);
		float x = (Screen.width - w) / 2;
		float y = Screen.height / 2 - (h * 2 + spacing);
		for (int i = 0; i < s_area_ids.Length; i++)
		{
			if (GUI.Button(new Rect(x, y, w, h), s_area_names[i]))
			{
				Select(s_area_ids[i]);
				return;
			}
			y += h + spacing;
		}
		if (showMode == 1 && GUI.Button(new Rect(x, y, w, h), LocalLang.GetLang("btn_cancel")))
			Hide();
	}

	public void Select(string area_id)
	{
		Hide();
		App.SaveAreaConfig(area_id);
		App.DrawBigLoadingEnabled = true;
		MM.game_loader.doSelectArea(area_id);
	}
}
