/*
 * Client-side state and messaging for two roulette wheels, equipment (ZB) and luck. Request
 * methods send protobuf messages, and the handlers registered in OnAppInit cast each server reply,
 * cache it, and rebuild an int-keyed count dictionary from its id_2_num table. After that the
 * handlers raise the update or reward events. A spin reply is written into the cached info object,
 * so the matching info reply must arrive first. OnRestart clears all cached state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PackRoulette;
using entity;

internal class RouteActivityModel : Model {

    public RouteActivityControl control;//缓存一个控制对象,其他类要通信使用

    /// <summary>
    /// Raised after ZBInfo and ZBUseTimes are rebuilt, either from an info reply or from a
    /// multi-spin reply.
    /// </summary>
    public event Action EventZBUpdate;
    /// <summary>
    /// Raised only for a single spin, carrying the one equip from the reply.
    /// </summary>
    public event Action<PackRoulette.equip> EventZBReward;

    public event Action<PackRoulette.equip> EventLuckReward;
    public event Action EventLuckUpdate;

    /// <summary>
    /// Each server message type is bound to its handler, which receives the message as object and
    /// casts it back.
    /// </summary>
    public override void OnAppInit() {
        OpcodeMap.AddCallback(typeof(M2C_ROULETTE_ZB_INFO_GET), ON_M2C_ROULETTE_ZB_INFO_GET);
        OpcodeMap.AddCallback(typeof(M2C_ROULETTE_ZB_DO), ON_M2C_ROULETTE_ZB_DO);

        OpcodeMap.AddCallback(typeof(M2C_ROULETTE_LUCK_INFO_GET), ON_M2C_ROULETTE_LUCK_INFO_GET);
        OpcodeMap.AddCallback(typeof(M2C_ROULETTE_LUCK_DO), ON_M2C_ROULETTE_LUCK_DO);
    }

    /// <summary>
    /// Cached replies and counts are dropped so stale wheel data is not shown until the next info
    /// reply refills them.
    /// </summary>
    public override void OnRestart() {
        base.OnRestart();

        ZBInfo = null;
        ZBUseTimes.Clear();

        LuckInfo = null;
        LuckUseTimes.Clear();
    }

    #region 装备转盘
    ///<summary>
    /// 请求转盘信息
    ///</summary>
    public void GetRouteZBInfo() {
        C2M_ROULETTE_ZB_INFO_GET data = new C2M_ROULETTE_ZB_INFO_GET();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_ROULETTE_ZB_INFO_GET, data);
    }

    public M2C_ROULETTE_ZB_INFO_GET ZBInfo;
    /// <summary>
    /// Copy of ZBInfo.id_2_num with keys and values converted to int, e.g. an entry "5" → "3"
    /// becomes ZBUseTimes[5] = 3.
    /// </summary>
    public Dictionary<int, int> ZBUseTimes = new Dictionary<int, int>();

    private void ON_M2C_ROULETTE_ZB_INFO_GET(object obj) {
        var ret = (M2C_ROULETTE_ZB_INFO_GET)obj;

        ZBInfo = ret;

        ZBUseTimes.Clear();
        if (ZBInfo.id_2_num != null) {
            foreach (DictionaryEntry de in ZBInfo.id_2_num) {
                // Converting through ToString().ToInt() works for any key or value type whose text
                // is an integer; keys that convert to the same int overwrite each other.
                ZBUseTimes[de.Key.ToString().ToInt()] = de.Value.ToString().ToInt();
            }
        }
        if (EventZBUpdate != null) {
            EventZBUpdate();
        }
    }


    ///<summary>
    /// 装备转盘
    ///</summary>
    public void DoRouteZB(int times) {
        var data = new C2M_ROULETTE_ZB_DO();
        data.times = times;

        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_ROULETTE_ZB_DO, data);
    }

    private void ON_M2C_ROULETTE_ZB_DO(object obj) {
        var ret = (M2C_ROULETTE_ZB_DO)obj;

        // Requires ZBInfo to have been set by an earlier info reply; if it is null, this
        // assignment throws.
        ZBInfo.id_2_num = ret.id_2_num;
        ZBUseTimes.Clear();
        if (ZBInfo.id_2_num != null) {
            foreach (DictionaryEntry de in ZBInfo.id_2_num) {
                ZBUseTimes[de.Key.ToString().ToInt()] = de.Value.ToString().ToInt();
            }
        }

        // Multi-spin: all rewards are shown together in the common reward panel with an empty
        // title, then the update event fires instead of the reward event.
        if (ret.times > 1) {
            List<EquipItem> list = new List<EquipItem>();

            foreach (var equip in ret.equips) {//转盘获取到的装备列表
                var temp = new EquipItem();
                temp.equip_id = equip.equip_id;
                temp.stack_num = equip.equip_num;

                list.Add(temp);
            }

            CommonRewardPanel.ShowSimplePanel("", list);

            if (EventZBUpdate != null) {
                EventZBUpdate();
            }
            return;
        }

        // For times of 0 or less, the counts are already updated but no event is raised.
        if (ret.times != 1) {
            return;
        }

        // A single spin must yield exactly one equip; if the list were empty, equips[0] below
        // would throw.
        Assert.AssertTrue(ret.equips.Count == 1, "批量转盘每次转出的应该只有 1 件装备");
        if (EventZBReward != null) {
            EventZBReward(ret.equips[0]);
        }
    }
    #endregion


    #region 幸运转盘
    ///<summary>
    /// 请求转盘信息
    ///</summary>
    public void GetRouteLuckInfo() {
        var data = new C2M_ROULETTE_LUCK_INFO_GET();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_ROULETTE_LUCK_INFO_GET, data);
    }

    public M2C_ROULETTE_LUCK_INFO_GET LuckInfo;
    public Dictionary<int, int> LuckUseTimes = new Dictionary<int, int>();


    private void ON_M2C_ROULETTE_LUCK_INFO_GET(object obj) {
        var ret = (M2C_ROULETTE_LUCK_INFO_GET)obj;

        LuckInfo = ret;
        LuckUseTimes.Clear();
        if (LuckInfo.id_2_num != null) {
            foreach (DictionaryEntry de in LuckInfo.id_2_num) {
                LuckUseTimes[de.Key.ToString().ToInt()] = de.Value.ToString().ToInt();
            }
        }
        if (EventLuckUpdate != null) {
            EventLuckUpdate();
        }
    }

    ///<summary>
    /// 幸运转盘
    ///</summary>
    public void DoRouteLuck(int times) {
        var data = new C2M_ROULETTE_LUCK_DO();
        data.times = times;

        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_ROULETTE_LUCK_DO, data);
    }

    private void ON_M2C_ROULETTE_LUCK_DO(object obj) {
        var ret = (M2C_ROULETTE_LUCK_DO)obj;

        LuckInfo.id_2_num = ret.id_2_num;
        // Unlike the equipment wheel, the luck wheel also copies the cumulative total_times from
        // the spin reply.
        LuckInfo.total_times = ret.total_times;

        LuckUseTimes.Clear();
        if (LuckInfo.id_2_num != null) {
            foreach (DictionaryEntry de in LuckInfo.id_2_num) {
                LuckUseTimes[de.Key.ToString().ToInt()] = de.Value.ToString().ToInt();
            }
        }
        
        if (ret.times > 1) {
            List<EquipItem> list = new List<EquipItem>();

            foreach (var equip in ret.equips) {//转盘获取到的装备列表
                var temp = new EquipItem();
                temp.equip_id = equip.equip_id;
                temp.stack_num = equip.equip_num;

                list.Add(temp);
            }

            CommonRewardPanel.ShowSimplePanel("", list);

            if (EventLuckUpdate != null) {
                EventLuckUpdate();
            }
            return;
        }

        if (ret.times != 1) {
            return;
        }

        Assert.AssertTrue(ret.equips.Count == 1, "批量转盘每次转出的应该只有 1 件装备");
        if (EventLuckReward != null) {
            EventLuckReward(ret.equips[0]);
        }
    }


    ///<summary>
    ///领取累积幸运转盘宝箱
    ///</summary>
    public void FectchLuckRewardBox() {
        // OnAppInit registers no handler for a reply to this request.
        C2M_ROULETTE_LUCK_BAOXIANG_FETCH data = new C2M_ROULETTE_LUCK_BAOXIANG_FETCH();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_ROULETTE_LUCK_BAOXIANG_FETCH, data);
    }
    #endregion


    #region test
    /// <summary>
    /// Raises EventZBReward with a fabricated equip, without any network traffic or state change;
    /// the id is 100 + pos, e.g. pos 3 gives id 103.
    /// </summary>
    public void TestZB(int pos) {
        var ret = new PackRoulette.equip();
        ret.id = 100 + pos;
        ret.equip_id = 24010001;
        ret.equip_num = 100;

        if (EventZBReward != null) {
            EventZBReward(ret);
        }
    }
    #endregion
}
