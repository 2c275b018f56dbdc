/*
 * Shows a scrollable list of characters from the select_role model, with a create button that is
 * shown only when the model allows a new role. OnShow fills the list and then selects the model's
 * current role. Picking a row writes that role back to the model. Clicks and drags are passed on
 * to the select_role and create_role plugins.
 */
using entity;
using mygui2;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

class SelectRolePanel2 : MyPanel2
{
	ScrollRect _role_rc;
	List _role_list;
	Button _btn_create;

	/// <summary>
	/// Finds the scroll view, its list and the create button; UpdateUI relies on these fields being
	/// set.
	/// </summary>
	protected override void OnInit()
	{
		GameObject go = FindChild("SelectRolePanel/SelectRoleMDel", false, true);
		_role_rc = go.FindChild<ScrollRect>("PlayerScrollViewl", false, true);
		_role_list = _role_rc.FindChild<List>("ScrollViewList", false, true);
		_btn_create = go.FindChild<Button>("AddRoleBtn", false, true);
	}

	protected override void OnShow()
	{
		UpdateUI();
	}

	protected override void OnUpdate()
	{
	}

	void UpdateUI()
	{
		if (!Visible)
		{
			return;
		}
		var m = PluginMM.select_role.model;
		// Rebuilds the list rows from m.role_list, and UpdateItemUI fills in each row.
		_role_list.UpdateItems<CharacterListBase>(m.role_list, UpdateItemUI, 0);
		mygui_ext.SetActiveIfNeed(_btn_create.gameObject, m.CanCreateNewRole());
		UpdateSelect();
	}

	void UpdateSelect()
	{
		if (!Visible)
		{
			return;
		}
		var role = PluginMM.select_role.GetCurrentRole();
		// Selection matches by data, so the row holding the current role is selected and scrolled
		// into view.
		_role_list.SelectItemByData(role, true, true);
		_role_list.MoveToFirstSelectedItem(false, true);
	}

	static void UpdateItemUI(GameObject item, CharacterListBase role)
	{
		mygui_ext.SetData(item, role);
		mygui_ext.SetSprite(item, "JobIcon", "job_head_" + role.prof);
		mygui_ext.SetText(item, "NameText", role.nick);
		var name = Lang.GetString("select_prof_" + role.prof);
		// A positive ds_level is shown with the magician_level_name label; otherwise the plain
		// level is shown.
		if (role.ds_level > 0)
		{
			mygui_ext.SetText(item,
				"levelText",
				string.Format("{0}<color=#8B7B67>[Îœ¿:{1}]</color>{2}",
				name,
				Lang.GetString("magician_level_name"),
				role.ds_level));
		}
		else
		{
			mygui_ext.SetText(item, "levelText", name + "<color=#8B7B67>[Lv:</color>" + role.level);
		}
	}

	protected override bool ProcessDefaultClick(string id)
	{
		// Returning false leaves each click to OnClick.
		return false;
	}

	protected override void OnChange(string id)
	{
		if (id == "ScrollViewList")
		{
			// UpdateItemUI stored this role as the row's data through SetData.
			var role = _cur_event_data.item.data as CharacterListBase;
			PluginMM.select_role.SetCurrentRole(role);
		}
	}

	protected override void OnClick(string id)
	{
		switch (id)
		{
			case "AddRoleBtn":
				PluginMM.create_role.StartCreateRole();
				break;
			case "linkAccountButton":
				PluginMM.select_role.ClickBack();
				break;
			case "goButton":
				PluginMM.select_role.EnterGame();
				break;
		}
	}

	protected override void OnDrag(string id)
	{
		if (id != "SelectRolePanel")
		{
			return;
		}
		var drag = _cur_event_data.drag_data;
		var delta = drag.GetDeltaDragRate();
		// A horizontal drag turns the role around Y; a delta.x of 0.5 gives dy = -90.
		float dy = -delta.x * 180;
		PluginMM.select_role.RotateRole_OffsetY(dy);
	}
}
