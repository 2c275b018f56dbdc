/*
 * Reads cached data about other players, keyed by gcid, from dictionaries held by this model: wing
 * figure, shenbing info and name, pets, equipment, item bars, strengthening items and pet item
 * bars. Most getters return null, -1, 0 or an empty string when the gcid or inner key is absent,
 * while the equip, item bar and strengthening getters build a placeholder object instead.
 * GetOtherChPet on a miss, and GetOtherChEquip when is_req is true, also send requests. Pet lists
 * are assembled fight pet first, then ht pets, then other pets.
 */
using UnityEngine;
using System.Collections.Generic;
using entity;

public partial class OtherRoleModel : Model
{
    //用户婚恋信息
    public int GetLoverCId(ulong gcid)
    {
        // Returns the wing's figure field, or 0 when GetWing finds no wing for gcid.
        ChWing chWing = null;

        chWing = this.GetWing(gcid);
        if (chWing == null)
        {
            return 0;
        }

        return chWing.figure;

    }

    public PackShenbing.shenbing_info getShengBingInfo(ulong gcid)
    {
        // The local player's info comes from the shenbing plugin's own model rather than the
        // per-gcid cache.
        if (ObjUtils.IsSelfRole(gcid))
        {
           return PluginMM.shenbing.model.info.info;

        }
        if (shenbing_info.ContainsKey(gcid))
        {
            // Only the first entry of the stored list is used.
            return shenbing_info[gcid][0];
          
        }
        else
        {
            return null;
        }
    }
    public string getShengBingName(ulong gcid)
    {
        PackShenbing.shenbing_info info;
        Character ch;
        int prof;
        ShenbingBase Base;
        EquipBase eBase;
        string res;
        // The name is chosen in order: own shenbing's real name, the cached non-empty name, then
        // the title of the equip base found from the character's prof and the shenbing level; an
        // empty string when neither the cache entry nor the character exists.
        if (ObjUtils.IsSelfRole(gcid))
        {

            res = PluginMM.shenbing.model.info.getRealName();

        }
        else if (shenbing_info.ContainsKey(gcid))
        {
            info = shenbing_info[gcid][0];
            if (info.name != null && !info.name.Equals(""))
            {
                res = info.name;
            }
            else
            {
                ch = GetCharacter(gcid, false);
                if (ch != null)
                {
                    prof = ch.prof;
                    Base = ShenBingModel.FindBase(prof, info.level, true);
                    eBase = DB.EquipBaseMap[Base.shenbing_equip_id];
                    res = eBase.title;
                }
                else
                {
                    res = "";
                }

            }
            
        }
        else
        {
            res = "";
        }
        return res;
    }
    public List<ChPet> GetOtherHtFightCpets(ulong gcid)
    {
        
        List<ChPet> pets = new List<ChPet>();
        // Returns an empty list, never null, when gcid has neither a fight pet nor ht pets.
        if (_fight_pet_dict.ContainsKey(gcid))
            pets.Add(_fight_pet_dict[gcid]);
        if(_ht_pet_dict.ContainsKey(gcid))
        {
            List<ChPet> hts = _ht_pet_dict[gcid];
            pets.AddRange(hts);
        }
        return pets;
    }
    public ChPet GetOtherChPet(ulong gcid, int cpid, bool is_get_simple_pet = false)
    {
        ChPet chPet = null;
        Dictionary<int, ChPet> temp_dict = null;
        // The three caches are exclusive branches on gcid, not on cpid: if gcid is in
        // _other_pet_dict but cpid is not, null is returned without looking in the ht or fight
        // caches.
        if (_other_pet_dict.ContainsKey(gcid))
        {
            temp_dict = _other_pet_dict[gcid];
            if (temp_dict.ContainsKey(cpid))
            {
                chPet = temp_dict[cpid];
            }
        }else if (_ht_pet_dict.ContainsKey(gcid))
        {
            List<ChPet> hts = _ht_pet_dict[gcid];
            foreach(ChPet temp in hts)
            {
                if(temp.id == cpid)
                {
                    chPet = temp;
                    break;
                }
            }
        }else if (_fight_pet_dict.ContainsKey(gcid))
        {
            if (_fight_pet_dict[gcid].id == cpid)
            {
                chPet = _fight_pet_dict[gcid];
            }
        }else
        {
            // The simple-pet cache is consulted only when gcid is in none of the three caches;
            // flag is true when it lacks gcid or cpid.
            bool flag;
            if (!_other_pet_simple_dict.ContainsKey(gcid))
            {
                flag = true;
            }else
            {
                temp_dict = _other_pet_simple_dict[gcid];
                flag = !temp_dict.ContainsKey(cpid);
            }

            if(flag)
            {
                // With is_get_simple_pet true a miss is a plain null; otherwise a simple-pet
                // request is sent and null is still returned, so callers must look again later.
                if (is_get_simple_pet)
                {
                    return null;
                }
                else
                {
                    PluginMM.equipControl.SendRequestSimpleChPet(gcid, cpid);
                    return null;
                }
            }
            else
            {
                return temp_dict[cpid];
            }
        }
        return chPet;
  
    }

    public List<ChPet> GetOtherChPets(ulong gcid, bool is_get_other = true)
    {
        // whole_tempDict holds ids already added so other-dict pets repeating a fight or ht pet
        // are skipped; fight and ht ids must differ, since Dictionary.Add throws on a duplicate
        // key. Example: fight id 5, ht ids 6 and 7, other ids 5 and 8 give 5, 6, 7, 8.
        Dictionary<int, ChPet> whole_tempDict = new Dictionary<int, ChPet>();
        List<ChPet> res_list = new List<ChPet>();
        if (_fight_pet_dict.ContainsKey(gcid))
        {
            res_list.Add(_fight_pet_dict[gcid]);
            whole_tempDict.Add(_fight_pet_dict[gcid].id, _fight_pet_dict[gcid]);
        }
        if (_ht_pet_dict.ContainsKey(gcid))
        {
            List<ChPet> hts = _ht_pet_dict[gcid];
            foreach(ChPet temp in hts)
            {
                res_list.Add(temp);
                whole_tempDict.Add(temp.id, temp);
            }
        }
        if (is_get_other && _other_pet_dict.ContainsKey(gcid))
        {
            Dictionary<int, ChPet> temp_dict = _other_pet_dict[gcid];
            foreach(int cpId in temp_dict.Keys)
            {
                if (whole_tempDict.ContainsKey(cpId))
                {
                    continue;
                }
                else
                {
                    ChPet temp_chpet = temp_dict[cpId];
                    res_list.Add(temp_chpet);
                    whole_tempDict.Add(temp_chpet.id, temp_chpet);
                }
            }
        }
        return res_list;
    }

    public List<ChPet> GetHasShengeChPets(ulong gcid = 0, bool is_need_jihuo = false)
    {
        // Only fight and ht pets are considered, because is_get_other is false.
        List<ChPet> chpets = GetOtherChPets(gcid, false);
        List<ChPet> res = new List<ChPet>();

        PetBase petBase;
        if (chpets.Count == 0)
            return res;
        foreach (ChPet temp in chpets)
        {
            petBase = DB.PetBaseMap[temp.pet_id];
            // Pets qualify at aptitude 11 or more; with is_need_jihuo true they also need a
            // non-null, non-empty shenges list, since && binds tighter than ||.
            if (petBase.aptitude >= 11)
            {
                if (!is_need_jihuo || null != temp.shenges && temp.shenges.Count > 0)
                    res.Add(temp);
            }
        }
        return res;
        
    }
    public ChEquip GetOtherChEquip(ulong gcid, int ch_equip_id, int equip_id, bool is_req = false)
    {
        Dictionary<int, ChEquip> tempDict = null;
        EquipBase equipBase;
        ChEquip chEquip = null;
        bool flag;
        if (!_ch_equip_dict.ContainsKey(gcid))
        {
            flag = true;
        }else
        {
            tempDict = _ch_equip_dict[gcid];
            flag = !tempDict.ContainsKey(ch_equip_id);
        }

        // On a miss the result is a new item built by the equip model from
        // DB.EquipBaseMap[equip_id], so equip_id matters even when ch_equip_id is unknown; with
        // is_req true a request for ch_equip_id goes out first.
        if (flag)
        {
            if(is_req)
            {
                SendGetOtherChEquips(gcid, ch_equip_id);
            }
            equipBase = DB.EquipBaseMap[equip_id];
            chEquip = PluginMM.equipControl.model.NewDaoJuChEquip(equipBase, ch_equip_id);

        }
        else
        {
            chEquip = tempDict[ch_equip_id];
        }


        return chEquip;
    }

    public ChItemBar GetOtherChItem(ulong gcid, int order_by)
    {
        Dictionary<int, ChItemBar> tempDict = null;
        ChItemBar rtn = null, chItemBar = null, chItemBar2 = null;
        bool flag;
        if(!_ch_itembar_dict.ContainsKey(gcid))
        {
            flag = true;
        }else
        {
            tempDict = _ch_itembar_dict[gcid];
            flag = !tempDict.ContainsKey(order_by);
        }

        // A miss yields a fresh ChItemBar carrying only order_by, so this method never returns
        // null.
        if(flag)
        {
            chItemBar = new ChItemBar();
            chItemBar.order_by = order_by;
        }else
        {
            chItemBar2 = tempDict[order_by];
        }
        if (chItemBar != null)
        {
            rtn = chItemBar;
        }
        else
        {
            rtn = chItemBar2;
        }
        return rtn;

    }

    public Dictionary<int, ChItemBar> GetOtherHorseItems(ulong gcid)
    {
        Dictionary<int, ChItemBar> othItems = new Dictionary<int, ChItemBar>();
        // TryGetValue sets othItems to null when gcid is absent, which is why the loop checks for
        // null.
        _ch_itembar_dict.TryGetValue(gcid, out othItems);
        Dictionary<int, ChItemBar> chItemBars = new Dictionary<int, ChItemBar>();
        // Builds exactly four entries, order_by 19 to 22 inclusive, filling gaps with empty bars
        // so callers can index all four.
        for (int order_by = 19; order_by <= 22; order_by++)
        {
            if (othItems != null && othItems.ContainsKey(order_by))
            {
                chItemBars.Add(order_by, othItems[order_by]);
            }
            else
            {
                ChItemBar chItemBar = new ChItemBar();
                chItemBar.order_by = order_by;
                chItemBars.Add(order_by, chItemBar);
            }
        }
        return chItemBars;
    }

    public ChItemStrong GetOtherChItemStrong(ulong gcid, int order_by)
    {
        Dictionary<int, ChItemStrong> temDict = null;
        ChItemStrong rtn = null, chItem = null, chItem2 = null;
        bool flag;
        if(!_ch_item_strong_dict.ContainsKey(gcid))
        {
            flag = true;
        }else
        {
            temDict = _ch_item_strong_dict[gcid];
            flag = !temDict.ContainsKey(order_by);
        }

        // Missing gcid or order_by gives a new ChItemStrong with only order_by set, so null is
        // never returned.
        if(flag)
        {
            chItem = new ChItemStrong();
            chItem.order_by = order_by;
        }
        else
        {
            chItem2 = temDict[order_by];
        }

        if (chItem != null)
        {
            rtn = chItem;
        }
        else
        {
            rtn = chItem2;
        }
        return rtn;
    }

    public Dictionary<int, Dictionary<int, PetBaowuItem>> GetOtherPetItemBars(ulong gcid)
    {
        // The outer key is the bar id and the inner key a slot; null when gcid has no entry.
        if (_cpet_itembar_dict.ContainsKey(gcid))
        {
            Dictionary<int, Dictionary<int, PetBaowuItem>> tempDict = _cpet_itembar_dict[gcid];
            return tempDict;
        }
        return null;
    }

    public Dictionary<int, PetBaowuItem> GetOtherPetItemBar(ulong gcid, int bar_id)
    {
        Dictionary<int, Dictionary<int, PetBaowuItem>> tempDict = null;
        // Null when either gcid or bar_id is missing.
        bool flag = _cpet_itembar_dict.ContainsKey(gcid);
        if(flag)
        {
            tempDict = _cpet_itembar_dict[gcid];
            flag = tempDict.ContainsKey(bar_id);
            if (flag)
                return tempDict[bar_id];
        }

        return null;
    }

    public int GetOtherPetItemBarId(ulong gcid, int ch_equip_id)
    {
        Dictionary<int, Dictionary<int, PetBaowuItem>> tempDict = null;
        int rtn_bar = -1;
        Dictionary<int, Dictionary<int, PetBaowuItem>>.KeyCollection barKeys;
        Dictionary<int, PetBaowuItem> bar;
        Dictionary<int, PetBaowuItem>.KeyCollection slotKeys;
        int bar_slot;
        PetBaowuItem petItem;
        bool flag = default(bool);
        // Scans every bar and slot for an item whose ch_equip_id matches and returns that bar's
        // id, in dictionary enumeration order; -1 when gcid is absent or nothing matches. Example:
        // bar 3, slot 1 holding ch_equip_id 42 returns 3.
        if (_cpet_itembar_dict.ContainsKey(gcid))
        {
            tempDict = _cpet_itembar_dict[gcid];
            barKeys = tempDict.Keys;
            using (Dictionary<int, Dictionary<int, PetBaowuItem>>.KeyCollection.Enumerator barKeyEnum = barKeys.GetEnumerator())
            {
                while (barKeyEnum.MoveNext())
                {
                    int barId = barKeyEnum.Current;
                    bar = tempDict[barId];
                    slotKeys = bar.Keys;
                    using (Dictionary<int, PetBaowuItem>.KeyCollection.Enumerator slotKeyEnum = slotKeys.GetEnumerator())
                    {
                        while (slotKeyEnum.MoveNext())
                        {
                            bar_slot = slotKeyEnum.Current;
                            petItem = bar[bar_slot];
                            flag = petItem.ch_equip_id == ch_equip_id;
                            if (flag)
                            {
                                rtn_bar = barId;
                                break;
                            }
                        }

                        // Leaving the bar loop here stops a later bar holding the same ch_equip_id
                        // from overwriting rtn_bar.
                        if (flag)
                            break;
                    }

                }
            }
        }else
        {
            rtn_bar = -1;
        }

        return rtn_bar;
    }
}
