/*
 * Caches data about other players' characters, keyed by the ulong gcid, and answers lookups for
 * any character. OnAppInit registers a handler for each view-other packet type and subscribes to
 * scene entry. Each getter first checks whether the gcid is the player's own role. If it is, the
 * getter reads or builds the value from that role's own plugin model. Otherwise it reads the
 * matching cache and returns null when the gcid has no entry. Three events let listeners react to
 * updates.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public partial class OtherRoleModel : Model
{
    public OtherRoleControl control;

    /// <summary>
    /// Per-gcid caches, one per kind of data. The getters below read them but never add to them, so
    /// an entry exists only once something else in the class has stored it.
    /// </summary>
    private Dictionary<ulong, string> _gang_name_dict = new Dictionary<ulong, string>();
    private Dictionary<ulong, string> _lover_dict = new Dictionary<ulong, string>();
    /// <summary>
    /// Read by GetCharacter. Any gcid missing here makes it return null and can trigger a request
    /// to the server.
    /// </summary>
    private Dictionary<ulong, entity.Character> _character_dict = new Dictionary<ulong, entity.Character>();
    private Dictionary<ulong, entity.ChPet> _fight_pet_dict = new Dictionary<ulong, entity.ChPet>();
    /// <summary>
    /// The list holds a character's ordered pets. GetHtPet treats its order_by as 1-based, so
    /// element 0 is order 1.
    /// </summary>
    private Dictionary<ulong, List<entity.ChPet>> _ht_pet_dict = new Dictionary<ulong, List<entity.ChPet>>();
    private Dictionary<ulong, Dictionary<int, entity.ChPet>> _other_pet_dict = new Dictionary<ulong, Dictionary<int, entity.ChPet>>();
    private Dictionary<ulong, Dictionary<int, entity.ChPet>> _other_pet_simple_dict = new Dictionary<ulong, Dictionary<int, entity.ChPet>>();
    private Dictionary<ulong, entity.ChHorse> _horse_dict = new Dictionary<ulong, entity.ChHorse>();
    private Dictionary<ulong, List<ChTempInfo>> m_roleTempList = new Dictionary<ulong, List<ChTempInfo>>();
    private Dictionary<ulong, List<ChGoddessInfo>> m_roleGodList = new Dictionary<ulong, List<ChGoddessInfo>>();
    private Dictionary<ulong, int[]> _stamp_ids_dict = new Dictionary<ulong, int[]>();
    private Dictionary<ulong, PackYueqi.M2C_YUEQI_GET_CH_INFO> _yueqi_dict = new Dictionary<ulong, PackYueqi.M2C_YUEQI_GET_CH_INFO>();
    private Dictionary<ulong, PackYalong.M2C_YALONG_GET_INFO> _yalong_info = new Dictionary<ulong, PackYalong.M2C_YALONG_GET_INFO>();
    private Dictionary<ulong, Dictionary<int, entity.ChEquip>> _ch_equip_dict = new Dictionary<ulong, Dictionary<int, entity.ChEquip>>();
    private Dictionary<ulong, Dictionary<int, entity.ChItemBar>> _ch_itembar_dict = new Dictionary<ulong, Dictionary<int, entity.ChItemBar>>();
    private Dictionary<ulong, Dictionary<int, entity.ChItemStrong>> _ch_item_strong_dict = new Dictionary<ulong, Dictionary<int, entity.ChItemStrong>>();
    private Dictionary<ulong, Dictionary<int, Dictionary<int, entity.PetBaowuItem>>> _cpet_itembar_dict = new Dictionary<ulong, Dictionary<int, Dictionary<int, entity.PetBaowuItem>>>();
    private Dictionary<ulong, List<qishiInfo>> m_qishiDict = new Dictionary<ulong, List<qishiInfo>>();
    private Dictionary<ulong, int> m_qishihelpDict = new Dictionary<ulong, int>();
    private Dictionary<ulong, entity.ChWing> m_wingDict = new Dictionary<ulong, entity.ChWing>();
    private Dictionary<ulong, List<PackPetEvo.EvoItemBar>> m_petenvDict = new Dictionary<ulong, List<PackPetEvo.EvoItemBar>>();
    private Dictionary<ulong, int> _full_jl_lev_dict = new Dictionary<ulong, int>();
    public Dictionary<ulong, int> _full_jewel_lev_dict = new Dictionary<ulong, int>();
    public Dictionary<ulong, int> _full_strong_lev_dict = new Dictionary<ulong, int>();
    public Dictionary<ulong, int> _xingzuo_zhanshali = new Dictionary<ulong, int>();
    public Dictionary<ulong, int> _qihun_yifu = new Dictionary<ulong, int>();
    public Dictionary<ulong, int> _shenbing_appear = new Dictionary<ulong, int>();
    public Dictionary<ulong, int> _qihun_wuqi = new Dictionary<ulong, int>();
    public Dictionary<ulong, PackRing.ch_ring_view_info> _ring_info = new Dictionary<ulong, PackRing.ch_ring_view_info>();
    public Dictionary<ulong, List<PackShenbing.shenbing_info>> shenbing_info = new Dictionary<ulong, List<PackShenbing.shenbing_info>>();
    public Dictionary<ulong, Dictionary<int, PackSpirit.Zhenfa>> _sprite_guard_zhenfas_dict = new Dictionary<ulong, Dictionary<int, PackSpirit.Zhenfa>>();
    public Dictionary<ulong, PackViewCharacter.AppearSimple> _appear_simple = new Dictionary<ulong, PackViewCharacter.AppearSimple>();
    public Dictionary<ulong, PackLoverRing.lover_ring_view_info> _wedding_ring_dic = new Dictionary<ulong, PackLoverRing.lover_ring_view_info>();
    public Dictionary<ulong, List<PackShenbing.xilian_info>> _shenbing_xilian_dic = new Dictionary<ulong, List<PackShenbing.xilian_info>>();
    public Dictionary<ulong, List<entity.ChDragon>> _dragon_dict = new Dictionary<ulong, List<entity.ChDragon>>();
    public Dictionary<ulong, int> _shenbing_skill_lev_dic = new Dictionary<ulong, int>();
    public Dictionary<ulong, Dictionary<int, Dictionary<int, entity.RuneItem>>> _gcid2rune_item_bars_dic = new Dictionary<ulong, Dictionary<int, Dictionary<int, entity.RuneItem>>>();
    public Dictionary<ulong, PackAchieveStamp.one_achieve_view> _achievestamp_dic = new Dictionary<ulong, PackAchieveStamp.one_achieve_view>();
    public Dictionary<ulong, Bianshen_info> _biansheng_dic = new Dictionary<ulong, Bianshen_info>();
    public Dictionary<ulong, int> _title_dic = new Dictionary<ulong, int>();

    /// <summary>
    /// Each packet type gets its own callback. The M2C and B2C equipment and pet packets go to
    /// separate methods. An error packet is registered only for the B2C variant.
    /// </summary>
    public override void OnAppInit()
    {
        OpcodeMap.AddCallback(typeof(PackViewCharacter.M2C_CHARACTERS_VIEW_OTHER), ON_M2C_CHARACTERS_VIEW_OTHER);

        OpcodeMap.AddCallback(typeof(PackViewCharacter.B2C_CHARACTERS_VIEW_OTHER), ON_B2C_CHARACTERS_VIEW_OTHER);
        OpcodeMap.AddCallback(typeof(PackViewCharacter.B2C_CHARACTERS_VIEW_OTHER_CHEQUIP), RecvGetOtherChEquipsB2c);
        OpcodeMap.AddCallback(typeof(PackViewCharacter.B2C_CHARACTERS_VIEW_OTHER_CHPET), RecvGetOtherChPetB2c);
        OpcodeMap.AddCallback(typeof(PackViewCharacter.B2C_CHARACTERS_VIEW_OTHER_ERR), ON_B2C_CHARACTERS_VIEW_OTHER_ERR);

        OpcodeMap.AddCallback(typeof(PackViewCharacter.M2C_CHARACTERS_VIEW_OTHER_CHEQUIP), RecvGetOtherChEquipsM2c);
        OpcodeMap.AddCallback(typeof(PackViewCharacter.M2C_CHARACTERS_VIEW_OTHER_CHPET), RecvGetOtherChPetM2c);

        OpcodeMap.AddCallback(typeof(PackViewCharacter.PKM2C_CHARACTERS_VIEW_OTHER), ON_PKM2C_CHARACTERS_VIEW_OTHER);

        // OnEnterScene runs on every scene entry for the rest of the app's life, since nothing
        // here unsubscribes it.
        PluginMM.scene.EnterSceneEvent += OnEnterScene;
    }

    /// <summary>
    /// Reads through PluginMM each time, so it always reflects the role model's current role object
    /// and is never a stored copy.
    /// </summary>
    entity.Character MainRole
    {
        get
        {
            return PluginMM.role.model.role;
        }
    }
    ulong MainRoleGcid
    {
        get
        {
            return MainRole.gcid;
        }
    }
    // the events keep their delegates in the fields the other pieces of the class call (gaz, gba, gbb)
    Action gaz, gba, gbb;
    /// <summary>
    /// The add and remove accessors forward to the backing fields, so invoking an event means
    /// invoking gaz, gba or gbb.
    /// </summary>
    public event Action OtherRoleUpdateEvent { add { gaz += value; } remove { gaz -= value; } }
    public event Action OtherRoleChEquipUpdateEvent { add { gba += value; } remove { gba -= value; } }
    public event Action OtherRoleChPetUpdateEvent { add { gbb += value; } remove { gbb -= value; } }

    /// <summary>
    /// Returns MainRole for the player's own gcid and the cached entry for others. If nothing is
    /// cached it returns null. When is_send_req is true it also calls RequestRoleInfo(gcid, false),
    /// so a later call may find the character once a reply has been cached. The request never
    /// changes this call's result.
    /// </summary>
    public entity.Character GetCharacter(ulong gcid, bool is_send_req = false)
    {
        if (gcid == MainRoleGcid)
        {
            return MainRole;//转为主角
        }
        if (false == _character_dict.ContainsKey(gcid))
        {
            if (is_send_req)
            {
                RequestRoleInfo(gcid, false);//只要不是主角 均发送请求
            }
            return null;
        }
        else
        {
            return _character_dict[gcid];
        }
    }

    /// <summary>
    /// For the player's own gcid, builds a new one_achieve_view on every call from the achieve
    /// model's value and list. Other gcids get the cached view, or null if none is cached.
    /// </summary>
    public PackAchieveStamp.one_achieve_view GetAchieve(ulong gcid)
    {
        PackAchieveStamp.one_achieve_view achieves;
        if (gcid == MainRoleGcid)
        {
            achieves = new PackAchieveStamp.one_achieve_view();
            var mm = PluginMM.achieve.model;
            achieves.achieve_value = mm.my_achieve_value;
            achieves.achieves = mm.my_achieve_list;
        }
        else
        {
            if (!(_achievestamp_dic.ContainsKey(gcid))) { return null; }
            achieves = _achievestamp_dic[gcid];
        }
        return achieves;
    }
    /// <summary>
    /// For the player's own gcid, returns null while the mojie model has no RingUpgradeInfo.
    /// Otherwise it builds a new ch_ring_view_info holding four fields of it: level, tupostatus,
    /// active_indexes and jinglian_level. Other gcids read _ring_info.
    /// </summary>
    public PackRing.ch_ring_view_info GetMojieLevel(ulong gcid)
    {
        PackRing.ch_ring_view_info ring_level_pack;
        if (gcid == MainRoleGcid)
        {
             var mm = PluginMM.mojie.model;
             var ring_info_pack = mm.RingUpgradeInfo;
             if (ring_info_pack == null)
             {
                 return null;
             }
             ring_level_pack = new PackRing.ch_ring_view_info();
             ring_level_pack.level = ring_info_pack.level;
             ring_level_pack.tupostatus = ring_info_pack.tupostatus;
             ring_level_pack.active_indexes = ring_info_pack.active_indexes;
             ring_level_pack.jinglian_level = ring_info_pack.jinglian_level;
        }
        else
        {
            if (!(_ring_info.ContainsKey(gcid))) { return null; }
            ring_level_pack = _ring_info[gcid];
        }
        return ring_level_pack;
    }

    /// <summary>
    /// The player's own lover name comes straight from MainRole.lover_nick and is not checked for
    /// null. Other gcids give null when no entry is cached.
    /// </summary>
    public string GetLoverName(ulong gcid)
    {
        string lover_name;
        if (gcid == MainRoleGcid)
        {
            lover_name = this.MainRole.lover_nick;
        }
        else
        {
            if (false == _lover_dict.ContainsKey(gcid))
            {
                return null;
            }
            lover_name = _lover_dict[gcid];
        }
        return lover_name;
    }

    /// <summary>
    /// For the player's own gcid, a missing GangInfo and a GangInfo with id 0 both give null. So id
    /// 0 counts as belonging to no gang.
    /// </summary>
    public string GetGangName(ulong gcid)
    {
        string gang_name;
        if (gcid == MainRoleGcid)
        {
            var mm = PluginMM.gang.model;
            var gang_info = mm.GangInfo;
            if (gang_info == null || gang_info.id == 0)
            {
                gang_name = null;
            }
            else
            {
                gang_name = gang_info.title;
            }
        }
        else
        {
            if (false == _gang_name_dict.ContainsKey(gcid))
            {
                return null;
            }
            gang_name = _gang_name_dict[gcid];
        }
        return gang_name;
    }

    /// <summary>
    /// Decides self versus other with ObjUtils.IsSelfRole rather than comparing against
    /// MainRoleGcid as the getters above do. For the own role it asks the pet model through
    /// GetFightPet(true).
    /// </summary>
    public entity.ChPet GetFightPet(ulong gcid)
    {
        entity.ChPet pet = null;
        if (ObjUtils.IsSelfRole(gcid))
        {
            pet = PluginMM.pet.model.GetFightPet(true);
        }
        else
        {
            if (false == _fight_pet_dict.ContainsKey(gcid))
            {
                return null;
            }
            pet = _fight_pet_dict[gcid];
        }
        return pet;
    }
    /// <summary>
    /// order_by is 1-based for cached pets. With three cached pets, order_by 3 reads index 2, and
    /// order_by 4 fails the Count check and returns null. A missing or null list also returns null.
    /// For the own role, order_by is passed unchanged to the pet model's GetHtPet.
    /// </summary>
    public entity.ChPet GetHtPet(ulong gcid, int order_by)
    {
        entity.ChPet pet = null;
        if (ObjUtils.IsSelfRole(gcid))
        {
            pet = PluginMM.pet.model.GetHtPet(order_by, true);
        }
        else
        {
            if (false == _ht_pet_dict.ContainsKey(gcid))
            {
                return null;
            }
            if (null == _ht_pet_dict[gcid] || _ht_pet_dict[gcid].Count < order_by)
            {
                return null;
            }
            pet = _ht_pet_dict[gcid][order_by-1];
        }
        return pet;
    }

    /// <summary>
    /// The own role's horse is the zuoqi model's ChHorseInfoData as it stands. Other gcids read
    /// _horse_dict and give null when absent.
    /// </summary>
    public entity.ChHorse GetHorse(ulong gcid)
    {
        entity.ChHorse horse = null;
        if (ObjUtils.IsSelfRole(gcid))
        {
            horse = PluginMM.zuoqi.model.ChHorseInfoData;
        }
        else
        {
            if (false == _horse_dict.ContainsKey(gcid))
            {
                return null;
            }
            horse = _horse_dict[gcid];
        }
        return horse;
    }
}
