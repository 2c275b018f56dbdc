/*
 * Keeps the client's copy of the player's equipment-slot records, stored as entity ChEquip objects
 * keyed by slot id, and fills it both from server messages and from base-table defaults. OnAppInit
 * binds five server opcodes to handlers. The two receive handlers turn protobuf records into
 * entities, write them into _ch_equip_dic, raise OnOneChEquipUpdate and run any callbacks queued
 * in _requestList for that slot. GetEquipInfo and GetEquipsInfo read that cache, build placeholder
 * records with NewDaoJuChEquip for slots not seen yet, and batch one server request for
 * non-stackable items, limited per slot by the timestamps in _send_get_equip_time_dic. The rest
 * sends chip-mix, avatar-renew and price requests, caches price replies, and answers expiry
 * checks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using entity;
using PackChEquip;
using ProtoBuf;
using ChEquip = entity.ChEquip;
using Effects = entity.Effects;
using PetBaowu = entity.PetBaowu;
using PetEvoEffect = entity.PetEvoEffect;
using RuneEffect = entity.RuneEffect;
using SpiritEffect = entity.SpiritEffect;
//装备系统 人物身上的装备数据（models层必须设计为网络层数据存储中心，而且必须是绝对正确的数据作为应用层各部分的数据中心）
public class EquipModel : Model
{
    public EquipControl control;
    //章ら街の装备数据 <-------【单个装备的单个装栏数据变化时着这里的数据会同时更新 而且直接修改这里的数据而不要更新到池子里 这里需要的都是最完整的装备数据】--------------------------------
    private Dictionary<int, ChEquip> _ch_equip_dic = new Dictionary<int, ChEquip>();
    //记录各装备的价格
    private Dictionary<int, short> _equip_price = new Dictionary<int, short>();
    //记录各功能的价格
    private Dictionary<string, short> _function_price = new Dictionary<string, short>();
    //缓存装备信息的提取时间 定期限制装备信息提取的发送间隔（同一个装备的装备信息最多40秒提取一次）
    private Dictionary<int, long> _send_get_equip_time_dic = new Dictionary<int, long>();
    //等待装备信息返回的回调
    private Dictionary<int, List<Action<ChEquip>>> _requestList = new Dictionary<int, List<Action<ChEquip>>>();
    /// <summary>
    /// Returns the live dictionary itself, not a copy, so any caller that edits it edits the cache
    /// the handlers below write to.
    /// </summary>
    public Dictionary<int,ChEquip> ChEquipDic
    { 
        get { return _ch_equip_dic; }
    }
    /// <summary>
    /// Also the live dictionary; RecvGetPrice fills it and GetEquipPrice(string) reads it.
    /// </summary>
    public Dictionary<string, short> FunctionPrice
    {
        get { return _function_price; }
    }
    /// <summary>
    /// Raised once for each record after it has been stored in _ch_equip_dic, and before the queued
    /// callbacks for that slot run.
    /// </summary>
    public event Action<ChEquip> OnOneChEquipUpdate;
    /// <summary>
    /// Raised once per M2C_CH_EQUIP_GET reply that held at least one record, after the whole batch
    /// has been processed.
    /// </summary>
    public event Action OnGetChEquips;
    /// <summary>
    /// Carries chip_mix_cheid from the server reply; it is raised even when the mixed equip id is
    /// not in the base table.
    /// </summary>
    public event Action<int> OnChipMixOK;
    //时装续费
    public event Action<int> OnAvatarRenewOK;
    
    /// <summary>
    /// Each handler receives an untyped object and casts it to the message type registered next to
    /// it.
    /// </summary>
    public override void OnAppInit()
    {
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_CH_EQUIP_UPDATE, RecvChEuipUpdate, typeof(M2C_CH_EQUIP_UPDATE));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_CH_EQUIP_GET, RecvGetEquipInfo, typeof(M2C_CH_EQUIP_GET));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_CH_EQUIP_CHIP_MIXTRUE, RecvChipMixOK, typeof(M2C_CH_EQUIP_CHIP_MIXTRUE));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_CH_EQUIP_AVATAR_RENEW, RecvAvatarRenewOK, typeof(M2C_CH_EQUIP_AVATAR_RENEW));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_CH_EQUIP_GET_LANGUAGE_PRICE, RecvGetPrice, typeof(M2C_CH_EQUIP_GET_LANGUAGE_PRICE));
    }

    /// <summary>
    /// Only the equipment cache and the request timestamps are reset, so the next lookup asks the
    /// server again; _equip_price, _function_price and _requestList keep their contents.
    /// </summary>
    public override void OnRestart()
    {
        _ch_equip_dic.Clear();
        _send_get_equip_time_dic.Clear();
    }

    #region//------服务端消息处理-----------------------------------------
    //接收装备信息
    void RecvGetEquipInfo(object data)
    {
        // A message of any other type casts to null, is logged and ignored.
        M2C_CH_EQUIP_GET msg = data as M2C_CH_EQUIP_GET;
        if (msg == null)
        {
            Log.LogError("装备信息消息为空");
            return;
        }
        for (int i = 0; i < msg.arr_ch_equip.Count; i++)
        {
            PackChEquip.ChEquip ch_equip_p = msg.arr_ch_equip[i];
            // A record whose equip_id is missing from the base table is skipped entirely: it is
            // not cached, no event fires, and callbacks waiting on that slot stay queued.
            if (!DB.EquipBaseMap.HasKey(ch_equip_p.equip_id))
            {
                Log.LogError(ch_equip_p.equip_id + " 装备不存在");
                continue;
            }
            EquipBase equip_base = DB.EquipBaseMap[ch_equip_p.equip_id];
            ChEquip ch_equip = new ChEquip();
            ch_equip.id = ch_equip_p.id;
            ch_equip.equip_id = ch_equip_p.equip_id;
            // The server's bind flag is used only for non-stackable items. For example, with
            // stack_num 20 the base table's is_bind wins even if the server sent true; with
            // stack_num 1 the server value is kept.
            if (ch_equip_p.is_bind != null)
                ch_equip.is_bind = (equip_base.stack_num <= 1 ? ch_equip_p.is_bind.Value : equip_base.is_bind);
            else
                ch_equip.is_bind = equip_base.is_bind;
            // This handler builds a fresh record, so optional numbers the server left out become 0
            // instead of keeping an older value.
            ch_equip.fight_capacity = ch_equip_p.fight_capacity ?? 0;
            ch_equip.mixer_nick = ch_equip_p.mixer_nick;
            ch_equip.use_expire = ch_equip_p.use_expire ?? 0;

            if (ch_equip_p.pet_evo != null)
            {
                ch_equip.pet_evo = ConvertUtils.CopyProbufFields<PackChEquip.PetEvoEffect, entity.PetEvoEffect>(ch_equip_p.pet_evo, ch_equip.pet_evo);
                ch_equip.pet_evo.spec_effects = ch_equip_p.pet_evo.spec_effects;
            }
            // After this block pet_baowu is never null: it is the server's copy when one was sent,
            // and otherwise an empty PetBaowu.
            ch_equip.pet_baowu = new PetBaowu();
            if (ch_equip_p.pet_baowu != null)
            {
                ch_equip.pet_baowu = ConvertUtils.CopyProbufFields<PackChEquip.PetBaowu, entity.PetBaowu>(ch_equip_p.pet_baowu, ch_equip.pet_baowu);
            }
            else if (equip_base.package_type == 7)
            {
                ch_equip.pet_baowu.level = 0;
            }
            // The rune's two nested effect sets are copied into the objects already held by the
            // new RuneEffect, not into new ones.
            if (ch_equip_p.rune != null)
            {
                ch_equip.rune = new RuneEffect();
                ConvertUtils.CopyProbufFields<PackChEquip.RuneEffect, entity.RuneEffect>(ch_equip_p.rune, ch_equip.rune);
                if (ch_equip_p.rune.addi_effect_values != null)
                {
                    ConvertUtils.CopyProbufFields<PackChEquip.Effects, entity.Effects>(ch_equip_p.rune.addi_effect_values, ch_equip.rune.addi_effect_values);
                }
                if (ch_equip_p.rune.sub_effect_values != null)
                {
                    ConvertUtils.CopyProbufFields<PackChEquip.Effects, entity.Effects>(ch_equip_p.rune.sub_effect_values, ch_equip.rune.sub_effect_values);
                }
            }
            
            // The c effects are optional and copied only when present; m is copied whenever spirit
            // is present.
            if (ch_equip_p.spirit != null)
            {
                ch_equip.spirit = new SpiritEffect();
                if(ch_equip_p.spirit.c!=null)
                    ConvertUtils.CopyProbufFields<PackChEquip.Effects, entity.EquipAttrEffect>(ch_equip_p.spirit.c, ch_equip.spirit.c);
                ConvertUtils.CopyProbufFields<PackChEquip.Effects, entity.EquipAttrEffect>(ch_equip_p.spirit.m, ch_equip.spirit.m);
            }
            
            // Replaces the list with a new one filled from the server entries; chaos_effect_values
            // below follows the same rule.
            if (ch_equip_p.addi_effect_values != null)
            {
                ch_equip.addi_effect_values = new List<EquipAttrEffect>();
                ch_equip.addi_effect_values = CopyAddiEffectValues(ch_equip_p.addi_effect_values, ch_equip.addi_effect_values);
            }

            if (ch_equip_p.chaos_effect_values != null)
            {
                ch_equip.chaos_effect_values = new List<EquipAttrEffect>();
                ch_equip.chaos_effect_values = CopyAddiEffectValues(ch_equip_p.chaos_effect_values, ch_equip.chaos_effect_values);
            }
            if (ch_equip_p.pk_effect_type != null)
            {
                ch_equip.pk_effect_type = (int) ch_equip_p.pk_effect_type;
            }
            // An existing entry is replaced by this new object, so code still holding the old
            // ChEquip reference does not see the new values.
            if (_ch_equip_dic.ContainsKey(ch_equip.id))
            {
                _ch_equip_dic[ch_equip.id] = ch_equip;
            }else//装备列表之外添加的装备
            {
                _ch_equip_dic.Add(ch_equip.id, ch_equip);
            }

            if (OnOneChEquipUpdate != null)
            {
                OnOneChEquipUpdate(ch_equip);
            }

            // Every callback waiting on this slot gets the stored record in queue order, then the
            // queue is removed, so each callback runs only once.
            if (_requestList.ContainsKey(ch_equip.id))
            {
                for (int j = 0; j < _requestList[ch_equip.id].Count; j++)
                {
                    _requestList[ch_equip.id][j](ch_equip);
                }
                _requestList[ch_equip.id].Clear();
                _requestList.Remove(ch_equip.id);
            }
            // Clearing the timestamp lets a later GetEquipsInfo miss for this slot request again
            // at once instead of waiting out the 40-second gap.
            _send_get_equip_time_dic.Remove(ch_equip.id);
        }
        if (msg.arr_ch_equip.Count > 0 && OnGetChEquips != null)
        {
            OnGetChEquips();
        }
    }

    //接收装备信息有更新
    void RecvChEuipUpdate(object obj)
    {
        // Unlike RecvGetEquipInfo, this merges into the cached object when one exists. Optional
        // fields missing from the message keep their old values: an update that only sets
        // fight_capacity leaves use_expire as it was. mixer_nick is always overwritten, even with
        // null.
        M2C_CH_EQUIP_UPDATE msg = obj as M2C_CH_EQUIP_UPDATE;
        var ch_equip_p = msg.ch_equip;
        ChEquip ch_equip;
        if (_ch_equip_dic.ContainsKey(ch_equip_p.id))
        {
             ch_equip = _ch_equip_dic[ch_equip_p.id];
        }else
        {
            ch_equip = new ChEquip();
        }
        ch_equip.id = ch_equip_p.id;
        ch_equip.equip_id = ch_equip_p.equip_id;
        // The base table is indexed here without a HasKey check, unlike the batch handler.
        var equip_base=DB.EquipBaseMap[ch_equip_p.equip_id];
        if (ch_equip_p.is_bind != null)
            ch_equip.is_bind = (equip_base.stack_num <= 1 ? ch_equip_p.is_bind.Value : equip_base.is_bind);// 只有不可堆叠物品才向服务器取绑定状态
        if (ch_equip_p.fight_capacity != null)
            ch_equip.fight_capacity = ch_equip_p.fight_capacity.Value;
        ch_equip.mixer_nick = ch_equip_p.mixer_nick;
        if (ch_equip_p.use_expire != null)
            ch_equip.use_expire = ch_equip_p.use_expire.Value;

        if (ch_equip_p.pet_evo != null)
        {
            ch_equip.pet_evo = ConvertUtils.CopyProbufFields<PackChEquip.PetEvoEffect, entity.PetEvoEffect>(ch_equip_p.pet_evo, ch_equip.pet_evo);
            ch_equip.pet_evo.spec_effects = ch_equip_p.pet_evo.spec_effects;
        }
        // Ensures pet_baowu is non-null even when neither the cache nor the message supplied one.
        if (ch_equip.pet_baowu == null)
        {
            ch_equip.pet_baowu = new PetBaowu();
        }
        if (ch_equip_p.pet_baowu != null)
        {
            ch_equip.pet_baowu = new PetBaowu();
            ch_equip.pet_baowu = ConvertUtils.CopyProbufFields<PackChEquip.PetBaowu, entity.PetBaowu>(ch_equip_p.pet_baowu, ch_equip.pet_baowu);
        }
        if (ch_equip_p.rune != null)
        {
            ch_equip.rune = new RuneEffect();
            ConvertUtils.CopyProbufFields<PackChEquip.RuneEffect, entity.RuneEffect>(ch_equip_p.rune, ch_equip.rune);
            if (ch_equip_p.rune.addi_effect_values != null)
            {
                ConvertUtils.CopyProbufFields<PackChEquip.Effects, entity.Effects>(ch_equip_p.rune.addi_effect_values, ch_equip.rune.addi_effect_values);
            }
            if (ch_equip_p.rune.sub_effect_values != null)
            {
                ConvertUtils.CopyProbufFields<PackChEquip.Effects, entity.Effects>(ch_equip_p.rune.sub_effect_values, ch_equip.rune.sub_effect_values);
            }
        }

        if (ch_equip_p.spirit != null)
        {
            ch_equip.spirit = new SpiritEffect();
            if(ch_equip_p.spirit.c!=null)
            ConvertUtils.CopyProbufFields<PackChEquip.Effects, entity.EquipAttrEffect>(ch_equip_p.spirit.c,ch_equip.spirit.c);
            ConvertUtils.CopyProbufFields<PackChEquip.Effects, entity.EquipAttrEffect>(ch_equip_p.spirit.m,ch_equip.spirit.m);
        }
            
        if (ch_equip_p.addi_effect_values != null)
        {
            ch_equip.addi_effect_values = new List<EquipAttrEffect>();
            ch_equip.addi_effect_values = CopyAddiEffectValues(ch_equip_p.addi_effect_values, ch_equip.addi_effect_values);
        }
        if (ch_equip_p.chaos_effect_values != null)
        {
            ch_equip.chaos_effect_values = new List<EquipAttrEffect>();
            ch_equip.chaos_effect_values = CopyAddiEffectValues(ch_equip_p.chaos_effect_values, ch_equip.chaos_effect_values);
        }
        // For an entry that was already cached this stores the same object that was just edited in
        // place.
        if (_ch_equip_dic.ContainsKey(ch_equip.id))
        {
            _ch_equip_dic[ch_equip.id] = ch_equip;
        }else//装备列表之外添加的装备
        {
            _ch_equip_dic.Add(ch_equip.id, ch_equip);
        }
        // The throttle timestamp is cleared before events fire, so listeners that look the slot up
        // again are not held back by the 40-second gap.
        _send_get_equip_time_dic.Remove(ch_equip.id);

        if (OnOneChEquipUpdate != null)
        {
            OnOneChEquipUpdate(ch_equip);
        }
        if (_requestList.ContainsKey(ch_equip.id))
        {
            for (int i = 0; i < _requestList[ch_equip.id].Count; i++)
            {
                _requestList[ch_equip.id][i](ch_equip);
            }
            _requestList[ch_equip.id].Clear();
            _requestList.Remove(ch_equip.id);
        }
    }
    #endregion





    #region//----接口与数据------------------------------------------

    /// <summary>
    /// <para>得到某个装备信息 会一定钢从服务端取得数据 不依赖数据池（如果没有则异步从服务端取得给的玩家池子，并回掉) 装备数据池为组件数据动态保存的池子 会自动更新里面的数据(如果有提供目标玩家的id则不使用数据池只会从服务端获得他的装备数据)</para>
    /// </summary>
    /// <param name="ch_equip_id"></param>
    /// <param name="equip_id"></param>
    /// <param name="gcid"></param>
    public ChEquip GetEquipInfo(int ch_equip_id, int equip_id, ulong gcid = 0)
    {
        ChEquip ch_equip;
        bool is_self = ObjUtils.IsSelfRole(gcid);
        // Other players' items go to the other-role model, and the local cache is neither read nor
        // written for them.
        if (!is_self)//别的玩家道具信息
        {
            ch_equip = PluginMM.other_role.model.GetOtherChEquip(gcid, ch_equip_id, equip_id);
            return ch_equip;
        }

        // A zero slot id or zero equip id means no item, and the result is null.
        if (ch_equip_id == 0 || equip_id == 0)
        {
            ch_equip = null;
        }
        else if (_ch_equip_dic.ContainsKey(ch_equip_id))
        {
            ch_equip = _ch_equip_dic[ch_equip_id];
        }
        else
        {
            // A cache miss goes through the batch path with one entry. For example, slot 305 with
            // equip 1001 returns a placeholder built from the base table right away; the real
            // record arrives later through RecvGetEquipInfo, so the caller sees it on a later call
            // or through OnOneChEquipUpdate.
            Dictionary<int, int> d = new Dictionary<int, int>();
            d.Add(ch_equip_id, equip_id);
            var list = GetEquipsInfo(d);
            if (list.Count > 0)
            {
                ch_equip = list[0];
            }
            else
            {
                ch_equip = null;
            }
        }
        return ch_equip;
    }
    /// <summary>
    /// <para>装备栏ID到装备ID的映射 负数装备栏代表用临时装备信息</para>
    /// </summary>
    public List<ChEquip> GetEquipsInfo(Dictionary<int, int> cheid2eids)
    {
        // Results follow the dictionary's enumeration order; slot 0 is skipped, so the list can be
        // shorter than the input.
        List<ChEquip> ch_equip_list = new List<ChEquip>();
        if (cheid2eids.Count == 0) return ch_equip_list;
        // Server time in milliseconds, compared below against the 40000 ms request gap.
        long cur_time = TimeUtils.GetServerTimeMs();
        List<int> ch_equip_ids = new List<int>();//装备栏列表
        foreach (var chid in cheid2eids.Keys)
        {
            if (chid == 0) continue;
            var eid = cheid2eids[chid];//装备ID
            var equip_base = DB.EquipBaseMap[eid];
            // Negative slot ids are local temporary items: a placeholder is built from the base
            // table, always overwrites the cache entry, and is never requested from the server.
            if (chid < 0)
            {
                var ch_equip = NewDaoJuChEquip(equip_base, chid);
                _ch_equip_dic[chid]=ch_equip;
                ch_equip_list.Add(ch_equip);
            }else
            {
                if (!_ch_equip_dic.ContainsKey(chid))//装备栏数据没获取到过 会请求后端返回部分必须资料
                {
                    var ch_equip = NewDaoJuChEquip(equip_base, chid);
                    // For items that qualify here the placeholder is returned but not cached, so
                    // later calls keep missing the cache until the server reply fills it.
                    if (equip_base.stack_num <= 1 && equip_base.equip_sort_id!=1012)//只有不堆叠的装备才能向服务器要数据（绑定状态）
                    {
                        // A request is sent if none is recorded or the last one is more than 40000
                        // ms old. With a request at 100000, a call at 130000 is skipped because
                        // 140000 < 130000 is false, while a call at 140001 sends again.
                        if (!_send_get_equip_time_dic.ContainsKey(chid) ||_send_get_equip_time_dic[chid] + 40000 < cur_time)
                        {
                            ch_equip_ids.Add(chid);
                            _send_get_equip_time_dic[chid] = cur_time;//缓存这次数据请求的发送时间（用于后面的限制离下次的发送间隔）
                        }
                    }else
                    {
                        // Stackable items and sort 1012 are never requested; their base-table
                        // placeholder stays cached as the record for that slot.
                        _ch_equip_dic[chid] = ch_equip;
                    }
                    ch_equip_list.Add(ch_equip);
                }
                else
                {
                    ch_equip_list.Add(_ch_equip_dic[chid]);
                }
            }
        }
        // Every slot that passed the throttle goes out in one C2M_CH_EQUIP_GET message.
        if (ch_equip_ids.Count > 0) SendGetEquipsInfo(ch_equip_ids);//一次性发起所有装备数据请求 效率最高
        return ch_equip_list;
    }

    void SendGetEquipsInfo(List<int> ch_equip_ids)
    {
        if (ch_equip_ids.Count == 0) return;
        C2M_CH_EQUIP_GET msg=new C2M_CH_EQUIP_GET();
        msg.arr_ch_equip_id = ch_equip_ids;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CH_EQUIP_GET, msg);
    }

    //创建一个物品装备
    public ChEquip NewDaoJuChEquip(EquipBase equip_base, int ch_equip_id)
    {
        // Builds a record only from base-table data: bind flag, a fight capacity computed from the
        // base effects, and default attributes, with no server state involved.
        ChEquip ch_equip = new ChEquip();
        ch_equip.id = ch_equip_id;
        ch_equip.equip_id = equip_base.id;
        ch_equip.is_bind = equip_base.is_bind;
        if (equip_base.base_effect_values != null)
        {
            Effects effects = new Effects();
            ConvertUtils.SetProperty(effects, equip_base.base_effect_values);
            ch_equip.fight_capacity = EntityUtils.CalcFightCapacity(equip_base.prof, effects);
        }
        if (equip_base.addi_effect_values != null)
        {
            List<EquipAttrEffect> addi_effect_values = new List<EquipAttrEffect>();
            foreach (object item in equip_base.addi_effect_values)
            {
                EquipAttrEffect attr_effect = new EquipAttrEffect();
                ConvertUtils.SetProperty(attr_effect, item as Hashtable);
                addi_effect_values.Add(attr_effect);
            }
            // The default attribute list is stored only if it has entries, and each entry adds its
            // own fight capacity to the base value.
            if (addi_effect_values.Count > 0)
            {
                ch_equip.addi_effect_values = addi_effect_values;
                foreach (EquipAttrEffect effect in addi_effect_values)
                {
                    ch_equip.fight_capacity += EntityUtils.CalcFightCapacity(equip_base.prof, effect);
                }
            }
        }
        // Items that EquipUtils reports as baowu get an empty PetBaowu.
        if (EquipUtils.IsBaowu(equip_base.id))
        {
            ch_equip.pet_baowu = new PetBaowu();
        }
        // For runes, growth rows are looked up with 3 and 4 together with the item's quality. The
        // fixed sub-effect type takes its value from the first row, and each key of
        // rune_addi_default_effect_types takes its value from the second; each value is summed
        // into the matching effects object.
        if (EquipUtils.IsRune(equip_base.equip_sort_id))
        {
            ch_equip.rune = new RuneEffect();
            Effects addi_effects = ch_equip.rune.addi_effect_values;
            Effects sub_effects = ch_equip.rune.sub_effect_values;
            RuneEffectGrowBase addi_rune_effect_grow = RuneUtils.GetRuneEffectGrowBase(4, equip_base.quality);
            if (!string.IsNullOrEmpty(equip_base.rune_sub_fix_effect_type))
            {
                EntityUtils.EntityObjSum(ref sub_effects, equip_base.rune_sub_fix_effect_type, EntityUtils.GetDoubleValueByField(RuneUtils.GetRuneEffectGrowBase(3, equip_base.quality), equip_base.rune_sub_fix_effect_type));
            }
            Hashtable hashtable = equip_base.rune_addi_default_effect_types;
            if (hashtable != null && hashtable.Count > 0)
            {
                foreach (DictionaryEntry item in hashtable)
                {
                    string t = Convert.ToString(item.Key);
                    EntityUtils.EntityObjSum(ref addi_effects, t, EntityUtils.GetDoubleValueByField(addi_rune_effect_grow, t));
                }
            }
        }
        return ch_equip;
    }

    //复制附加属性列表
    public List<EquipAttrEffect> CopyAddiEffectValues(List<PackChEquip.Effects> from, List<EquipAttrEffect> to)
    {
        // The target list is cleared first, so whatever it held is replaced by one new
        // EquipAttrEffect per source entry; the same list is returned.
        to.Clear();
        foreach (PackChEquip.Effects effect_p in from)
        {
            EquipAttrEffect effect = new EquipAttrEffect();
            effect = ConvertUtils.CopyProbufFields<PackChEquip.Effects, entity.EquipAttrEffect>(effect_p, effect);
            to.Add(effect);
        }
        return to;
    }

    /// <summary>
    /// 检测是否满足合成条件 (合成材料道具的数量要求等)
    /// </summary>
    public bool IsMeetSatisfyConditions(int euqip_id)
    {
        // Returns false for an unknown id, missing need_chips, a key or count that does not parse
        // as int, or any material short of its count. For example, {5001: 10} with 7 in the
        // package gives false; an empty need_chips table gives true.
        bool ret = true;
        EquipBase equip_base;
        if (DB.EquipBaseMap.HasKey(euqip_id))
            equip_base = DB.EquipBaseMap[euqip_id];
        else
            return false;
        Hashtable hash = equip_base.need_chips;
        if (hash == null)
        {
            ret = false;
            return ret;
        }
        else
        {
            foreach (DictionaryEntry de in hash)
            {
                int daoju_id, daoju_num;
                if (int.TryParse(de.Key.ToString(), out daoju_id) == false || int.TryParse(de.Value.ToString(), out daoju_num) == false)
                    return false;
                int cur_daoju_num = PluginMM.packageControl.model.GetEquipNumberByID(daoju_id);
                if (cur_daoju_num >= daoju_num) continue;
                ret = false;
                break;
            }
        }
        return ret;
    }

    /// <summary>
    /// 发送合成碎片请求 (is_mixture_all:之前是否需要合成到满 目前未实现)
    /// </summary>
    public void SendChipMixtureEquip(int equip_id, bool is_mixture_all = false)
    {
        // is_mixture_all is passed to the server unchanged; the reply is handled by RecvChipMixOK.
        C2M_CH_EQUIP_CHIP_MIXTRUE msg = new C2M_CH_EQUIP_CHIP_MIXTRUE();
        msg.equip_id = equip_id;
        msg.is_mixture_all = is_mixture_all;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CH_EQUIP_CHIP_MIXTRUE, msg);
    }

    //接收道具合成好消息后 弹出物品对象
    private void RecvChipMixOK(object obj)
    {
        M2C_CH_EQUIP_CHIP_MIXTRUE msg = obj as M2C_CH_EQUIP_CHIP_MIXTRUE;
        int equip_id = msg.mixed_eid;
        // The success tip is shown only when the mixed id is in the base table; OnChipMixOK is
        // raised either way.
        bool valid = DB.EquipBaseMap.HasKey(equip_id);
        if (valid)
        {
            EquipBase equip_info = DB.EquipBaseMap[equip_id];
            BaseMM.notice.ShowTip(Lang.GetString("#MIXED_PANEL_SUCCESS", equip_info.title));
        }
        if (OnChipMixOK != null)
        {
            OnChipMixOK(msg.chip_mix_cheid);
        }
    }

    #endregion


    /// <summary>
    /// 发送时装续费
    /// </summary>
    /// <param name="ch_equip_id">装备栏ID</param>
    /// <param name="equip_id">装备id</param>
    /// <param name="renew_day">续费天数</param>
    public void SendAvatarRenew(int ch_equip_id, int equip_id, int renew_day)
    {
        // The result comes back through RecvAvatarRenewOK, which only forwards the slot id to
        // OnAvatarRenewOK.
        C2M_CH_EQUIP_AVATAR_RENEW msg = new C2M_CH_EQUIP_AVATAR_RENEW();
        msg.ch_equip_id = ch_equip_id;
        msg.equip_id = equip_id;
        msg.renew_day = renew_day;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CH_EQUIP_AVATAR_RENEW, msg);
    }

    //接收时装续费OK
    private void RecvAvatarRenewOK(object obj)
    {
        M2C_CH_EQUIP_AVATAR_RENEW msg = obj as M2C_CH_EQUIP_AVATAR_RENEW;
        // Without listeners the reply is dropped and no state changes.
        if (OnAvatarRenewOK == null) return;
        OnAvatarRenewOK(msg.ch_equip_id);
    }

    /// <summary>
    /// 发送获得语言包的价钱
    /// </summary>
    public void GetPrice()
    {
        // The request has no fields; the reply fills both price tables through RecvGetPrice.
        C2M_CH_EQUIP_GET_LANGUAGE_PRICE msg = new C2M_CH_EQUIP_GET_LANGUAGE_PRICE();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CH_EQUIP_GET_LANGUAGE_PRICE,msg);
    }
    /// <summary>
    /// 接受语言包的价钱
    /// </summary>
    /// <param name="obj"></param>
    private void RecvGetPrice(object obj)
    {
        M2C_CH_EQUIP_GET_LANGUAGE_PRICE msg = obj as M2C_CH_EQUIP_GET_LANGUAGE_PRICE;
        // An entry can set a numeric key, a string key or both. Values are cast to short, and a
        // repeated key keeps the last value.
        for (int i = 0; i < msg.arr_equip_price.Count; i++)
        {
            LanguagePrice price = msg.arr_equip_price[i];
            if (price.price_key != null)//装备类型
            {
                _equip_price[(int) price.price_key] = (short)price.price_value;
            }
            if (price.price_key_str != null)//功能
            {
                _function_price[price.price_key_str] = (short)price.price_value;
            }
        }
    }
    /// <summary>
    /// 获得装备的价钱信息
    /// </summary>
    public int GetEquipPrice(int equip_id, int default_price = 99999)
    {
        // Ids with no price received yet return default_price, which is 99999 unless the caller
        // passes another value.
        int valid = default_price;
        if (_equip_price.ContainsKey(equip_id))
        {
            valid = _equip_price[equip_id];
        }
        return valid;
    }
    /// <summary>
    /// 获得各个功能的价钱信息
    /// </summary>
    public int GetEquipPrice(string function_name, int default_price = 99999)
    {
        // Same lookup as above, but for _function_price keyed by name.
        int valid = default_price;
        if (_function_price.ContainsKey(function_name))
        {
            valid = _function_price[function_name];
        }
        return valid;
    }

    /// <summary>
    /// 装备是否过期，暂时用在时装上
    /// </summary>
    /// <param name="ch_equip_id">装备栏id</param>
    /// <returns></returns>
    public bool isExpire(int ch_equip_id)
    {
        // A slot that is not in the cache counts as not expired.
        ChEquip ch_equip;
        _ch_equip_dic.TryGetValue(ch_equip_id, out ch_equip);
        if(ch_equip == null)
        {
            return false;
        }
        else
        {
            return isExpire(ch_equip);
        }
    }
    /// <summary>
    /// 装备是否过期，暂时用在时装上
    /// </summary>
    /// <param name="ch_equip">装备栏</param>
    /// <param name="equip_base">装备的base表，可以为null</param>
    /// <returns></returns>
    public bool isExpire(ChEquip ch_equip, EquipBase equip_base = null,ulong gcid = 0)
    {
        // Items of sort 1011 ignore use_expire and count as expired when the role's lover_cid is
        // 0. For other items a use_expire of 0 means no expiry; otherwise an item with use_expire
        // 1000 is expired once server time in seconds reaches 1000.
        bool result = false;
        if(equip_base == null)
        {
            equip_base = DB.EquipBaseMap[ch_equip.equip_id];
        }
        if(equip_base.equip_sort_id == 1011)
        {
            //夫妻时装在角色没有伴侣时视为过期
            Character role;
            // A non-zero gcid checks that player's character through the other-role model; 0
            // checks the local role.
            if (gcid != 0)
            {
                role = PluginMM.other_role.model.GetCharacter(gcid);
            }
            else
            {
                role = PluginMM.role.model.role; 
            }
            result = role.lover_cid == 0;
        }
        else if(ch_equip.use_expire != 0)
        {
            result = ch_equip.use_expire <= TimeUtils.GetServerTimeSec();
        }
        return result;
    }
}
