/*
 * Settings panel that shows or hides its language, activation-code and forget-password buttons
 * based on the build platform, the region and server flags. This happens when the "_st_toggle"
 * component initializes. When that toggle changes, the "back" object is shown for every tab except
 * "general_btn". Showing the panel requests activation-code batches and refreshes the localized
 * version text.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

internal class SettingPanel : mygui2.MyPanel2
{
	private SettingSystemLogic _sys_logic;
	private SettingLanguageLogic _lang_logic;
	private SettingAccountLogic _account_logic;
	private ActivationCodeLogic _act_code_logic;
	private AreaLogic m_areaLogic;

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnInitComp(string id)
	{
		if ((!(id == "_st_toggle")))
		{
			return;
		}

		this.SetActive("language_btn", IsShowLanguage());
		this.SetActive("activation_btn", IsOpenIOSActcode());
		this.SetActive("forget_password", (BuilderConfig.os_name == "PC") && BuilderConfig.IsWorld);

		// This check must stay after the PC-and-world rule, because it overrides that result and
		// forces the button visible.
		if (BaseApp.config.area_world_test)
		{
			base.SetActive("forget_password", true);
		}
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnChange(string id)
	{
		if ((!(id == "_st_toggle")))
		{
			return;
		}

		string selected_name = _cur_sender.GetComponent<UnityEngine.UI.ToggleGroup>().GetSelectedItem().name;

		if ((false == (selected_name == "general_btn")))
		{
			base.FindChild("back", false, true).SetActive(true);
		}
		else
		{
			base.FindChild("back", false, true).SetActive(false);
		}
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	private bool IsOpenIOSActcode()
	{
		if (!PluginMM.func_open.IsFuncOpen(FuncOpen.ActivationCodeIOSSettingBtn))
		{
			return false;
		}

		// The platform comparison here ignores case. Once the feature gate passes, non-PC
		// platforms show the button outright, and only PC defers to the server flag.
		if ((BuilderConfig.os_name.ToLower() != "pc"))
		{
			return true;
		}
		return PluginMM.server_info.model.server_info_data.is_open_ios_actcode == true;
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static bool IsShowLanguage()
	{
		if ((BuilderConfig.os_name == "PC") && BuilderConfig.IsWorld)
		{
			return false;
		}

		if (BaseApp.config.area_world_test)
		{
			return false;
		}
		// A null or single-entry language list hides the button, so at least two languages are
		// needed.
		return (MM.game_loader.model.supported_langs == null) ? false : (MM.game_loader.model.supported_langs.Length > 1);
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnShow()
	{
		PluginMM.act_code.model.SendGetActCodeBatchs();
		UpdateUI();
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void UpdateUI()
	{
		// The version-and-channel string fills the localized "Common_AppVersion" template.
		string version_text = Lang.GetString("Common_AppVersion", new object[] {BuilderConfig.GetVersionAndLianYun()});
		base.SetText("version_txt", version_text);
	}
}
