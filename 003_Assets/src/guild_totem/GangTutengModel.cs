/*
 * Client-side state for the gang totem feature. OnAppInit binds server replies to the Recv
 * methods. The Send methods post requests. Each reply is stored in public fields (totem details,
 * rank thresholds, toplists, registration details, cup info) and then raises the matching event so
 * views can redraw. To register, a caller lists candidates with getitemlist and sends one through
 * SendRegist, which saves the caller's fight value in last_fight; RecvRegist compares that value
 * with the new gang total to decide whether to fire OnTutengFightChange. After a totem info or
 * registration reply, the gang panel's left flag is recomputed from the totem list and the
 * player's candidates.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using PackGangTotem;
using entity;
using GangTotemToplist = PackGangTotem.GangTotemToplist;
using GangTotemRegister = PackGangTotem.GangTotemRegister;
using GangTotemCup = PackGangTotem.GangTotemCup;

/// <summary>
/// Holds only data and network glue; the Recv methods are reached only through the callbacks bound
/// in OnAppInit.
/// </summary>
public class GangTutengModel : Model
{
    /// <summary>
    /// Used only by RecvGetCup to open the cup panel, so it must be assigned before a cup-get reply
    /// arrives.
    /// </summary>
    public GangTutengControl control;
    /// <summary>
    /// Null until the first RecvInfo, which replaces it with a new list; RecvRegist later
    /// overwrites single entries in place, matched by type_id.
    /// </summary>
    public List<entity.GangTotem> tutenglist;
    public int sign_begin_time;
    public int sign_end_time;
    /// <summary>
    /// One slot per totem type, indexed by type_id minus one, so type 3 lands at index 2; a slot
    /// stays null until a toplist reply for that type arrives.
    /// </summary>
    public List<GangTotemToplist>[] toplist = new List<GangTotemToplist>[entity.GangTotemDef.GANG_TOTEM_TYPE_END];
    /// <summary>
    /// Indexed like toplist (type_id minus one) and filled by RecvDetail; a slot is null until its
    /// first detail reply.
    /// </summary>
    public List<GangTotemRegister>[] signinfoList = new List<GangTotemRegister>[entity.GangTotemDef.GANG_TOTEM_TYPE_END];
    /// <summary>
    /// Both this and my_gangfc come from the most recent toplist reply, whatever type was asked
    /// for.
    /// </summary>
    public int my_gangid;
    public long my_gangfc;
    private Action toplistUpdateHandler;
    private Action dataUpdateHandler;
    private Action signDetailUpdateHandler;
    private Action<long,long> tutengFightChangeHandler;
    /// <summary>
    /// Copied from award_state by RecvInfo; RecvGetCup sets it to 2 locally.
    /// </summary>
    public int cup_state;
    /// <summary>
    /// Written by the info, cup info and wipe replies; the latest reply wins, and an absent
    /// optional count becomes 0.
    /// </summary>
    public int cup_swip_lefnum;
    /// <summary>
    /// Tier thresholds from the info reply, read by getrankIndex in ascending order.
    /// </summary>
    private List<int> rankconf;
    public double last_reg_value;
    /// <summary>
    /// Fight value the caller passes to SendRegist, kept until RecvRegist compares it with the
    /// returned gang total.
    /// </summary>
    public long last_fight;
    /// <summary>
    /// The reply object itself is kept; RecvWipeCup writes title fields into it, so a cup info
    /// reply must be stored before a wipe reply comes in.
    /// </summary>
    public B2C_GANG_TOTEM_CUP_INFO cup_info;
    private Action cupUpdateHandler;
    /// <summary>
    /// Raised by RecvToplist after the per-type list and the own-gang values are stored.
    /// </summary>
    public event Action OnToplistUpdate
    {
        add
        {
            // Reads the current delegate and builds the combined one; CompareExchange installs it
            // only if the field still holds the value read. When another thread changed the field
            // in between, the loop retries with the new value, so no subscription is lost.
            Action action = this.toplistUpdateHandler;
            Action action2;
            do
            {
                action2 = action;
                Action value2 = (Action)Delegate.Combine(action2, value);
                action = System.Threading.Interlocked.CompareExchange(ref this.toplistUpdateHandler, value2, action2);
            }
            while (action != action2);
        }
        remove
        {
            // Same compare-and-retry loop as add, using Delegate.Remove; removing a handler that
            // was never added leaves the field unchanged.
            Action action = this.toplistUpdateHandler;
            Action action2;
            do
            {
                action2 = action;
                Action value2 = (Action)Delegate.Remove(action2, value);
                action = System.Threading.Interlocked.CompareExchange(ref this.toplistUpdateHandler, value2, action2);
            }
            while (action != action2);
        }
    }

    /// <summary>
    /// Raised by RecvInfo and RecvRegist, after tutenglist has been updated and before the red flag
    /// is recomputed.
    /// </summary>
    public event Action OnDataUpdate
    {
        add
        {
            // Same compare-and-retry pattern as OnToplistUpdate, applied to dataUpdateHandler.
            Action action = this.dataUpdateHandler;
            Action action2;
            do
            {
                action2 = action;
                Action value2 = (Action)Delegate.Combine(action2, value);
                action = System.Threading.Interlocked.CompareExchange(ref this.dataUpdateHandler, value2, action2);
            }
            while (action != action2);
        }
        remove
        {
            Action action = this.dataUpdateHandler;
            Action action2;
            do
            {
                action2 = action;
                Action value2 = (Action)Delegate.Remove(action2, value);
                action = System.Threading.Interlocked.CompareExchange(ref this.dataUpdateHandler, value2, action2);
            }
            while (action != action2);
        }
    }

    /// <summary>
    /// Raised by RecvDetail once signinfoList holds the new registration list.
    /// </summary>
    public event Action OnSignDetailUpdate
    {
        add
        {
            // Same compare-and-retry pattern as OnToplistUpdate, applied to
            // signDetailUpdateHandler.
            Action action = this.signDetailUpdateHandler;
            Action action2;
            do
            {
                action2 = action;
                Action value2 = (Action)Delegate.Combine(action2, value);
                action = System.Threading.Interlocked.CompareExchange(ref this.signDetailUpdateHandler, value2, action2);
            }
            while (action != action2);
        }
        remove
        {
            Action action = this.signDetailUpdateHandler;
            Action action2;
            do
            {
                action2 = action;
                Action value2 = (Action)Delegate.Remove(action2, value);
                action = System.Threading.Interlocked.CompareExchange(ref this.signDetailUpdateHandler, value2, action2);
            }
            while (action != action2);
        }
    }

    /// <summary>
    /// Handlers receive the fight value saved by SendRegist first and the gang total from the reply
    /// second.
    /// </summary>
    public event Action<long,long> OnTutengFightChange
    {
        add
        {
            // Same compare-and-retry pattern as OnToplistUpdate, for the two-argument handler.
            Action<long,long> action = this.tutengFightChangeHandler;
            Action<long,long> action2;
            do
            {
                action2 = action;
                Action<long,long> value2 = (Action<long,long>)Delegate.Combine(action2, value);
                action = System.Threading.Interlocked.CompareExchange(ref this.tutengFightChangeHandler, value2, action2);
            }
            while (action != action2);
        }
        remove
        {
            Action<long,long> action = this.tutengFightChangeHandler;
            Action<long,long> action2;
            do
            {
                action2 = action;
                Action<long,long> value2 = (Action<long,long>)Delegate.Remove(action2, value);
                action = System.Threading.Interlocked.CompareExchange(ref this.tutengFightChangeHandler, value2, action2);
            }
            while (action != action2);
        }
    }

    /// <summary>
    /// Each opcode is paired with its reply type, so the callback receives an object it can cast
    /// with as.
    /// </summary>
    public override void OnAppInit()
    {
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_GANG_TOTEM_REGISTER, new OpcodeMap.NetPackProbufCallback(this.RecvRegist), typeof(B2C_GANG_TOTEM_REGISTER));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_GANG_TOTEM_CUP_GET, new OpcodeMap.NetPackProbufCallback(this.RecvGetCup), typeof(B2C_GANG_TOTEM_CUP_GET));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_GANG_TOTEM_TOPLIST, new OpcodeMap.NetPackProbufCallback(this.RecvToplist), typeof(B2C_GANG_TOTEM_TOPLIST));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_GANG_TOTEM_CUP_WIPE, new OpcodeMap.NetPackProbufCallback(this.RecvWipeCup), typeof(B2C_GANG_TOTEM_CUP_WIPE));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_GANG_TOTEM_INFO, new OpcodeMap.NetPackProbufCallback(this.RecvInfo), typeof(B2C_GANG_TOTEM_INFO));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_GANG_TOTEM_CUP_INFO, new OpcodeMap.NetPackProbufCallback(this.RecvCupInfo), typeof(B2C_GANG_TOTEM_CUP_INFO));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_GANG_TOTEM_REGISTER_DETAIL, new OpcodeMap.NetPackProbufCallback(this.RecvDetail), typeof(B2C_GANG_TOTEM_REGISTER_DETAIL));
    }

    /// <summary>
    /// Nothing is cleared here, so lists, cup info and counters keep their earlier values across a
    /// restart.
    /// </summary>
    public override void OnRestart()
    {
    }

    /// <summary>
    /// Builds a sprite path from the tier and the rank type. For example, tier 1 and type 2 give
    /// "illustrate/ui_ring_award_01_2". Tiers 2 and 4 share the 02 image, and tier 0 or any other
    /// value gives an empty string.
    /// </summary>
    public string getcupicon(int rankindex, int ranktype)
    {
        string text = "";
        if (rankindex == 1)
        {
            text = "illustrate/ui_ring_award_01_" + ranktype;
        }
        else if (rankindex == 2 || rankindex == 4)
        {
            text = "illustrate/ui_ring_award_02_" + ranktype;
        }
        else if (rankindex == 3)
        {
            text = "illustrate/ui_ring_award_03_" + ranktype;
        }
        return text;
    }

    /// <summary>
    /// Returns the first tier whose threshold is at least rank. For example, with rankconf
    /// [1,3,10,20], rank 5 passes 1 and 3 and stops at 10, giving 3. It returns 0 when no config is
    /// loaded, when fewer than four thresholds exist, or when rank exceeds the fourth threshold.
    /// </summary>
    public int getrankIndex(int rank)
    {
        int result = 0;
        if (rankconf != null)
        {
            if (rankconf.Count >= 4)
            {
                if (rank <= rankconf[0])
                {
                    result = 1;
                }
                else if (rank <= rankconf[1])
                {
                    result = 2;
                }
                else if (rank <= rankconf[2])
                {
                    result = 3;
                }
                else if (rank <= rankconf[3])
                {
                    result = 4;
                }
            }
        }
        return result;
    }

    /// <summary>
    /// True as soon as any totem has a nonzero fc_register_obj; false for a null or empty list.
    /// </summary>
    public bool haveReg()
    {
        bool result = false;
        if (this.tutenglist != null)
        {
            for (int i = 0; i < this.tutenglist.Count; i++)
            {
                entity.GangTotem gangTotem = this.tutenglist[i];
                if (gangTotem.fc_register_obj != 0L)
                {
                    result = true;
                    break;
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Same scan as haveReg, but it tests the gang total instead of the object's registered value.
    /// </summary>
    public bool GanghaveReg()
    {
        bool result = false;
        if (this.tutenglist != null)
        {
            for (int i = 0; i < this.tutenglist.Count; i++)
            {
                entity.GangTotem gangTotem = this.tutenglist[i];
                if (gangTotem.fc_gang_total != 0L)
                {
                    result = true;
                    break;
                }
            }
        }
        return result;
    }

    /// <summary>
    /// The type id picks the lookup table: 1 and 5 read equipment titles, 2 pets, 3 horses and 4
    /// dragons. Any other type returns an empty string.
    /// </summary>
    public string GetItemName(int typeid, int baseid)
    {
        string text = "";
        switch (typeid)
        {
            case 1:
            case 5:
                text = DB.EquipBaseMap[baseid].title;
                break;
            case 2:
                text = DB.PetBaseMap[baseid].nick;
                break;
            case 3:
                text = DB.HorseBaseMap[baseid].nick;
                break;
            case 4:
                text = DB.DragonBaseMap[baseid].nick;
                break;
        }
        return text;
    }

    /// <summary>
    /// Collects the player's objects that can be registered for one totem type, each with power,
    /// picture, base id and, where relevant, character id and equipment slot. Types 1 and 5 read
    /// equipment bar slots 1 to 10 and slot 14 respectively, type 2 lists every pet, type 3 gives
    /// at most the one horse, and type 4 lists every dragon. An unknown type yields an empty list.
    /// </summary>
    public List<tutengSigniteminfo> getitemlist(int typeid)
    {
        List<tutengSigniteminfo> list = new List<tutengSigniteminfo>();
        // Role id used by the equipment bar lookups for types 1 and 5.
        ulong gcid = PluginMM.role.model.role.gcid;
        if (typeid == 4)
        {
            List<ChDragon> draginList = PluginMM.dragon.model.GetDraginList();
            if (draginList != null)
            {
                for (int i = 0; i < draginList.Count; i++)
                {
                    ChDragon chDragon = draginList[i];
                    tutengSigniteminfo tutengSigniteminfo = new tutengSigniteminfo();
                    DragonBase dragonBase = DB.DragonBaseMap[chDragon.id];
                    tutengSigniteminfo.power = chDragon.fight_capacity;
                    // The dragon's picture depends on its star level, looked up first by the base
                    // entry's effect type and then by star.
                    DragonUpStarBase dragonUpStarBase = DB.DragonUpStarDict[dragonBase.effect_type][chDragon.star];
                    // Dragon and horse pictures get an "illustrate/" prefix, while equipment and
                    // pet pictures use the bare numeric pic_id as a string.
                    tutengSigniteminfo.picid = "illustrate/" + dragonUpStarBase.res_id;
                    tutengSigniteminfo.baseid = chDragon.id;
                    list.Add(tutengSigniteminfo);
                }
            }
        }
        else if (typeid == 3)
        {
            if (PluginMM.zuoqi.model.HasHorse())
            {
                tutengSigniteminfo tutengSigniteminfo = new tutengSigniteminfo();
                ChHorse chHorseInfoData = PluginMM.zuoqi.model.ChHorseInfoData;
                tutengSigniteminfo.power = chHorseInfoData.fight_capacity;
                HorseBase horseBase = DB.HorseBaseMap[chHorseInfoData.id];
                tutengSigniteminfo.picid = "illustrate/" + horseBase.res_id;
                tutengSigniteminfo.baseid = chHorseInfoData.id;
                list.Add(tutengSigniteminfo);
            }
        }
        else if (typeid == 1)
        {
            // Slots 1 to 10 inclusive; a slot is skipped when either its character equipment id or
            // its base id is zero.
            for (int i = 1; i <= 10; i++)
            {
                ChItemBar itemBar = PluginMM.equipBarControl.model.GetItemBar(i, gcid);
                if (itemBar.ch_equip_id != 0 && itemBar.equip_id != 0)
                {
                    ChEquip equipInfo = PluginMM.equipControl.model.GetEquipInfo(itemBar.ch_equip_id, itemBar.equip_id, 0UL);
                    tutengSigniteminfo tutengSigniteminfo = new tutengSigniteminfo();
                    tutengSigniteminfo.power = equipInfo.fight_capacity;
                    tutengSigniteminfo.picid = DB.EquipBaseMap[itemBar.equip_id].pic_id.ToString();
                    tutengSigniteminfo.baseid = itemBar.equip_id;
                    tutengSigniteminfo.chid = itemBar.ch_equip_id;
                    // The slot number is what issameSignItem later compares with obj_order_by.
                    tutengSigniteminfo.equip_pos = i;
                    list.Add(tutengSigniteminfo);
                }
            }
        }
        else if (typeid == 2)
        {
            List<ChPet> petsList = PluginMM.pet.model.PetsList;
            for (int i = 0; i < petsList.Count; i++)
            {
                ChPet chPet = petsList[i];
                PetBase petBase = DB.PetBaseMap[chPet.pet_id];
                tutengSigniteminfo tutengSigniteminfo = new tutengSigniteminfo();
                tutengSigniteminfo.power = chPet.fight_capacity;
                tutengSigniteminfo.picid = petBase.pic_id.ToString();
                tutengSigniteminfo.baseid = chPet.pet_id;
                tutengSigniteminfo.chid = chPet.id;
                list.Add(tutengSigniteminfo);
            }
        }
        else if (typeid == 5)
        {
            // Only slot 14 is read for type 5, and it is null-checked before use.
            ChItemBar itemBar = PluginMM.equipBarControl.model.GetItemBar(14, gcid);
            if (itemBar != null && itemBar.ch_equip_id != 0 && itemBar.equip_id != 0)
            {
                ChEquip equipInfo = PluginMM.equipControl.model.GetEquipInfo(itemBar.ch_equip_id, itemBar.equip_id, 0UL);
                tutengSigniteminfo tutengSigniteminfo = new tutengSigniteminfo();
                tutengSigniteminfo.power = equipInfo.fight_capacity;
                tutengSigniteminfo.picid = DB.EquipBaseMap[itemBar.equip_id].pic_id.ToString();
                tutengSigniteminfo.baseid = itemBar.equip_id;
                tutengSigniteminfo.chid = itemBar.ch_equip_id;
                tutengSigniteminfo.equip_pos = 14;
                list.Add(tutengSigniteminfo);
            }
        }
        return list;
    }

    /// <summary>
    /// Decides whether a candidate is the object already registered for this totem. Equipment types
    /// 1 and 5 match by slot, pets by character id, and dragons by nonzero base id. Type 3 ignores
    /// the candidate and is true whenever any horse is registered. Unknown types give false.
    /// </summary>
    public bool issameSignItem(entity.GangTotem curinfo, tutengSigniteminfo infoa)
    {
        bool result = false;
        switch (curinfo.type_id)
        {
            case 1:
                if (curinfo.obj_order_by == infoa.equip_pos)
                {
                    result = true;
                }
                break;
            case 2:
                if (curinfo.obj_id_ch == infoa.chid)
                {
                    result = true;
                }
                break;
            case 3:
                if (curinfo.obj_id_base != 0)
                {
                    result = true;
                }
                break;
            case 4:
                if (curinfo.obj_id_base != 0 && curinfo.obj_id_base == infoa.baseid)
                {
                    result = true;
                }
                break;
            case 5:
                if (curinfo.obj_order_by == infoa.equip_pos)
                {
                    result = true;
                }
                break;
        }
        return result;
    }

    /// <summary>
    /// Only applies when the level is strictly above open_level. With something registered (nonzero
    /// obj_id_base), it is true when any candidate's power exceeds fc_register_obj; for example,
    /// registered 500 with candidates 450 and 620 gives true. With nothing registered, any
    /// candidate at all makes it true.
    /// </summary>
    public bool GetRedFlagStatus(int level, entity.GangTotem info)
    {
        bool result = false;
        if (level > info.open_level)
        {
            if (info.obj_id_base != 0)
            {
                List<tutengSigniteminfo> list = this.getitemlist(info.type_id);
                for (int i = 0; i < list.Count; i++)
                {
                    if (list[i].power > info.fc_register_obj)
                    {
                        result = true;
                        break;
                    }
                }
            }
            else
            {
                List<tutengSigniteminfo> list = this.getitemlist(info.type_id);
                if (list.Count > 0)
                {
                    result = true;
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Stops at the first totem that wants attention. The result is always pushed under the "gang"
    /// key, so a false value also clears a flag shown earlier; when function 231 is not open, false
    /// is pushed.
    /// </summary>
    private void updateRedFlag()
    {
        bool status = false;
        if (PluginMM.func_open.IsFuncOpen(231))
        {
            int level = PluginMM.role.model.role.level;
            if (this.tutenglist != null)
            {
                for (int i = 0; i < this.tutenglist.Count; i++)
                {
                    entity.GangTotem info = this.tutenglist[i];
                    status = this.GetRedFlagStatus(level, info);
                    if (status)
                    {
                        break;
                    }
                }
            }
        }
        GangPanel.AddLeftFlags("gang", status);
    }

    /// <summary>
    /// Empty request; the reply reaches RecvInfo.
    /// </summary>
    public void SendGetInfo()
    {
        C2B_GANG_TOTEM_INFO c2B_GANG_TOTEM_INFO = new C2B_GANG_TOTEM_INFO();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_GANG_TOTEM_INFO, c2B_GANG_TOTEM_INFO);
    }

    /// <summary>
    /// Rebuilds tutenglist from scratch and copies each packet totem into an entity through
    /// CopyProbufFields. Registration times, award state and rank thresholds are stored before
    /// OnDataUpdate fires, and the red flag is updated last, so listeners already see the new list.
    /// </summary>
    private void RecvInfo(object obj)
    {
        B2C_GANG_TOTEM_INFO b2C_GANG_TOTEM_INFO = obj as B2C_GANG_TOTEM_INFO;
        this.tutenglist = new List<entity.GangTotem>();
        this.rankconf = b2C_GANG_TOTEM_INFO.rank_config;
        for (int i = 0; i < b2C_GANG_TOTEM_INFO.detail.Count; i++)
        {
            entity.GangTotem gangTotem = new entity.GangTotem();
            ConvertUtils.CopyProbufFields<PackGangTotem.GangTotem, entity.GangTotem>(b2C_GANG_TOTEM_INFO.detail[i], gangTotem);
            this.tutenglist.Add(gangTotem);
        }
        this.sign_begin_time = b2C_GANG_TOTEM_INFO.register_time_begin;
        this.sign_end_time = b2C_GANG_TOTEM_INFO.register_time_end;
        this.cup_state = b2C_GANG_TOTEM_INFO.award_state;
        // left_cnt is optional in this reply; when absent, the count becomes 0.
        this.cup_swip_lefnum = ((b2C_GANG_TOTEM_INFO.left_cnt == null) ? 0 : b2C_GANG_TOTEM_INFO.left_cnt.Value);
        if (this.dataUpdateHandler != null)
        {
            this.dataUpdateHandler();
        }
        this.updateRedFlag();
    }

    /// <summary>
    /// The packet carries base id, character id and slot from the candidate. The caller's fight
    /// value is saved first so the reply can be compared against it.
    /// </summary>
    public void SendRegist(int typeid, tutengSigniteminfo signinfo, long lastfight)
    {
        C2M_GANG_TOTEM_REGISTER c2M_GANG_TOTEM_REGISTER = new C2M_GANG_TOTEM_REGISTER();
        c2M_GANG_TOTEM_REGISTER.type_id = typeid;
        c2M_GANG_TOTEM_REGISTER.obj_id_base = signinfo.baseid;
        c2M_GANG_TOTEM_REGISTER.obj_id_ch = signinfo.chid;
        c2M_GANG_TOTEM_REGISTER.obj_order_by = signinfo.equip_pos;
        this.last_fight = lastfight;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_GANG_TOTEM_REGISTER, c2M_GANG_TOTEM_REGISTER);
    }

    /// <summary>
    /// Overwrites the tutenglist entry with the same type_id as the reply, so it needs tutenglist
    /// filled by RecvInfo with that type present. It then raises OnDataUpdate, fires the fight
    /// event when the gang total changed, refreshes the red flag and shows a localized tip.
    /// </summary>
    private void RecvRegist(object obj)
    {
        B2C_GANG_TOTEM_REGISTER data = obj as B2C_GANG_TOTEM_REGISTER;
        int num = this.tutenglist.FindIndex((entity.GangTotem x) => x.type_id == data.detail.type_id);
        ConvertUtils.CopyProbufFields<PackGangTotem.GangTotem, entity.GangTotem>(data.detail, this.tutenglist[num]);
        if (this.dataUpdateHandler != null)
        {
            this.dataUpdateHandler();
        }
        // For example, last_fight 1000 and a returned total of 1200 call the handler with (1000,
        // 1200); equal values raise nothing.
        if (this.last_fight != this.tutenglist[num].fc_gang_total && this.tutengFightChangeHandler != null)
        {
            this.tutengFightChangeHandler(this.last_fight, this.tutenglist[num].fc_gang_total);
        }
        this.updateRedFlag();
        BaseMM.notice.ShowTip(Lang.GetString("risks.caroline.quests.wind.neither"), false, false);
    }

    /// <summary>
    /// Asks for the toplist of one totem type; the reply reaches RecvToplist.
    /// </summary>
    public void SendGetToplist(int typeid)
    {
        C2B_GANG_TOTEM_TOPLIST c2B_GANG_TOTEM_TOPLIST = new C2B_GANG_TOTEM_TOPLIST();
        c2B_GANG_TOTEM_TOPLIST.type_id = typeid;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_GANG_TOTEM_TOPLIST, c2B_GANG_TOTEM_TOPLIST);
    }

    private void RecvToplist(object obj)
    {
        B2C_GANG_TOTEM_TOPLIST b2C_GANG_TOTEM_TOPLIST = obj as B2C_GANG_TOTEM_TOPLIST;
        // Replaces the stored list for that type; type 1 is stored at index 0.
        this.toplist[b2C_GANG_TOTEM_TOPLIST.type_id - 1] = b2C_GANG_TOTEM_TOPLIST.detail;
        this.my_gangid = b2C_GANG_TOTEM_TOPLIST.gang_id;
        this.my_gangfc = b2C_GANG_TOTEM_TOPLIST.fc_gang_total;
        if (this.toplistUpdateHandler != null)
        {
            this.toplistUpdateHandler();
        }
    }

    /// <summary>
    /// Asks for the registration details of one totem type; the reply reaches RecvDetail.
    /// </summary>
    public void SendGetDetail(int typeid)
    {
        C2B_GANG_TOTEM_REGISTER_DETAIL c2B_GANG_TOTEM_REGISTER_DETAIL = new C2B_GANG_TOTEM_REGISTER_DETAIL();
        c2B_GANG_TOTEM_REGISTER_DETAIL.type_id = typeid;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_GANG_TOTEM_REGISTER_DETAIL, c2B_GANG_TOTEM_REGISTER_DETAIL);
    }

    private void RecvDetail(object obj)
    {
        B2C_GANG_TOTEM_REGISTER_DETAIL b2C_GANG_TOTEM_REGISTER_DETAIL = obj as B2C_GANG_TOTEM_REGISTER_DETAIL;
        // Replaces the stored registration list for that type at index type_id minus one.
        this.signinfoList[b2C_GANG_TOTEM_REGISTER_DETAIL.type_id - 1] = b2C_GANG_TOTEM_REGISTER_DETAIL.detail;
        if (this.signDetailUpdateHandler != null)
        {
            this.signDetailUpdateHandler();
        }
    }

    public event Action OnCupUpdate
    {
        add
        {
            Action action = this.cupUpdateHandler;
            Action action2;
            do
            {
                action2 = action;
                Action value2 = (Action)Delegate.Combine(action2, value);
                action = System.Threading.Interlocked.CompareExchange(ref this.cupUpdateHandler, value2, action2);
            }
            while (action != action2);
        }
        remove
        {
            Action action = this.cupUpdateHandler;
            Action action2;
            do
            {
                action2 = action;
                Action value2 = (Action)Delegate.Remove(action2, value);
                action = System.Threading.Interlocked.CompareExchange(ref this.cupUpdateHandler, value2, action2);
            }
            while (action != action2);
        }
    }

    /// <summary>
    /// Empty request; the reply reaches RecvCupInfo, which replaces cup_info.
    /// </summary>
    public void SendGetCupInfo()
    {
        C2B_GANG_TOTEM_CUP_INFO c2B_GANG_TOTEM_CUP_INFO = new C2B_GANG_TOTEM_CUP_INFO();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_GANG_TOTEM_CUP_INFO, c2B_GANG_TOTEM_CUP_INFO);
    }

    /// <summary>
    /// Keeps the reply as cup_info, sorted in place by gang_rank ascending, then refreshes the
    /// remaining count and raises OnCupUpdate.
    /// </summary>
    private void RecvCupInfo(object obj)
    {
        B2C_GANG_TOTEM_CUP_INFO b2C_GANG_TOTEM_CUP_INFO = obj as B2C_GANG_TOTEM_CUP_INFO;
        this.cup_info = b2C_GANG_TOTEM_CUP_INFO;
        if (this.cup_info.detail_cup != null && this.cup_info.detail_cup.Count > 0)
        {
            // The comparer subtracts ranks, so ranks 3, 1, 2 come out as 1, 2, 3.
            this.cup_info.detail_cup.Sort((GangTotemCup itema, GangTotemCup itemb) => itema.gang_rank - itemb.gang_rank);
        }
        this.cup_swip_lefnum = ((b2C_GANG_TOTEM_CUP_INFO.left_cnt == null) ? 0 : b2C_GANG_TOTEM_CUP_INFO.left_cnt.Value);
        if (this.cupUpdateHandler != null)
        {
            this.cupUpdateHandler();
        }
    }

    /// <summary>
    /// Empty request; the reply reaches RecvWipeCup.
    /// </summary>
    public void SendWipeCup()
    {
        C2B_GANG_TOTEM_CUP_WIPE c2B_GANG_TOTEM_CUP_WIPE = new C2B_GANG_TOTEM_CUP_WIPE();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_GANG_TOTEM_CUP_WIPE, c2B_GANG_TOTEM_CUP_WIPE);
    }

    /// <summary>
    /// Updates the remaining count and the title fields inside the stored cup_info. It then looks
    /// up the new title to name it in a tip and raises OnCupUpdate.
    /// </summary>
    private void RecvWipeCup(object obj)
    {
        B2C_GANG_TOTEM_CUP_WIPE b2C_GANG_TOTEM_CUP_WIPE = obj as B2C_GANG_TOTEM_CUP_WIPE;
        // Unlike the info replies, left_cnt here is copied directly with no null check.
        this.cup_swip_lefnum = b2C_GANG_TOTEM_CUP_WIPE.left_cnt;
        this.cup_info.detail_title = b2C_GANG_TOTEM_CUP_WIPE.detail_title;
        this.cup_info.title_id = b2C_GANG_TOTEM_CUP_WIPE.title_id;
        // title_id is read with .Value, so the reply must carry a title id for the lookup.
        TitleBase titleBase = DB.TitleBaseMap[this.cup_info.title_id.Value];
        BaseMM.notice.ShowTip(Lang.GetString("social.virgil.earl", titleBase.title), false, false);
        if (this.cupUpdateHandler != null)
        {
            this.cupUpdateHandler();
        }
    }

    /// <summary>
    /// Empty request; the reply reaches RecvGetCup.
    /// </summary>
    public void SendGetCup()
    {
        C2B_GANG_TOTEM_CUP_GET c2B_GANG_TOTEM_CUP_GET = new C2B_GANG_TOTEM_CUP_GET();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_GANG_TOTEM_CUP_GET, c2B_GANG_TOTEM_CUP_GET);
    }

    /// <summary>
    /// The reply's content is not read. Receiving it sets cup_state to 2, shows a tip, opens the
    /// cup panel through control and raises OnCupUpdate.
    /// </summary>
    private void RecvGetCup(object obj)
    {
        B2C_GANG_TOTEM_CUP_GET b2C_GANG_TOTEM_CUP_GET = obj as B2C_GANG_TOTEM_CUP_GET;
        this.cup_state = 2;
        BaseMM.notice.ShowTip(Lang.GetString("social.virgil.collector"), false, false);
        this.control.showcuppanel();
        if (this.cupUpdateHandler != null)
        {
            this.cupUpdateHandler();
        }
    }
}
