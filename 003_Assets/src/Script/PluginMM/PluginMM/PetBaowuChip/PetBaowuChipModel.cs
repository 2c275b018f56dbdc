/*
 * Keeps the client-side state for pet baowu chips and turns server replies into events and result
 * panels. It tracks chip counts per baowu, the cached rob-target lists per chip, the shield
 * (mianzhan) expiry and the rob log. Public methods send C2M requests, and OnAppInit registers a
 * handler for each M2C reply; most handlers update the dictionaries and then raise an event. A rob
 * runs in this order: StartChipRob checks endurance and the shield, requests arena info and sends
 * the start request. OnStartChipRob then raises OnStartPK if a fight is needed, ChipRobFinish
 * reports the fight, and OnChipRobFinish shows the outcome panel.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using entity;
using PackChPetBaowuChip;
using UnityEngine;

partial class PetBaowuChipModel : Model
{
    /// <summary>
    /// Must be assigned before any rob reply arrives, since OnAutoRob, OnStartChipRob and
    /// OnChipRobFinish call control.HideQiangduoPanel without a null check.
    /// </summary>
    public PetBaowuChipControl control;

    //保物横切面数据变更
    public event Action OnMyChipDataUpdate;
    //合成事件
    public event Action OnMixtureEvent;
    //单个碎片数据更新
    public event Action<entity.ChPetBaowuChip> OnChipItemUpdate;
    //可抢夺列表更新
    public event Action OnCanRobChipListUpdate;
    //免战 多少秒
    public event Action<int> OnMianzhanExpireUpdate;
    //获取抢夺日志
    public event Action OnGetQiangduoLog;
    //进入pk的触发事件 （参数1 战斗属性 参数2 碎片id 参数3 cid）
    public event Action<PackArena.ChArenaDetail, int, int> OnStartPK;

    //保物id -> (碎片id -> 碎片数据)
    Dictionary<int, Dictionary<int, entity.ChPetBaowuChip>> _chipDic = new Dictionary<int, Dictionary<int, entity.ChPetBaowuChip>>();
    //碎片id -> 可抢夺列表
    Dictionary<int, List<entity.BaowuChipForClient>> _canRobChipDict = new Dictionary<int, List<entity.BaowuChipForClient>>();
    /// <summary>
    /// Taken from PluginMM.arena.model in OnAppInit; when a PK starts, its ArenaAttribDict is read
    /// for the target that StartChipRob requested info for.
    /// </summary>
    ArenaModel _arena_model;
    /// <summary>
    /// Set to true on every StartChipRob call and set to false only when OnStartChipRob reaches the
    /// PK branch. OnChipRobFinish passes it on as is_miaosha, so a rob that ended without a fight
    /// reports true.
    /// </summary>
    bool _is_ko;
    /// <summary>
    /// The win panel from the last single rob, kept so the next start or finish reply can hide it;
    /// ClearAgaginPanel drops the reference.
    /// </summary>
    BehaviorWinPanel _again_panel;

    /// <summary>
    /// Handlers receive the reply as object and cast it themselves; StartChipRob depends on
    /// _arena_model, which is only taken here.
    /// </summary>
    public override void OnAppInit()
    {
        base.OnAppInit();

        OpcodeMap.AddCallback(typeof(M2C_BAOWU_CHIP_LIST_GET), OnGetMyChipList);
        OpcodeMap.AddCallback(typeof(M2C_BAOWU_CHIP_UPDATE), OnChipDataUpdate);
        OpcodeMap.AddCallback(typeof(M2C_BAOWU_CHIP_ROB_INFO_GET), OnGetRobInfo);
        OpcodeMap.AddCallback(typeof(M2C_BAOWU_CHIP_ROB_INFO_UPDATE), OnGetRobUpdate);
        OpcodeMap.AddCallback(typeof(M2C_BAOWU_CHIP_REFRESH), OnRefreshRobChipList);
        OpcodeMap.AddCallback(typeof(M2C_BAOWU_CHIP_ROB_START), OnStartChipRob);
        OpcodeMap.AddCallback(typeof(M2C_BAOWU_CHIP_ROB_FINISH), OnChipRobFinish);
        OpcodeMap.AddCallback(typeof(M2C_BAOWU_CHIP_ROB_AUTO), OnAutoRob);
        OpcodeMap.AddCallback(typeof(M2C_BAOWU_CHIP_ROB_LOG_GET), OnGetRobLog);
        OpcodeMap.AddCallback(typeof(M2C_BAOWU_CHIP_BAOWU_MIXTURE), OnBwMixture);
        OpcodeMap.AddCallback(typeof(M2C_BAOWU_CHIP_OPEN_MIANZHAN), OnUsedMianzhan);
        _arena_model = PluginMM.arena.model;
    }
    //默认显示的配饰（开发要求策划对的）
    List<int> DefaultBaowuIds = new List<int>();

    /// <summary>
    /// Ids in DefaultBaowuIds keep their _chipDic entry even when every chip count is zero (see
    /// RemoveNoChipsItem).
    /// </summary>
    public bool IsDefaultBaoWu(int equip_id)
    {
        return DefaultBaowuIds.Contains(equip_id);
    }

    //请求数据
    public void GetMyChipList()
    {
        //发送统一请求数据包
        var info = new C2M_BAOWU_CHIP_LIST_GET();
        // The reply arrives later in OnGetMyChipList, which rebuilds the whole cache.
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_BAOWU_CHIP_LIST_GET, info);

        // Fills default zero-count entries only when nothing is cached yet, so the UI has
        // something to show before the reply; an existing cache is left as it is.
        if (_chipDic.Count == 0)
        {
            //添加默认的
            foreach (var v in DefaultBaowuIds)
            {
                AddDefaultBaowu(v);
            }
        }
    }
    //收到请求数据
    void OnGetMyChipList(object obj)
    {
        M2C_BAOWU_CHIP_LIST_GET info = obj as M2C_BAOWU_CHIP_LIST_GET;
        if (info != null)
        {
            // A full replace: chips missing from the reply are dropped. Defaults are re-added
            // first, so AddChip then finds their zero entries for chips the server sends and
            // raises OnChipItemUpdate for them.
            _chipDic.Clear();
            //添加默认的
            foreach (var v in DefaultBaowuIds)
            {
                AddDefaultBaowu(v);
            }
            for (int i = 0; i < info.arr_baowu_chip.Count; i++)
            {
                PackChPetBaowuChip.ChPetBaowuChip item = info.arr_baowu_chip[i];
                AddChip(item);
            }
            // Prunes baowu left with no chips and raises OnMyChipDataUpdate once for the whole
            // list.
            RereshChipsItem();
        }
        else
        {
            Log.LogError("Chip取不到信息");
        }
    }
    //更新数据
    void OnChipDataUpdate(object obj)
    {
        var info = obj as M2C_BAOWU_CHIP_UPDATE;
        if (info != null)
        {
            // A single-chip push is merged into the cache; if the chip was already cached, AddChip
            // also raises OnChipItemUpdate for it.
            PackChPetBaowuChip.ChPetBaowuChip item = info.chpet_baowu_chip;
            bool need_item_update = AddChip(item);
            RereshChipsItem();
        }
    }
    //刷新碎片事件
    public void RereshChipsItem()
    {
        //兼容没有的情况
        RemoveNoChipsItem();
        // With no subscribers the pruning still happens; only the notification is skipped.
        if (OnMyChipDataUpdate == null)
            return;
        OnMyChipDataUpdate();
    }

    /// <summary>
    /// Drops every non-default baowu whose chips all have stack_num 0, or that has no chips. For
    /// example, {a:0, b:0} is removed, while {a:0, b:2} is kept. Keys are collected first because
    /// removing from a Dictionary while enumerating it throws InvalidOperationException.
    /// </summary>
    void RemoveNoChipsItem()
    {
        List<int> need_remove_datas = new List<int>();
        foreach (var v in _chipDic)
        {
            int key = v.Key;
            //不是默认的才会删除
            if (!DefaultBaowuIds.Contains(key))
            {
                bool check_no_items = true;
                foreach (var v2 in v.Value)
                {
                    //有数量的不删除
                    if (v2.Value.stack_num > 0)
                    {
                        check_no_items = false;
                        break;
                    }
                }
                if (check_no_items)
                {
                    need_remove_datas.Add(key);
                }
            }
        }
        foreach (var i in need_remove_datas)
        {
            _chipDic.Remove(i);
        }
    }



    //刷新碎片，返回是否是新增的碎片
    bool AddChip(PackChPetBaowuChip.ChPetBaowuChip item)
    {
        // Groups the chip under the baowu_equip_id of its EquipBaseMap entry. Returns true only
        // when the chip was not cached before, and in that case OnChipItemUpdate is not raised.
        bool add_chip_ani = false;
        // Unknown chip ids are logged and skipped, so nothing is cached for them and false is
        // returned.
        if (!DB.EquipBaseMap.HasKey(item.chip_equip_id))
        {
            Log.LogError("AddChip: chip_equip_id " + item.chip_equip_id + " not found");
            return false;
        }
        var equipbase = DB.EquipBaseMap[item.chip_equip_id];

        entity.ChPetBaowuChip _chpet_baowu_chip;
        //保物数据不是空的时候修改保物数量
        if (!_chipDic.ContainsKey(equipbase.baowu_equip_id))
            _chipDic[equipbase.baowu_equip_id] = new Dictionary<int, entity.ChPetBaowuChip>();

        if (!_chipDic[equipbase.baowu_equip_id].ContainsKey(equipbase.id))
        {
            _chpet_baowu_chip = new entity.ChPetBaowuChip();
            //没有碎片的情况，主动修改数量
            add_chip_ani = true;
        }
        else
        {
            _chpet_baowu_chip = _chipDic[equipbase.baowu_equip_id][equipbase.id];
        }
        // The dictionary stores whatever object CopyProbufFields returns, because that result is
        // reassigned and written back on the store below.
        _chpet_baowu_chip = ConvertUtils.CopyProbufFields(item, _chpet_baowu_chip);

        // Listeners receive the merged object before it is written back; they get the same
        // reference that is then stored.
        if (!add_chip_ani && OnChipItemUpdate != null)
        {
            OnChipItemUpdate(_chpet_baowu_chip);
        }

        _chipDic[equipbase.baowu_equip_id][equipbase.id] = _chpet_baowu_chip;

        return add_chip_ani;
    }



    //补入默认baowu下的碎片列表
    void AddDefaultBaowu(int id)
    {
        // Does nothing if the baowu is already cached. Otherwise it creates one zero-count entry
        // per key of need_baowu_chip_ids; the hashtable values are not read.
        if (!_chipDic.ContainsKey(id))
        {
            Dictionary<int, entity.ChPetBaowuChip> default_data = new Dictionary<int, entity.ChPetBaowuChip>();
            var equip_base = DB.EquipBaseMap[id];
            Hashtable hs = equip_base.need_baowu_chip_ids;

            foreach (DictionaryEntry kv in hs)
            {
                // Hashtable keys are typed object, so each one is converted to an int chip id.
                int need_baowu_id = Convert.ToInt32(kv.Key);
                entity.ChPetBaowuChip data;
                data = new entity.ChPetBaowuChip();
                default_data[need_baowu_id] = data;
                data.chip_equip_id = need_baowu_id;
                data.stack_num = 0;
            }
            _chipDic[id] = default_data;
        }
    }

    //获取对应的碎片
    public Dictionary<int, entity.ChPetBaowuChip> GetBaowuChips(int baowuEquipId)
    {
        // Returns the live inner dictionary, so changes made by a caller change the cache. Returns
        // null for a baowu that was never cached or has been pruned.
        if (_chipDic.ContainsKey(baowuEquipId))
            return _chipDic[baowuEquipId];
        else
            return null;
    }

    #region 从服务端的配置获取



    //获取对应保物的碎片  
    public List<EquipBase> GetBaowuChipsForBaowu(int sort_id)
    {
        // Builds the list from cached baowu only, in dictionary enumeration order, keeping those
        // whose equip_sort_id matches.
        var ret = new List<EquipBase>();
        //鉴于策划策划的意思------m
        // 1.如果该保物已解锁的碎片 >0 并且 为0套装碎片显示
        // 2.如果该保物已解锁的碎片 = 0 并且 还有该保物的碎片 全部隐藏
        foreach (var kv in _chipDic)
        {
            // Baowu with an empty chip map, or with an id missing from EquipBaseMap, are skipped.
            if (kv.Value.Count > 0 && DB.EquipBaseMap.HasKey(kv.Key))
            {
                var equipbase = DB.EquipBaseMap[kv.Key];
                if (equipbase.equip_sort_id == sort_id)
                    ret.Add(equipbase);
            }
        }

        //前端补充外显衣服
        if (sort_id == 1030)
        {
            // For sort 1030, this fixed entry is inserted at index 0 unless the list already
            // contains it.
            int clothing_id = 1030_0001;
            var clothing = DB.EquipBaseMap[clothing_id];
            if (!ret.Contains(clothing))
                ret.Insert(0, clothing);
        }
        return ret;

    }



    //合成一个保物
    public void BwMixture(int equip_id)
    {
        // The reply is handled in OnBwMixture.
        var info = new C2M_BAOWU_CHIP_BAOWU_MIXTURE();
        info.baowu_equip_id = equip_id;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_BAOWU_CHIP_BAOWU_MIXTURE, info);
    }


    public void AutoRob(int equip_id)
    {
        // The reply is handled in OnAutoRob, which shows the result panel and hides the rob panel.
        var info = new C2M_BAOWU_CHIP_ROB_AUTO();
        info.baowu_equip_id = equip_id;

        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_BAOWU_CHIP_ROB_AUTO, info);
    }


    void OnAutoRob(object obj)
    {
        // A direct cast, unlike the as-casts in the other handlers, so a reply of another type
        // throws InvalidCastException.
        var info = (M2C_BAOWU_CHIP_ROB_AUTO)obj;

        QiangduoAutoResultPanel.ShowResult(info);
        control.HideQiangduoPanel();
    }
    #region ===============================功能实现============================



    //合成一个宝物
    void OnBwMixture(object obj)
    {
        // Merges the returned chips through AddChip only. RereshChipsItem is not called, so
        // OnMyChipDataUpdate is not raised and empty baowu are not pruned here; listeners get
        // OnChipItemUpdate for each cached chip and then OnMixtureEvent.
        M2C_BAOWU_CHIP_BAOWU_MIXTURE info = obj as M2C_BAOWU_CHIP_BAOWU_MIXTURE;
        int equip_id = info.baowu_equip_id;
        List<PackChPetBaowuChip.ChPetBaowuChip> chips = info.arr_baowu_chip;

        //清理一些碎片
        if (chips != null)
        {
            foreach (PackChPetBaowuChip.ChPetBaowuChip chpet_baowu_chip in chips)
            {
                AddChip(chpet_baowu_chip);
            }
        }

        //合成一个
        if (OnMixtureEvent != null)
        {
            OnMixtureEvent();
        }
    }

    #endregion
    #endregion
    #region 移动端抢夺功能

    //刷新抢夺列表 需要进入客户端发送请求
    //收到信令之后的 刷新抢夺列表
    public void GetRobInfo()
    {
        var info = new C2M_BAOWU_CHIP_ROB_INFO_GET();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_BAOWU_CHIP_ROB_INFO_GET, info);
    }

    void OnGetRobInfo(object obj)
    {
        var info = obj as M2C_BAOWU_CHIP_ROB_INFO_GET;
        if (info == null)
            return;

        //免战时间赋予
        if (info.rob_mianzhan_expire != null)
        {
            SetMianZhanExpire((int)info.rob_mianzhan_expire);
        }
    }

    //被抢夺 免战时间更新
    void OnGetRobUpdate(object obj)
    {
        M2C_BAOWU_CHIP_ROB_INFO_UPDATE info = obj as M2C_BAOWU_CHIP_ROB_INFO_UPDATE;
        if (info == null)
            return;

        //直接修改免战时间
        if (info.rob_mianzhan_expire != null)
        {
            // Pushed when this player is robbed; handled the same way as the info reply.
            SetMianZhanExpire((int)info.rob_mianzhan_expire);
        }
    }

    /// <summary>
    /// Both rob-info handlers go through here, so the stored value and the OnMianzhanExpireUpdate
    /// event always carry the same expiry, which StartChipRob compares with server seconds.
    /// </summary>
    void SetMianZhanExpire(int expire)
    {
        _rob_mianzhan_expire = expire;
        if (OnMianzhanExpireUpdate != null)
            OnMianzhanExpireUpdate(expire);
    }

    //用于记录的免战时间 根据服务器主动更新
    public int _rob_mianzhan_expire = 0;
    /// <summary>
    /// A read-only accessor, although the backing field above is public and writable.
    /// </summary>
    public int Mianzhan_expire
    {
        get
        {
            return _rob_mianzhan_expire;
        }
    }


    //获取对应的碎片抢夺列表
    public List<entity.BaowuChipForClient> GetCanRobList(int chip_id)
    {
        // Returns the live cached list, or null before the first refresh for that chip.
        if (_canRobChipDict.ContainsKey(chip_id))
            return _canRobChipDict[chip_id];
        else
            return null;
    }

    //PLAYER 刷新一个碎片列表
    public void BaowuChipRefresh(int chip_euqip_id)
    {
        var info = new C2M_BAOWU_CHIP_REFRESH();
        info.chip_equip_id = chip_euqip_id;
        // The reply is handled in OnRefreshRobChipList.
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_BAOWU_CHIP_REFRESH, info);
    }

    //SERVER 给客户端 的相应  这里开始缓存抢夺列表
    void OnRefreshRobChipList(object obj)
    {
        M2C_BAOWU_CHIP_REFRESH info = obj as M2C_BAOWU_CHIP_REFRESH;
        int chip_equip_id = info.chip_equip_id;
        // A chip id of 0 is asserted against before it is used as a cache key.
        Assert.AssertTrue(chip_equip_id != 0, null);

        //创建新的碎片列表，已有的就清空重新填充
        if (!_canRobChipDict.ContainsKey(chip_equip_id))
            _canRobChipDict[chip_equip_id] = new List<entity.BaowuChipForClient>();
        else
            _canRobChipDict[chip_equip_id].Clear();

        for (int i = 0; i < info.arr_baowu_chip.Count; i++)
        {
            PackChPetBaowuChip.BaowuChipForClient v = info.arr_baowu_chip[i];

            entity.BaowuChipForClient _chpet_baowu_client_rob = new entity.BaowuChipForClient();
            //可抢夺碎片刷新
            _chpet_baowu_client_rob = ConvertUtils.CopyProbufFields(v, _chpet_baowu_client_rob);

            _canRobChipDict[chip_equip_id].Add(_chpet_baowu_client_rob);
        }
        //刷新UI
        if (OnCanRobChipListUpdate != null)
            OnCanRobChipListUpdate();
    }




    #endregion
    #region
    //抢夺该碎片
    /// <param name="chip_equip_id">碎片equipid</param>
    /// <param name="robed_cid">被抢夺目标cid</param>
    /// <param name="is_multi_rob">是否多次抢夺</param>
    /// <param name="is_cancel_mianzhan">是否取消免战（变更免战时间 0代表该次不生效）</param>
    /// <returns>是否可以进行抢夺的验证</returns>
    public bool StartChipRob(int chip_equip_id, int robed_cid, byte is_multi_rob, byte is_cancel_mianzhan)
    {
        // Set before any checks, so even a rob blocked by endurance or the shield leaves it true.
        _is_ko = true;
        //默认不取消免战
        is_cancel_mianzhan = 0;
        // The cost is 2 endurance. With endurance 1, the shop panel is opened for 2 - 1 = 1, and
        // the method returns false without sending a request.
        var nailiCost = 2;
        bool check_nailiok = PluginMM.role.model.role.endurance >= nailiCost;
        if (!check_nailiok)
        {
            //体力不足需要弹出购买体力弹窗
            PluginMM.shop.ShowBuyNailiEnterPanel(nailiCost - PluginMM.role.model.role.endurance);
            return false;
        }

        //机器人或者自己不在免战中才可以直接抢夺
        bool can_rob = IsRobot(robed_cid) || Mianzhan_expire <= TimeUtils.GetServerTimeMs() / 1000;
        if (!can_rob)
        {
            //自己免战中需要确认取消免战
            string title = Lang.GetString(L.ERR_TITLE1);
            string content = Lang.GetString(L.ERR_TITLE2);
            // Returns false right away; the request, with is_cancel_mianzhan set to 1, is sent
            // only if the player confirms.
            CommonMessagePanel.ShowYesNo(title, content, () =>
            {
                is_cancel_mianzhan = 1;
                _arena_model.GetAreaChInfo(robed_cid);
                var info = new C2M_BAOWU_CHIP_ROB_START();
                info.chip_equip_id = chip_equip_id;
                info.robed_cid = robed_cid;
                info.is_multi_rob = is_multi_rob;
                info.is_cancel_mianzhan = is_cancel_mianzhan;
                PluginApp.network.SendProbuf(OpCodes_C2S.C2M_BAOWU_CHIP_ROB_START, info);
            });

            return false;
        }

        // Arena info is requested before the start request, because OnStartChipRob reads
        // ArenaAttribDict[robed_cid].
        _arena_model.GetAreaChInfo(robed_cid);

        var req = new C2M_BAOWU_CHIP_ROB_START();
        req.chip_equip_id = chip_equip_id;
        req.robed_cid = robed_cid;
        req.is_multi_rob = is_multi_rob;
        // This is always 0 on this path, since the parameter was reset at the top.
        req.is_cancel_mianzhan = is_cancel_mianzhan;

        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_BAOWU_CHIP_ROB_START, req);

        return true;
    }

    void OnStartChipRob(object obj)
    {
        var info = obj as M2C_BAOWU_CHIP_ROB_START;
        if (info == null)
            return;

        // Closes a win panel still open from a previous rob before the next result arrives.
        if (_again_panel != null && _again_panel.Visible)
        {
            _again_panel.Hide();
        }
        control.HideQiangduoPanel();

        int chip_id = info.chip_equip_id;
        int robed_cid = info.robed_cid;

        //不需要pk的直接结束
        if (info.is_need_pk != 1)
            return;

        //进入pk操作
        if (_arena_model.ArenaAttribDict.ContainsKey(robed_cid))
        {
            if (OnStartPK != null)
                OnStartPK(_arena_model.ArenaAttribDict[robed_cid], chip_id, robed_cid);
        }
        else
        {
            BaseMM.notice.ShowTip(Lang.GetString(L.ERR_TITLE3), false, false);
        }
        _is_ko = false;
    }

    public void ChipRobFinish(int chip_equip_id, int robed_cid, bool is_win)
    {
        // Sent after the fight, with the outcome and the role's attribute check string.
        var info = new C2M_BAOWU_CHIP_ROB_PK_FINISH();
        info.robed_cid = robed_cid;
        //带上属性验证
        info.attrib_check = PluginMM.role.model.GetAttribCheckStr();

        info.chip_equip_id = chip_equip_id;

        // The bool is sent as 1 or 0.
        info.is_win = is_win ? 1 : 0;

        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_BAOWU_CHIP_ROB_PK_FINISH, info);
    }
    public void ClearAgaginPanel()
    {
        _again_panel = null;
    }
    void OnChipRobFinish(object obj)
    {
        M2C_BAOWU_CHIP_ROB_FINISH info = obj as M2C_BAOWU_CHIP_ROB_FINISH;
        if (info == null)
            return;

        if (_again_panel != null && _again_panel.Visible)
        {
            _again_panel.Hide();
        }
        control.HideQiangduoPanel();

        int is_multi_rob = info.is_multi_rob;
        int chip_equip_id = info.chip_equip_id;
        int opponent_combatPower = info.robed_fight_capacity;
        int robed_cid = info.robed_cid;
        byte is_success = info.is_success;
        int is_win = info.is_win;

        // Nullable reward fields count as 0 when absent.
        int rob_num_add = 0;
        if (info.rob_num != null)
            rob_num_add = info.rob_num.Value;

        int silverValue = 0;
        if (info.reward_silver != null)
            silverValue = info.reward_silver.Value;

        int expValue = 0;
        if (info.reward_exp != null)
            expValue = info.reward_exp.Value;

        //随机掉落
        Hashtable rewardMap = info.rand_reward_chips;
        Hashtable rewardEqipMap = info.rand_reward_equips;

        // The opponent's nick comes from the cached rob list; it stays "" if that chip's list is
        // not cached or the target is not in it.
        string opponent_nick = "";
        if (_canRobChipDict.ContainsKey(chip_equip_id))
        {
            foreach (var i in _canRobChipDict[chip_equip_id])
            {
                if (i.cid == robed_cid)
                {
                    opponent_nick = i.nick;
                    break;
                }
            }
        }

        //多次抢夺显示汇总结果
        if (is_multi_rob == 1)
        {
            QiangduoMutiResultPanel faild_panel = QiangduoMutiResultPanel.ShowSinglePanel();
            faild_panel.SetIsWin(is_win == 1, is_success == 1, rob_num_add);
            faild_panel.SetPlayerInfo(opponent_nick, opponent_combatPower, robed_cid);
            faild_panel.SetChipId(chip_equip_id);
            faild_panel.SetRandEquipDatas(rewardMap, rewardEqipMap);
            faild_panel.SetOtherReward(silverValue, expValue);
            faild_panel.ShowAllData();
            return;
        }

        //战斗失败
        if (is_win != 1)
        {
            // Returns to the main panel on confirm; the third text is formatted with 2, the same
            // value as the endurance cost in StartChipRob.
            BehaviorLosePanel.ShowWithReward(PluginMM.role.model.role.nick, PluginMM.role.model.role.fight_capacity, opponent_nick, opponent_combatPower, () =>
            {
                PluginMM.petBaowuChipControl.ShowMainPanel();
            }, string.Format(L.ERR_TITLE8, silverValue), string.Format(L.ERR_TITLE9, expValue), string.Format(L.ERR_TITLE10, 2));
            return;
        }

        //战斗胜利
        BehaviorWinPanel.PanelParam param = new BehaviorWinPanel.PanelParam();
        param.is_win = true;
        param.left_nick = PluginMM.role.model.role.nick;
        param.left_zhanli = PluginMM.role.model.role.fight_capacity;
        param.right_nick = opponent_nick;
        param.right_zhanli = opponent_combatPower;
        param.confirm_callback = () =>
        {
            PluginMM.petBaowuChipControl.ShowMainPanel();
        };
        param.is_miaosha = _is_ko;

        string _str = Lang.GetString(L.ERR_TITLE4);
        //抢夺成功显示获得的碎片
        if (is_success == 1)
        {
            // A successful rob replaces the default text with one naming the colored chip title.
            _str = Lang.GetString(L.ERR_TITLE5, new object[] { EquipUtils.GetColorEquipTitle(chip_equip_id) });
        }
        param.info = _str;
        param.text1 = string.Format(L.ERR_TITLE8, silverValue);
        param.text2 = string.Format(L.ERR_TITLE9, expValue);
        param.text3 = string.Format(L.ERR_TITLE10, 2);

        //只取第一个随机掉落的装备
        int radom_reward_equip_id = 0;
        int radom_reward_equip_num = 0;
        // Hashtable order is not defined, so whichever entry enumerates first is used; the id and
        // count stay 0 when the map is null or empty.
        if (rewardEqipMap != null)
        {
            foreach (DictionaryEntry kv in rewardEqipMap)
            {
                radom_reward_equip_id = int.Parse(kv.Key.ToString());
                radom_reward_equip_num = int.Parse(kv.Value.ToString());
                break;
            }
        }
        param.reward_equip_id = radom_reward_equip_id;
        param.reward_equip_num = radom_reward_equip_num;
        param.random_group_id = 1;

        //没有抢到可以再来一次
        param.show_again = is_success == 0;
        param.again_callback = () =>
        {
            return PluginMM.petBaowuChipControl.model.StartChipRob(chip_equip_id, robed_cid, 0, 0);
        };

        // Kept so the next start or finish reply can hide this panel.
        _again_panel = BehaviorWinPanel.Show(param);
    }

    //判断是否是机器人 cid在1到1036之间的为机器人
    public bool IsRobot(int cid)
    {
        // For example, cid 1036 counts as a robot, while 1037 and 0 do not; StartChipRob uses this
        // to skip the shield check.
        return cid >= 1 && cid <= 1036;
    }




    #endregion
    void OnGetRobLog(object obj)
    {
        M2C_BAOWU_CHIP_ROB_LOG_GET info = obj as M2C_BAOWU_CHIP_ROB_LOG_GET;
        // Stores the reply's list reference as it is and then notifies listeners.
        _beRob_logs = info.arr_chip_trace_log;
        if (OnGetQiangduoLog != null)
            OnGetQiangduoLog();
    }
    //日志操作
    public void GetRobLog()
    {
        // Sends the log fetch and, right away, marks the robbed log as viewed, without waiting for
        // the log reply.
        var info = new C2M_BAOWU_CHIP_ROB_LOG_GET();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_BAOWU_CHIP_ROB_LOG_GET, info);

        var info2 = new C2M_BAOWU_CHIP_ROBED_LOG_VIEWED();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_BAOWU_CHIP_ROBED_LOG_VIEWED, info2);
    }
    //获取被劫掠日志
    public List<PackChPetBaowuChip.ChPetBaowuChipLog> GetBeRobLog()
    {
        // Null until the first log reply arrives.
        return _beRob_logs;
    }
    List<PackChPetBaowuChip.ChPetBaowuChipLog> _beRob_logs;
    #region  充值

    //设置免战
    public void SetMianzhan(int num)
    {
        // Requests use_num shield uses; no cached value is changed here.
        var info = new C2M_BAOWU_CHIP_OPEN_MIANZHAN();
        info.use_num = num;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_BAOWU_CHIP_OPEN_MIANZHAN, info);
    }

    void OnUsedMianzhan(object obj)
    {
        M2C_BAOWU_CHIP_OPEN_MIANZHAN info = obj as M2C_BAOWU_CHIP_OPEN_MIANZHAN;
    }
    #endregion

    /// <summary>
    /// 获取某一列表的被抢夺玩家信息
    /// </summary>
    /// <returns>The rob nick.</returns>
    /// <param name="cid">抢夺玩家的cid</param>
    /// <param name="equip_id">Equip identifier.</param>
    public string GetRobNick(int cid, int equip_id)
    {
        // Scans every cached chip list and takes the nick of the first matching cid under
        // equip_id. Returns null when nothing matches, whereas OnChipRobFinish falls back to "".
        string ret = null;
        var c = _canRobChipDict.GetEnumerator();
        while (c.MoveNext())
        {
            var rob_equip = c.Current;
            if (rob_equip.Key == equip_id)
            {
                foreach (var robed in rob_equip.Value)
                {
                    if (robed.cid == cid)
                    {
                        ret = robed.nick;
                        break;
                    }

                }
            }
        }

        return ret;
    }


}
