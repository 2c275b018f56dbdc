/*
 * Keeps the client-side cache of the player's own pets and answers queries about which pets sit in
 * the fight slot, the two heti slots and the qishi troop. Server messages registered in OnAppInit
 * fill and update the cache. Each pet object is held once in m_pets_dict by instance id and once
 * in m_pets_list, which handlers re-sort with SortPetListCmp after changes; m_pets_getdetail
 * records whether full details have arrived, and GetPet requests them on demand. Most queries take
 * a gcid and hand off to the other-role model when it is not the own role. Handlers update state
 * before raising events so listeners read fresh data, and OnRestart clears everything for a new
 * session.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using entity;
using System.Collections;
using ProtoBuf;
using UnityEngine;

class PetModel : Model
{
    #region Fields
    /// <summary>
    /// Controller paired with this model; nothing in this class reads it.
    /// </summary>
    public PetControl control;
    /// <summary>
    /// Instance id to pet; holds the same objects as m_pets_list, so a change made through one is
    /// visible through the other.
    /// </summary>
    Dictionary<int, entity.ChPet> m_pets_dict = new Dictionary<int, ChPet>();
    /// <summary>
    /// Same pets as m_pets_dict, kept in SortPetListCmp order: fight pet, heti pets, troop pets,
    /// then by aptitude and the later keys.
    /// </summary>
    List<entity.ChPet> m_pets_list = new List<ChPet>();
    /// <summary>
    /// Instance id to whether full details have arrived; false means only the summary fields from
    /// the all-info message are filled in.
    /// </summary>
    public Dictionary<int, bool> m_pets_getdetail = new Dictionary<int, bool>();
    /// <summary>
    /// Bar id (0 fight, 1 and 2 heti) to the yuanfen bases last found active for the pet in that
    /// bar; used to detect newly gained or lost ones.
    /// </summary>
    public Dictionary<int, List<PetYuanfenBase>> bar2jihuo_yuanfen_bases = new Dictionary<int, List<PetYuanfenBase>>();
    /// <summary>
    /// Instance id of the pet in the fight slot; 0 means the slot is empty.
    /// </summary>
    int m_fight_cpid = 0;
    /// <summary>
    /// Owned-pet capacity that IsPetFull compares the list count against.
    /// </summary>
    public int en_own_pet_num = 0;
    public int chaos_num_total = 0;
    public int x_pet_exp_2_1silver = 4;
    /// <summary>
    /// Heti slot instance ids, index 0 for bar 1 and index 1 for bar 2; after a full load it always
    /// has two entries, with 0 marking an empty slot.
    /// </summary>
    List<int> m_heti_cpids = null;
    /// <summary>
    /// Server time in ms of the last detail request per instance id, used by SendGetPetDetail to
    /// throttle repeats.
    /// </summary>
    Dictionary<int, long> _cpets_detail_get_time = new Dictionary<int, long>();
    #region 装备养成
    //宠物装备红点
    public bool is_en_dress_bw_red_flag = false;
    #endregion

    #region 免费刷新寄售次数
    //免费刷新寄售次数
    public bool is_free_ref_jitan_num = false;

    #endregion
    #endregion

    #region Properties
    /// <summary>
    /// Live dictionary, not a copy; callers must not add or remove entries, or it drifts from
    /// PetsList.
    /// </summary>
    public Dictionary<int, entity.ChPet> PetsDict
    {
        get { return m_pets_dict; }
    }

    /// <summary>
    /// Live sorted list; its order changes whenever any handler calls SortPetList.
    /// </summary>
    public List<entity.ChPet> PetsList
    {
        get { return m_pets_list; }
    }

    public int FightCPid
    {
        get { return m_fight_cpid; }
    }

    /// <summary>
    /// Null until the first all-info or fight/heti message arrives.
    /// </summary>
    public List<int> HeTiCPids
    {
        get { return m_heti_cpids; }
    }

    /// <summary>
    /// Setting this also sends the new config to the server; the server's own reply writes the
    /// backing field directly so it is not sent back.
    /// </summary>
    public string AutoFreeConf
    {
        get { return _auto_free_conf; }
        set
        {
            _auto_free_conf = value;
            SendAutoFreeForZadan(value);
        }
    }
    #endregion

    #region Events
    public event Action OnPetsListUpdate;
    public event Action<ChPet> OnPetUpdate;
    public event Action OnPetFightInfoUpdate;
    public event Action<List<int>> OnPetXianjiFinish;
    public event Action<List<int>, Hashtable> OnPetHuanhuaEatPets;
    public event Action OnGetAllPets;
    public event Action<int> OnAddNewPet;
    public event Action<List<int>> OnAddNewPets;
    #endregion
    #region 装备自动分解配置
    //装备自动分解配置
    public string _auto_free_conf = "";
    #endregion
    #region Overrides

    /// <summary>
    /// Registers each server message with its handler and the type used to decode it; the detail
    /// message is registered by type only. Must run before any pet message arrives.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnAppInit()
    {
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_CH_PET_ALLINFO_GET, RecvPetsList, typeof(PackChPet.M2C_CH_PET_ALLINFO_GET));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_CH_PET_ADD, RecvAddPet, typeof(PackChPet.M2C_CH_PET_ADD));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_CH_PET_ADD_MULTI, RecvAddPets, typeof(PackChPet.M2C_CH_PET_ADD_MULTI));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_CH_PET_UPDATE, RecvPetUpdate, typeof(PackChPet.M2C_CH_PET_UPDATE));
        OpcodeMap.AddCallback(typeof(PackChPet.M2C_CH_PET_DETAIL_GET), RecvPetDetail);
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_CH_PET_OTHER_INFO_UPDATE, RecvOtherDataUpdate, typeof(PackChPet.M2C_CH_PET_OTHER_INFO_UPDATE));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_CH_PET_FREE, RecvFreePet, typeof(PackChPet.M2C_CH_PET_FREE));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_CH_PET_SET_FIGHT_PET, RecvSetFight, typeof(PackChPet.M2C_CH_PET_SET_FIGHT_PET));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_CH_PET_FIGHT_HETI_PETS, RectFightHetiInfo, typeof(PackChPet.M2C_CH_PET_FIGHT_HETI_PETS));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_CH_PET_SET_HETI_PET, RecvHeti, typeof(PackChPet.M2C_CH_PET_SET_HETI_PET));

        //==========自动分解功能
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_CH_PET_AUTO_FREE_CONF, RectPetAutoFreeConf, typeof(PackChPet.M2C_CH_PET_AUTO_FREE_CONF));
    }

    /// <summary>
    /// Resets all cached pet state for a new session; the detail timestamps get a fresh dictionary
    /// so throttling starts over.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnRestart()
    {
        m_pets_list.Clear();
        m_pets_dict.Clear();
        m_pets_getdetail.Clear();
        m_heti_cpids = null;
        m_fight_cpid = 0;
        // Capacity is reset to 150 here, unlike the initial value of 0, until the next all-info
        // message sets the server's value.
        en_own_pet_num = 150;

        chaos_num_total = 0;
        x_pet_exp_2_1silver = 4;
        bar2jihuo_yuanfen_bases.Clear();
        is_en_dress_bw_red_flag = false;
        is_free_ref_jitan_num = false;

        _cpets_detail_get_time = new Dictionary<int, long>();

        _auto_free_conf = "";
    }
    #endregion

    #region Methods
    /// <summary>
    /// For the own role, returns the cached pet at once and, if its details are not in yet and
    /// is_send_req is true, asks the server for them; the returned object is filled in place when
    /// the details arrive. Example: a pet loaded by RecvPetsList has getdetail false, so the first
    /// GetPet sends a request and returns the summary-only object.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public entity.ChPet GetPet(int cpid, ulong gcid = 0, bool is_send_req = true, 
	                           bool is_get_otherrole_pet_simple = false)
    {
        // gcid 0 is treated as the own role by the callers in this class; other roles are served
        // from the other-role model.
        if (!ObjUtils.IsSelfRole(gcid))
        {
            return PluginMM.other_role.model.GetOtherChPet(gcid, cpid, is_get_otherrole_pet_simple);
        }

        if (!m_pets_dict.ContainsKey(cpid)) return null;

        // An unseen id is registered as not detailed so the next check triggers a request.
        if (!m_pets_getdetail.ContainsKey(cpid)) m_pets_getdetail.Add(cpid, false);

        bool is_ready = m_pets_getdetail[cpid] || !is_send_req;
        if (!is_ready)
        {
            SendGetPetDetail(cpid);
        }

        return m_pets_dict[cpid];
    }

    /// <summary>
    /// Lists own pets whose base aptitude is at least 11, sorted with the same comparer as the main
    /// list unless is_sort is false.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public List<entity.ChPet> GetHasShengeChPets(ulong gcid = 0, bool is_sort = true)
    {
        // Other roles are passed is_sort false, so their list comes back in whatever order that
        // model gives.
        if (!ObjUtils.IsSelfRole(gcid)) return PluginMM.other_role.model.GetHasShengeChPets(gcid, false);

        var ret = new List<entity.ChPet>();
        foreach(int pet_id in m_pets_dict.Keys)
        {
            var ch_pet = m_pets_dict[pet_id];
            var pet_base = DB.PetBaseMap[ch_pet.pet_id];
            if (pet_base.aptitude >= 11)
            {
                ret.Add(ch_pet);
            }
        }

        if (is_sort) SortUtils.InsertionSort(ret, SortPetListCmp);
        return ret;
    }

    /// <summary>
    /// Returns true as soon as any owned pet has base aptitude of at least 11; false when there are
    /// no pets.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsHasShengeChPet()
    {
        bool ret = false;
        foreach (int pet_id in m_pets_dict.Keys)
        {
            var ch_pet = m_pets_dict[pet_id];
            var pet_base = DB.PetBaseMap[ch_pet.pet_id];
            
            if (pet_base.aptitude >= 11)
            {
                ret = true;
                break;
            }
        }
        return ret;
    }

    /// <summary>
    /// True only when the id is known and its details have arrived; an unknown id gives false.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsPetGetDetail(int cpid)
    {
        return !m_pets_getdetail.ContainsKey(cpid) 
            || !m_pets_getdetail[cpid] ? false : true;
    }

    /// <summary>
    /// Counts owned pets with the given template pet_id, optionally only those with star 0, and
    /// returns true once the count reaches is_need_own_num. Example: two matching pets and
    /// is_need_own_num 2 gives true at the second match. With is_need_own_num 0 or less, one match
    /// is still needed, since the check follows the increment.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsOwnCPetByPetId(int pet_id, int is_need_own_num = 1, bool is_must_no_star = false)
    {
        int own_num = 0;
        foreach (ChPet item in m_pets_list)
        {
			if (item.pet_id == pet_id && (!is_must_no_star || (is_must_no_star && item.star == 0)))
			{
				own_num += 1;

				if (own_num >= is_need_own_num) 
				{
					return true;
				}
			}
        }
        return false;
    }

    /// <summary>
    /// Returns null when no pet is in the fight slot; otherwise goes through GetPet, which may
    /// request details.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public entity.ChPet GetFightPet(bool is_send_req = true)
    {
        return m_fight_cpid == 0 ? null : GetPet(m_fight_cpid, 0, is_send_req);
    }

    /// <summary>
    /// ordery_by is the 1-based heti slot: 1 reads index 0, 2 reads index 1. An empty slot (0) or a
    /// missing entry gives null.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public entity.ChPet GetHtPet(int ordery_by, bool is_send_req = true)
    {
        int i = ordery_by - 1;
        if (m_heti_cpids == null || m_heti_cpids.Count <= i || m_heti_cpids[i] <= 0) return null;
        return GetPet(m_heti_cpids[i], 0, is_send_req);
    }

    /// <summary>
    /// Returns false only when the slot is empty; returns true with ch_pet still null when the pet
    /// is set but its details have not arrived. That GetPet call may start the detail request.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool GetHtPetDetail(int ordery_by, out entity.ChPet ch_pet)
    {
        ch_pet = null;
        int i = ordery_by - 1;
        if (m_heti_cpids == null || m_heti_cpids.Count <= i || m_heti_cpids[i] <= 0)
        {
            return false;
        }

        var pet_item = GetPet(m_heti_cpids[i]);
        if (pet_item != null && IsPetGetDetail(m_heti_cpids[i]))
        {
            ch_pet = pet_item;
        }
        return true;
    }

    /// <summary>
    /// Builds the own fight pet plus heti pets, stamping client_in_bar_id 0, 1, 2 on the cached
    /// objects. With is_fill_fake, empty slots get blank placeholders whose id is minus the bar id
    /// (0, -1, -2) and the list keeps bar order; without it, the list is sorted by SortPetListCmp.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public List<entity.ChPet> GetHetiAndFightCPet(ulong gcid = 0, bool is_fill_fake = false)
    {
        if (!ObjUtils.IsSelfRole(gcid)) return PluginMM.other_role.model.GetOtherHtFightCpets(gcid);

        var ret = new List<entity.ChPet>();

        if (m_fight_cpid > 0)
        {
            // The fight id is assumed to be present in m_pets_dict; the indexer throws
            // KeyNotFoundException otherwise.
            var item = m_pets_dict[m_fight_cpid];
            // client_in_bar_id is written on the shared cached object, so the most recent listing
            // that stamps a pet decides its value.
            item.client_in_bar_id = 0;
            ret.Add(item);
        }
        else if(is_fill_fake)
        {
            var item = new entity.ChPet();
            item.client_in_bar_id = 0;
            item.id = -1 * item.client_in_bar_id;
            ret.Add(item);
        }

        if(m_heti_cpids != null && m_heti_cpids.Count > 0)
        {
            for(int i = 0;i < m_heti_cpids.Count;i++)
            {
                if (m_heti_cpids[i] > 0) 
                {
                    var item = m_pets_dict[m_heti_cpids[i]];
                    item.client_in_bar_id = (i == 0) ? 1 : 2;
                    ret.Add(item);
                }
                else if (is_fill_fake)
                {
                    var item = new entity.ChPet();
                    item.client_in_bar_id = (i == 0) ? 1 : 2;
                    item.id = -1 * item.client_in_bar_id;
                    ret.Add(item);
                }
            }
        }

        // Placeholders are not sorted, since their order is their bar position.
        if (!is_fill_fake) SortUtils.InsertionSort(ret, SortPetListCmp);

        return ret;
    }

    /// <summary>
    /// Collects heti pets, then the fight pet, then every qishi troop entry with both ids set; no
    /// bar ids are stamped and no feature check applies.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public List<entity.ChPet> GetHetiFightQishiCPet()
    {
        var ret = new List<entity.ChPet>();

        if(m_heti_cpids != null && m_heti_cpids.Count > 0)
        {
            for(int i = 0;i < m_heti_cpids.Count;i++)
            {
                if (m_heti_cpids[i] > 0) ret.Add(m_pets_dict[m_heti_cpids[i]]);
            }
        }
        if (m_fight_cpid > 0) ret.Add(m_pets_dict[m_fight_cpid]);

        var list = PluginMM.qishi.model.qishiList;
        if (list != null && list.Count > 0)
        {
            for(int i = 0;i < list.Count;i++)
            {
                if (list[i].ch_petid > 0 && list[i].petid > 0) ret.Add(m_pets_dict[list[i].ch_petid]);
            }
        }

        return ret;
    }

    /**非血脉上阵  基础部分*/
    [MethodImpl(MethodImplOptions.NoInlining)]
    public List<entity.ChPet> GetEnRuneChPets()
    {
        var ret = GetHetiAndFightCPet();
        int opened_assist_troop_id = PluginMM.qishi.model.opened_assist_troop_id;
        if( opened_assist_troop_id > 0
            && PluginMM.func_open.IsFuncOpen(148)
            && PluginMM.func_open.IsFuncOpen(262))
        {
            var list = PluginMM.qishi.model.qishiList;
            if (list != null && list.Count > 0)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    var item = list[i];
                    if (item.qishiid <= opened_assist_troop_id && item.ch_petid > 0 && item.petid > 0)
                    {
                        var pet_item = m_pets_dict[item.ch_petid];
                        pet_item.client_in_bar_id = 2 + item.qishiid;
                        ret.Add(pet_item);
                    }
                }
            }
        }
        return ret;
    }

    /**<b>获取环宠物</b>*/
	[MethodImpl(MethodImplOptions.NoInlining)]
	public List<entity.ChPet> GetEnvChPets()
	{
		var ret = GetHetiAndFightCPet();
		int opened_assist_troop_id = PluginMM.qishi.model.opened_assist_troop_id;
		if( opened_assist_troop_id > 0
			&& PluginMM.func_open.IsFuncOpen(275))
		{
			var list = PluginMM.qishi.model.qishiList;
			if (list != null && list.Count > 0)
			{
				for (int i = 0; i < list.Count; i++)
				{
					var item = list[i];
					if (item.qishiid <= opened_assist_troop_id && item.ch_petid > 0 && item.petid > 0)
					{
						var pet_item = m_pets_dict[item.ch_petid];
						pet_item.client_in_bar_id = 2 + item.qishiid;
						ret.Add(pet_item);
					}
				}
			}
		}
		return ret;
	}

    /**包含骑士 当前上阵宠物数组 ① 设置血脉上阵  ② 骑士球 */
    [MethodImpl(MethodImplOptions.NoInlining)]
    public List<entity.ChPet> GetEnStrongChPets(bool is_fill_fake = false)
    {
        var ret = GetHetiAndFightCPet(0, is_fill_fake);
        int opened_assist_troop_id = PluginMM.qishi.model.opened_assist_troop_id;
        if (opened_assist_troop_id > 0 && PluginMM.func_open.IsFuncOpen(148))
        {
            var list = PluginMM.qishi.model.qishiList;
            if (list != null && list.Count > 0)
            {
                for (int i = 0; i < list.Count; i++)
                {
                    var item = list[i];
                    if (item.qishiid <= opened_assist_troop_id && item.ch_petid > 0 && item.petid > 0)
                    {
                        var pet_item = m_pets_dict[item.ch_petid];
                        pet_item.client_in_bar_id = 2 + item.qishiid;
                        ret.Add(pet_item);
                    }
                }
            }
        }

        return ret;
    }

    /// <summary>
    /// Picks the pet with the highest fight_capacity; on ties the earlier pet in list order wins
    /// because the comparison is strict. Returns null with no pets.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public entity.ChPet GetBestChPet()
    {
        entity.ChPet best_ch_pet = null;
        foreach (ChPet ch_pet in m_pets_list)
        {
            if (best_ch_pet == null || best_ch_pet.fight_capacity < ch_pet.fight_capacity)
            {
                best_ch_pet = ch_pet;
            }
        }
        return best_ch_pet;
    }

    /// <summary>
    /// Own-role check by instance id; ids 0 or below always give false, so an empty slot value
    /// never matches.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsFightOrHeti(int cpid, ulong gcid = 0)
    {
        if (!ObjUtils.IsSelfRole(gcid)) return PluginMM.other_role.model.IsFightPet(gcid, cpid) || PluginMM.other_role.model.IsHetiPet(gcid, cpid);

        if(cpid <= 0) { return false; }
        else if(m_fight_cpid == cpid) { return true; }
        else if(m_heti_cpids == null) { return false; }
        else if(m_heti_cpids.Contains(cpid)) { return true; }
        else return false;
    }

    /// <summary>
    /// Same as IsFightOrHeti but matches on the template pet_id, so any instance of that pet in a
    /// slot counts. Only the first two heti entries are checked.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsFightOrHetiByPetId(int pet_id, ulong gcid = 0)
    {
        if (!ObjUtils.IsSelfRole(gcid)) return PluginMM.other_role.model.IsFightOrHetiByPetId(gcid, pet_id);

        if (pet_id <= 0) return false;
        if (m_fight_cpid > 0 && m_pets_dict[m_fight_cpid].pet_id == pet_id) return true;
        if (m_heti_cpids == null) return false;
        if (m_heti_cpids.Count > 0 && m_heti_cpids[0] > 0 && m_pets_dict[m_heti_cpids[0]].pet_id == pet_id)
            return true;
        if (m_heti_cpids.Count > 1 && m_heti_cpids[1] > 0 && m_pets_dict[m_heti_cpids[1]].pet_id == pet_id)
            return true;

        return false;
    }
    
	/** 是否骑士上阵 */
	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool IsFightPet(int cpid, ulong gcid = 0)
	{
        // Goes through the global pet model rather than this instance's field.
        if(ObjUtils.IsSelfRole(gcid)) return PluginMM.pet.model.FightCPid == cpid;
        return PluginMM.other_role.model.IsFightPet(gcid, cpid);
	}

    /** 是否血脉上阵 */
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsHetiPet(int cpid, ulong gcid = 0)
    {
        if (!ObjUtils.IsSelfRole(gcid)) return PluginMM.other_role.model.IsHetiPet(gcid, cpid);

        bool ret = (m_heti_cpids == null) ? false : (m_heti_cpids.Contains(cpid) ? true : false);
        return ret;
    }
       
    /// <summary>
    /// Returns the 1-based heti slot holding cpid, or -1 when it is in neither slot or the list is
    /// null or short.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public int FindHetiPos(int cpid)
    {
		int ret = 0;
		if(m_heti_cpids == null) ret = -1;
		else if(m_heti_cpids.Count < 1) ret = -1;
		else if(m_heti_cpids[0] == cpid) ret = 1;
		else if(m_heti_cpids.Count < 2) ret = -1;
		else if(m_heti_cpids[1] == cpid) ret = 2;
		else ret = -1;

        return ret;
    }

    /// <summary>
    /// Requests the full pet list; the reply is handled by RecvPetsList.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void GetAllPetInfo()
    {
		PackChPet.C2M_CH_PET_ALLINFO_GET protocal = new PackChPet.C2M_CH_PET_ALLINFO_GET();
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CH_PET_ALLINFO_GET, protocal);
    }

    /// <summary>
    /// Partial update: only fields the server sent are applied, others keep their cached values. A
    /// single heti id is padded with 0 so slot 2 always has an entry.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void RecvOtherDataUpdate(object obj)
    {
        var resp = obj as PackChPet.M2C_CH_PET_OTHER_INFO_UPDATE;
        if (resp.en_own_pet_num != null) en_own_pet_num = resp.en_own_pet_num.Value;
        if (resp.fight_ch_pet_id != null) m_fight_cpid = resp.fight_ch_pet_id.Value;
        if (resp.chaos_num != null) chaos_num_total = resp.chaos_num.Value;
        if (resp.heti_ch_pet_ids != null)
        {
            m_heti_cpids = resp.heti_ch_pet_ids;
            if (m_heti_cpids.Count == 1) m_heti_cpids.Add(0);
        }

        // Fight and heti ids feed the sort order, so the list is re-sorted only when one of them
        // changed.
        if (resp.heti_ch_pet_ids != null || resp.fight_ch_pet_id != null) SortPetList();

        if (OnPetsListUpdate != null) OnPetsListUpdate();
        if (OnPetFightInfoUpdate != null) OnPetFightInfoUpdate();
    }

    /// <summary>
    /// Rebuilds the whole cache from the summary list; every pet starts as not detailed, so later
    /// GetPet calls fetch details as needed.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void RecvPetsList(object obj)
    {
        var resp = (PackChPet.M2C_CH_PET_ALLINFO_GET)obj;

        m_pets_list.Clear();
        m_pets_dict.Clear();
        m_pets_getdetail.Clear();
        en_own_pet_num = resp.en_own_pet_num;
        chaos_num_total = resp.chaos_num;
        x_pet_exp_2_1silver = resp.x_pet_exp_2_1silver;

        if(resp.arr_ch_pet != null)
        {
            SafeDictionary<int, PetBase> pet_bases = DB.PetBaseMap;
            foreach (PackChPet.ChPetSimple item_in in resp.arr_ch_pet)
            {
                ChPet item_out = new entity.ChPet();
                PetBase pet_base = pet_bases[item_in.pet_id];
                item_out.id = item_in.id;
                item_out.pet_id = item_in.pet_id;
                // Absent optional fields fall back to the PetBase values, or to level 15 and star,
                // jieshu and shenge_id_hm 0.
                item_out.fight_capacity = (item_in.fight_capacity != null) ? item_in.fight_capacity.Value : pet_base.fight_capacity;
                item_out.level = (item_in.level != null) ? item_in.level.Value : (byte)15;
                item_out.max_level = (item_in.max_level != null) ? item_in.max_level.Value : pet_base.max_level;
                item_out.star = (item_in.star != null) ? item_in.star.Value : (byte)0;
                item_out.jieshu = (item_in.jieshu != null) ? item_in.jieshu.Value : (int)0;
                item_out.shenge_id_hm = (item_in.shenge_id_hm != null) ? item_in.shenge_id_hm.Value : (int)0;
                if(item_in.shenges != null)
                {
                    item_out.shenges = new Dictionary<int, ChPetShengeItem>();
                    foreach (PackChPet.ChPetShengeItem item in item_in.shenges)
                    {
                        var shenge_item = new entity.ChPetShengeItem();
                        ConvertUtils.CopyProbufFields<PackChPet.ChPetShengeItem, entity.ChPetShengeItem>(item, shenge_item);
                        // Shenge items are keyed by order_by; Dictionary.Add throws if two items
                        // in one pet share an order_by.
                        item_out.shenges.Add(shenge_item.order_by, shenge_item);
                    }
                }
                // Dressed shenge order slots start as three zeros because the summary message does
                // not carry them.
                item_out.shenge_dress_orderbys = new List<int>() { 0, 0, 0 };
                // Add throws on a repeated pet id within one message; the dictionary was cleared
                // above, so previous contents do not collide.
                m_pets_dict.Add(item_in.id, item_out);
                m_pets_list.Add(item_out);
                m_pets_getdetail.Add(item_in.id, false);
            }
        }

        m_fight_cpid = Convert.ToInt32(resp.fight_ch_pet_id);
        m_heti_cpids = resp.heti_ch_pet_ids;
        // A missing heti list becomes two empty slots, so slot indexing in RecvHeti and GetHtPet
        // works from the start.
        if (m_heti_cpids == null) m_heti_cpids = new List<int>() { 0, 0 };
        if (m_heti_cpids.Count == 1) m_heti_cpids.Add(0);    // 借位骑士球是空位，使用0占位
        SortPetList();

        is_en_dress_bw_red_flag = resp.is_en_dress_bw_red_flag;
        is_free_ref_jitan_num = resp.is_free_ref_jitan_num;

        // The auto-select set from the server goes to the strengthen model; when absent, that
        // model initialises its own default.
        List<int> pet_strcng_cpids = resp.up_autosel_set;
        if (pet_strcng_cpids != null)
        {
            PluginMM.pet_strong_ctrl.model.SetUpgradeAutoSelSet(pet_strcng_cpids);
        }
        else
        {
            PluginMM.pet_strong_ctrl.model.InitUpgradeAutoSelSet();
        }

        // OnGetAllPets fires last, after list and fight listeners, so its listeners see both
        // already refreshed.
        if (OnPetsListUpdate != null) OnPetsListUpdate();
        if (OnPetFightInfoUpdate != null) OnPetFightInfoUpdate();
        if (OnGetAllPets != null) OnGetAllPets();
    }

    /// <summary>
    /// Sends at most one detail request per pet every 20 seconds of server time. Example: last sent
    /// at 100000 ms, a call at 115000 ms is dropped since 100000 + 20000 &gt;= 115000, while one at
    /// 120001 ms is sent and stamped.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void SendGetPetDetail(int cpid)
    {
        long now_time = TimeUtils.GetServerTimeMs();
        if (_cpets_detail_get_time.ContainsKey(cpid))
        {
            if (_cpets_detail_get_time[cpid] + 20000 >= now_time)
            {
                return;
            }
        }
        PackChPet.C2M_CH_PET_DETAIL_GET ss = new PackChPet.C2M_CH_PET_DETAIL_GET();
        ss.ch_pet_id = cpid;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CH_PET_DETAIL_GET, ss);
        _cpets_detail_get_time[cpid] = now_time;
    }

    /// <summary>
    /// Handles detail replies, whether requested or pushed by the server; all pets in the message
    /// are applied, but OnPetUpdate is raised once, for the first pet only.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void RecvPetDetail(object obj)
    {
        var resp = obj as PackChPet.M2C_CH_PET_DETAIL_GET;
        if(resp.arr_ch_pet != null && resp.arr_ch_pet.Count >0)
        {
            //有可能是自己请求、也有可能是服务器自动推送
            foreach(var item in resp.arr_ch_pet) AddPetDetail(item);
            SortPetList();
            if (OnPetUpdate != null) OnPetUpdate(m_pets_dict[resp.arr_ch_pet[0].id]);
        }
    }

    /// <summary>
    /// Copies server fields onto the existing cached object, so references already handed out see
    /// the new values; unknown ids are ignored.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void AddPetDetail(PackChPet.ChPet ch_pet)
    {
        if (!m_pets_dict.ContainsKey(ch_pet.id)) return;
        ChPet pet_item = m_pets_dict[ch_pet.id];
        if (pet_item == null) return;

        pet_item = ConvertUtils.CopyProbufFields<PackChPet.ChPet, entity.ChPet>(ch_pet, pet_item);

        //魂符搭载
        SetRunSpecialEffects(ch_pet.rune_special_effects, pet_item.rune_special_effects);

        //装备神格排序
        if (ch_pet.shenges != null)
        {
            pet_item.shenges = new Dictionary<int, ChPetShengeItem>();
            foreach (PackChPet.ChPetShengeItem item in ch_pet.shenges)
            {
                var shenge_item = new entity.ChPetShengeItem();
                ConvertUtils.CopyProbufFields<PackChPet.ChPetShengeItem, entity.ChPetShengeItem>(item, shenge_item);
                pet_item.shenges.Add(shenge_item.order_by, shenge_item);
            }
        }
        // Dressed order slots reset to three zeros and are replaced only when the server sends a
        // list.
        pet_item.shenge_dress_orderbys = new List<int>() { 0, 0, 0 };
        if (ch_pet.shenge_dress_orderbys != null) pet_item.shenge_dress_orderbys = ch_pet.shenge_dress_orderbys;

        // Marks the pet detailed so GetPet stops requesting it.
        m_pets_getdetail[pet_item.id] = true;
    }
    
    /// <summary>
    /// Adds a pet or replaces an existing one with a new object built from the full server data, so
    /// it is marked detailed at once. The old object is removed from the list first so the pet is
    /// not listed twice.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void RecvAddPet(object obj)
    {
        var resp = obj as PackChPet.M2C_CH_PET_ADD;
        ChPet new_ch_pet = new entity.ChPet();
        ChPet old_ch_pet;
        new_ch_pet = ConvertUtils.CopyProbufFields<PackChPet.ChPet, entity.ChPet>(resp.ch_pet, new_ch_pet);

        //装备神格排序
        new_ch_pet.shenge_dress_orderbys = new List<int>() { 0, 0, 0 };
        if(resp.ch_pet.shenge_dress_orderbys != null)
        {
            new_ch_pet.shenge_dress_orderbys = resp.ch_pet.shenge_dress_orderbys;
        }

        if (m_pets_dict.ContainsKey(new_ch_pet.id))
        {
            old_ch_pet = m_pets_dict[new_ch_pet.id];
            m_pets_list.Remove(old_ch_pet);
        }
        m_pets_dict[new_ch_pet.id] = new_ch_pet;
        m_pets_list.Add(new_ch_pet);
        m_pets_getdetail[new_ch_pet.id] = true;
        SortPetList();

        // OnAddNewPet fires before OnPetsListUpdate, after the list is already sorted.
        if (OnAddNewPet != null) OnAddNewPet(new_ch_pet.id);

        if (OnPetsListUpdate != null) OnPetsListUpdate();
    }

    /// <summary>
    /// Batch form of RecvAddPet; the new ids are collected in message order and passed to
    /// OnAddNewPets once all are stored. Nothing happens when the message has no pets.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void RecvAddPets(object obj)
    {
        var resp = obj as PackChPet.M2C_CH_PET_ADD_MULTI;
        if (resp.ch_pets != null)
        {
            ChPet new_ch_pet = null;
            ChPet old_ch_pet;
            List<int> ret = new List<int>();
            foreach (PackChPet.ChPet pack_pet in resp.ch_pets)
            {
                new_ch_pet = new entity.ChPet();
                new_ch_pet = ConvertUtils.CopyProbufFields<PackChPet.ChPet, entity.ChPet>(pack_pet, new_ch_pet);
                if (m_pets_dict.ContainsKey(new_ch_pet.id))
                {
                    old_ch_pet = m_pets_dict[new_ch_pet.id];
                    m_pets_list.Remove(old_ch_pet);
                }
                ret.Add(new_ch_pet.id);
                m_pets_dict[new_ch_pet.id] = new_ch_pet;
                m_pets_list.Add(new_ch_pet);
                m_pets_getdetail[new_ch_pet.id] = true;
            }
            SortPetList();

            if (OnAddNewPets != null) OnAddNewPets(ret);
            if (OnPetsListUpdate != null) OnPetsListUpdate();
        }
    }

    /// <summary>
    /// Applies a pet update in place to the cached object; pets not in the cache are ignored.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void RecvPetUpdate(object obj)
    {
        var resp = (PackChPet.M2C_CH_PET_UPDATE)obj;
        ChPet ch_pet = null;

        if (!m_pets_dict.ContainsKey(resp.ch_pet.id)) return;
        ch_pet = m_pets_dict[resp.ch_pet.id];
        if (ch_pet == null) return;

        ch_pet = ConvertUtils.CopyProbufFields<PackChPet.ChPet, entity.ChPet>(resp.ch_pet, ch_pet);
        SetRunSpecialEffects(resp.ch_pet.rune_special_effects, ch_pet.rune_special_effects);

        // Shenge items are rebuilt only when sent; otherwise the previous dictionary stays.
        if (resp.ch_pet.shenges != null)
        {
            ch_pet.shenges = new Dictionary<int, ChPetShengeItem>();
            foreach (PackChPet.ChPetShengeItem item in resp.ch_pet.shenges)
            {
                var shenge_item = new entity.ChPetShengeItem();
                ConvertUtils.CopyProbufFields<PackChPet.ChPetShengeItem, entity.ChPetShengeItem>(item, shenge_item);
                ch_pet.shenges.Add(shenge_item.order_by, shenge_item);
            }
        }

        if (resp.ch_pet.shenge_dress_orderbys != null)
        {
            ch_pet.shenge_dress_orderbys = resp.ch_pet.shenge_dress_orderbys;
        }

        SortPetList();
        if(OnPetsListUpdate != null) OnPetsListUpdate();
        if (OnPetUpdate != null) OnPetUpdate(m_pets_dict[resp.ch_pet.id]);

        // When the updated pet is the fight pet, the main role's pet in the scene refreshes its
        // appearance.
        if (IsFightPet(resp.ch_pet.id))
        {
            ObjBehaviour main_role_pet = PluginMM.mainRole.GetMainRolePet();
            if (main_role_pet != null) main_role_pet.OnChangeAppearData();
        }
    }
    #region 宝宝放生
    /// <summary>
    /// Asks the server to free the listed pets; the cache changes only when RecvFreePet arrives.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void FreePet(List<int> cpids)
    {
        PackChPet.C2M_CH_PET_FREE ss = new PackChPet.C2M_CH_PET_FREE();
        ss.arr_ch_pet_id = cpids;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CH_PET_FREE, ss);
    }

    /// <summary>
    /// Drops freed pets from every cache and clears any slot they held to 0, keeping slot
    /// positions, then raises the follow-up event chosen by free_op_id.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void RecvFreePet(object obj)
    {
        var resp = (PackChPet.M2C_CH_PET_FREE)obj;
        List<int> cpids = resp.arr_ch_pet_id;
        int i, j;
        int cpid;

        //清除缓存信息
        for (i = 0; i < cpids.Count; i++)
        {
            cpid = cpids[i];
            if (m_fight_cpid == cpid) m_fight_cpid = 0;

            // Heti entries are zeroed rather than removed so index 0 and 1 keep meaning slot 1 and
            // slot 2.
            for (j = 0; j < m_heti_cpids.Count; j++)
            {
                if (m_heti_cpids[j] == cpid) m_heti_cpids[j] = 0;
            }

            if (m_pets_dict.ContainsKey(cpid))
            {
                ChPet pet_item = m_pets_dict[cpid];
                m_pets_list.Remove(pet_item);
                m_pets_dict.Remove(cpid);
            }
            if (m_pets_getdetail.ContainsKey(cpid)) m_pets_getdetail.Remove(cpid);
        }
        SortPetList();
        if (OnPetsListUpdate != null) OnPetsListUpdate();
        if (OnPetFightInfoUpdate != null) OnPetFightInfoUpdate();

        // free_op_id 2 clears the xianji return data and raises OnPetXianjiFinish; 1 raises
        // OnPetHuanhuaEatPets with the returned equips; any other value is only logged.
        if (resp.free_op_id == 2)
        {
            PluginMM.petXianjiCtrl.model.ClearXianjiFanhuan();
            if (OnPetXianjiFinish != null) OnPetXianjiFinish(cpids);
        }
        else if (resp.free_op_id == 1)
        {
            if (OnPetHuanhuaEatPets != null) OnPetHuanhuaEatPets(cpids, resp.fanhuan_equips);
        }
        else
        {
            Log.LogError("RecvFreePet: unknown free_op_id {0}", resp.free_op_id);
        }
    }
    #endregion

    /// <summary>
    /// Re-sorts m_pets_list in place; call it after any change to pets, the fight slot or heti
    /// slots.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SortPetList()
    {
        SortUtils.InsertionSort(m_pets_list, SortPetListCmp);
    }

    /// <summary>
    /// Orders pets for display. Fight pet first, then heti slot 1, then heti slot 2 (pets in no
    /// slot rank as 999), then pets in a qishi troop. Then higher aptitude, higher quality, higher
    /// star and higher fight_capacity come first, then lower base id, then higher instance id.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    int SortPetListCmp(entity.ChPet a, entity.ChPet b)
    {
        int ret = 0;
		var qishi_model = PluginMM.qishi.model;
        int a_eqv_pos = (m_heti_cpids != null) ? m_heti_cpids.IndexOf(a.id) : 999;
        if (a_eqv_pos == -1) a_eqv_pos = 999;
        int b_eqv_pos = (m_heti_cpids != null) ? m_heti_cpids.IndexOf(b.id) : 999;
        if (b_eqv_pos == -1) b_eqv_pos = 999;

        // The second condition matters when both sides are the fight pet, so neither branch fires.
        if (m_fight_cpid == a.id && m_fight_cpid != b.id) return -1;
        if (m_fight_cpid == b.id && m_fight_cpid != a.id) return 1;

        if (a_eqv_pos != b_eqv_pos)
        {
            ret = a_eqv_pos < b_eqv_pos ? -1 : 1;
            return ret;
        }

        bool a_in_troop = qishi_model.isPetInTroop(a.id);
        bool b_in_troop = qishi_model.isPetInTroop(b.id);
        if (a_in_troop && !b_in_troop) return -1;
        if (!a_in_troop && b_in_troop) return 1;

        PetBase a_pb, b_pb;
        a_pb = DB.PetBaseMap[a.pet_id];
        b_pb = DB.PetBaseMap[b.pet_id];

        //基因值
        if(a_pb.aptitude != b_pb.aptitude)
        {
            // Only the sign of the difference is used, so the result is always -1 or 1 here.
            ret = b_pb.aptitude - a_pb.aptitude > 0 ? 1 : -1;
            return ret;
        }

        //稀有度
        if(a_pb.quality != b_pb.quality)
        {
            ret = b_pb.quality - a_pb.quality > 0 ? 1 : -1;
            return ret;
        }

        //骑士星级
        if (a.star != b.star) 
        {
            ret = b.star - a.star > 0 ? 1 : -1;
            return ret;
        }

        //战斗力
        if (a.fight_capacity != b.fight_capacity) 
        {
            ret = b.fight_capacity - a.fight_capacity > 0 ? 1 : -1;
            return ret;
        }

        //ID
        if(a_pb.id != b_pb.id)
        {
            ret = a_pb.id - b_pb.id > 0 ? 1 : -1;
            return ret;
        }

        // Last tie-break on instance id; a pet with id 5 sorts before one with id 3.
        ret = b.id - a.id > 0 ? 1 : -1;
        return ret;
    }

    /// <summary>
    /// Asks the server to extend pet space by ext_num; the value is cast to short for the message.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SendAddPetSpace(int ext_num)
    {
        PackChPet.C2M_CH_PET_EXTEND protocal = new PackChPet.C2M_CH_PET_EXTEND();
        protocal.extend_num = (short)ext_num;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CH_PET_EXTEND, protocal);
    }

    /// <summary>
    /// Applies a fight/heti message that carries full pet data: the fight id is set and that pet
    /// detailed only when sent. Heti slot 1 is always overwritten when any heti pet is sent, and
    /// slot 2 only when two are sent, so a single heti pet leaves slot 2 as it was.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void RectFightHetiInfo(object obj)
    {
        PackChPet.M2C_CH_PET_FIGHT_HETI_PETS resp = obj as PackChPet.M2C_CH_PET_FIGHT_HETI_PETS;

        if(resp.fight_ch_pet != null)
        {
            m_fight_cpid = resp.fight_ch_pet.id;
            AddPetDetail(resp.fight_ch_pet);
        }

        bool not_found = (resp.heti_ch_pets == null || resp.heti_ch_pets.Count <= 0) ? true : false;
        if (!not_found)
        {
            if (m_heti_cpids == null) m_heti_cpids = new List<int>() { 0, 0 };
            m_heti_cpids[0] = resp.heti_ch_pets[0].id;
            AddPetDetail(resp.heti_ch_pets[0]);
            if (resp.heti_ch_pets.Count == 2)
            {
                m_heti_cpids[1] = resp.heti_ch_pets[1].id;
                AddPetDetail(resp.heti_ch_pets[1]);
            }
        }

        SortPetList();

        if (OnPetsListUpdate != null) OnPetsListUpdate();
        if (OnPetFightInfoUpdate != null) OnPetFightInfoUpdate();
    }
    #region 战斗上阵搭载请求 
    
    /// <summary>
    /// Toggle request: choosing the pet already in the fight slot sends 0, which asks to clear the
    /// slot.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SendSetFight(int cpid)
    { 
        PackChPet.C2M_CH_PET_SET_FIGHT_PET p;
        if(cpid == m_fight_cpid) cpid = 0;

        p = new PackChPet.C2M_CH_PET_SET_FIGHT_PET();
        p.ch_pet_id = cpid;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CH_PET_SET_FIGHT_PET, p);
    }
    
    /// <summary>
    /// Stores the server's fight id, re-sorts and notifies, then compares yuanfen bases for all
    /// bars to show gained-yuanfen tips.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RecvSetFight(object obj)
    {
        PackChPet.M2C_CH_PET_SET_FIGHT_PET resp = obj as PackChPet.M2C_CH_PET_SET_FIGHT_PET;
        m_fight_cpid = resp.ch_pet_id;
        SortPetList();
        if (OnPetsListUpdate != null) OnPetsListUpdate();
        if (OnPetFightInfoUpdate != null) OnPetFightInfoUpdate();
        NoticeYuanfenJihuo();
    }
    #endregion

    #region 骑士组合天赋释放检测
    /// <summary>
    /// 骑士组合检测缓存
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void InitJihuoYuanfenBases()
    {
        entity.ChPet fight_pet = GetFightPet(false);
        bar2jihuo_yuanfen_bases[0] = (fight_pet == null) ? new List<PetYuanfenBase>() : PetUtils.GetJihuoYuanfenBases(fight_pet);
        entity.ChPet ht_pet_first = GetHtPet(1, false);
        bar2jihuo_yuanfen_bases[1] = (ht_pet_first == null) ? new List<PetYuanfenBase>() : PetUtils.GetJihuoYuanfenBases(ht_pet_first);
        entity.ChPet ht_pet_second = GetHtPet(2, false);
        bar2jihuo_yuanfen_bases[2] = (ht_pet_second == null) ? new List<PetYuanfenBase>() : PetUtils.GetJihuoYuanfenBases(ht_pet_second);
    }
    #endregion

    #region 血脉搭载
    /// <summary>
    /// pos is the 1-based heti slot; choosing the pet already in that slot sends 0, asking to clear
    /// it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SendSetHeti(byte pos, int cpid)
    {
        PackChPet.C2M_CH_PET_SET_HETI_PET protocal;
		var is_same = (m_heti_cpids == null) ? false : (m_heti_cpids.Count >= pos && m_heti_cpids[pos - 1] == cpid);
		if (is_same) cpid = 0;
        protocal = new PackChPet.C2M_CH_PET_SET_HETI_PET();
        protocal.order_by = pos;
        protocal.ch_pet_id = cpid;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CH_PET_SET_HETI_PET, protocal);
    }
    /// <summary>
    /// Writes the server's pet id into slot order_by (1-based), creating two empty slots first if
    /// needed, then re-sorts, notifies and checks yuanfen changes.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void RecvHeti(object obj)
    {
        PackChPet.M2C_CH_PET_SET_HETI_PET resp = obj as PackChPet.M2C_CH_PET_SET_HETI_PET;
        if (m_heti_cpids == null) m_heti_cpids = new List<int>() { 0, 0 };
        m_heti_cpids[resp.order_by - 1] = resp.ch_pet_id;
        SortPetList();
        if (OnPetsListUpdate != null) OnPetsListUpdate();
        if (OnPetFightInfoUpdate != null) OnPetFightInfoUpdate();
        NoticeYuanfenJihuo();
    }
    #endregion

    /// <summary>
    /// Linear search for petid in foundlist.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    bool foundinList(List<int> foundlist, int petid)
    {
        for (int i = 0; i < foundlist.Count; i++)
        {
            if (petid == foundlist[i])
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Counts distinct template pet_ids among owned pets; each pet is checked against the ids found
    /// so far, so the cost grows with the square of the pet count.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public int getPetTypeNum()
    {
        int ret;
        List<int> founded;
        int curpet;
        bool isfound;
        founded = new List<int>();
        for (int i = 0; i < PetsList.Count; i++)
        {
            curpet = PetsList[i].pet_id;
            isfound = foundinList(founded, curpet);
            if (isfound == true)
            {
                continue;
            }
            else
            {
                founded.Add(curpet);
            }
        }
        ret = founded.Count;
        return ret;
    }

    /// <summary>
    /// Maps a bar id to an instance id: 0 is the fight slot, 1 and 2 the heti slots, 3 and up qishi
    /// id bar_id - 2 when feature 153 is open. Example: bar 4 reads qishi 2. Returns 0 for empty or
    /// unmapped bars.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public int GetCPidByBarId(int bar_id, ulong gcid = 0)
    {
        int id = 0;
        if(ObjUtils.IsSelfRole(gcid))
        {
            if (bar_id == 0) id = PluginMM.pet.model.FightCPid;
            else if (bar_id <= 2)
            {
                // HeTiCPids is read without a null check, so this assumes the heti list has been
                // created.
                if (PluginMM.pet.model.HeTiCPids.Count > 0 && bar_id == 1) id = PluginMM.pet.model.HeTiCPids[0];
                else if (PluginMM.pet.model.HeTiCPids.Count > 1 && bar_id == 2) id = PluginMM.pet.model.HeTiCPids[1];
            }
            else if (bar_id >= 3 && PluginMM.func_open.IsFuncOpen(153))
            {
                var qishi_info = PluginMM.qishi.model.GetQishiById(bar_id - 3 + 1);
                id = (qishi_info == null) ? 0 : qishi_info.ch_petid;
            }
        }
		else id = PluginMM.other_role.model.GetOtherCPidByBarId(gcid, bar_id);
        return id;
    }

    /// <summary>
    /// Own role only; looks up the pet for a bar, or null when the bar is empty. The indexer throws
    /// if the id is not cached.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public ChPet GetChPetByBarId(int bar_id)
    {
        int id = GetCPidByBarId(bar_id);
        return (id <= 0) ? null : PetsDict[id];
    }

    /// <summary>
    /// Builds a preview pet from the base table that is not owned: id is minus the pet_id, level
    /// 15, each stat is init plus level times its growth. Example: init_max_hp 100 and growth 10
    /// give 100 + 15 * 10 = 250. A base max_level of 0 or less falls back to 50.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public entity.ChPet NewChPet(int pet_id)
    {
        entity.PetBase pet_base = DB.PetBaseMap[pet_id];
        ChPet new_ch_pet = new entity.ChPet();
        new_ch_pet.id = -1 * pet_id;
        new_ch_pet.pet_id = pet_base.id;
        new_ch_pet.level = 15;
        new_ch_pet.max_level = pet_base.max_level > 0 ? pet_base.max_level : 50;
        new_ch_pet.max_attack = (int)(pet_base.init_max_attack + new_ch_pet.level * pet_base.init_grow_max_attack);
        new_ch_pet.min_attack = (int)(pet_base.init_min_attack + new_ch_pet.level * pet_base.init_grow_min_attack);
        new_ch_pet.max_hp = (int)(pet_base.init_max_hp + new_ch_pet.level * pet_base.init_grow_max_hp);
        new_ch_pet.defence_phy = (int)(pet_base.init_defence_phy + new_ch_pet.level * pet_base.init_grow_defence_phy);
        new_ch_pet.defence_magic = (int)(pet_base.init_defence_magic + new_ch_pet.level * pet_base.init_grow_defence_magic);
        // Fight capacity is computed after the stats above, since it is derived from them.
        new_ch_pet.fight_capacity = EntityUtils.CalcFightCapacity(pet_base.prof, new_ch_pet);
        new_ch_pet.douzhi = pet_base.init_douzhi;
        new_ch_pet.dodge = pet_base.init_dodge;
        new_ch_pet.parry = pet_base.init_parry;
        new_ch_pet.luck = pet_base.init_luck;
        new_ch_pet.critical_hit = pet_base.init_critical_hit;
        new_ch_pet.client_in_bar_id = -1;
        return new_ch_pet;
    }

    /// <summary>
    /// Full when the owned count has reached the capacity from the server.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsPetFull()
    {
        return m_pets_list.Count >= en_own_pet_num;
    }

    /// <summary>
    /// Recomputes the active yuanfen bases for bar 0 to 2, stores them as the new cache, and shows
    /// a tip for each base not in the previous list. When is_show_lost_yuanfen is set, it also tips
    /// each base that is gone. An empty bar returns early and leaves its cached list unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    /// <summary>
    /// 血脉检测
    /// </summary>
    /// <param name="bar_id"></param>
    /// <param name="is_show_lost_yuanfen"></param>
    public void NoticeYuanfenJihuo(int bar_id, bool is_show_lost_yuanfen = false)
    {
        // Only the fight and heti bars are tracked; troop bars are ignored.
        if (bar_id >= 3) return;
        List<PetYuanfenBase> pre_jihuo_yuanfen_bases = bar2jihuo_yuanfen_bases[bar_id];
        int cpid = GetCPidByBarId(bar_id);
        ChPet ch_pet;
        List<PetYuanfenBase> jihuo_yuanfen_bases;
        if (cpid <= 0) return;
        ch_pet = PetsDict[cpid];
        jihuo_yuanfen_bases = PetUtils.GetJihuoYuanfenBases(ch_pet);

        #region 缓存
        // The cache is replaced before the comparisons; they use the previous list saved above.
        bar2jihuo_yuanfen_bases[bar_id] = jihuo_yuanfen_bases;
        #endregion

        if (jihuo_yuanfen_bases != null)
        {
            #region 新增血脉
            foreach (PetYuanfenBase item in jihuo_yuanfen_bases)
            {
                if (pre_jihuo_yuanfen_bases == null || !pre_jihuo_yuanfen_bases.Contains(item))
                {
                    BaseMM.notice.ShowTip(Lang.GetString("notice.new_yuanfen_open", item.title));
                }
            }
            #endregion
        }

        #region 已经缺失的血脉检测
        if (is_show_lost_yuanfen == true && pre_jihuo_yuanfen_bases != null)
        {
            foreach (PetYuanfenBase pre_jihuo_yuanfen_base in pre_jihuo_yuanfen_bases)
            {
                if (!jihuo_yuanfen_bases.Contains(pre_jihuo_yuanfen_base))
                {
                    BaseMM.notice.ShowTip(Lang.GetString("notice.new_yuanfen_close", pre_jihuo_yuanfen_base.title));
                }
            }
        }
        #endregion
    }

    /// <summary>
    /// Lists titles of yuanfen bases cached for the pet's current bar that would not be active for
    /// ch_pet as it is now. Returns an empty list when nothing was cached for that bar.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    /// <summary>
    /// 检测已缺失的血脉
    /// </summary>
    /// <param name="ch_pet"></param>
    /// <returns></returns>
    public List<string> GetNewPetLostYuanfens(entity.ChPet ch_pet)
    {
        List<string> lost_yuanfen_titles = new List<string>();
        int pre_bar_id = PluginMM.pet.GetBarId(ch_pet.id);
        List<PetYuanfenBase> pre_jihuo_yuanfen_bases = bar2jihuo_yuanfen_bases[pre_bar_id];
        if (pre_jihuo_yuanfen_bases != null)
        {
            List<PetYuanfenBase> jihuo_yuanfen_bases = PetUtils.GetJihuoYuanfenBases(ch_pet);
            foreach (PetYuanfenBase pre_jihuo_yuanfen_base in pre_jihuo_yuanfen_bases)
            {
                if (!jihuo_yuanfen_bases.Contains(pre_jihuo_yuanfen_base))
                    lost_yuanfen_titles.Add(pre_jihuo_yuanfen_base.title);
            }
        }
        return lost_yuanfen_titles;
    }

    /// <summary>
    /// Decides whether removing lost_ch_pet ends a yuanfen active in another bar. It takes the
    /// first cached base in bars 2, 1, 0 (minus the pet's own bar) whose fate list names its
    /// pet_id. Then it returns false if another bar or a different troop instance still has that
    /// pet_id, else true. Returns false when no base names it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    /// <summary>
    /// 检测已缺失的血脉
    /// </summary>
    /// <param name="lost_ch_pet"></param>
    /// <returns></returns>
    public bool IsLostYuanfens(ChPet lost_ch_pet)
    {
        int pre_bar_id = PluginMM.pet.GetBarId(lost_ch_pet.id);
        List<int> bar_ids = new List<int>();
        bar_ids.Add(2);
        bar_ids.Add(1);
        bar_ids.Add(0);
        // Remove has no effect when the pet is in no bar, so all three bars are checked.
        bar_ids.Remove(pre_bar_id);

        foreach (int bar_id in bar_ids)
        {
            List<PetYuanfenBase> yuanfen_bases = bar2jihuo_yuanfen_bases[bar_id];
            if (yuanfen_bases == null) continue;

            foreach (PetYuanfenBase yuanfen_base in yuanfen_bases)
            {
                if (yuanfen_base.fate_pet_ids == null || !yuanfen_base.fate_pet_ids.Contains(lost_ch_pet.pet_id))
                    continue;

                foreach (int other_bar_id in bar_ids)
                {
                    if (other_bar_id == bar_id) continue;
                    ChPet other_ch_pet = PluginMM.pet.model.GetChPetByBarId(other_bar_id);
                    if (other_ch_pet != null && other_ch_pet.pet_id == lost_ch_pet.pet_id)
                    {
                        return false;
                    }
                }

                if (PluginMM.qishi.model.qishiList != null)
                {
                    foreach (var item in PluginMM.qishi.model.qishiList)
                    {
                        if (item.petid == lost_ch_pet.pet_id && item.ch_petid != lost_ch_pet.id)
                        {
                            return false;
                        }
                    }
                }

                // Only the first matching base decides; later bases are not examined.
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Runs the check for bars 2, 1, 0 with gain tips only; lost-yuanfen tips are not shown from
    /// here.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void NoticeYuanfenJihuo()
    {
        NoticeYuanfenJihuo(2, false);
        NoticeYuanfenJihuo(1, false);
        NoticeYuanfenJihuo(0, false);
    }
    #region 自动放生
    /// <summary>
    /// 宠物自动放生
    /// </summary>
    /// <param name="auto_free_conf"></param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SendAutoFreeForZadan(string auto_free_conf)
    {
        PackChPet.C2M_CH_PET_AUTO_FREE_SET protocal = new PackChPet.C2M_CH_PET_AUTO_FREE_SET();
        protocal.auto_free_conf = auto_free_conf;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CH_PET_AUTO_FREE_SET, protocal);
    }
    /// <summary>
    /// Stores the server's config in the backing field, bypassing the setter so nothing is sent
    /// back; null becomes an empty string.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    /// <summary>
    /// 接受回来是九星装备自动放生还是多星
    /// </summary>
    /// <param name="obj"></param>
    void RectPetAutoFreeConf(object obj)
    {
        
        PackChPet.M2C_CH_PET_AUTO_FREE_CONF resp = obj as PackChPet.M2C_CH_PET_AUTO_FREE_CONF;

		_auto_free_conf = (resp.auto_free_conf == null)?"":resp.auto_free_conf;
    }
    /// <summary>
    /// Counts owned pets whose base aptitude is at least min_aptitude.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public int getPetNumByMinAptitude(int min_aptitude)
    {
        SafeDictionary<int, PetBase> petBases = DB.PetBaseMap;
        int retval = 0;
        foreach (ChPet ch_pet in m_pets_list)
        {
            if (petBases[ch_pet.pet_id].aptitude >= min_aptitude)
            {
                retval++;                
            }
        }
        return retval;
    }
    /// <summary>
    /// Counts owned pets with base aptitude at least aptitude and star at least min_star; both
    /// conditions must hold.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public int getPetNumByMinStar(int min_star, int aptitude)
    {
        SafeDictionary<int, PetBase> petBases = DB.PetBaseMap;
        int retval = 0;
        foreach (ChPet ch_pet in m_pets_list)
        {
            if (petBases[ch_pet.pet_id].aptitude >= aptitude)
            {
                if (ch_pet.star>= min_star)
                {
                    retval++;
                }
            }
        }
        return retval;
    }

    /// <summary>
    /// Counts owned pets with fight_capacity at or above the threshold; 0 or less counts every pet
    /// with non-negative capacity.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    /// <summary>
    /// 根据战斗力
    /// </summary>
    /// <param name="min_fight_capacity"></param>
    /// <returns></returns>
    public int getPetNumByMinFightCapacity(int min_fight_capacity)
    {
        int retval = 0;
        foreach (ChPet ch_pet in m_pets_list)
        {
            if(ch_pet.fight_capacity >= min_fight_capacity)
            {
                retval++;
            }
        }
        return retval;
    }
    #endregion
    #region 突破
    /// <summary>
    /// 计算突破索引
    /// </summary>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public int GetJieshuTotal()
    {
        int total = 0;
        List<ChPet> chPets;
        chPets = GetHetiAndFightCPet();
        for (var it= chPets.GetEnumerator(); it.MoveNext();)
        {
            var Item = it.Current;
            total = total + Item.jieshu;
        }
        return total;
    }
    #endregion
   
    /// <summary>
    /// Copies the four rune effect values from the server object onto the entity object; each
    /// absent value becomes 0. Nothing changes when the server object is null. The target must
    /// already exist and both arguments must be the expected types, or the casts throw
    /// InvalidCastException.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetRunSpecialEffects(object pack_pet_effects_ex, object rune_special_effects)
    {
        if(pack_pet_effects_ex != null)
        {
            ((entity.PetEffectsEx)rune_special_effects).harm_perc = ((PackChPet.PetEffectsEx)pack_pet_effects_ex).harm_perc != null ?
                (float)((PackChPet.PetEffectsEx)pack_pet_effects_ex).harm_perc : 0;
            ((entity.PetEffectsEx)rune_special_effects).rune_maxharm_by_target_maxhp = ((PackChPet.PetEffectsEx)pack_pet_effects_ex).rune_maxharm_by_target_maxhp != null ?
                (float)((PackChPet.PetEffectsEx)pack_pet_effects_ex).rune_maxharm_by_target_maxhp : 0;
            ((entity.PetEffectsEx)rune_special_effects).rune_reduce_harm_perc = ((PackChPet.PetEffectsEx)pack_pet_effects_ex).rune_reduce_harm_perc != null ?
                (float)((PackChPet.PetEffectsEx)pack_pet_effects_ex).rune_reduce_harm_perc : 0;
            ((entity.PetEffectsEx)rune_special_effects).rune_no_dead = ((PackChPet.PetEffectsEx)pack_pet_effects_ex).rune_no_dead != null ?
                (float)((PackChPet.PetEffectsEx)pack_pet_effects_ex).rune_no_dead : 0;
        }
    }
    #endregion
}
