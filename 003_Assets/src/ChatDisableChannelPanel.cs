/*
 * Keeps per-channel chat filter flags in a dictionary on the shared chat model, keyed by chat
 * type, and reflects them in a toggle group whenever the panel is shown. A click flips the stored
 * flag for that channel, passes it to set_world_filter, then hands the whole dictionary to
 * SetChatViewDisableChannels. The "SYS" id is handled apart: it touches no dictionary entry and
 * uses chat type 100 with a config flag.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using mygui2;
using UnityEngine.UI;

public class ChatDisableChannelPanel : MyPanel2
{
	private ToggleGroup m_choose_channel_list;

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnInit()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnClick(string id)
	{
		if (id != "SYS")
		{
			int chatTypeByName = PluginMM.chat_sys.model.GetChatTypeByName(id);
			bool flag = false;
			// A missing key counts as off, so the first click on a channel stores true.
			bool notFound = !PluginMM.chat_sys.model.m_selected_channels.TryGetValue(chatTypeByName, out flag);
			if (notFound)
			{
				PluginMM.chat_sys.model.m_selected_channels.Add(chatTypeByName, true);
				PluginMM.chat_sys.model.set_world_filter(chatTypeByName, true);
			}
			else
			{
				flag = !flag;
				PluginMM.chat_sys.model.m_selected_channels[chatTypeByName] = flag;
				PluginMM.chat_sys.model.set_world_filter(chatTypeByName, flag);
			}
			PluginMM.chat_sys.model.SetChatViewDisableChannels(PluginMM.chat_sys.model.m_selected_channels);
		}
		else
		{
			// The filter for type 100 gets the inverse of the config flag; this click changes
			// neither the flag nor the dictionary.
			PluginMM.chat_sys.model.set_world_filter(100, !BaseApp.config.not_chat_kill_show_system);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnShow()
	{
		this.m_choose_channel_list = base.FindChild("bg/list", false, true).GetComponent<ToggleGroup>();
		// Clearing first leaves only channels whose stored flag is true selected; entries stored
		// as false stay off.
		this.m_choose_channel_list.SetAllTogglesOff();
		foreach (KeyValuePair<int, bool> keyValuePair in PluginMM.chat_sys.model.m_selected_channels)
		{
			if (keyValuePair.Value)
			{
				this.m_choose_channel_list.SelectItemById(PluginMM.chat_sys.model.GetChatTypeName(keyValuePair.Key));
			}
		}
		// Selected when the config flag is false, the same case in which a SYS click sets the
		// filter to true.
		if (!BaseApp.config.not_chat_kill_show_system)
		{
			this.m_choose_channel_list.SelectItemById(PluginMM.chat_sys.model.GetChatTypeName(100));
		}
	}
}
