/*
 * Turns protobuf view data about another role into client-side entity objects and caches them in
 * per-role dictionaries keyed by the role's gcid. Most Update methods build a fresh structure from
 * their message and then assign it to the gcid slot, so a later call for the same gcid replaces
 * the earlier result. UpdateChEquips can instead merge into the existing map when is_clear is
 * false, and the pet methods add to a per-gcid map. Several methods pull static config rows
 * through DB lists and maps, and some pass work to other plugin models through PluginMM.
 * Slot-based collections (item bars, strengthen slots, pet treasure bars, qishi slots) are padded
 * with empty entries so that every slot index has a value.
 */
using entity;
using PackBianshen;
using PackChPet;
using PackGoddess;
using PackLoverRing;
using PackTeam;
using ProtoBuf;
using ProtoBuf.Meta;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using UnityEngine;
using PackActive;
using PackChEquip;
using PackShenbing;
using PackShenqi;
using PackSpirit;

public partial class OtherRoleModel : Model
{
    /// <summary>
    /// Indexes the spirit message's formation entries by zhenfa_id and stores that map for gcid. A
    /// null message or a null list returns early and leaves any earlier entry untouched.
    /// Dictionary.Add throws if two entries share a zhenfa_id.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpdateSpriteGuard(ulong gcid, PackSpirit.Spirit spirits)
    {
        if (null == spirits)
            return;
            
        List<PackSpirit.Zhenfa> zhenfas = spirits.zhenfas;
        if (null == zhenfas)
            return;

        var HandleData = new Dictionary<int, PackSpirit.Zhenfa>();
        foreach(var spirit_zhenfa in zhenfas)
        {
            HandleData.Add(spirit_zhenfa.zhenfa_id,spirit_zhenfa);
        }

        _sprite_guard_zhenfas_dict[gcid] = HandleData;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpdateTitle(ulong gcid, int titleid)
    {
        _title_dic[gcid] = titleid;
    }

   
    /// <summary>
    /// Builds one Bianshen_suitinfo per server suit, pairs it with the config row that matches both
    /// its suit_id and the role's prof, and records which suit is in use. A null list returns
    /// without touching the stored entry.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpdateBianshen(ulong gcid, List<PackBianshen.bianshen_suit> rolelist, int prof, int used_suidid)
    {
        if (null == rolelist)
            return;
        
        Bianshen_info biansheninfo = new Bianshen_info();
        List<Bianshen_suitinfo> suitlist = new List<Bianshen_suitinfo>();

        for (int i = 0; i < rolelist.Count; i++)
        {
            Bianshen_suitinfo suitinfo = new Bianshen_suitinfo();
            suitinfo.rolesuitinfo = rolelist[i];
            suitinfo.suit_id = rolelist[i].suit_id;
            // List.Find returns null when no config row matches both this suit and this
            // profession, so base_info can be null.
            var baseinfo = DB.BianshenBaseList.Find(b => (b.suit_id == suitinfo.suit_id && b.prof == prof));
            suitinfo.base_info = baseinfo;
            // The suit goes to the bianshen model's updateActive before it is added to the list,
            // so anything that call sets on suitinfo is already present in the cached data.
            PluginMM.bianshen.model.updateActive(suitinfo);
            suitlist.Add(suitinfo);
        }

        biansheninfo.suitlist = suitlist;
        biansheninfo.used_suiid = used_suidid;
        _biansheng_dic[gcid] = biansheninfo;
    }

    /// <summary>
    /// Converts goddesses and temples into entity copies that carry their config rows. Each temple
    /// gets as its placeid the sort_id of the believe entry whose id matches its temple_id. A null
    /// info returns before either cache for gcid is changed.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpdateGoddess(ulong gcid, PackGoddess.viewGoddess info)
    {
        if (info == null)
        {
            return;
        }

        List<ChGoddessInfo> godlist = new List<ChGoddessInfo>();
        for (int i = 0; i < info.goddesses.Count; ++i)
        {
            PackGoddess.ChGoddess goddess = info.goddesses[i];
            ChGoddessInfo godddessinfo = new ChGoddessInfo();
            ConvertUtils.CopyProbufFields(goddess, godddessinfo);
            godddessinfo.baseinfo = DB.GoddessBaseMap[godddessinfo.goddess_id];
            godlist.Add(godddessinfo);
        }

        List<ChTempInfo> templist = new List<ChTempInfo>();
        for (int j = 0; j < info.temples.Count; j++)
        {
            var temproleinfo = info.temples[j];
            ChTempInfo tempinfo = new ChTempInfo();
            ConvertUtils.CopyProbufFields(temproleinfo, tempinfo);
            // Whatever AllGod holds after the field copy is replaced by exactly the message's
            // goddess list for this temple.
            tempinfo.AllGod.Clear();
            tempinfo.AllGod.AddRange(temproleinfo.goddesses);
            tempinfo.baseinfo = DB.GoddessTempleMap[tempinfo.temple_id];
            // Example: a temple with temple_id 3 and a believe entry {id 3, sort_id 2} gets
            // placeid 2. With no matching believe entry it gets 0.
            var temprole = info.believe.Find(d => d.id == temproleinfo.temple_id);
            if (temprole == null)
            {
                tempinfo.placeid = 0;
            }
            else
            {
                tempinfo.placeid = temprole.sort_id;
            }
            templist.Add(tempinfo);
        }

        // Both lists are assigned only after every conversion has finished, so the goddess and
        // temple caches for gcid are replaced together.
        m_roleGodList[gcid] = godlist;
        m_roleTempList[gcid] = templist;
    }

    /// <summary>
    /// Nothing is stored here; the shenqi list and gcid go straight to the shengqi plugin model.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void updateShengqi(ulong gcid, List<believe_shenqi> shengqiList)
    {
        PluginMM.shengqi.model.updateAllShengqi(shengqiList,gcid);
    }
    
    /// <summary>
    /// Copies a full pet message into a new entity.ChPet, fills its shenge data through
    /// PetOtherUtils, and stores it in the gcid's pet map, creating that map on first use. Other
    /// pets already cached for the same gcid stay in place.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpdateOtherCpet(ulong gcid, PackChPet.ChPet info)
    {
        entity.ChPet ch_pet = new entity.ChPet();
        if (info != null)
            ConvertUtils.CopyProbufFields(info, ch_pet);
        PetOtherUtils.UpdateShengeData(info, ch_pet);

        Dictionary<int, entity.ChPet> dict;
        if (_other_pet_dict.ContainsKey(gcid) == false)
        {
            dict = new Dictionary<int, entity.ChPet>();
            _other_pet_dict.Add(gcid, dict);
        }
        else
            dict = _other_pet_dict[gcid];

        // The map is keyed by the message's pet id, so a second update for the same pet overwrites
        // the earlier copy.
        dict[info.id] = ch_pet;
    }
    /// <summary>
    /// 通过出战宠物id获取宠物信息
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private PackChPet.ChPetSimple getQishiPetInfo(List<PackChPet.ChPetSimple> info, int chpetid)
    {
        // A linear scan that returns the first summary whose id equals chpetid, or null when none
        // matches.
        for (int j = 0; j < info.Count; j++)
        {
            if (info[j].id == chpetid)
            {
                return info[j];
            }
        }
        return null;
    }
    
    /// <summary>
    /// Builds one slot per row of DB.PetTroopBaseList, then fills slots from qishitable. Its keys
    /// are slot ids and its values are character pet ids, with 0 meaning an empty slot. A filled
    /// slot copies pet_id, star, fight capacity and jieshu from the matching summary, and that
    /// summary is also cached as a ChPet in the gcid's simple-pet map. The slot list and
    /// assist_openid are stored for gcid.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpdateQishi(ulong gcid, List<ChPetSimple> info, Hashtable qishitable, int assist_openid)
    {
        List<qishiInfo> list = new List<qishiInfo>();
        
        for (int i = 0; i < DB.PetTroopBaseList.Count; i++)
        {
            qishiInfo petqs = new qishiInfo();
            // Slot ids start at 1, so slot k lives at list index k-1.
            petqs.qishiid = i + 1;
            list.Add(petqs);
        }
        if(qishitable!=null)
        foreach (DictionaryEntry de in qishitable)
        {
            int qishi_id = Convert.ToInt32(de.Key);
            int chpetid = Convert.ToInt32(de.Value);
            // Example: with 4 config rows, key 4 fills list[3], while key 5 is logged as an error
            // instead of indexing past the list.
            if (qishi_id <= list.Count)
            {
                list[qishi_id - 1].ch_petid = chpetid;
                if (chpetid != 0)
                {
                    var petinfo = getQishiPetInfo(info, chpetid);
                    list[qishi_id - 1].petid = petinfo.pet_id;
                    // Nullable summary fields fall back to 0 when they are absent.
                    list[qishi_id - 1].star = petinfo.star??0;
                    list[qishi_id - 1].fightfoce = petinfo.fight_capacity??0;
                    list[qishi_id - 1].jieshu = petinfo.jieshu??0;
                    Dictionary<int, entity.ChPet> dict;
                    if (_other_pet_simple_dict.ContainsKey(gcid) == false)
                    {
                        dict = new Dictionary<int, entity.ChPet>();
                        _other_pet_simple_dict.Add(gcid, dict);
                    }
                    else
                        dict = _other_pet_simple_dict[gcid];
                        
                    // The entity is created through the pet model's NewChPet for this pet_id, and
                    // the summary fields are then copied over it.
                    entity.ChPet ch_pet = PluginMM.pet.model.NewChPet(petinfo.pet_id);
                    ConvertUtils.CopyProbufFields(petinfo, ch_pet);
                    dict[petinfo.id] = ch_pet;
                }
            }
            else
                Log.LogError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(507762));
        }
        m_qishiDict[gcid] = list;
        m_qishihelpDict[gcid] = assist_openid;

    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpdateLoverRing(ulong gcid, lover_ring_view_info loverringinfo)
    {
        _wedding_ring_dic[gcid] = loverringinfo;
    }

    /// <summary>
    /// Converts equipment summaries into entity.ChEquip objects keyed by equipment id. With
    /// is_clear true (the default), a new map replaces the gcid's equipment. With is_clear false
    /// and an existing map, entries are added or overwritten in place and the others stay. A null
    /// list returns without changes.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpdateChEquips(ulong gcid, List<ChEquipSimple> arr_ch_equip, bool is_clear = true)
    {
        if (null == arr_ch_equip)
            return;

        Dictionary<int, entity.ChEquip> dict;
        if (!is_clear && _ch_equip_dict.ContainsKey(gcid))
            dict = _ch_equip_dict[gcid];
        else
            dict = new Dictionary<int, entity.ChEquip>();
        foreach(var msg in arr_ch_equip)
        {
            entity.ChEquip equip = new entity.ChEquip();
            // pet_baowu is created up front, so every equip has a non-null pet treasure object
            // even when the message carries none.
            equip.pet_baowu = new entity.PetBaowu();
            ConvertUtils.CopyProbufFields(msg, equip);
            if (msg.pet_baowu != null)
            {
                ConvertUtils.CopyProbufFields(msg.pet_baowu, equip.pet_baowu);
            }
            if (msg.addi_effect_values != null)
            {
                // The list is attached to equip before the loop, so every effect added in the loop
                // is visible through equip.
                List<entity.EquipAttrEffect> addi_effect_values = new List<entity.EquipAttrEffect>();
                equip.addi_effect_values = addi_effect_values;
                foreach (PackChEquip.Effects v in msg.addi_effect_values)
                {
                    entity.EquipAttrEffect c = new entity.EquipAttrEffect();
                    ConvertUtils.CopyProbufFields(v, c);
                    addi_effect_values.Add(c);
                }
            }
            if (msg.spirit != null)
            {
                equip.spirit = new entity.SpiritEffect();
                // When spirit is present, its m part is always copied, while c is copied only when
                // it is non-null.
                ConvertUtils.CopyProbufFields(msg.spirit.m, equip.spirit.m);
                if (msg.spirit.c != null)
                    ConvertUtils.CopyProbufFields(msg.spirit.c, equip.spirit.c);
            }
            if (msg.pet_evo != null)
            {
                // The copy's return value is assigned back to pet_evo, and spec_effects is then
                // taken directly from the message.
                equip.pet_evo = ConvertUtils.CopyProbufFields(msg.pet_evo, equip.pet_evo);
                equip.pet_evo.spec_effects = msg.pet_evo.spec_effects;
            }
            if (msg.rune != null)
            {
                equip.rune = new entity.RuneEffect();
                ConvertUtils.CopyProbufFields(msg.rune, equip.rune);
                if (msg.rune.addi_effect_values != null)
                    ConvertUtils.CopyProbufFields(msg.rune.addi_effect_values, equip.rune.addi_effect_values);
                if (msg.rune.sub_effect_values != null)
                    ConvertUtils.CopyProbufFields(msg.rune.sub_effect_values, equip.rune.sub_effect_values);
            }
            // When one message repeats an id, the last entry for that id is kept.
            dict[equip.id] = equip;
        }

        _ch_equip_dict[gcid] = dict;
    }

    /// <summary>
    /// Maps item bar entries by order_by, then adds blank bars for every position from 1 to size
    /// that the message omitted. Example: size 4 with items at orders 1 and 3 yields keys 1 to 4,
    /// where 2 and 4 are blank ChItemBar objects. Add throws on duplicate order_by values.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpdateChItembar(ulong gcid, PackViewCharacter.ChItemSimple itembar_simple)
    {
        Dictionary<int, entity.ChItemBar> dict = new Dictionary<int, entity.ChItemBar>();

        foreach (var bar in itembar_simple.items)
        {
            entity.ChItemBar itembar = new entity.ChItemBar();
            ConvertUtils.CopyProbufFields(bar, itembar);
            dict.Add(itembar.order_by, itembar);
        }

        for (int i = 1; i <= itembar_simple.size; i++)
        {
            if (!dict.ContainsKey(i))
            {
                var itembar = new entity.ChItemBar();
                itembar.order_by = i;
                dict[i] = itembar;
            }
        }

        _ch_itembar_dict[gcid] = dict;
    }

    /// <summary>
    /// Uses the same padding as UpdateChItembar but for strengthen data, so missing slots up to
    /// size get level 0. The message's full_jl_level, reach_jewel_lev and reach_strong_lev values
    /// are cached per gcid alongside the slots.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpdateChItemsStrong(ulong gcid, PackViewCharacter.ChItemSimple itembar_simple)
    {
        Dictionary<int, entity.ChItemStrong> dict = new Dictionary<int, entity.ChItemStrong>();

        foreach (var item_strong in itembar_simple.item_strongs)
        {
            entity.ChItemStrong itembar = new entity.ChItemStrong();
            ConvertUtils.CopyProbufFields(item_strong, itembar);
            dict.Add(itembar.order_by, itembar);
        }

        for (int i = 1; i <= itembar_simple.size; i++)
        {
            if (!dict.ContainsKey(i))
            {
                dict[i] = new entity.ChItemStrong();
                dict[i].order_by = i;
                dict[i].level = 0;
            }
        }

        _ch_item_strong_dict[gcid] = dict;
        _full_jl_lev_dict[gcid] = itembar_simple.full_jl_level;
        _full_jewel_lev_dict[gcid] = itembar_simple.reach_jewel_lev;
        _full_strong_lev_dict[gcid] = itembar_simple.reach_strong_lev;
    }

    /// <summary>
    /// Builds a map from bar id to a map from equip_sort_id to item, covering bar ids 0 through 12
    /// and sort ids 1031 through 1036. A null list produces 13 bars with six empty slots each.
    /// Otherwise each message bar is copied and its missing sort ids are filled with empty items,
    /// and any bar id from 0 to 12 absent from the message gets an all-empty bar.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpdatePetItemBar(ulong gcid, List<PackChPetEquip.PetBaowuItemBar> arr_pet_itembar)
    {
        Dictionary<int, Dictionary<int, entity.PetBaowuItem>> dict = new Dictionary<int, Dictionary<int, entity.PetBaowuItem>>();
        if (null == arr_pet_itembar)
        {
            for (int bar_id = 0; bar_id < 13; ++bar_id)
            {
                Dictionary<int, entity.PetBaowuItem> _temp_dict = new Dictionary<int, entity.PetBaowuItem>();
                // Empty slots carry only equip_sort_id, so callers can find a slot by sort id even
                // when nothing is equipped there.
                for (int i = 1031; i <= 1036; ++i)
                {
                    entity.PetBaowuItem _empty_item = new entity.PetBaowuItem();
                    _empty_item.equip_sort_id = i;
                    _temp_dict.Add(_empty_item.equip_sort_id, _empty_item);
                }
                dict.Add(bar_id, _temp_dict);
            }
        }
        else
        {
            foreach (var bar in arr_pet_itembar)
            {
                Dictionary<int, entity.PetBaowuItem> _temp_dict = new Dictionary<int, entity.PetBaowuItem>();
                var items = bar.items;
                foreach (var item in items)
                {
                    entity.PetBaowuItem itembaowu = new entity.PetBaowuItem();
                    ConvertUtils.CopyProbufFields(item, itembaowu);
                    _temp_dict.Add(itembaowu.equip_sort_id, itembaowu);
                }
                for (int i = 1031; i <= 1036; ++i)
                {
                    if (!_temp_dict.ContainsKey(i))
                    {
                        entity.PetBaowuItem _empty_item = new entity.PetBaowuItem();
                        _empty_item.equip_sort_id = i;
                        _temp_dict.Add(_empty_item.equip_sort_id, _empty_item);
                    }
                }
                // Bar ids from the message are kept even when they fall outside 0 to 12, and Add
                // throws if the message repeats a bar id.
                dict.Add((int)bar.pet_equip_bar_id, _temp_dict);
            }
            
            for (int bar_id = 0; bar_id < 13; ++bar_id)
            {
                if (false == dict.ContainsKey(bar_id))
                {
                    Dictionary<int, entity.PetBaowuItem> _temp_dict = new Dictionary<int, entity.PetBaowuItem>();
                    for (int i = 1031; i <= 1036; ++i)
                    {
                        entity.PetBaowuItem _empty_item = new entity.PetBaowuItem();
                        _empty_item.equip_sort_id = i;
                        _temp_dict.Add(_empty_item.equip_sort_id, _empty_item);
                    }
                    dict.Add(bar_id, _temp_dict);
                }
            }
        }

        _cpet_itembar_dict[gcid] = dict;
    }

    /// <summary>
    /// A null list leaves any xilian info already stored for gcid in place.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpdateShenbingXilian(ulong gcid, List<PackShenbing.xilian_info> shenbing_xilian_infos)
    {
        if(shenbing_xilian_infos!=null)
            _shenbing_xilian_dic[gcid] = shenbing_xilian_infos;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpdateShenbingSkillLevel(ulong gcid, int sb_skill_level)
    {
        _shenbing_skill_lev_dic[gcid] = sb_skill_level;
    }

}
