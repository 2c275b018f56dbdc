/*
 * Applies a server update of a scene object's appearance to the matching local object, found by
 * its aoi_id. The message goes to exactly one branch by payload and appearance type: a killer nick
 * updates a MonsterAppearData, otherwise a PetAppearData takes the shenge fields, otherwise a
 * RoleAppearData takes the rest. Within a branch, only fields that are non-null in the message
 * overwrite stored values, and OnChangeAppearData is called once after all of them are merged.
 */
using UnityEngine;
using System.Collections.Generic;



partial class ObjectModel : Model
{
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void RecvAppearUpdate(object info)
	{
		// A direct cast throws if info is some other type, but a null info passes the cast and is
		// caught by the check below.
		PackAoi.M2C_SCENE_OBJ_APPEAR_DATA_UPDATE data = (PackAoi.M2C_SCENE_OBJ_APPEAR_DATA_UPDATE)info;
		if (data == null) return;

		ObjBehaviour player = control.GetObject(data.aoi_id, false);
		if (player == null) return;

		// A killer nick takes precedence: if the object is not a monster, the whole message is
		// dropped, including any role or pet fields.
		if (data.killer_nick != null)
		{
			MonsterAppearData monsterAd = player.Data.appear as MonsterAppearData;
			if (monsterAd == null) return;

			monsterAd.killer_name = data.killer_nick;
			player.OnChangeAppearData();
			return;
		}

		PetAppearData petAd = player.Data.appear as PetAppearData;
		if (petAd != null)
		{
			if (data.shenge_id_hm != null)
			{
				petAd.shenge_id_hm = data.shenge_id_hm.Value;
			}

			//神格衣衣
			if (data.shenge_shengyi != null)
			{
				petAd.cloth_res_id = data.shenge_shengyi.Value;
			}

			//神格武器
			if (data.shenge_shenwu != null)
			{
				petAd.weapon_res_id = data.shenge_shenwu.Value;
			}

			//神格玉石
			if (data.shenge_yushi != null)
			{
				petAd.wing_res_id = (int)data.shenge_yushi.Value;
			}

			// has_shenge is computed from the merged values, so ids not in this message still
			// count. For example, if only shenge_shenwu arrives as 0 and cloth_res_id is still 5,
			// has_shenge stays 1.
			if (petAd.wing_res_id > 0 || petAd.cloth_res_id > 0 || petAd.weapon_res_id > 0)
			{
				petAd.has_shenge = 1;
			}
			else
			{
				petAd.has_shenge = 0;
			}

			// Shenge resources are refreshed before the change is announced.
			petAd.RefreshShengeRes();
			player.OnChangeAppearData();
			return;
		}

		RoleAppearData roleAd = player.Data.appear as RoleAppearData;
		if (roleAd == null) return;

		if (data.ride_horse_id != null)
		{
			roleAd.horse_id = data.ride_horse_id.Value;
		}

		if (data.yq_lv != null)
		{
			roleAd.yueqi_level = (byte)data.yq_lv.Value;
		}

		if (data.yq_ns_lv != null)
		{
			// Both levels are stored one below the sent value, so 3 becomes 2 and 0 becomes -1.
			roleAd.yueqi_nv_level = data.yq_ns_lv.GetValueOrDefault() - 1;
		}

		if (data.yq_ns_lv2 != null)
		{
			roleAd.new_yueqi_nv_level = data.yq_ns_lv2.Value - 1;
		}

		if (data.weaponid != null)
		{
			roleAd.weaponid = data.weaponid.Value;
		}

		if (data.ns_horse_id != null)
		{
			roleAd.nvshen_horse_id = data.ns_horse_id.Value;
		}

		if (data.avatar != null)
		{
			roleAd.avatar_id = data.avatar.Value;
		}

		if (data.zongji != null)
		{
			roleAd.foot_equip_id = data.zongji.Value;
		}

		if (data.shenbing != null)
		{
			roleAd.shenbing_id = data.shenbing.Value;
		}

		if (data.lover_nick != null)
		{
			roleAd.lover_nick = data.lover_nick;
		}

		// Unlike the optional fields, the version is always overwritten, even when no field is
		// present.
		player.Data.mtime = data.appear_ver;

		if (data.vip != null)
		{
			roleAd.vip = data.vip.Value;
		}

		if (data.dragon_appear_id != null)
		{
			// Narrowing casts like this one keep only the low bits, so 70000 becomes 4464.
			roleAd.dragon_star_id = (short)data.dragon_appear_id.Value;
		}

		if (data.wing_base_id != null)
		{
			roleAd.wing_equip_id = data.wing_base_id.Value;
		}

		if (data.gang_id != null)
		{
			roleAd.gang_id = data.gang_id.Value;
		}

		if (data.hair_color != null)
		{
			roleAd.hair_color = data.hair_color.Value;
		}

		if (data.hairstyle != null)
		{
			roleAd.hairstyle = data.hairstyle.Value;
		}

		if (data.cloth_color != null)
		{
			roleAd.cloth_color = data.cloth_color.Value;
		}

		if (data.head_id != null)
		{
			roleAd.head_pic_id = data.head_id.Value;
		}

		if (data.armory != null)
		{
			roleAd.dragon_stamp_info = data.armory.Value;
		}

		if (data.spirit_id != null)
		{
			roleAd.spirit_id = data.spirit_id.Value;
		}

		if (data.badge_id != null)
		{
			roleAd.gang_badge = (short)data.badge_id.Value;
		}

		if (data.gang_type != null)
		{
			roleAd.gang_is_vip = (byte)data.gang_type.Value;
		}

		if (data.title_id != null)
		{
			roleAd.title = data.title_id.Value;
		}

		if (data.ns_id != null)
		{
			roleAd.nvshen_id = data.ns_id.Value;
		}

		if (data.ns_lv != null)
		{
			roleAd.nvshen_level = data.ns_lv.Value;
		}

		if (data.gang_title != null)
		{
			roleAd.gang_title = data.gang_title;
		}

		if (data.gang_job != null)
		{
			roleAd.gang_job = (short)data.gang_job.Value;
		}

		if (data.qihun_wuqi != null)
		{
			roleAd.weapon_expire = (int)data.qihun_wuqi.Value;
		}

		if (data.qihun_yifu != null)
		{
			roleAd.partical_expire = (int)data.qihun_yifu.Value;
		}

		if (data.nick != null)
		{
			roleAd.nick = data.nick;
		}

		if (data.gender != null)
		{
			roleAd.gender = (byte)data.gender.Value;
		}

		if (data.horse_skin_equip_id != null)
		{
			roleAd.horse_skin_equip_id = data.horse_skin_equip_id.Value;
		}

		player.OnChangeAppearData();

		// The extra callback runs only for the main role and only after the change notification.
		if (player.IsMainRole && dzh != null)
		{
			dzh.Invoke();
		}

		// Followers are refreshed only when a field they depend on was in this message.
		if (data.ns_id != null || data.ns_horse_id != null)
		{
			player.UpdateFollowNvShen();
		}

		if (data.spirit_id != null)
		{
			player.UpdateFollowSpirit();
		}
	}

}
