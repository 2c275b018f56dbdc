
/*
 * Keeps a client-side cache of pet equipment bars, each mapping an equip sort id to the item worn
 * in that slot. OnAppInit registers handlers for server replies. The full-bar reply rebuilds the
 * cache, while the pack and unpack replies patch single slots in place, and each raises an event
 * for listeners. Lookups for the local role read the cache, and lookups for any other role are
 * passed to PluginMM.other_role. GetPetEquipOrSend loads the cache on first use by sending a fetch
 * while it is empty, and OnRestart empties it so the next lookup fetches again.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

using entity;
using PackChPetEquip;

using PetBaowuItem = entity.PetBaowuItem;

partial class PetEquipModel : Model
{
	public PetEquipControl control;
	public event Action OnPetEquipBarInit;
	public event Action<int, int> OnPetEquipBarUpdate;
	public event Action<int, int> BaowuJinglianEvent;
	/// <summary>
	/// The outer key is the bar id and the inner key is the equip sort id. After a full reply,
	/// every bar the reply touches and every bar from 3 to 12 holds entries for sort ids 1031
	/// through 1036. Empty slots hold placeholder items with default ids.
	/// </summary>
	private Dictionary<int, Dictionary<int, entity.PetBaowuItem>> _pet_equip_dic = new Dictionary<int, Dictionary<int, entity.PetBaowuItem>>();
	public Dictionary<int, Dictionary<int, entity.PetBaowuItem>> PetEquipDic
	{
		get { return _pet_equip_dic; }
	}
	public int x_bw_exp_2_1silver = 1;
	public override void OnAppInit()
	{
		base.OnAppInit();
		// The refine reply is registered through the overload that takes an explicit opcode and
		// type. The other three replies are registered by type only.
		OpcodeMap.AddCallback(typeof(PackChPetEquip.M2C_CH_PET_EQUIP_BW_PACK), OnPackEquip);
		OpcodeMap.AddCallback(typeof(PackChPetEquip.M2C_CH_PET_EQUIP_BW_UNPACK), OnUnPackEquip);
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_CH_PET_EQUIP_BW_JL, RecvBaowuJinglian, typeof(PackChPetEquip.M2C_CH_PET_EQUIP_BW_JL));
		OpcodeMap.AddCallback(typeof(PackChPetEquip.M2C_CH_PET_EQUIP_BW_GET), OnGetPetEquipBarInfo);
	}
	public override void OnRestart()
	{
		// Emptying the cache makes the next GetPetEquipOrSend send a fresh fetch.
		_pet_equip_dic.Clear();
		x_bw_exp_2_1silver = 1;
	}
	public void GetPetEquipOrSend()
	{
		// A non-empty cache is taken as proof that a full reply has arrived. Each call made while
		// the cache is still empty sends another request.
		if (_pet_equip_dic.Count > 0)
		{
			return;
		}
		SendGetPetEquipBar();
	}
	// 取宠物装备栏 (宝物)
	public void SendGetPetEquipBar()
	{
		PackChPetEquip.C2M_CH_PET_EQUIP_BW_GET pkg = new PackChPetEquip.C2M_CH_PET_EQUIP_BW_GET();
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CH_PET_EQUIP_BW_GET, pkg);
	}

	#region
	/// <summary>
	/// The reply goes to RecvBaowuJinglian, which only forwards the bar and sort ids to subscribers
	/// and leaves the cache untouched.
	/// </summary>
	public void SendBaowuJinglian(int bar_id, int equip_sort_id, int ch_equip_id)
	{
		PackChPetEquip.C2M_CH_PET_EQUIP_BW_JL pkg = new PackChPetEquip.C2M_CH_PET_EQUIP_BW_JL();
		pkg.pet_equip_bar_id = bar_id;
		pkg.equip_sort_id = equip_sort_id;
		pkg.eat_ch_equip_id = ch_equip_id;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CH_PET_EQUIP_BW_JL, pkg);
	}
	private void RecvBaowuJinglian(object obj)
	{
		PackChPetEquip.M2C_CH_PET_EQUIP_BW_JL pack = obj as PackChPetEquip.M2C_CH_PET_EQUIP_BW_JL;
		// With no subscribers, the reply is ignored.
		if (BaowuJinglianEvent == null)
			return;
		BaowuJinglianEvent(pack.pet_equip_bar_id, pack.equip_sort_id);
	}
	private void OnGetPetEquipBarInfo(object obj)
	{
		PackChPetEquip.M2C_CH_PET_EQUIP_BW_GET pack = obj as PackChPetEquip.M2C_CH_PET_EQUIP_BW_GET;
		// Gathers ch_equip_id to equip_id pairs from every bar so that equipment details are
		// requested once, after the loop.
		Dictionary<int, int> equip_id_dic = new Dictionary<int, int>();
		foreach (PackChPetEquip.PetBaowuItemBar item in pack.pet_equip_bawowu)
		{
			int pet_equip_bar_id = item.pet_equip_bar_id;
			if (!(_pet_equip_dic.ContainsKey(pet_equip_bar_id)))
			{
				_pet_equip_dic[pet_equip_bar_id] = new Dictionary<int, entity.PetBaowuItem>();
			}
			// Each bar named in the reply is emptied before it is refilled, so slots the server no
			// longer reports disappear. Bars missing from the reply keep their old contents.
			_pet_equip_dic[pet_equip_bar_id].Clear();
			for (int j = 0; j < item.items.Count; ++j)
			{
				PackChPetEquip.PetBaowuItem pet_item = item.items[j];
				// An equip_id of 0 marks an empty slot. It is skipped here and filled with a
				// placeholder below.
				if (pet_item.equip_id == 0)
				{
					continue;
				}
				equip_id_dic[pet_item.ch_equip_id] = pet_item.equip_id;
				entity.EquipBase base_info = DB.EquipBaseMap[pet_item.equip_id];
				// The slot key comes from the local EquipBaseMap entry and overrides the packet's
				// own sort id. For example, an item whose base entry has sort id 1033 is stored
				// under key 1033.
				pet_item.equip_sort_id = base_info.equip_sort_id;
				_pet_equip_dic[pet_equip_bar_id][pet_item.equip_sort_id] = new entity.PetBaowuItem();
				// Copies the packet's fields into the new entity and stores the returned object
				// under the same key.
				_pet_equip_dic[pet_equip_bar_id][pet_item.equip_sort_id] = ConvertUtils.CopyProbufFields<PackChPetEquip.PetBaowuItem, entity.PetBaowuItem>(item.items[j], _pet_equip_dic[pet_equip_bar_id][pet_item.equip_sort_id]);
			}
			// Fills any of the six slots the reply left out with placeholders that carry only
			// their sort id.
			for (int j = 1031; j <= 1036; ++j)
			{
				if (!_pet_equip_dic[pet_equip_bar_id].ContainsKey(j))
				{
					_pet_equip_dic[pet_equip_bar_id][j] = new entity.PetBaowuItem();
					_pet_equip_dic[pet_equip_bar_id][j].equip_sort_id = j;
				}
			}
		}
		// Makes sure bars 3 through 12 exist, even when the server omitted them, each with all six
		// slots. Other bar ids exist only if the reply named them.
		for (int i = 3; i <= 12; ++i)
		{
			if (!_pet_equip_dic.ContainsKey(i))
			{
				_pet_equip_dic[i] = new Dictionary<int, entity.PetBaowuItem>();
			}
			Dictionary<int, entity.PetBaowuItem> tmp = _pet_equip_dic[i];
			for (int j = 1031; j <= 1036; ++j)
			{
				if (!tmp.ContainsKey(j))
				{
					tmp[j] = new entity.PetBaowuItem();
					tmp[j].equip_sort_id = j;
				}
			}
		}
		// Requests details only when at least one slot held equipment.
		if (equip_id_dic.Count != 0)
		{
			PluginMM.equipControl.model.GetEquipsInfo(equip_id_dic);
		}
		// Raised only after every bar has been rebuilt and padded.
		if (OnPetEquipBarInit != null)
		{
			OnPetEquipBarInit();
		}
	}
	/// <summary>
	/// For another role, this delegates without touching the cache. For the local role, it may
	/// start a fetch, logs and returns null for bar ids outside 0 to 12, and returns a new
	/// placeholder dictionary when the bar is absent. Edits to that placeholder dictionary are not
	/// stored in the cache.
	/// </summary>
	public Dictionary<int, entity.PetBaowuItem> FindPetEquipBar(int bar_id, ulong gcid = 0)
	{
		if (!ObjUtils.IsSelfRole(gcid))
			return PluginMM.other_role.model.GetOtherPetItemBar(gcid, bar_id);
		GetPetEquipOrSend();
		if (bar_id < 0 || bar_id > 12)
		{
			Log.LogError("" + bar_id, new object[0]);
			return null;
		}
		if (_pet_equip_dic.ContainsKey(bar_id))
		{
			return _pet_equip_dic[bar_id];
		}
		Dictionary<int, entity.PetBaowuItem> tmp = new Dictionary<int, entity.PetBaowuItem>();
		for (int i = 1031; i <= 1036; ++i)
		{
			PetBaowuItem item = new PetBaowuItem();
			item.equip_sort_id = i;
			tmp[i] = item;
		}
		return tmp;
	}
	/// <summary>
	/// Returns six items in sort id order from 1031 to 1036, or null for ids outside 0 to 12. It
	/// relies on a cached bar holding all six keys, as the full reply handler ensures. Without a
	/// cached bar, it returns fresh placeholders.
	/// </summary>
	public List<PetBaowuItem> FindPetEquipBarList(int pos_id)
	{
		List<entity.PetBaowuItem> lst = new List<PetBaowuItem>();
		Dictionary<int, entity.PetBaowuItem> bar = null;
		GetPetEquipOrSend();
		if (pos_id < 0 || pos_id > 12)
		{
			Log.LogError("" + pos_id, new object[0]);
			return null;
		}
		if (_pet_equip_dic.ContainsKey(pos_id))
		{
			bar = _pet_equip_dic[pos_id];
		}
		for (int i = 1031; i <= 1036; ++i)
		{
			entity.PetBaowuItem item = null;
			if (bar == null)
			{
				item = new PetBaowuItem();
				item.equip_sort_id = i;
			}
			else
			{
				item = bar[i];
			}
			lst.Add(item);
		}
		return lst;
	}
	#endregion
	#region
	/// <summary>
	/// Returns null when either the bar or the slot is absent. The position is not range-checked.
	/// </summary>
	public entity.PetBaowuItem FindPetEequip(int pos_id, int sort_id)
	{
		PetBaowuItem ret;
		bool is_none;
		GetPetEquipOrSend();
		if (!_pet_equip_dic.ContainsKey(pos_id) || !_pet_equip_dic[pos_id].ContainsKey(sort_id))
		{
			is_none = true;
		}
		else
		{
			is_none = false;
		}
		if (is_none)
		{
			return null;
		}
		ret = _pet_equip_dic[pos_id][sort_id];
		return ret;
	}
	/// <summary>
	/// Converts the pet's cpid to its bar id through the pet plugin. The server reply is applied in
	/// OnPackEquip.
	/// </summary>
	public void PackPetEquip(int cpid, int ch_equip_id, bool is_exchange_exp)
	{
		PackChPetEquip.C2M_CH_PET_EQUIP_BW_PACK pkg = new PackChPetEquip.C2M_CH_PET_EQUIP_BW_PACK();
		int bar_id = PluginMM.pet.GetBarId(cpid);
		pkg.pet_equip_bar_id = bar_id;
		pkg.ch_equip_id = ch_equip_id;
		pkg.is_exchange_exp = is_exchange_exp;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CH_PET_EQUIP_BW_PACK, pkg);
	}
	private void OnPackEquip(object obj)
	{
		PackChPetEquip.M2C_CH_PET_EQUIP_BW_PACK pack = obj as PackChPetEquip.M2C_CH_PET_EQUIP_BW_PACK;
		// When equip_id is 0, the sort id carried by the packet is used as is.
		if (pack.equip_id != 0)
		{
			entity.EquipBase base_info = DB.EquipBaseMap[pack.equip_id];
			pack.equip_sort_id = base_info.equip_sort_id;
		}
		// Only slots already in the cache are updated, and an unknown bar or slot is just logged.
		// NoticeYuanfenJihuo runs on both paths.
		if (!_pet_equip_dic.ContainsKey(pack.pet_equip_bar_id) || !_pet_equip_dic[pack.pet_equip_bar_id].ContainsKey(pack.equip_sort_id))
		{
			Log.LogError(string.Concat(new object[]
						 {
				"",
				pack.pet_equip_bar_id,
				"",
				pack.equip_sort_id
			}), new object[0]);
		}
		else
		{
			// Changes the cached object in place, so items already returned by the lookup methods
			// show the new ids.
			entity.PetBaowuItem item = _pet_equip_dic[pack.pet_equip_bar_id][pack.equip_sort_id];
			item.ch_equip_id = pack.ch_equip_id;
			item.equip_id = pack.equip_id;
			item.equip_sort_id = pack.equip_sort_id;
			if (OnPetEquipBarUpdate != null)
			{
				OnPetEquipBarUpdate(pack.pet_equip_bar_id, pack.equip_sort_id);
			}
		}
		PluginMM.pet.model.NoticeYuanfenJihuo(pack.pet_equip_bar_id, false);
	}
	public void UnPackPetEquip(int cpid, int ordery_by)
	{
		PackChPetEquip.C2M_CH_PET_EQUIP_BW_UNPACK pkg = new PackChPetEquip.C2M_CH_PET_EQUIP_BW_UNPACK();
		pkg.pet_equip_bar_id = PluginMM.pet.GetBarId(cpid);
		pkg.equip_sort_id = ordery_by;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CH_PET_EQUIP_BW_UNPACK, pkg);
	}
	/// <summary>
	/// Keeps the slot entry but zeroes its ids, turning it back into a placeholder rather than
	/// removing it.
	/// </summary>
	private void OnUnPackEquip(object obj)
	{
		PackChPetEquip.M2C_CH_PET_EQUIP_BW_UNPACK pack = obj as PackChPetEquip.M2C_CH_PET_EQUIP_BW_UNPACK;
		if (_pet_equip_dic.ContainsKey(pack.pet_equip_bar_id) && _pet_equip_dic[pack.pet_equip_bar_id].ContainsKey(pack.equip_sort_id))
		{
			_pet_equip_dic[pack.pet_equip_bar_id][pack.equip_sort_id].ch_equip_id = 0;
			_pet_equip_dic[pack.pet_equip_bar_id][pack.equip_sort_id].equip_id = 0;
			_pet_equip_dic[pack.pet_equip_bar_id][pack.equip_sort_id].equip_sort_id = pack.equip_sort_id;
			if (null != OnPetEquipBarUpdate)
			{
				OnPetEquipBarUpdate(pack.pet_equip_bar_id, pack.equip_sort_id);
			}
		}
		PluginMM.pet.model.NoticeYuanfenJihuo(pack.pet_equip_bar_id, false);
	}
	#endregion
	/// <summary>
	/// Resolves the base entry from EquipBaseMap and forwards to the overload below.
	/// </summary>
	public PetBaowuItem GetBaowuItemByEquipId(int equip_id, ulong gcid = 0)
	{
		entity.EquipBase equip_base = DB.EquipBaseMap[equip_id];
		return GetBaowuItemByEquipId(equip_base, gcid);
	}
	/// <summary>
	/// Scans every bar for the slot matching equip_base's sort id whose equip_id equals
	/// equip_base.id. It returns the first match in dictionary enumeration order, or null. When the
	/// same equipment id sits in several bars, which one is returned depends on that order.
	/// </summary>
	public PetBaowuItem GetBaowuItemByEquipId(EquipBase equip_base, ulong gcid = 0)
	{
		Dictionary<int, Dictionary<int, PetBaowuItem>> dic;
		if (!ObjUtils.IsSelfRole(gcid))
		{
			dic = PluginMM.other_role.model.GetOtherPetItemBars(gcid);
		}
		else
		{
			dic = _pet_equip_dic;
		}
		if (null == dic)
		{
			return null;
		}
		PetBaowuItem item = null;
		foreach (int bar_id in dic.Keys)
		{
			Dictionary<int, PetBaowuItem> bar = dic[bar_id];
			bool is_none;
			if (!bar.ContainsKey(equip_base.equip_sort_id))
				is_none = true;
			else
			{
				item = bar[equip_base.equip_sort_id];
				if (item.equip_id > 0 && item.equip_id == equip_base.id)
				{
					is_none = false;
				}
				else
				{
					is_none = true;
				}
			}
			if (!is_none)
			{
				break;
			}
			// Clears the candidate so a non-matching slot from the last bar is not returned.
			item = null;
		}
		return item;
	}
	/// <summary>
	/// A plain two-level lookup that never starts a fetch and returns null on any missing key.
	/// </summary>
	public PetBaowuItem GetBaowuItemByEquipSortId(int equip_sort_id, int bar_id, ulong gcid = 0)
	{
		Dictionary<int, Dictionary<int, PetBaowuItem>> dic = null;
		if (!ObjUtils.IsSelfRole(gcid))
			dic = PluginMM.other_role.model.GetOtherPetItemBars(gcid);
		else
			dic = _pet_equip_dic;
		bool is_none;
		if (dic == null || !dic.ContainsKey(bar_id))
		{
			is_none = true;
		}
		else is_none = false;
		if (is_none)
		{
			return null;
		}
		Dictionary<int, PetBaowuItem> bar = dic[bar_id];
		if (!bar.ContainsKey(equip_sort_id))
			return null;
		PetBaowuItem item = bar[equip_sort_id];
		return item;
	}
	/// <summary>
	/// Applies the same match as GetBaowuItemByEquipId, but only within one bar. It returns null
	/// when the bar is missing, the slot is empty, or a different equipment sits there.
	/// </summary>
	public PetBaowuItem GetBaowuItemByEquipIdBarId(EquipBase equip_base, int bar_id, ulong gcid = 0)
	{
		Dictionary<int, entity.PetBaowuItem> bar = null;
		entity.PetBaowuItem item = null;
		bool is_none;
		if (!ObjUtils.IsSelfRole(gcid))
			bar = PluginMM.other_role.model.GetOtherPetItemBar(gcid, bar_id);
		else if (!_pet_equip_dic.ContainsKey(bar_id))
		{
			bar = null;
		}
		else
			bar = _pet_equip_dic[bar_id];
		if (bar == null)
		{
			return null;
		}
		if (!bar.ContainsKey(equip_base.equip_sort_id))
		{
			is_none = true;
		}
		else
		{
			item = bar[equip_base.equip_sort_id];
			if (item.equip_id <= 0)
			{
				is_none = true;
			}
			else if (!(item.equip_id == equip_base.id))
			{
				is_none = true;
			}
			else
			{
				is_none = false;
			}
		}
		PetBaowuItem ret = null;
		if (!is_none)
		{
			ret = item;
		}
		return ret;
	}
	/// <summary>
	/// With the default bar_id of -1, the local role gets null unless the cache holds a bar with id
	/// -1.
	/// </summary>
	public PetBaowuItem GetBaowuItemByChEIdBarId(int ch_equip_id, int equip_id, int bar_id = -1, ulong gcid = 0)
	{
		entity.EquipBase equip_base = DB.EquipBaseMap[equip_id];
		return GetBaowuItemByChEIdBarId(ch_equip_id, equip_base, bar_id, gcid);
	}
	/// <summary>
	/// equip_base only selects the slot. The match itself is on a positive ch_equip_id equal to the
	/// argument.
	/// </summary>
	public PetBaowuItem GetBaowuItemByChEIdBarId(int ch_equip_id, EquipBase equip_base, int bar_id = -1, ulong gcid = 0)
	{
		Dictionary<int, entity.PetBaowuItem> bar = null;
		PetBaowuItem item = null;
		bool is_none;
		if (!ObjUtils.IsSelfRole(gcid))
			bar = PluginMM.other_role.model.GetOtherPetItemBar(gcid, bar_id);
		else if (!_pet_equip_dic.ContainsKey(bar_id))
		{
			bar = null;
		}
		else
			bar = _pet_equip_dic[bar_id];
		if (bar == null)
		{
			return null;
		}
		if (!bar.ContainsKey(equip_base.equip_sort_id))
		{
			is_none = true;
		}
		else
		{
			item = bar[equip_base.equip_sort_id];
			if (item.ch_equip_id <= 0)
			{
				is_none = true;
			}
			else if (!(item.ch_equip_id == ch_equip_id))
			{
				is_none = true;
			}
			else
			{
				is_none = false;
			}
		}
		PetBaowuItem ret = null;
		if (!is_none)
		{
			ret = item;
		}
		return ret;
	}
	public PetBaowuItem GetBaowuItemByChEId(int ch_equip_id, int equip_id, ulong gcid = 0)
	{
		entity.EquipBase equip_base = DB.EquipBaseMap[equip_id];
		return GetBaowuItemByChEId(ch_equip_id, equip_base, gcid);
	}
	/// <summary>
	/// Scans every bar like GetBaowuItemByEquipId, but matches on ch_equip_id, and returns the
	/// first match in enumeration order.
	/// </summary>
	public PetBaowuItem GetBaowuItemByChEId(int ch_equip_id, EquipBase equip_base, ulong gcid = 0)
	{
		Dictionary<int, Dictionary<int, PetBaowuItem>> dic;
		if (!ObjUtils.IsSelfRole(gcid))
		{
			dic = PluginMM.other_role.model.GetOtherPetItemBars(gcid);
		}
		else
			dic = _pet_equip_dic;
		if (null == dic)
		{
			return null;
		}
		PetBaowuItem item = null;
		foreach (int bar_id in dic.Keys)
		{
			Dictionary<int, PetBaowuItem> bar = dic[bar_id];
			bool is_none;
			if (!bar.ContainsKey(equip_base.equip_sort_id))
			{
				is_none = true;
			}
			else
			{
				item = bar[equip_base.equip_sort_id];
				if (item.ch_equip_id <= 0)
				{
					is_none = true;
				}
				else if (!(item.ch_equip_id == ch_equip_id))
				{
					is_none = true;
				}
				else
				{
					is_none = false;
				}
			}
			if (!is_none)
			{
				break;
			}
			item = null;
		}
		return item;
	}
	/// <summary>
	/// Counts local-role slots where both ids are positive and the base quality is at least the
	/// argument. For example, a quality of 3 counts items of quality 3 and above. This reads only
	/// the current cache and never fetches.
	/// </summary>
	public int GetDressBaowuNumByQuality(int quality)
	{
		int n = 0;
		foreach (int bar_id in _pet_equip_dic.Keys)
		{
			Dictionary<int, PetBaowuItem> bar = _pet_equip_dic[bar_id];
			foreach (int equip_sort_id in bar.Keys)
			{
				PetBaowuItem item = bar[equip_sort_id];
				if (item.equip_id <= 0)
					continue;
				if (item.ch_equip_id <= 0)
					continue;
				SafeDictionary<int, EquipBase> dic = DB.EquipBaseMap;
				EquipBase base_info = dic[item.equip_id];
				if (base_info.quality < quality)
					continue;
				n += 1;
			}
		}
		return n;
	}
}
