/*
 * Client-side model for the main character: it registers packet handlers at app init, sends
 * requests for appearance changes, revival, stamina fetch, hate list and attribute debug, and
 * keeps the state that replies bring back. Every appearance reply (avatar, weapon, shenbing,
 * zongji, full fetch) goes through SetAppear, which replaces the cached Appear and raises
 * EventMainroleAppearUpdate. ChangeClothMode raises the same event for a setting that stays local.
 * The hate list maps a gcid to an expiry in whole server seconds; entries come from AddHate or
 * from a full server snapshot, and UpdateHateList drops expired ones. Wing, dragon and mount
 * changes are passed on to other plugin models.
 */
using System;
using System.Collections.Generic;
using PackAppear;
using System.Collections;
using PackCharacter;
using PackSafeMode;
using PackRelive;
using PackChAttribPrint;
using UnityEngine;

internal class MainRoleModel : Model
{
	public MainRoleControl control;

	/// <summary>
	/// Key is the other character's gcid and value is the expiry time in whole server seconds; an
	/// entry counts as hated only while its expiry is later than the current second.
	/// </summary>
	private Dictionary<long, int> _hate_dict = new Dictionary<long, int>();

	public int area_id;

	/// <summary>
	/// Scratch list reused by UpdateHateList to hold expired keys, because removing from the
	/// dictionary while enumerating it would throw.
	/// </summary>
	private List<long> _tmp_hate_list = new List<long>();

	/// <summary>
	/// Null until the first appearance reply arrives; CurrentAppear supplies a default in that
	/// case.
	/// </summary>
	private Appear _appear;

	/// <summary>
	/// Subscribers are expected to re-read CurrentAppear when this fires.
	/// </summary>
	public event Action EventMainroleAppearUpdate;

	// 主角等级
	public int level
	{
		// Returns 0 while the role data is not yet loaded.
		get { return PluginMM.role.model.role != null ? PluginMM.role.model.role.level : 0; }
	}

	public override void OnAppInit()
	{
		// Replies are only handled once these registrations run; COMMON_EMPTY is bound by opcode
		// to a JSON callback, and the rest are bound by protobuf type.
		OpcodeMap.AddCallback(typeof(M2C_APPEAR_SWITCH_SPIRIT), new OpcodeMap.NetPackProbufCallback(this.ON_M2C_APPEAR_SWITCH_SPIRIT));
		OpcodeMap.AddCallback(typeof(M2C_APPEAR_SWITCH_WEAPON), new OpcodeMap.NetPackProbufCallback(this.ON_M2C_APPEAR_SWITCH_WEAPON));
		OpcodeMap.AddCallback(typeof(M2C_APPEAR_SWITCH_AVATA), new OpcodeMap.NetPackProbufCallback(this.ON_M2C_APPEAR_SWITCH_AVATA));
		OpcodeMap.AddCallback(typeof(M2C_APPEAR_SWITCH_SHENBING), new OpcodeMap.NetPackProbufCallback(this.ON_M2C_APPEAR_SWITCH_SHENBING));
		OpcodeMap.AddCallback(typeof(M2C_APPEAR_SWITCH_ZONGJI), new OpcodeMap.NetPackProbufCallback(this.ON_M2C_APPEAR_SWITCH_ZONGJI));
		OpcodeMap.AddCallback(typeof(M2C_APPEAR_GET_APPPEAR), new OpcodeMap.NetPackProbufCallback(this.ON_M2C_APPEAR_GET_APPPEAR));
		OpcodeMap.AddCallback(typeof(M2C_CHARACTER_VIT_FETCH), new OpcodeMap.NetPackProbufCallback(this.ON_M2C_CHARACTER_VIT_FETCH));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_COMMON_EMPTY, new OpcodeMap.NetPackJsonCallback(this.ON_M2C_COMMON_EMPTY));
		OpcodeMap.AddCallback(typeof(M2C_GET_ATTRIB_TEST_GET_CH), new OpcodeMap.NetPackProbufCallback(this.ON_M2C_GET_ATTRIB_TEST_GET_CH));
		OpcodeMap.AddCallback(typeof(M2C_SAFE_MODE_GET_TMP_ENEMYS), new OpcodeMap.NetPackProbufCallback(this.ON_M2C_SAFE_MODE_GET_TMP_ENEMYS));
	}

	public override void OnRestart()
	{
		// Only the area id is reset here; the hate list and cached appearance keep their values.
		this.area_id = 0;
		this.control.OnModelRestart();
	}

	public void ON_M2C_COMMON_EMPTY(bool ok, Hashtable obj)
	{
	}

	public bool InHateList(long gicd)
	{
		// Milliseconds are cut down to whole seconds. For an expiry of 1000, a server time of
		// 999,900 ms gives 999 and counts as hated, while 1,000,000 ms gives 1000 and does not.
		return this._hate_dict.ContainsKey(gicd) && this._hate_dict[gicd] > (int)(TimeUtils.GetServerTimeMs() / 1000L);
	}

	public void ClearHateList()
	{
		this._hate_dict.Clear();
	}

	public void AddHate(long gcid)
	{
		// Sets a 180 second window. At 5,000,500 ms the current second is 5000, so the expiry is
		// 5180; calling again for the same gcid moves the expiry later.
		this._hate_dict[gcid] = (int)(TimeUtils.GetServerTimeMs() / 1000L) + 180;
	}

	public void UpdateHateList()
	{
		int now = (int)(TimeUtils.GetServerTimeMs() / 1000L);
		if (this._hate_dict == null || this._hate_dict.Count <= 0)
		{
			return;
		}
		// Keys are collected first and removed in a second pass, so the dictionary is never
		// changed during its own enumeration.
		foreach (KeyValuePair<long, int> pair in this._hate_dict)
		{
			if (pair.Value < now)
			{
				this._tmp_hate_list.Add(pair.Key);
			}
		}
		if (this._tmp_hate_list.Count <= 0)
		{
			return;
		}
		foreach (long gcid in this._tmp_hate_list)
		{
			this._hate_dict.Remove(gcid);
			// Runs once per removed entry, so three expired entries give three notifications.
			PluginMM.obj.OnMainRoleZhenyinChange();
		}
		// Cleared so the next call starts from an empty scratch list.
		this._tmp_hate_list.Clear();
	}

	public void GetHateList()
	{
		C2M_SAFE_MODE_GET_TMP_ENEMYS packObj = new C2M_SAFE_MODE_GET_TMP_ENEMYS();
		// The reply replaces the whole local list in ON_M2C_SAFE_MODE_GET_TMP_ENEMYS.
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_SAFE_MODE_GET_TMP_ENEMYS, packObj);
	}

	private void ON_M2C_SAFE_MODE_GET_TMP_ENEMYS(object obj)
	{
		// Clearing happens before the null check, so a reply with no enemies leaves the list
		// empty.
		this.ClearHateList();
		M2C_SAFE_MODE_GET_TMP_ENEMYS msg = (M2C_SAFE_MODE_GET_TMP_ENEMYS)obj;
		if (msg.enemys == null)
		{
			return;
		}
		foreach (TmpEnemy tmpEnemy in msg.enemys)
		{
			// The server expiry is stored as given and is later compared with server seconds in
			// InHateList.
			this._hate_dict[tmpEnemy.gcid] = tmpEnemy.expire_time;
		}
	}

	public void Relive(byte type)
	{
		C2M_RELIVE_RELIVE req = new C2M_RELIVE_RELIVE();
		req.relive_type_id = type;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_RELIVE_RELIVE, req);
	}

	public void LingquTiti()
	{
		C2M_CHARACTER_VIT_FETCH packObj = new C2M_CHARACTER_VIT_FETCH();
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CHARACTER_VIT_FETCH, packObj);
	}

	private void ON_M2C_CHARACTER_VIT_FETCH(object obj)
	{
	}

	public Appear CurrentAppear
	{
		get
		{
			Appear appear;
			// With nothing cached, a new Appear with weapon and avatar 0 is built on every call;
			// changes made to it are not kept.
			if (this._appear == null)
			{
				appear = new Appear();
				appear.weaponid = 0;
				appear.avatar = 0;
			}
			else
			{
				appear = this._appear;
			}
			return appear;
		}
	}

	public bool HasAvatar(int equip_id)
	{
		bool missing = false;
		// An id that is currently worn counts as owned. Otherwise it must appear in role_appear's
		// list, and a null list means not owned. HasZongji and HasHuanwu below follow the same
		// steps against their own fields and lists.
		if (equip_id == this.CurrentAppear.avatar)
		{
			return true;
		}
		List<int> avatarList = PluginMM.role_appear.model.AvatarList;
		if (avatarList != null)
		{
			missing = (missing || !avatarList.Contains(equip_id));
		}
		else
		{
			missing = true;
		}
		return !missing;
	}

	public bool HasZongji(int equip_id)
	{
		bool missing = false;
		if (equip_id == this.CurrentAppear.zongji)
		{
			return true;
		}
		List<int> zongjiList = PluginMM.role_appear.model.ZongjiList;
		if (zongjiList != null)
		{
			missing = (missing || !zongjiList.Contains(equip_id));
		}
		else
		{
			missing = true;
		}
		return !missing;
	}

	public bool HasHuanwu(int equip_id)
	{
		bool missing = false;
		if (equip_id == this.CurrentAppear.weaponid)
		{
			return true;
		}
		List<int> huanwuList = PluginMM.role_appear.model.HuanwuList;
		if (huanwuList != null)
		{
			missing = (missing || !huanwuList.Contains(equip_id));
		}
		else
		{
			missing = true;
		}
		return !missing;
	}

	public void AskYiChuInfo()
	{
		C2M_APPEAR_GET_APPPEAR packObj = new C2M_APPEAR_GET_APPPEAR();
		// The reply goes to ON_M2C_APPEAR_GET_APPPEAR, which caches the full appearance.
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_APPEAR_GET_APPPEAR, packObj);
	}

	private void ON_M2C_APPEAR_GET_APPPEAR(object obj)
	{
		M2C_APPEAR_GET_APPPEAR msg = (M2C_APPEAR_GET_APPPEAR)obj;
		this.SetAppear(msg.appear);
	}

	public void ChangeWeaponAppear(int weapon_id)
	{
		C2M_APPEAR_SWITCH_WEAPON req = new C2M_APPEAR_SWITCH_WEAPON();
		req.weaponid = weapon_id;
		// Nothing changes locally until the server's SWITCH_WEAPON reply reaches SetAppear.
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_APPEAR_SWITCH_WEAPON, req);
	}

	private void ON_M2C_APPEAR_SWITCH_SPIRIT(object obj)
	{
	}

	private void ON_M2C_APPEAR_SWITCH_ZONGJI(object obj)
	{
		M2C_APPEAR_SWITCH_ZONGJI msg = (M2C_APPEAR_SWITCH_ZONGJI)obj;
		this.SetAppear(msg.appear);
	}

	private void ON_M2C_APPEAR_SWITCH_WEAPON(object obj)
	{
		M2C_APPEAR_SWITCH_WEAPON msg = (M2C_APPEAR_SWITCH_WEAPON)obj;
		this.SetAppear(msg.appear);
	}

	public void ChangeShenbing(int shenbing_id)
	{
		C2M_APPEAR_SWITCH_SHENBING req = new C2M_APPEAR_SWITCH_SHENBING();
		req.shenbing = shenbing_id;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_APPEAR_SWITCH_SHENBING, req);
	}

	public void ChangeZongji(int zongji_id)
	{
		C2M_APPEAR_SWITCH_ZONGJI req = new C2M_APPEAR_SWITCH_ZONGJI();
		req.zongji = zongji_id;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_APPEAR_SWITCH_ZONGJI, req);
	}

	private void ON_M2C_APPEAR_SWITCH_SHENBING(object obj)
	{
		M2C_APPEAR_SWITCH_SHENBING msg = (M2C_APPEAR_SWITCH_SHENBING)obj;
		this.SetAppear(msg.appear);
	}

	// 翅膀外观
	public void ChangeWingAppear(int figure_id)
	{
		// The wing model handles the request; no state in this class changes.
		PluginMM.wing.model.ChangeAppearReq(figure_id, false);
	}

	public void ChangeWing(int figure_id)
	{
		this.ChangeWingAppear(figure_id);
	}

	// 龙的外观穿戴
	public void ChangeDragonWingAppear(int dragon_appear_id)
	{
		PluginMM.role_appear.model.SetDragonHorse(dragon_appear_id);
	}

	public void ChangeDragonWing(int dragon_appear_id)
	{
		this.ChangeDragonWingAppear(dragon_appear_id);
	}

	// 换骑的坐骑，带皮肤时一起换上
	public void ChangeZuoqiModel(int horse_id, int skin_id = 0)
	{
		// The skin is applied only when skin_id is positive, so the default of 0 changes only the
		// horse.
		PluginMM.zuoqi.model.ChangeHorse(horse_id);
		if (skin_id > 0)
		{
			PluginMM.role_appear.model.SetHorseSkin(skin_id);
		}
	}

	// 衣服的显示方式（CharacterAvatarModel），只在本地
	private int _cloth_mode;

	/// <summary>
	/// A local flag exposed through CanSplitAvatar; changing it raises no event.
	/// </summary>
	private bool _split_avatar;

	public bool CanSplitAvatar
	{
		get { return this._split_avatar; }
	}

	public void SplitAvatarCloth()
	{
		this._split_avatar = true;
	}

	public void CombineAvatar()
	{
		this._split_avatar = false;
	}

	public void ChangeClothMode(int mode)
	{
		// Returning early on an unchanged mode means subscribers are told only about real changes.
		if (this._cloth_mode == mode)
		{
			return;
		}
		this._cloth_mode = mode;
		if (this.EventMainroleAppearUpdate != null)
		{
			this.EventMainroleAppearUpdate();
		}
	}

	public void ChangeClothAppear(int cloth_id)
	{
		C2M_APPEAR_SWITCH_AVATA req = new C2M_APPEAR_SWITCH_AVATA();
		req.avatar = cloth_id;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_APPEAR_SWITCH_AVATA, req);
	}

	private void ON_M2C_APPEAR_SWITCH_AVATA(object obj)
	{
		M2C_APPEAR_SWITCH_AVATA msg = (M2C_APPEAR_SWITCH_AVATA)obj;
		this.SetAppear(msg.appear);
	}

	private void SetAppear(Appear appear)
	{
		// The server object is stored as it arrives; a null appear makes CurrentAppear fall back
		// to its default again.
		this._appear = appear;
		if (this.EventMainroleAppearUpdate != null)
		{
			this.EventMainroleAppearUpdate();
		}
	}

	public void Debug_Attrib(string name)
	{
		C2M_GET_ATTRIB_TEST_GET_CH req = new C2M_GET_ATTRIB_TEST_GET_CH();
		req.attrib_name = name;
		// The reply is handled by ON_M2C_GET_ATTRIB_TEST_GET_CH, which only logs it.
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_GET_ATTRIB_TEST_GET_CH, req);
	}

	private void ON_M2C_GET_ATTRIB_TEST_GET_CH(object obj)
	{
		M2C_GET_ATTRIB_TEST_GET_CH msg = (M2C_GET_ATTRIB_TEST_GET_CH)obj;
		// The report begins with a divider line and the attribute name, and adds the percent name
		// only when it is not empty.
		string text = "--------------------------------------------------------\n" + msg.attrib_name;
		if (!string.IsNullOrEmpty(msg.attrib_perc_name))
		{
			text = text + ", 百分比属性：" + msg.attrib_perc_name;
		}
		text += "\n";
		// The role header is always written, but each pet header appears only when its list is not
		// null. Each entry becomes one line of the form model, base -- perc.
		text += "角色模型：";
		if (msg.ch_attrib != null)
		{
			foreach (attrib_info info in msg.ch_attrib)
			{
				text = text + "主属性：" + info.model + ", 属性：" + info.attrib_base.ToString() + " -- " + info.attrib_perc.ToString() + "\n";
			}
		}
		if (msg.fight_pet_attrib != null)
		{
			text += "出战宠物模型：";
			foreach (attrib_info info in msg.fight_pet_attrib)
			{
				text = text + "主属性：" + info.model + ", 属性：" + info.attrib_base.ToString() + " -- " + info.attrib_perc.ToString() + "\n";
			}
		}
		if (msg.htn_pet_attrib != null)
		{
			text += "化神宠物模型：";
			foreach (attrib_info info in msg.htn_pet_attrib)
			{
				text = text + "主属性：" + info.model + ", 属性：" + info.attrib_base.ToString() + " -- " + info.attrib_perc.ToString() + "\n";
			}
		}
		if (msg.htw_pet_attrib != null)
		{
			text += "幻武宠物模型：";
			foreach (attrib_info info in msg.htw_pet_attrib)
			{
				text = text + "主属性：" + info.model + ", 属性：" + info.attrib_base.ToString() + " -- " + info.attrib_perc.ToString() + "\n";
			}
		}
		// The finished report goes out through Log.LogError, and nothing from the reply is stored.
		Log.LogError(text, new object[0]);
	}
}
