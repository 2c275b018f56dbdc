/*
 * Keeps the client's view of the player's pet troop slots: which owned pet fills each slot, how
 * far the slots are opened, and the assist configuration. OnAppInit routes server packets and
 * pet-model events into this class. GetPetTroopResp builds qishiList from scratch,
 * OnPetTroopUpdate changes one slot, and UpdatePet copies pet details from the pet model's
 * PetsDict into every filled slot. Slot ids start at 1 and index qishiList, DB.PetTroopBaseList
 * and tf_rate_confs at id - 1. Most handlers end by working out qishiFlag again or by raising an
 * event so listeners can refresh.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using entity;
using UnityEngine;

public class qishiModel : Model
{
    public qishiControl control;

    /// <summary>
    /// One entry per slot in slot order, so entry i has qishiid i + 1. It stays null until the
    /// first GetPetTroopResp, and most readers return early, false or null while it is null.
    /// </summary>
    public List<qishiInfo> qishiList;

    /// <summary>
    /// Highest opened slot id; isQishiOpen treats every id up to and including it as open.
    /// </summary>
    public int opened_troop_id;

    /// <summary>
    /// Reset to 0 by OnRestart, set from the troop response (0 when the field is absent) and from
    /// the other-update packet only when the packet carries it.
    /// </summary>
    public int opened_assist_troop_id;

    /// <summary>
    /// Last assist configuration received; its ver is sent back by GetPetTroopAssistConf, or 0
    /// while none has arrived.
    /// </summary>
    public PackChPetTroop.M2C_CH_PET_TROOP_ASSIST_CONF_GET assist_conf;

    /// <summary>
    /// Result of the most recent updateQishiNotify run that passed its function-open check.
    /// </summary>
    public bool qishiFlag;

    /// <summary>
    /// Raised after a single pet changes, a slot's pet changes, a slot opens, or an other-update
    /// packet arrives.
    /// </summary>
    public event Action PetTroopUpdataEnvent;

    public event Action OnGetPetTroop;

    public event Action OnSetTroop;

    public event Action OnGetPetTroopAssistConf;

    /// <summary>
    /// Each packet handler gets the decoded packet of the type registered with it. Pet-model events
    /// keep slot details and the flag current as pets change.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnAppInit()
    {
        PluginMM.pet.model.OnPetUpdate += updateOnepet;
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_CH_PET_TROOP_GET, GetPetTroopResp, typeof(PackChPetTroop.M2C_CH_PET_TROOP_GET));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_CH_PET_TROOP_SET, PetTroopSetResp, typeof(PackChPetTroop.M2C_CH_PET_TROOP_SET));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_CH_PET_TROOP_UPDATE, OnPetTroopUpdate, typeof(PackChPetTroop.M2C_CH_PET_TROOP_UPDATE));
        PluginMM.pet.model.OnPetFightInfoUpdate += updateQishiNotify;
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_CH_PET_TROOP_OTHER_UPDATE, RecvPetTroopOtherUpdate, typeof(PackChPetTroop.M2C_CH_PET_TROOP_OTHER_UPDATE));
        PluginMM.pet.model.OnGetAllPets += UpdatePet;
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_CH_PET_TROOP_ASSIST_CONF_GET, RecvPetTroopAssistConf, typeof(PackChPetTroop.M2C_CH_PET_TROOP_ASSIST_CONF_GET));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_CH_PET_TROOP_OPEN, RecvPetTroopOpenReq, typeof(PackChPetTroop.M2C_CH_PET_TROOP_OPEN));
        PluginMM.pet.model.OnPetsListUpdate += updateQishiNotify;
    }

    /// <summary>
    /// Refreshes the slot holding this owned pet, matched by ch_petid. The update event still fires
    /// when no slot holds the pet, as long as the list exists.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void updateOnepet(ChPet petinfo)
    {
        if (qishiList == null)
        {
            return;
        }
        qishiInfo val = qishiList.Find(x => x.ch_petid == petinfo.id);
        if (val != null)
        {
            updatepetinfo(val, petinfo);
        }
        if (this.PetTroopUpdataEnvent != null)
        {
            this.PetTroopUpdataEnvent();
        }
    }

    /// <summary>
    /// Only the assist slot id is reset; qishiList, opened_troop_id and assist_conf keep their
    /// values until new packets replace them.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnRestart()
    {
        opened_assist_troop_id = 0;
    }

    /// <summary>
    /// Unlike getAssistConf, this indexes troop_assist_fc_conds by qishiid itself, not qishiid - 1.
    /// A missing config logs an error and returns 0. An index out of range or a value that can't be
    /// converted is caught and also gives 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public int GetQishiAssistneedStar(int qishiid)
    {
        int result = default(int);
        if (assist_conf == null)
        {
            Log.LogError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(500912));
            return 0;
        }
        try
        {
            result = Convert.ToInt32(assist_conf.troop_assist_fc_conds[qishiid]);
            return result;
        }
        catch (Exception)
        {
            result = 0;
        }
        return result;
    }

    /// <summary>
    /// Indexes by qishiid - 1, so slot 1 reads entry 0. Returns null until the config arrives; an
    /// id outside the list throws from the indexer.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public PackChPetTroop.TroopAssistTFRates getAssistConf(int qishiid)
    {
        if (assist_conf != null)
        {
            return assist_conf.tf_rate_confs[qishiid - 1];
        }
        return null;
    }

    /// <summary>
    /// Copies the five pet-derived fields; the slot's qishiid and ch_petid are left as they are.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void updatepetinfo(qishiInfo info, ChPet petinfo)
    {
        info.petid = petinfo.pet_id;
        info.shenge_id_hm = petinfo.shenge_id_hm;
        info.star = petinfo.star;
        info.fightfoce = petinfo.fight_capacity;
        info.jieshu = petinfo.jieshu;
    }

    /// <summary>
    /// Only filled slots (ch_petid &gt; 0) are refreshed; a slot whose pet is missing from PetsDict
    /// keeps its old details. This also runs when the pet model reports all pets, so whichever of
    /// troop list and pet list arrives second fills in the details.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UpdatePet()
    {
        if (qishiList == null)
        {
            return;
        }
        for (int num = 0; num < qishiList.Count; num++)
        {
            qishiInfo val = qishiList[num];
            if (val.ch_petid <= 0)
            {
                continue;
            }
            ChPet value = null;
            if (PluginMM.pet.model.PetsDict.TryGetValue(val.ch_petid, out value))
            {
                updatepetinfo(val, value);
            }
        }
        updateQishiNotify();
    }

    /// <summary>
    /// The price key is a fixed string with the slot id appended; any positive price counts as
    /// gold.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool isGoldPet(int qishiid)
    {
        int equipPrice = PluginMM.equipControl.model.GetEquipPrice(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(500954) + qishiid);
        return equipPrice > 0;
    }

    /// <summary>
    /// Same key lookup as isGoldPet, but returns the price itself.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public int getPetNeedGold(int qishiid)
    {
        return PluginMM.equipControl.model.GetEquipPrice(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(500954) + qishiid);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool isPetInTroop(int chpetid)
    {
        int qishiid = 0;
        return isPetInTroop(chpetid, ref qishiid);
    }

    /// <summary>
    /// Linear search by owned pet id. In a non-empty list qishiid becomes the matching slot id or
    /// 0. When the list is null or empty, qishiid is left as the caller passed it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool isPetInTroop(int chpetid, ref int qishiid)
    {
        if (qishiList == null)
        {
            return false;
        }
        if (qishiList.Count == 0)
        {
            return false;
        }
        for (int i = 0; i < qishiList.Count; i++)
        {
            if (qishiList[i].ch_petid == chpetid)
            {
                qishiid = qishiList[i].qishiid;
                return true;
            }
        }
        qishiid = 0;
        return false;
    }

    /// <summary>
    /// Matches on the base pet id (petid), so any owned copy of the same kind of pet counts as
    /// already in the troop.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool isPetbaseInTroop(int petid)
    {
        if (qishiList == null)
        {
            return false;
        }
        if (qishiList.Count == 0)
        {
            return false;
        }
        for (int i = 0; i < qishiList.Count; i++)
        {
            if (qishiList[i].petid == petid)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Example: with opened_troop_id 3, slots 1 to 3 are open and slot 4 is not.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool isQishiOpen(int qishiid)
    {
        return qishiid <= opened_troop_id;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public PetTroopBase GetTroopInfo(int qishiid)
    {
        return DB.PetTroopBaseList[qishiid - 1];
    }

    /// <summary>
    /// Every slot, filled or not, adds the effect for the star it currently stores. The sum stays
    /// empty while function 67 is closed or the list is null.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public Effects GetTroopsEffect()
    {
        Effects val = new Effects();
        if (PluginMM.func_open.IsFuncOpen(67) && qishiList != null)
        {
            int num = 0;
            while (num < qishiList.Count)
            {
                Effects troopEffect = GetTroopEffect(qishiList[num].qishiid, qishiList[num].star);
                EntityUtils.EntityObjSum<Effects>(ref val, troopEffect);
                num++;
            }
        }
        return val;
    }

    /// <summary>
    /// Picks the tier with the highest star not above petstar; on equal stars the later entry wins.
    /// Example: tier stars 1, 3, 5 and petstar 4 give tier 3. If no tier qualifies, val stays null
    /// and an empty Effects is returned.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public Effects GetTroopEffect(int qishiid, int petstar)
    {
        Hashtable val = null;
        Effects val4 = new Effects();
        if (PluginMM.func_open.IsFuncOpen(67))
        {
            List<PetTroopEffectBase> val2 = DB.PetTroopEffectDict[qishiid];
            int num2 = 0;
            for (int num = 0; num < val2.Count; num++)
            {
                if (val2[num].star > petstar || num2 > val2[num].star)
                {
                    continue;
                }
                num2 = val2[num].star;
                val = val2[num].effect_values;
            }
            if (val != null)
            {
                ConvertUtils.SetProperty(val4, val);
            }
        }
        return val4;
    }

    /// <summary>
    /// True when some slot that the role's level unlocks and that isQishiOpen allows is either
    /// empty or holds a pet for which GetJihuoYuanfensForQishi returns an empty list.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool HasEmptyPlace()
    {
        if (qishiList == null)
        {
            return false;
        }
        int level = PluginMM.role.model.role.level;
        for (int i = 0; i < qishiList.Count; i++)
        {
            qishiInfo val = qishiList[i];
            PetTroopBase val2 = DB.PetTroopBaseList[val.qishiid - 1];
            if (level >= val2.ch_level && isQishiOpen(val.qishiid))
            {
                if (val.ch_petid == 0)
                {
                    return true;
                }
                List<PetYuanfenBase> jihuoYuanfensForQishi = PluginMM.pet.GetJihuoYuanfensForQishi(val.petid, PluginMM.role.model.role.gcid);
                if (jihuoYuanfensForQishi.Count == 0)
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Reads another role's slots by gcid and returns true when no earlier slot holds the same base
    /// pet. qishiid 0 means all slots are checked; e.g. qishiid 3 checks slots 1 and 2. A null list
    /// gives false.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool isPetFirst(int petid, int qishiid, ulong gcid)
    {
        List<qishiInfo> val = PluginMM.other_role.model.GetQishi(gcid);
        if (val == null)
        {
            return false;
        }
        if (qishiid == 0)
        {
            qishiid = val.Count + 1;
        }
        for (int num = 1; num < qishiid; num++)
        {
            if (val[num - 1].petid == petid)
            {
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// Returns the first slot holding this owned pet id, or null.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public qishiInfo GetQishiByCPid(int cpid)
    {
        if (qishiList != null)
        {
            for (int i = 0; i < qishiList.Count; i++)
            {
                if (qishiList[i].ch_petid == cpid)
                {
                    return qishiList[i];
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Indexes directly by qishi_id - 1; an id outside the list throws rather than returning null.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public qishiInfo GetQishiById(int qishi_id)
    {
        if (qishiList == null)
        {
            return null;
        }
        qishiInfo result = qishiList[qishi_id - 1];
        return result;
    }

    /// <summary>
    /// Uses the same tier choice as GetTroopEffect and also remembers the chosen index. The next
    /// tier is the entry after it in table order, or the same entry when it is last, so nextstar
    /// then equals the current tier's star. Example: stars 1, 3, 5 and petstar 3 give current index
    /// 1 and next star 5. If no tier qualifies, the index stays 0 and the current string is built
    /// from null.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public string GetEffectString(int qishiid, int petstar, out string nexteffectstring, out int nextstar)
    {
        Hashtable val = null;
        List<PetTroopEffectBase> val2 = DB.PetTroopEffectDict[qishiid];
        int num = 0;
        int num2 = 0;
        for (int num3 = 0; num3 < val2.Count; num3++)
        {
            if (val2[num3].star > petstar || num2 > val2[num3].star)
            {
                continue;
            }
            num2 = val2[num3].star;
            val = val2[num3].effect_values;
            num = num3;
        }
        PetTroopEffectBase val3;
        if (num + 1 < val2.Count)
        {
            val3 = val2[num + 1];
        }
        else
        {
            val3 = val2[num];
        }
        nextstar = val3.star;
        nexteffectstring = qishiUtils.GetEffectString<Hashtable>(val3.effect_values, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(204864));
        return qishiUtils.GetEffectString<Hashtable>(val, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(204864));
    }

    /// <summary>
    /// Returns without touching qishiFlag or the panel while function 6 is closed. The flag becomes
    /// true only when HasEmptyPlace holds and some owned pet passes every check below. The pet must
    /// not pass IsFightOrHeti and must not be in a slot already. IsEnJihuoNewYuanfenByPetId must
    /// accept it, and its base pet id must not already be in the troop. The result is always passed
    /// to AddLeftFlags under the same fixed key.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void updateQishiNotify()
    {
        if (!PluginMM.func_open.IsFuncOpen(6))
        {
            return;
        }
        string text = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(469110);
        qishiFlag = false;
        if (HasEmptyPlace())
        {
            foreach (ChPet current in PluginMM.pet.model.PetsList)
            {
                if (PluginMM.pet.model.IsFightOrHeti(current.id, 0ul) || isPetInTroop(current.id))
                {
                    continue;
                }
                if (!PluginMM.pet.IsEnJihuoNewYuanfenByPetId(current.pet_id, 0ul, true))
                {
                    continue;
                }
                if (!isPetbaseInTroop(current.pet_id))
                {
                    qishiFlag = true;
                    break;
                }
            }
        }
        if (qishiFlag)
        {
            PetZhRongMainPanel.AddLeftFlags(text, true);
        }
        else
        {
            PetZhRongMainPanel.AddLeftFlags(text, false);
        }
    }

    /// <summary>
    /// The reply arrives in GetPetTroopResp.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void GetPetTroopReq()
    {
        PackChPetTroop.C2M_CH_PET_TROOP_GET c2M_CH_PET_TROOP_GET = new PackChPetTroop.C2M_CH_PET_TROOP_GET();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CH_PET_TROOP_GET, c2M_CH_PET_TROOP_GET);
    }

    /// <summary>
    /// Builds the list from scratch; slot ids follow packet order starting at 1. Ids beyond the
    /// DB.PetTroopBaseList count are dropped after logging an error. opened_troop_id is set before
    /// UpdatePet because the flag check inside it calls isQishiOpen.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void GetPetTroopResp(object obj)
    {
        qishiList = new List<qishiInfo>();
        PackChPetTroop.M2C_CH_PET_TROOP_GET m2C_CH_PET_TROOP_GET = obj as PackChPetTroop.M2C_CH_PET_TROOP_GET;
        for (int i = 0; i < m2C_CH_PET_TROOP_GET.troop_chpet_ids.Count; i++)
        {
            if (i >= DB.PetTroopBaseList.Count)
            {
                Log.LogError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(500978));
                break;
            }
            qishiInfo val = new qishiInfo();
            val.qishiid = i + 1;
            val.ch_petid = m2C_CH_PET_TROOP_GET.troop_chpet_ids[i];
            qishiList.Add(val);
        }
        opened_troop_id = m2C_CH_PET_TROOP_GET.opened_troop_id;
        UpdatePet();
        opened_assist_troop_id = m2C_CH_PET_TROOP_GET.opened_assist_troop_id ?? 0;
        if (this.OnGetPetTroop == null)
        {
            return;
        }
        this.OnGetPetTroop();
    }

    /// <summary>
    /// troop_id starts at 1. When the slot is cleared (ch_pet_id 0), petid and star are reset here.
    /// UpdatePet skips empty slots, so without this the old pet would still count in
    /// isPetbaseInTroop and in the troop effects. Other copied fields keep their old values.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnPetTroopUpdate(object obj)
    {
        PackChPetTroop.M2C_CH_PET_TROOP_UPDATE m2C_CH_PET_TROOP_UPDATE = obj as PackChPetTroop.M2C_CH_PET_TROOP_UPDATE;
        if (m2C_CH_PET_TROOP_UPDATE.ch_pet_id == 0)
        {
            qishiList[m2C_CH_PET_TROOP_UPDATE.troop_id - 1].petid = 0;
            qishiList[m2C_CH_PET_TROOP_UPDATE.troop_id - 1].star = 0;
        }
        qishiList[m2C_CH_PET_TROOP_UPDATE.troop_id - 1].ch_petid = m2C_CH_PET_TROOP_UPDATE.ch_pet_id;
        UpdatePet();
        if (this.PetTroopUpdataEnvent != null)
        {
            this.PetTroopUpdataEnvent();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void PetTroopSetReq(int troopindex, int petid)
    {
        PackChPetTroop.C2M_CH_PET_TROOP_SET c2M_CH_PET_TROOP_SET = new PackChPetTroop.C2M_CH_PET_TROOP_SET();
        // Cast to byte, so values above 255 wrap.
        c2M_CH_PET_TROOP_SET.troop_id = (byte)troopindex;
        c2M_CH_PET_TROOP_SET.ch_pet_id = petid;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CH_PET_TROOP_SET, c2M_CH_PET_TROOP_SET);
    }

    /// <summary>
    /// Leaves qishiList unchanged. It picks the tip by whether the slot was cleared, refreshes the
    /// yuanfen notice and qishiFlag, then raises OnSetTroop.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void PetTroopSetResp(object obj)
    {
        PackChPetTroop.M2C_CH_PET_TROOP_SET m2C_CH_PET_TROOP_SET = obj as PackChPetTroop.M2C_CH_PET_TROOP_SET;
        if (m2C_CH_PET_TROOP_SET.ch_pet_id == 0)
        {
            BaseMM.notice.ShowTip(Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(501032)));
        }
        else
        {
            BaseMM.notice.ShowTip(Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(501078)));
        }
        PluginMM.pet.model.NoticeYuanfenJihuo();
        updateQishiNotify();
        if (this.OnSetTroop == null)
        {
            return;
        }
        this.OnSetTroop();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SendPetTroopOpenReq(int troopindex)
    {
        PackChPetTroop.C2M_CH_PET_TROOP_OPEN c2M_CH_PET_TROOP_OPEN = new PackChPetTroop.C2M_CH_PET_TROOP_OPEN();
        // Cast to byte, as in PetTroopSetReq.
        c2M_CH_PET_TROOP_OPEN.troop_id = (byte)troopindex;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CH_PET_TROOP_OPEN, c2M_CH_PET_TROOP_OPEN);
    }

    /// <summary>
    /// Takes the packet's troop_id as the new highest open slot; qishiFlag is not worked out again
    /// here.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RecvPetTroopOpenReq(object obj)
    {
        PackChPetTroop.M2C_CH_PET_TROOP_OPEN m2C_CH_PET_TROOP_OPEN = obj as PackChPetTroop.M2C_CH_PET_TROOP_OPEN;
        BaseMM.notice.ShowTip(Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(501126)));
        opened_troop_id = m2C_CH_PET_TROOP_OPEN.troop_id;
        if (this.PetTroopUpdataEnvent != null)
        {
            this.PetTroopUpdataEnvent();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void GetPetTroopAssistConf()
    {
        PackChPetTroop.C2M_CH_PET_TROOP_ASSIST_CONF_GET c2M_CH_PET_TROOP_ASSIST_CONF_GET = new PackChPetTroop.C2M_CH_PET_TROOP_ASSIST_CONF_GET();
        // Sends the stored config version, or 0 when no config has arrived.
        c2M_CH_PET_TROOP_ASSIST_CONF_GET.ver = ((assist_conf == null) ? ((byte)0) : assist_conf.ver);
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CH_PET_TROOP_ASSIST_CONF_GET, c2M_CH_PET_TROOP_ASSIST_CONF_GET);
    }

    /// <summary>
    /// Replaces the whole stored config with the packet itself.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RecvPetTroopAssistConf(object obj)
    {
        PackChPetTroop.M2C_CH_PET_TROOP_ASSIST_CONF_GET m2C_CH_PET_TROOP_ASSIST_CONF_GET = obj as PackChPetTroop.M2C_CH_PET_TROOP_ASSIST_CONF_GET;
        assist_conf = m2C_CH_PET_TROOP_ASSIST_CONF_GET;
        if (this.OnGetPetTroopAssistConf == null)
        {
            return;
        }
        this.OnGetPetTroopAssistConf();
    }

    /// <summary>
    /// Applies only the fields present in the packet, then raises the update event even when
    /// neither field was present.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RecvPetTroopOtherUpdate(object obj)
    {
        PackChPetTroop.M2C_CH_PET_TROOP_OTHER_UPDATE m2C_CH_PET_TROOP_OTHER_UPDATE = obj as PackChPetTroop.M2C_CH_PET_TROOP_OTHER_UPDATE;
        if (m2C_CH_PET_TROOP_OTHER_UPDATE.opened_assist_troop_id.HasValue)
        {
            opened_assist_troop_id = m2C_CH_PET_TROOP_OTHER_UPDATE.opened_assist_troop_id.Value;
        }
        if (m2C_CH_PET_TROOP_OTHER_UPDATE.opened_troop_id.HasValue)
        {
            opened_troop_id = m2C_CH_PET_TROOP_OTHER_UPDATE.opened_troop_id.Value;
        }
        if (this.PetTroopUpdataEnvent != null)
        {
            this.PetTroopUpdataEnvent();
        }
    }
}
