/// <summary>
/// Lists teams for the sub-base held in the static abase2 and handles create, join and quick-join
/// clicks. OnUpdate asks the team model for that sub-base's team list. UpdateUI, only while the
/// panel is visible, rebinds _list to the model's cur_team_list, and UpdateItem fills each row.
/// abase2 must be set before OnUpdate or OnClick run, since both read its id.
/// </summary>
internal class TeamListPanel : mygui2.MyPanel2
{
	public static entity.ActiveBase abase;
	public static entity.ActiveSubBase abase2;
	UnityEngine.UI.List _list;
	ChatShowListPanel _chat_bar;

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	protected override void OnInit()
	{
		// _list is bound once here; UpdateUI and UpdateItem both rely on it.
		_list = this.FindChild<UnityEngine.UI.List>(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(586276), false, true);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	protected override void OnUpdate()
	{
		// The request goes out on every update call; the result is read later from cur_team_list
		// in UpdateUI.
		PluginMM.team.model.SendGetTeamList((uint)abase2.id, true);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	protected override void OnClick(string id)
	{
		if (id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(378340))
		{
			// This create call and the next one differ only in the bool argument: false here, true
			// there.
			PluginMM.team.CreateTeam((uint)abase2.id, false);
			return;
		}

		if (id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(586306))
		{
			PluginMM.team.CreateTeam((uint)abase2.id, true);
			return;
		}

		if (id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(221024))
		{
			// UpdateItem attached the row's team_base_info to this join button with SetData, so
			// the clicked row's id, child game type and code flag are read back here.
			var data = mygui_ext.FindData<PackTeam.team_base_info>(_cur_sender);
			PluginMM.team.JoinTeam(data.id, data.child_game_type_id, data.is_code, 0u);
			return;
		}

		if (id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(348992))
		{
			PluginMM.team.JoinQuick((uint)abase2.id);
			return;
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void UpdateUI()
	{
		// A hidden panel skips the rebuild entirely.
		if (!base.Visible)
		{
			return;
		}

		var data = PluginMM.team.model.cur_team_list;
		_list.UpdateItems(data, UpdateItem);
		bool data_notnull = data.Count > 0;
		// This child is shown only when the team list is empty.
		base.SetActive(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(586338), !data_notnull);

		var tg = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(586378);
		// The flag is added or removed on every rebuild, so it follows the current equip check
		// result.
		if (SublineControl.HasSublineEMengEquip(abase2, true))
		{
			mygui2.UILogic.AddFlag(tg, mygui2.FlagType.None, null);
		}
		else
		{
			mygui2.UILogic.RemoveFlag(tg);
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void UpdateItem(UnityEngine.GameObject go, PackTeam.team_base_info data)
	{
		int index = _list.GetDataIndex(data);
		float alpha = 0.2f;
		// Rows alternate shading: indexes 0 and 2 get 0.5, while 1 and 3 get 0.2.
		if (index % 2 == 0) alpha = 0.5f;

		mygui_ext.FindChild<UnityEngine.CanvasRenderer>(go, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(234116), false, true).SetAlpha(alpha);
		// This child is shown only for teams whose is_code is nonzero.
		mygui_ext.SetActive(go, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(400004), data.is_code != 0, true);

		bool is_same_gang = PluginMM.gang.isSameGang(data.captain_gcid);
		bool is_my_lover = PluginMM.role.model.IsMyLover(data.captain_gcid);
		string text = data.captain_nick;
		if (is_my_lover)
		{
			// The lover text is put before the nickname, and the gang string is appended after it,
			// so a captain who matches both checks gets both.
			text = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(228806) + Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(586430)) + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(228812) + text;
		}
		if (is_same_gang)
		{
			text += PluginMM.gang.GetSameGangStr();
		}

		var list_cmpt = mygui_ext.FindChild(go, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(586468), false, true).GetComponent<UnityEngine.UI.List>();

		// Reused rows are cleared first, so members from an earlier binding are not kept.
		list_cmpt.RemoveAllItems();
		for (int i = 0; i < data.members.Count; i++)
		{
			var m = data.members[i];
			var item = list_cmpt.AddItem();

			mygui_ext.SetText(mygui_ext.FindChild(item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(68206), false, true), m.nick);
			mygui_ext.SetText(mygui_ext.FindChild(item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13566), false, true), m.level.ToString());

			int? head_id = m.appear_base_data.head_id;
			uint? prof = m.appear_base_data.prof;
			uint? gender = m.appear_base_data.gender;
			// Missing appearance values fall back to 0 before the head path is built.
			int head_value = head_id.HasValue ? head_id.Value : 0;
			uint prof_value = prof.HasValue ? prof.Value : (uint)0;
			uint gender_value = gender.HasValue ? gender.Value : (uint)0;
			mygui_ext.SetRawImage(mygui_ext.FindChild(item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(217378), false, true), PluginMM.role.model.GetHeadPath(head_value, (int)prof_value, (int)gender_value));
		}

		mygui_ext.SetData(mygui_ext.FindChild(go, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(221024), false, true), data);
		// The team's total_fc is passed into a localized format string.
		mygui_ext.SetText(go, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(586514), Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(586486), data.total_fc));
	}
}
