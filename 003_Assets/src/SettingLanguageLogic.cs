/*
 * Drives a language-selection screen: on show it fills the "items" list with the valid languages,
 * selects the current one and refreshes the back button. Picking a list item is intercepted and
 * goes through a yes/no dialog before the language is saved. The "back" button saves the build's
 * own language directly. After each save, UpdateStatus shows the back button only while the saved
 * language differs from the build language.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

internal class SettingLanguageLogic : mygui2.UILogic
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnShow() => UpdateUI();
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnPreChange(string id)
	{
		LangInfo custom_info = _cur_event_data.item.GetData() as LangInfo;

		if ((null == custom_info))
		{
			return;
		}
		// Marks the pending change as canceled, so the new language is applied only through the
		// confirmation dialog.
		_cur_event_data.canceled = true;
		SetNextLang(custom_info);
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnClick(string id)
	{
		if ((id == "back"))
		{
			SetNextLang(BuilderConfig.lang_id);
		}
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void UpdateUI()
	{
		List<LangInfo> validLangs = LangConfig.GetValidLangs(true);
		LangInfo info = LangConfig.GetCurrentLang();
		UnityEngine.UI.List list_items = this.FindChild<UnityEngine.UI.List>("items", false, true);

		list_items.UpdateItems<LangInfo>(validLangs, new Action<GameObject, LangInfo>(this.UpdateItem), 0);
		list_items.SelectItemByData(info, true, true);
		list_items.MoveToFirstSelectedItem(true, true);

		UpdateStatus();
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void UpdateItem(GameObject go, LangInfo info)
	{
		// For example, a lang_id of "en" gives the sprite name "m_en".
		string icon_img_name = "m_" + info.lang_id;
		go.SetData(info);
		go.SetSprite("icon", icon_img_name);

		go.SetText("text", info.title);
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void SetNextLang(LangInfo info)
	{
		CommonMessagePanel.ShowYesNo(null, Lang.GetString("Common_LangAlert", new object[] {info.title}), new Action(delegate()
		{
			this.SetNextLang(info.lang_id);
		}), null, "", 0);
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void SetNextLang(string lang_id)
	{
		App.SaveLangCofnig(lang_id);
		UpdateStatus();
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void UpdateStatus()
	{
		string build_lang_id = BuilderConfig.lang_id;
		string saved_lang_id = App.LoadLangConfig(build_lang_id);
		// For example, build "en" and saved "ja" give true, so the button is shown with the title
		// of "ja".
		bool changed = build_lang_id != saved_lang_id;
		GameObject back_btn = base.FindChild("back", false, true);
		back_btn.SetActive(changed);

		if ((false == changed))
		{
			return;
		}
		back_btn.SetText("text", Lang.GetString("Common_GameLangChange", new object[] {LangConfig.GetLang(saved_lang_id).title}));
	}
}
