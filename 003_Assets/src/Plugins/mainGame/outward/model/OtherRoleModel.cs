/*
 * Caches what is known about other players' characters by gcid and maps their pets onto pet bar
 * slots. Slot 0 holds the fighting pet from _fight_pet_dict. Slots 1 and 2 hold the first two
 * entries of the merge list in _ht_pet_dict. Slots 3 and up hold qishi entries, with slot 3 being
 * qishiid 1. GetOtherCPidByBarId and GetOtherBarIdByCpid are inverse lookups over that layout.
 * OnEnterScene empties every cache, so the next RequestRoleInfo for any gcid sends a view request,
 * and the reply handler hands the role data to UpdateRole.
 */
using System;
using System.Collections.Generic;
using entity;
using System.Runtime.CompilerServices;


public partial class OtherRoleModel : Model
{
    /// <summary>
    /// Returns 0 when the slot is empty, when nothing is cached for gcid, or when the slot's gate
    /// fails. Slots 1 and 2 also need the local player's own HeTiCPids to hold at least 1 or 2
    /// entries. For example, with one local entry, slot 2 always returns 0 even if the other player
    /// has two merge pets.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public int GetOtherCPidByBarId(ulong gcid, int bar_id)
    {
        int ch_pet_id = 0;

        if (0 == bar_id)
        {
            if (!_fight_pet_dict.ContainsKey(gcid))
            {
                return ch_pet_id;
            }

            return _fight_pet_dict[gcid].id;
        }
        else if (1 == bar_id && 0 < PluginMM.pet.model.HeTiCPids.Count)
        {
            if (!_ht_pet_dict.ContainsKey(gcid))
            {
                return ch_pet_id;
            }

            List<ChPet> cp_list = _ht_pet_dict[gcid];
            if (0 < cp_list.Count)
            {
                ch_pet_id = cp_list[0].id;
            }
        }
        else if (2 == bar_id && 1 < PluginMM.pet.model.HeTiCPids.Count)
        {
            if (!_ht_pet_dict.ContainsKey(gcid))
            {
                return ch_pet_id;
            }

            List<ChPet> cp_list = _ht_pet_dict[gcid];
            if (1 < cp_list.Count)
            {
                ch_pet_id = cp_list[1].id;
            }
        }
        else if (3 <= bar_id && PluginMM.func_open.IsFuncOpen(153) && m_qishiDict.ContainsKey(gcid))
        {
            // Turns the slot into a qishiid: bar 3 gives qishiid 1 and bar 5 gives qishiid 3. The
            // search stops at the first match, and 0 is returned if nothing matches.
            int qishiid = bar_id - 3 + 1;
            List<qishiInfo> o_list = m_qishiDict[gcid];

            if (0 >= o_list.Count)
            {
                return ch_pet_id;
            }

            for (int i = 0; i < o_list.Count; ++i)
            {
                if (o_list[i].qishiid == qishiid)
                {
                    ch_pet_id = o_list[i].ch_petid;
                    break;
                }
            }
        }

        return ch_pet_id;
    }

    /// <summary>
    /// 根据cpid 查出所在宠物栏位置
    /// </summary>
    /// <param name="gcid"></param>
    /// <param name="cpid"></param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public int GetOtherBarIdByCpid(ulong gcid, int cpid)
    {
        // -1 means the cpid sits in no slot. Slots are checked in the order fight, merge, qishi,
        // so a cpid found in several places reports the lowest slot. Unlike GetOtherCPidByBarId,
        // the merge slots here are not gated by the local HeTiCPids count.
        int bar_id = -1;
        if (_fight_pet_dict.ContainsKey(gcid) && _fight_pet_dict[gcid].id == cpid)
        {
            return 0;
        }

        if (_ht_pet_dict.ContainsKey(gcid))
        {
            List<ChPet> cp_list = _ht_pet_dict[gcid];
            if (0 < cp_list.Count && cp_list[0].id == cpid)
            {
                return 1;
            }

            if (1 < cp_list.Count && cp_list[1].id == cpid)
            {
                return 2;
            }
        }

        if (PluginMM.func_open.IsFuncOpen(153) && m_qishiDict.ContainsKey(gcid))
        {
            List<qishiInfo> qs_list = m_qishiDict[gcid];
            for (int i = 0; i < qs_list.Count; ++i)
            {
                if (qs_list[i].ch_petid == cpid)
                {
                    // Inverse of the forward mapping: qishiid 2 gives bar 4.
                    bar_id = 3 + qs_list[i].qishiid - 1;
                    break;
                }
            }
        }

        return bar_id;
    }

    /// <summary>
    /// 是否是出战宠物
    /// </summary>
    /// <param name="gcid"></param>
    /// <param name="cpid"></param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsFightPet(ulong gcid, int cpid)
    {
        // False when no fight pet is cached for gcid.
        return _fight_pet_dict.ContainsKey(gcid) && _fight_pet_dict[gcid].id == cpid;
    }

    /// <summary>
    /// 是否是合体宠物
    /// </summary>
    /// <param name="gcid"></param>
    /// <param name="cpid"></param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsHetiPet(ulong gcid, int cpid)
    {
        // Only the first two list entries count as merge pets, matching slots 1 and 2; any later
        // entries are ignored.
        if (!_ht_pet_dict.ContainsKey(gcid))
        {
            return false;
        }

        List<ChPet> cp_list = _ht_pet_dict[gcid];
        if (0 < cp_list.Count && cp_list[0].id == cpid)
        {
            return true;
        }

        if (1 < cp_list.Count && cp_list[1].id == cpid)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// 是否是出战或者合体宠物星相同宠物ID的宠物
    /// </summary>
    /// <param name="gcid"></param>
    /// <param name="pet_id"></param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool IsFightOrHetiByPetId(ulong gcid, int pet_id)
    {
        // Compares pet_id rather than the instance id, so any pet sharing the fight or merge pet's
        // pet_id matches. A non-positive pet_id returns false at once, so zero ids on empty
        // entries never match.
        if (pet_id <= 0)
        {
            return false;
        }

        if (_fight_pet_dict.ContainsKey(gcid) && _fight_pet_dict[gcid].pet_id == pet_id)
        {
            return true;
        }

        if (!_ht_pet_dict.ContainsKey(gcid))
        {
            return false;
        }

        List<ChPet> cp_list = _ht_pet_dict[gcid];
        if (0 < cp_list.Count && cp_list[0].pet_id == pet_id)
        {
            return true;
        }

        if (1 < cp_list.Count && cp_list[1].pet_id == pet_id)
        {
            return true;
        }

        return false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void OnEnterScene()
    {
        // Clearing _character_dict here is what makes RequestRoleInfo ask the server again after a
        // scene change instead of reusing old data.
        _character_dict.Clear();//角色人物信息
        _fight_pet_dict.Clear();//出战宠物
        _ht_pet_dict.Clear();//合体宠物
        _other_pet_dict.Clear();//背景宠物，包含出战 合体
        _other_pet_simple_dict.Clear();
        _horse_dict.Clear();//坐骑信息
        _ch_equip_dict.Clear();
        _ch_itembar_dict.Clear();
        _ch_item_strong_dict.Clear();
        _cpet_itembar_dict.Clear();
        m_wingDict.Clear();
        m_petenvDict.Clear();
        m_qishiDict.Clear();
        _gang_name_dict.Clear();
        _qihun_wuqi.Clear();
        _ring_info.Clear();
        _xingzuo_zhanshali.Clear();
        _lover_dict.Clear();
        _shenbing_xilian_dic.Clear();
        _dragon_dict.Clear();
        m_roleTempList.Clear();
        m_roleGodList.Clear();

        #region 情缘新增
        _achievestamp_dic.Clear();
        #endregion

        #region 称号
        _title_dic.Clear();
        #endregion

        #region 变身成就
        _biansheng_dic.Clear();
        #endregion

        _stamp_ids_dict.Clear();
        _yueqi_dict.Clear();
        _yalong_info.Clear();
    }//end func

    /// <summary>
    /// 请求角色信息
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RequestRoleInfo(ulong gcid, bool is_force_send = false)
    {

        // Sends when forced or when the gcid has no cached character. Otherwise the cached data is
        // treated as current.
        bool is_send = is_force_send ? true : !_character_dict.ContainsKey(gcid);

        if (is_send)
        {
            SendResuestPack(gcid);
            return;
        }

        // On a cache hit no reply will arrive, so the gaz callback is invoked at once. The null
        // check covers the case where nothing is subscribed.
        if (null != gaz)
        {
            gaz();
        }
    }//end function

    /// <summary>
    /// 发送原始请求
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SendResuestPack(ulong gcid)
    {
        // IsSameArea chooses between two request opcodes: C2B for a character in the same area,
        // C2PKB otherwise. Both packets carry only view_gcid.
        if (PluginMM.mainRole.IsSameArea(gcid))
        {
            PackViewCharacter.C2B_CHARACTERS_VIEW_OTHER send = new PackViewCharacter.C2B_CHARACTERS_VIEW_OTHER();
            send.view_gcid = gcid;
            PluginApp.network.SendProbuf(OpCodes_C2S.C2B_CHARACTERS_VIEW_OTHER, send);
        }
        else
        {
            PackViewCharacter.C2PKB_CHARACTERS_VIEW_OTHER send = new PackViewCharacter.C2PKB_CHARACTERS_VIEW_OTHER();
            send.view_gcid = gcid;
            PluginApp.network.SendProbuf(OpCodes_C2S.C2PKB_CHARACTERS_VIEW_OTHER, send);

        }
               
        
    }

    #region 网络相关
    /// <summary>
    /// 对方信息
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void ON_PKM2C_CHARACTERS_VIEW_OTHER(object obj)
    {
        // The cast throws if a different packet type is routed here. The gcid is read from the
        // reply payload, so the cache entry updated is the one the server describes.
        PackViewCharacter.PKM2C_CHARACTERS_VIEW_OTHER send = (PackViewCharacter.PKM2C_CHARACTERS_VIEW_OTHER)obj;
        ulong gcid = send.character_simple.gcid;
        UpdateRole(gcid, send.character_simple);
    }//end func

    /// <summary>
    /// 观察失败
    /// </summary>
    /// <param name="obj"></param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void ON_B2C_CHARACTERS_VIEW_OTHER_ERR(object obj)
    {
        // A failed view changes no cached data; the error packet goes straight to the control's
        // OnViewError.
        PackViewCharacter.B2C_CHARACTERS_VIEW_OTHER_ERR recv = (PackViewCharacter.B2C_CHARACTERS_VIEW_OTHER_ERR)obj;
        control.OnViewError(recv);
    }
    #endregion

}//end class

//end File
