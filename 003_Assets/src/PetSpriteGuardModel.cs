/*
 * Keeps a client-side cache of the local player's sprite guard Zhenfa entries, keyed by zhenfa_id,
 * and wraps the request/reply messages for loading, feeding, breaking through, removing effects
 * and listing appearances. Send methods post protobuf requests, and the server replies come back
 * through callbacks registered in OnAppInit. Each callback writes the server's updated Zhenfa into
 * the cache and then raises its matching event so listeners can refresh. The full info request
 * goes out only once until OnRestart clears the flag and the cache. Lookups for any other role are
 * passed to the other-role model instead of this cache.
 */
using PackChEquip;
using PackSpirit;
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using entity;
using JLSGUbWRWlHBPFk832;


internal class PetSpriteGuardModel : Model {
    public PetSpriteGuardControl control;
    public Dictionary<int, Zhenfa> sprite_guard_zhenfa_dic { get { return _sprite_guard_zhenfa_dic; } }
    private Dictionary<int, Zhenfa> _sprite_guard_zhenfa_dic = new Dictionary<int, Zhenfa>();

    /// <summary>
    /// 接收精灵数据的事件
    /// </summary>
    public event Action RecvSprintInfoEvent;
    /// <summary>
    /// 接收添加效果的事件
    /// </summary>
    public event Action<EffectsForFight, string> RecvEatSpriteEvent;
    /// <summary>
    /// 接收突破的事件
    /// </summary>
    public event Action RecvBreakEvent;
    /// <summary>
    /// 接收移除的事件
    /// </summary>
    public event Action RecvRemoveEvent;
    /// <summary>
    /// Stops SendGetSpriteGuardInfo from sending again; only OnRestart sets it back to false, and
    /// receiving a reply does not.
    /// </summary>
    private bool _is_send_get_sguard_info;

    public override void OnAppInit() {
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_SPIRIT_GET_INFO, RecvGetSpriteGuardInfo, typeof(M2C_SPIRIT_GET_INFO));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_SPIRIT_EAT, RecvEatSprite, typeof(M2C_SPIRIT_EAT));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_SPIRIT_TUPO, RecvBreak, typeof(M2C_SPIRIT_TUPO));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_SPIRIT_REMOVE, RecvRemove, typeof(M2C_SPIRIT_REMOVE));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_SPIRIT_GET_APPEAR_LIST, RecvSpriteList, typeof(M2C_SPIRIT_GET_APPEAR_LIST));
    }

    /// <summary>
    /// Clears the once-only flag together with the cache so the next session can request fresh
    /// info.
    /// </summary>
    public override void OnRestart() {
        _is_send_get_sguard_info = false;
        _sprite_guard_zhenfa_dic.Clear();
    }

    public void SendGetSpriteGuardInfo() {
        if (!_is_send_get_sguard_info) {
            C2M_SPIRIT_GET_INFO info = new C2M_SPIRIT_GET_INFO();
            PluginApp.network.SendProbuf(OpCodes_C2S.C2M_SPIRIT_GET_INFO, info);
            _is_send_get_sguard_info = true;
        }
    }

    private void RecvGetSpriteGuardInfo(object obj) {
        M2C_SPIRIT_GET_INFO recv = obj as M2C_SPIRIT_GET_INFO;
        List<Zhenfa> zhenfas = recv.spirit.zhenfas;
        // The cache is cleared before the null check, so a reply with no zhenfas leaves it empty
        // and returns without raising RecvSprintInfoEvent.
        _sprite_guard_zhenfa_dic.Clear();
        if (zhenfas == null) return;
        using (List<Zhenfa>.Enumerator itertr = zhenfas.GetEnumerator()) {
            while (itertr.MoveNext()) {
                Zhenfa zhenfa = itertr.Current;
                _sprite_guard_zhenfa_dic.Add(zhenfa.zhenfa_id, zhenfa);
            }
        }
        if (RecvSprintInfoEvent != null) {
            RecvSprintInfoEvent();
        }
    }


    /// <summary>
    /// bar_id is sent as zhenfa_id, naming the slot that consumes the equipment given by
    /// sprite_ch_equip_id.
    /// </summary>
    public void SendEatSprite(int bar_id, int sprite_ch_equip_id) {
        C2M_SPIRIT_EAT info = new C2M_SPIRIT_EAT();
        info.zhenfa_id = bar_id;
        info.ch_equip_id = sprite_ch_equip_id;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_SPIRIT_EAT, info);
    }

    private void RecvEatSprite(object obj) {
        M2C_SPIRIT_EAT recv = obj as M2C_SPIRIT_EAT;
        // Assigning through the indexer inserts or replaces, so a reply for a slot that is not
        // cached yet still adds it.
        _sprite_guard_zhenfa_dic[recv.zhenfa_id] = recv.update_zhenfa;
        if (RecvEatSpriteEvent != null) {
            EffectsForFight eat_effect = new EffectsForFight();
            // Copies the eaten effect's protobuf fields into an EffectsForFight before passing it
            // to listeners.
            ConvertUtils.CopyProbufFields<PackChEquip.Effects, EffectsForFight>(recv.eated_effect, eat_effect);
            // A positive c_effect_id is resolved to an effect type string; zero or a negative id
            // sends an empty string instead.
            if (recv.c_effect_id > 0) {
                RecvEatSpriteEvent(eat_effect, EntityUtils.GetEffectTypeByEffectId(recv.c_effect_id));
            } else {
                RecvEatSpriteEvent(eat_effect, "");
            }
        }
    }
    public void SendBreak(int bar_id, int zhenfa_sort_id) {
        C2M_SPIRIT_TUPO info = new C2M_SPIRIT_TUPO();
        info.zhenfa_id = bar_id;
        info.sort_id = zhenfa_sort_id;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_SPIRIT_TUPO, info);
    }

    private void RecvBreak(object obj) {
        M2C_SPIRIT_TUPO recv = obj as M2C_SPIRIT_TUPO;
        _sprite_guard_zhenfa_dic[recv.zhenfa_id] = recv.update_zhenfa;
        // The localized tip is shown before RecvBreakEvent fires, so listeners already see the
        // updated cache entry.
        BaseMM.notice.ShowTip(Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(477928)), false, false);
        if (RecvBreakEvent != null) {
            RecvBreakEvent();
        }
    }


    public void SendRemove(int bar_id, string effect_type) {
        C2M_SPIRIT_REMOVE info = new C2M_SPIRIT_REMOVE();
        info.zhenfa_id = bar_id;
        info.effect_type = effect_type;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_SPIRIT_REMOVE, info);
    }
    private void RecvRemove(object obj) {
        M2C_SPIRIT_REMOVE recv = obj as M2C_SPIRIT_REMOVE;
        // Like the other replies, this overwrites the whole cached entry with the server's updated
        // Zhenfa rather than removing a single effect locally.
        _sprite_guard_zhenfa_dic[recv.zhenfa_id] = recv.update_zhenfa;
        BaseMM.notice.ShowTip(Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(477970)), false, false);
        if (RecvRemoveEvent != null) {
            RecvRemoveEvent();
        }
    }




    /// <summary>
    /// For the local role, as judged by ObjUtils.IsSelfRole, this returns the cached entry or null
    /// if the id is missing. For any other gcid it delegates to the other-role model, which takes
    /// gcid first and zhenfa_id second.
    /// </summary>
    public Zhenfa GetSpriteGuardZhenfa(int zhenfa_id, ulong gcid) {
        Zhenfa zhenfa = null;
        bool is_self_gcid = ObjUtils.IsSelfRole(gcid);
        if (is_self_gcid == true) {
            if (sprite_guard_zhenfa_dic.ContainsKey(zhenfa_id)) {
                zhenfa = sprite_guard_zhenfa_dic[zhenfa_id];
            }
        } else {
            zhenfa = PluginMM.other_role.model.GetSpriteGuardZhenfa(gcid, zhenfa_id);
        }
        return zhenfa;
    }


    /// <summary>
    /// Raised after spriteTypelist has been rebuilt from a reply.
    /// </summary>
    public event Action OnGetSpriteList;

    /// <summary>
    /// 发送获取精灵护法形象类型列表
    /// </summary>
    public void SendGetSpiritList() {
        C2M_SPIRIT_GET_APPEAR_LIST info = new C2M_SPIRIT_GET_APPEAR_LIST();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_SPIRIT_GET_APPEAR_LIST, info);
    }

    private void RecvSpriteList(object obj) {
        M2C_SPIRIT_GET_APPEAR_LIST recv = obj as M2C_SPIRIT_GET_APPEAR_LIST;
        // The list is rebuilt from scratch on each reply. Entries are keyed by the equip base's
        // equip_sort_id, not by the appear id the server sent.
        spriteTypelist.Clear();
        for (int i = 0; i < recv.appears.Count; i++) {
            EquipBase eb = DB.EquipBaseMap[recv.appears[i]];
            spriteTypelist.Add(eb.equip_sort_id, eb);
        }
        if (OnGetSpriteList != null) {
            OnGetSpriteList();
        }
    }

    /// <summary>
    /// 精灵护法形象类型列表
    /// </summary>
    public Dictionary<int, EquipBase> spriteTypelist = new Dictionary<int, EquipBase>();
}
