/*
 * Keeps the account's role list from the server and picks the most recently played role. OnAppInit
 * hooks RecvGetRoleList to the list reply and hooks CreateRoleEvent to SendGetRoleList, so a role
 * creation triggers a new request. SendGetRoleList clears both cached values first, and
 * RecvGetRoleList refills them and then raises RoleListChangeEvent.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using entity;

class SelectRoleModel : Model
{
	public SelectRoleControl control;
	
	public int ban_type;
	
	public string ban_expire;
	
	public bool is_rand_nick;
	
	public List<CharacterListBase> role_list;
	
	public long online_gcid;
	
	public CharacterListBase last_login_role;
	
	public event Action RoleListChangeEvent;
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void OnAppInit()
	{
		OpcodeMap.AddCallback(OpCodes_S2C.B2C_CHARACTER_GET_CHARACTER_LIST_BY_PLAYER_ID, RecvGetRoleList);
		PluginMM.create_role.model.CreateRoleEvent += SendGetRoleList;
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool CanCreateNewRole()
	{
		if (Application.isEditor && App.is_test_169)
		{
			return true;
		}
		// A null list is read as room for a new role, and while the cache is cleared by
		// SendGetRoleList it stays null until a reply is handled; otherwise 5 roles allows
		// creation and 6 refuses it.
		return (role_list != null) ? (role_list.Count < 6) : true;
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SendGetRoleList()
	{
		role_list = null;
		last_login_role = null;
		PluginApp.network.SendPacket(OpCodes_C2S.C2B_CHARACTER_GET_CHARACTER_LIST_BY_PLAYER_ID);
	}
	
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void RecvGetRoleList(bool ok, Hashtable ht)
	{
		if (!ok)
		{
			return;
		}
		
		ban_type = HashtableUtils.GetInt(ht, "ban_type");
		ban_expire = HashtableUtils.GetString(ht, "ban_expire");
		// With ban_type 1 the method returns before the list is filled and before
		// RoleListChangeEvent is raised, so role_list stays null.
		if (ban_type == 1)
		{
			PluginApp.ShowPunish(3, Lang.GetString("punish_tips3", ban_expire));
			return;
		}
		
		is_rand_nick = HashtableUtils.GetInt(ht, "is_rand_nick") != 0;
		online_gcid = HashtableUtils.GetLong(ht, "online_gcid");
		
		ArrayList arrayList = HashtableUtils.GetArrayList(ht, "charinfo");
		if (arrayList == null)
		{
			role_list = new List<CharacterListBase>();
			last_login_role = null;
		}
		else
		{
			role_list = ConvertUtils.ArrayToList<CharacterListBase>(arrayList);
			last_login_role = null;
			foreach (CharacterListBase characterListBase in role_list)
			{
				characterListBase.horse_id = 0;
				// Only a strictly greater last_login_time replaces the pick, so on a tie the
				// earlier entry is kept; entries with empty or null times are never picked.
				if (!string.IsNullOrEmpty(characterListBase.last_login_time) && (last_login_role == null || string.Compare(characterListBase.last_login_time, last_login_role.last_login_time) > 0))
				{
					last_login_role = characterListBase;
				}
			}
		}
		
		if (RoleListChangeEvent != null)
		{
			RoleListChangeEvent();
		}
	}
}
