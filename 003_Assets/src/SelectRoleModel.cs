/*
 * Requests the role list for the account, caches the reply and tracks which role has the greatest
 * last_login_time. The request and the reply are split: SendGetRoleList empties the cache and
 * sends, and RecvGetRoleList fills it when the server answers. Listeners learn of a new list
 * through RoleListChangeEvent.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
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
	
	public override void OnAppInit()
	{
		OpcodeMap.AddCallback(
			OpCodes_S2C.B2C_CHARACTER_GET_CHARACTER_LIST_BY_PLAYER_ID,
			new OpcodeMap.NetPackJsonCallback(RecvGetRoleList));
		
		PluginMM.create_role.model.CreateRoleEvent += SendGetRoleList;
	}
	
	public bool CanCreateNewRole()
	{
		if (Application.isEditor && App.is_test_169)
		{
			return true;
		}
		// Outside the editor test case, creation is allowed below 6 roles, or while no list has
		// been received.
		return (role_list != null) ? (role_list.Count < 6) : true;
	}
	
	public void SendGetRoleList()
	{
		role_list = null;
		last_login_role = null;
		PluginApp.network.SendPacket(
			OpCodes_C2S.C2B_CHARACTER_GET_CHARACTER_LIST_BY_PLAYER_ID);
	}
	
	void RecvGetRoleList(bool ok, Hashtable ht)
	{
		if (!ok)
		{
			return;
		}
		
		ban_type = HashtableUtils.GetInt(ht, "ban_type");
		ban_expire = HashtableUtils.GetString(ht, "ban_expire");
		// A ban_type of 1 shows the punishment prompt with ban_expire and skips the rest, leaving
		// role_list and last_login_role null.
		if (ban_type == 1)
		{
			PluginApp.ShowPunish(3, Lang.GetString("punish_tips3", ban_expire));
			return;
		}
		
		is_rand_nick = HashtableUtils.GetInt(ht, "is_rand_nick") != 0;
		online_gcid = HashtableUtils.GetLong(ht, "online_gcid");
		
		ArrayList role_ha = HashtableUtils.GetArrayList(ht, "charinfo");
		if (role_ha == null)
		{
			// A reply without charinfo yields an empty list, so CanCreateNewRole still counts 0
			// roles and allows creation.
			role_list = new List<CharacterListBase>();
			last_login_role = null;
		}
		else
		{
			role_list = ConvertUtils.ArrayToList<CharacterListBase>(role_ha);
			last_login_role = null;
			foreach (CharacterListBase role in role_list)
			{
				// horse_id is reset to 0 on every received role.
				role.horse_id = 0;
				if (!string.IsNullOrEmpty(role.last_login_time))
				{
					// Example: with times "b", "c", "c" in order, the first "c" wins, because the
					// second is not greater.
					if (last_login_role == null ||
						string.Compare(role.last_login_time, last_login_role.last_login_time) > 0)
					{
						last_login_role = role;
					}
				}
			}
		}
		
		if (RoleListChangeEvent != null)
		{
			RoleListChangeEvent();
		}
	}
}
