/*
 * Keeps gang-channel filter flags in a dictionary on the shared chat model, keyed directly by the
 * clicked id string, and shows them in a toggle group. A click flips that id's flag, passes it to
 * set_gang_filter, then hands the whole dictionary to SetChatViewDisableGang. Unlike the channel
 * panel, no id is handled apart.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using mygui2;
using UnityEngine.UI;

public class ChatDisableGangPanel : MyPanel2
{
	private ToggleGroup m_choose_channel_list;

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnInit()
	{
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnClick(string id)
	{
		bool flag = false;
		// An id not yet in the dictionary counts as off, so its first click stores true.
		bool notFound = !PluginMM.chat_sys.model.m_selected_gangchannels.TryGetValue(id, out flag);
		if (notFound)
		{
			PluginMM.chat_sys.model.m_selected_gangchannels.Add(id, true);
			PluginMM.chat_sys.model.set_gang_filter(id, true);
		}
		else
		{
			flag = !flag;
			PluginMM.chat_sys.model.m_selected_gangchannels[id] = flag;
			PluginMM.chat_sys.model.set_gang_filter(id, flag);
		}
		PluginMM.chat_sys.model.SetChatViewDisableGang(PluginMM.chat_sys.model.m_selected_gangchannels);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void OnShow()
	{
		this.m_choose_channel_list = base.FindChild("bg/list", false, true).GetComponent<ToggleGroup>();
		// Clearing first leaves only ids stored as true selected.
		this.m_choose_channel_list.SetAllTogglesOff();
		foreach (KeyValuePair<string, bool> keyValuePair in PluginMM.chat_sys.model.m_selected_gangchannels)
		{
			if (keyValuePair.Value)
			{
				this.m_choose_channel_list.SelectItemById(keyValuePair.Key);
			}
		}
	}
}
