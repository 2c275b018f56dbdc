/*
 * Keeps the client-side xianji state for pets. It sends three requests: xianji itself, the fanhuan
 * equipment for a set of pets, and the fanhuan shouhun for them. The last two get replies through
 * opcode callbacks registered in OnAppInit, and each reply replaces its stored collection and then
 * raises its event. initEnXianjiPetsItemData turns the player's pets into display rows and sorts
 * them with a comparator that reads other plugins' models. OnAppInit must run before rows are
 * built, because it caches the pet base table.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using entity;
using ProtoBuf;

class PetXianjiModel : Model
{
	public PetXianjiControl control;

	List<int> _xianji_ch_pet_ids = new List<int>();
	public List<int> xianji_ch_pet_ids{
		get{
			return _xianji_ch_pet_ids;
		}
	}
	/// <summary>
	/// Null until OnAppInit runs, so NewPetXianjiItemData cannot look up a pet base before then.
	/// </summary>
	SafeDictionary<int,PetBase> _pet_base_map;
	List<EquipItem> _fanhuan_equips = new List<EquipItem>();
	public List<EquipItem> fanhuan_equips{
		get{ return _fanhuan_equips; }
	}
	public Dictionary<int,int> fanhuan_shouhuns = new Dictionary<int,int>();
	public Dictionary<int,int> fanhuan_shouhuns2 = new Dictionary<int,int>();

	public event Action OnPetXianjiGetFanhuan;
	public event Action OnGetPetXJFanhuanShouhuns;
	
	public override void OnAppInit()
	{
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_CH_PET_FREE_GET_FANHUAN, RecvGetPetXianjiFanhuan,typeof( PackChPet.M2C_CH_PET_FREE_GET_FANHUAN));

		OpcodeMap.AddCallback(OpCodes_S2C.M2C_CH_PET_FREE_GET_FANHUAN_SHOUHUN, RecvGetPetXianjiFanhuanShouhun,typeof( PackChPet.M2C_CH_PET_FREE_GET_FANHUAN_SHOUHUN));

		_pet_base_map = DB.PetBaseMap;
	}

	public List<PetXianjiItemData> xianji_item_datas = new List<PetXianjiItemData>();
	
	public override void OnRestart ()
	{
		_xianji_ch_pet_ids.Clear ();
		_fanhuan_equips.Clear ();
		xianji_item_datas.Clear();
		fanhuan_shouhuns.Clear ();

		fanhuan_shouhuns2.Clear ();
	}

	void RecvGetPetXianjiFanhuan(object obj)
	{
		var ret = (PackChPet.M2C_CH_PET_FREE_GET_FANHUAN)obj;
		// Replaces the list reference with the message's array rather than copying into it;
		// OnPetXianjiFinish swaps it the same way.
		_xianji_ch_pet_ids = ret.arr_ch_pet_id;
		_fanhuan_equips = EquipUtils.EquipsHtArr2EquipItems (ret.fanhuan_equips, null);

		// Items built from add_pet_id2nums get ch_equip_id -100 so they can be told apart, then go
		// to the front: fanhuan [A,B] plus these [X] gives [X,A,B].
		List<EquipItem> tempEquips = EquipUtils.EquipsHtArr2EquipItems (ret.add_pet_id2nums, null);
		if(ret.add_pet_id2nums != null)
		{
			foreach (var equip in tempEquips) {
				equip.ch_equip_id = -100;
			}
		}
		_fanhuan_equips.InsertRange (0, tempEquips);
		// Listeners read fanhuan_equips once the event fires, so the list must be complete before
		// this check.
		if(OnPetXianjiGetFanhuan == null)
		{
			return;
		}
		OnPetXianjiGetFanhuan();
	}

	void RecvGetPetXianjiFanhuanShouhun(object obj)
	{
		var ret = (PackChPet.M2C_CH_PET_FREE_GET_FANHUAN_SHOUHUN)obj;
		// The whole map is replaced with the converted hashtable, not merged into the old one.
		fanhuan_shouhuns = ConvertUtils.ConvertHashtable<int,int>(ret.cpid2shouhun);
		if(OnGetPetXJFanhuanShouhuns == null)
		{
			return;
		}
		OnGetPetXJFanhuanShouhuns();
	}

	public void OnPetXianjiFinish(List<int> arr_ch_pet_id)
	{
		_xianji_ch_pet_ids = arr_ch_pet_id;
	}

	public void ClearXianjiFanhuan()
	{
		_fanhuan_equips.Clear ();
	}

	public void SendXianjiPets(List<int> arr_ch_pet_id)
	{
		var send = new PackChPet.C2M_CH_PET_FREE();
		send.arr_ch_pet_id = arr_ch_pet_id;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CH_PET_FREE,send);
	}

	public void SendGetXianjiFanhuan(List<int> arr_ch_pet_id)
	{
		// With no pets, the stored equipment is cleared locally and no request is sent, so
		// OnPetXianjiGetFanhuan does not fire.
		if(arr_ch_pet_id ==  null || arr_ch_pet_id.Count == 0)
		{
			_fanhuan_equips.Clear();
			return;
		}
		var send = new PackChPet.C2M_CH_PET_FREE_GET_FANHUAN();
		send.arr_ch_pet_id = arr_ch_pet_id;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CH_PET_FREE_GET_FANHUAN,send);
	}

	public void SendGetXianjiFanhuanShouhun(List<int> arr_ch_pet_id)
	{
		var send = new PackChPet.C2M_CH_PET_FREE_GET_FANHUAN_SHOUHUN();
		send.arr_ch_pet_id = arr_ch_pet_id;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CH_PET_FREE_GET_FANHUAN_SHOUHUN,send);
	}

	public void initEnXianjiPetsItemData(List<ChPet> ch_pet_list)
	{
		xianji_item_datas.Clear();
		foreach(ChPet chPet in ch_pet_list)
		{
			PetXianjiItemData itemData = NewPetXianjiItemData(chPet);
			// The is_yuanfen flag is set before sorting because the comparator ranks on it first.
			itemData.is_yuanfen = PluginMM.pet.IsEnJihuoNewYuanfenByPetId(chPet.pet_id);
			xianji_item_datas.Add(itemData);
		}
		SortUtils.InsertionSort<PetXianjiItemData> (xianji_item_datas, SortXianjiItemDataCmp);

	}

	public PetXianjiItemData NewPetXianjiItemData(ChPet ch_pet)
	{
		var petXianjiItemData = new PetXianjiItemData();
		petXianjiItemData.pet_base = _pet_base_map[ch_pet.pet_id];
		petXianjiItemData.ch_pet_id = ch_pet.id;
		petXianjiItemData.star = ch_pet.star;
		petXianjiItemData.pet_id = ch_pet.pet_id;
		petXianjiItemData.is_inuse = PluginMM.matchegg.model.isPetInuse(ch_pet.id);
		petXianjiItemData.level = ch_pet.level;
		petXianjiItemData.fight = ch_pet.fight_capacity;
		return petXianjiItemData;
	}

	/// <summary>
	/// A negative result puts a before b. Pets are ranked on these keys in turn: is_yuanfen, HeTi
	/// membership, in-use score, then pet_id, aptitude, level and fight, each larger first.
	/// </summary>
	static int SortXianjiItemDataCmp(object a,object b)
	{
		int r = 0;
		int item_ch_pet_id,last_item_ch_pet_id;

		PetBase item_petBase,last_item_petBase;
		int item_inuse,last_item_inuse;
		bool item_isBattle,last_item_isBattle;

		item_ch_pet_id = ((PetXianjiItemData)a).ch_pet_id;
		last_item_ch_pet_id = ((PetXianjiItemData)b).ch_pet_id;

		if(PluginMM.qishi.model.isPetInTroop(item_ch_pet_id))
		{
			item_inuse = 10;
		}else
		{
			item_inuse = 0;
		}
		if(PluginMM.qishi.model.isPetInTroop(last_item_ch_pet_id))
		{
			last_item_inuse = 10;
		}else
		{
			last_item_inuse = 0;
		}

		item_petBase = DB.PetBaseMap[((PetXianjiItemData)a).pet_id];
		last_item_petBase = DB.PetBaseMap[((PetXianjiItemData)b).pet_id];
		
		item_isBattle = (item_ch_pet_id == PluginMM.pet.model.FightCPid);
		last_item_isBattle = (last_item_ch_pet_id == PluginMM.pet.model.FightCPid);
		
		// The fight pet's score of -1 overrides a troop score of 10, so it ranks below every other
		// pet in this step.
		if(item_isBattle)
		{
			item_inuse = -1;
		}
		if(last_item_isBattle)
		{
			last_item_inuse = -1;
		}

		// Only one flagged pet wins outright; when both are flagged, the comparison falls through
		// to later keys.
		if(((PetXianjiItemData)a).is_yuanfen || ((PetXianjiItemData)b).is_yuanfen)
		{
			if(((PetXianjiItemData)b).is_yuanfen == false)
			{
				return -1;
			}
			if(((PetXianjiItemData)a).is_yuanfen == false)
			{
				return 1;
			}
		}

		// A pets listed in HeTiCPids sorts after b even when b is listed too.
		if(PluginMM.pet.model.HeTiCPids.IndexOf(item_ch_pet_id) != -1)
		{
			return 1;
		}
		if(PluginMM.pet.model.HeTiCPids.IndexOf(last_item_ch_pet_id) != -1)
		{
			return -1;
		}

		// The higher score comes first: a troop pet (10) against a plain pet (0) gives 10 < 0
		// false, so -1 and the troop pet leads.
		if (item_inuse != last_item_inuse) {
			return item_inuse < last_item_inuse ? 1 : -1;
		} else {
			if (item_isBattle || last_item_isBattle) {
				return item_isBattle ? -1 : 1;
			}
		}

		// For example, pet_id 305 sorts before 120; aptitude is compared only for equal pet_ids.
		if (((PetXianjiItemData)a).pet_id != ((PetXianjiItemData)b).pet_id) {
			return ((PetXianjiItemData)a).pet_id < ((PetXianjiItemData)b).pet_id ? 1 : -1;
		}

		if (item_petBase.aptitude != last_item_petBase.aptitude) {
			return item_petBase.aptitude < last_item_petBase.aptitude ? 1 : -1;
		}

		if (((PetXianjiItemData)a).level != ((PetXianjiItemData)b).level) {
			return ((PetXianjiItemData)a).level < ((PetXianjiItemData)b).level ? 1 : -1;
		}

		if (((PetXianjiItemData)a).fight != ((PetXianjiItemData)b).fight) {
			return ((PetXianjiItemData)a).fight < ((PetXianjiItemData)b).fight ? 1 : -1;
		}
		// Rows that tie on every key return 0 and keep their insertion order.
		return r;
	}
}
