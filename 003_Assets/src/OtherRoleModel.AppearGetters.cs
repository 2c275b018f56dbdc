/*
 * Appearance lookups for a role identified by gcid: every method first asks ObjUtils.IsSelfRole,
 * and for the local role reads live data from the main-role record or another PluginMM model,
 * while other roles are looked up in per-role dictionaries on this model. No method writes any
 * state. A missing key gives a fallback instead of throwing: 0 for most ints, 1 for hair style,
 * hair colour and cloth colour, and null for the wing and pet lists.
 */
using System.Collections.Generic;
using entity;
using PackPetEvo;

public partial class OtherRoleModel : Model
{
	/// <summary>
	/// Weapon id. For the local role it is read from RoleAppearData.weaponid, and stays 0 when the
	/// appear data is missing or is not a RoleAppearData. For other roles it comes from the
	/// AppearSimple cache.
	/// </summary>
	public int GetCharacterWeapon(ulong gcid)
	{
		int result = 0;
		if (ObjUtils.IsSelfRole(gcid))
		{
			ObjData mainRoleData = PluginMM.mainRole.GetMainRoleData();
			if (mainRoleData != null && mainRoleData.appear != null)
			{
				RoleAppearData roleAppearData = mainRoleData.appear as RoleAppearData;
				if (roleAppearData != null)
				{
					result = roleAppearData.weaponid;
				}
			}
		}
		else if (!this._appear_simple.ContainsKey(gcid) || this._appear_simple[gcid] == null)
		{
			result = 0;
		}
		else
		{
			// Reached only when the key exists and its AppearSimple entry is non-null.
			PackViewCharacter.AppearSimple appearSimple = this._appear_simple[gcid];
			result = appearSimple.weaponid;
		}
		return result;
	}

	/// <summary>
	/// The local role's value comes from the star model's GetKillForce, not from the main-role
	/// appear data. Other roles read _xingzuo_zhanshali and get 0 when absent.
	/// </summary>
	public int GetXingzuoZhanshali(ulong gcid)
	{
		int result;
		if (ObjUtils.IsSelfRole(gcid))
		{
			result = PluginMM.star.model.GetKillForce();
		}
		else if (this._xingzuo_zhanshali.ContainsKey(gcid))
		{
			result = this._xingzuo_zhanshali[gcid];
		}
		else
		{
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Divine-weapon id. The local role reads shenbing_id from its appear data; other roles read
	/// _shenbing_appear.
	/// </summary>
	public int GetCharacterShenbing(ulong gcid)
	{
		int result;
		if (ObjUtils.IsSelfRole(gcid))
		{
			ObjData mainRoleData = PluginMM.mainRole.GetMainRoleData();
			if (mainRoleData == null || mainRoleData.appear == null)
			{
				result = 0;
			}
			else
			{
				RoleAppearData roleAppearData = mainRoleData.appear as RoleAppearData;
				result = roleAppearData.shenbing_id;
			}
		}
		else if (this._shenbing_appear.ContainsKey(gcid))
		{
			result = this._shenbing_appear[gcid];
		}
		else
		{
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Foot equipment id. Only the local role can yield a nonzero value, because no per-role cache
	/// is consulted for anyone else.
	/// </summary>
	public int GetCharacterZongji(ulong gcid)
	{
		int result;
		if (ObjUtils.IsSelfRole(gcid))
		{
			ObjData mainRoleData = PluginMM.mainRole.GetMainRoleData();
			if (mainRoleData == null || mainRoleData.appear == null)
			{
				result = 0;
			}
			else
			{
				RoleAppearData roleAppearData = mainRoleData.appear as RoleAppearData;
				result = ((roleAppearData != null) ? roleAppearData.foot_equip_id : 0);
			}
		}
		else
		{
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Body particle expiry. The local role reads the role_appear model; other roles read
	/// _qihun_yifu, with 0 for a missing key.
	/// </summary>
	public int GetCharacterBodyParticalExpire(ulong gcid)
	{
		int result;
		if (ObjUtils.IsSelfRole(gcid))
		{
			result = PluginMM.role_appear.model.BodyParticalExpire;
		}
		else if (this._qihun_yifu.ContainsKey(gcid))
		{
			result = this._qihun_yifu[gcid];
		}
		else
		{
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Weapon particle expiry, following the same pattern with _qihun_wuqi.
	/// </summary>
	public int GetCharacterWuqiParticalExpire(ulong gcid)
	{
		int result;
		if (ObjUtils.IsSelfRole(gcid))
		{
			result = PluginMM.role_appear.model.WeaponParticalExpire;
		}
		else if (!this._qihun_wuqi.ContainsKey(gcid))
		{
			result = 0;
		}
		else
		{
			result = this._qihun_wuqi[gcid];
		}
		return result;
	}

	/// <summary>
	/// Full refine level. The local role reads reach_jl_lev from the equip bar's ChItemStrongInfo;
	/// other roles read _full_jl_lev_dict.
	/// </summary>
	public int GetCharacterFullJinglianLev(ulong gcid)
	{
		int result;
		if (ObjUtils.IsSelfRole(gcid))
		{
			result = PluginMM.equipBarControl.model.ChItemStrongInfo.reach_jl_lev;
		}
		else if (this._full_jl_lev_dict.ContainsKey(gcid))
		{
			result = this._full_jl_lev_dict[gcid];
		}
		else
		{
			result = 0;
		}
		return result;
	}

	/// <summary>
	/// Falls back to 1 rather than 0. The local role's style is derived from avatar_id through the
	/// role_appear model, while other roles use the stored Character.hairstyle.
	/// </summary>
	public int GetHairStyle(ulong gcid)
	{
		int result;
		if (ObjUtils.IsSelfRole(gcid))
		{
			ObjData mainRoleData = PluginMM.mainRole.GetMainRoleData();
			// Yields null both for missing data and for appear data of another type, so either
			// case returns 1.
			RoleAppearData roleAppearData = (mainRoleData == null || mainRoleData.appear == null) ? null : mainRoleData.appear as RoleAppearData;
			if (roleAppearData == null)
			{
				result = 1;
			}
			else
			{
				result = PluginMM.role_appear.model.GetRoleHairStyle(roleAppearData.avatar_id);
			}
		}
		else if (!this._character_dict.ContainsKey(gcid) || this._character_dict[gcid] == null)
		{
			result = 1;
		}
		else
		{
			Character character = this._character_dict[gcid];
			result = character.hairstyle;
		}
		return result;
	}

	/// <summary>
	/// Same lookup path as GetHairStyle, but reads the hair colour through GetRoleHairColor or
	/// Character.hair_color.
	/// </summary>
	public int GetHairColor(ulong gcid)
	{
		int result;
		if (ObjUtils.IsSelfRole(gcid))
		{
			ObjData mainRoleData = PluginMM.mainRole.GetMainRoleData();
			RoleAppearData roleAppearData = (mainRoleData == null || mainRoleData.appear == null) ? null : mainRoleData.appear as RoleAppearData;
			if (roleAppearData == null)
			{
				result = 1;
			}
			else
			{
				result = PluginMM.role_appear.model.GetRoleHairColor(roleAppearData.avatar_id);
			}
		}
		else if (!this._character_dict.ContainsKey(gcid) || this._character_dict[gcid] == null)
		{
			result = 1;
		}
		else
		{
			Character character = this._character_dict[gcid];
			result = character.hair_color;
		}
		return result;
	}

	/// <summary>
	/// Same lookup path again, this time for cloth colour via GetRoleClothColor or
	/// Character.cloth_color.
	/// </summary>
	public int GetClothColor(ulong gcid)
	{
		int result;
		if (ObjUtils.IsSelfRole(gcid))
		{
			ObjData mainRoleData = PluginMM.mainRole.GetMainRoleData();
			RoleAppearData roleAppearData = (mainRoleData == null || mainRoleData.appear == null) ? null : mainRoleData.appear as RoleAppearData;
			if (roleAppearData == null)
			{
				result = 1;
			}
			else
			{
				result = PluginMM.role_appear.model.GetRoleClothColor(roleAppearData.avatar_id);
			}
		}
		else if (!this._character_dict.ContainsKey(gcid) || this._character_dict[gcid] == null)
		{
			result = 1;
		}
		else
		{
			Character character = this._character_dict[gcid];
			result = character.cloth_color;
		}
		return result;
	}

	/// <summary>
	/// Avatar id, which is 0 when unknown. Other roles share the AppearSimple cache used by
	/// GetCharacterWeapon.
	/// </summary>
	public int GetCharacterAvatar(ulong gcid)
	{
		int result;
		if (ObjUtils.IsSelfRole(gcid))
		{
			ObjData mainRoleData = PluginMM.mainRole.GetMainRoleData();
			RoleAppearData roleAppearData = (mainRoleData == null || mainRoleData.appear == null) ? null : mainRoleData.appear as RoleAppearData;
			result = ((roleAppearData != null) ? roleAppearData.avatar_id : 0);
		}
		else if (!this._appear_simple.ContainsKey(gcid) || this._appear_simple[gcid] == null)
		{
			result = 0;
		}
		else
		{
			PackViewCharacter.AppearSimple appearSimple = this._appear_simple[gcid];
			result = appearSimple.avatar;
		}
		return result;
	}

	/// <summary>
	/// Returns the ChWing object itself. A key mapped to null also comes back as null.
	/// </summary>
	public ChWing GetWing(ulong gcid)
	{
		ChWing result;
		if (ObjUtils.IsSelfRole(gcid))
		{
			result = PluginMM.wing.model.RoleWingInfo;
		}
		else if (!this.m_wingDict.ContainsKey(gcid))
		{
			result = null;
		}
		else
		{
			result = this.m_wingDict[gcid];
		}
		return result;
	}

	/// <summary>
	/// Pet evolution bars. The local role gets petbarlist from the petenv model, and an unknown
	/// gcid gets null.
	/// </summary>
	public List<EvoItemBar> GetPetenv(ulong gcid)
	{
		List<EvoItemBar> result;
		if (ObjUtils.IsSelfRole(gcid))
		{
			result = PluginMM.petenv.model.petbarlist;
		}
		else if (!this.m_petenvDict.ContainsKey(gcid))
		{
			result = null;
		}
		else
		{
			result = this.m_petenvDict[gcid];
		}
		return result;
	}

	/// <summary>
	/// For the local role, the wing figure counts only while is_show is set: a figure of 5 with
	/// is_show false returns 0. Other roles return wing_base_id from AppearSimple, and no is_show
	/// check is made for them.
	/// </summary>
	public int GetCharacterWing(ulong gcid)
	{
		int result;
		if (ObjUtils.IsSelfRole(gcid))
		{
			ChWing wing = this.GetWing(gcid);
			result = ((wing != null && wing.is_show) ? wing.figure : 0);
		}
		else if (!this._appear_simple.ContainsKey(gcid) || this._appear_simple[gcid] == null)
		{
			result = 0;
		}
		else
		{
			PackViewCharacter.AppearSimple appearSimple = this._appear_simple[gcid];
			result = appearSimple.wing_base_id;
		}
		return result;
	}
}
