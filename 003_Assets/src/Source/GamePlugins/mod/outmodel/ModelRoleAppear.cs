/*
 * Keeps the client's copy of the player's appearance data and exchanges it with the server:
 * costume, huanwu and zongji lists, timed items, suits, dye and hairstyle designs, qihun expiry
 * and tujian. OnAppInit registers handlers for server messages. Each handler stores its payload in
 * fields and raises the matching event so views can refresh. The public Send, Set and Buy methods
 * only build and send a request, and any result comes back later through a handler. The full-list
 * handler must run before the design getters and AppearDesign, because UpdateAppearDesign builds
 * the resource-id maps they read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using PackHorse;
using PackDragon;
using PackAppear;
using PackTujian;

/// 时装Model
public class RoleAppearModel : Model
{
    public event Action EventQiHunUpdate;
    public event Action EventTujianUpdate;
    public event Action EventShizhuangUpdate;
    public event Action EventDragonAppearUpdate;
    /// <summary>
    /// Raised from UpdateAppearDesign, so it fires after both the full-list response and the
    /// design-switch response.
    /// </summary>
    public event Action EveneAppDesignUpdate;
    public event Action EventSuitGet;
    public RoleAppearControl control;
    /// <summary>
    /// Returns the stored list itself. It is null until the first tujian response, and again
    /// whenever a response has no finished data.
    /// </summary>
    public List<int> TujianFinished { get { return _tujian; } } //图鉴.
    /// <summary>
    /// These three lists are null until the full list arrives. That refresh also appends unexpired
    /// timed items to them.
    /// </summary>
    public List<int> AvatarList { get { return _avatar_list; } }
    public List<int> HuanwuList { get { return _huanwu_list; } }
    public List<int> ZongjiList { get { return _zongji_list; } }
    /// <summary>
    /// 武器炫光到期时间
    /// </summary>
    public int WeaponParticalExpire { get { return _weapon_partical_expire; } }
    /// <summary>
    /// Seconds value cast from the qihun message. It stays 0 until the first qihun message arrives.
    /// </summary>
    int _weapon_partical_expire = 0;
    /// <summary>
    /// 衣服炫光到期时间
    /// </summary>
    public int BodyParticalExpire { get { return _body_partical_expire; } }
    int _body_partical_expire = 0;

    /// 图鉴列表
    List<int> _tujian;
    List<int> _avatar_list;//时装列表
    /// <summary>
    /// Replaced on every full-list refresh. When it is null, updateFreeAppearIcon hides the menu
    /// icon and haveCanDreesFreeApeear returns false.
    /// </summary>
    public AvataCarnival FreeAvatarList; //限时免费时装
    List<int> _huanwu_list; //幻武时装列表
    List<int> _zongji_list; //宗际时装列表
    /// <summary>
    /// Timed items grouped by sort_id. Each group holds items that carry an equip_id and an
    /// expire_sec.
    /// </summary>
    public List<ShiXiaoShiZhuang> m_time_appear; //时效性时装
    public List<AvataSuit> avata_suit_list;
    /// 可获得的套装列表
    public Dictionary<int, List<int>> _fin_suit_list = new Dictionary<int, List<int>>();/// <套装ID,主题列表id>

    //时装设计
    List<ShizhaungAppear> _appear_design_data;
    /// <summary>
    /// Keyed by the original role resource id from ObjUtils.GetOriginalRoleResId, not by equip id,
    /// so different equip ids that resolve to the same resource share one entry.
    /// </summary>
    public Dictionary<int, ShizhaungAppear> _appear_design = new Dictionary<int, ShizhaungAppear>();
    /// <summary>
    /// Maps a resource id back to the equip id the server stored the design under. If two designs
    /// resolve to the same resource, the later one in the list wins.
    /// </summary>
    public Dictionary<int, int> _res_ori_equip_id = new Dictionary<int, int>();


    /// <summary>
    /// Registers nine server-message handlers. The purchase and horse-skin handlers do nothing.
    /// </summary>
    public override void OnAppInit()
    {
        OpcodeMap.AddCallback(typeof(M2C_CH_DRAGON_APPEAR_DRESS), ON_M2C_CH_DRAGON_APPEAR_DRESS);
        OpcodeMap.AddCallback(typeof(M2C_APPEAR_CARNIVAL), this.OnGetChangeFreeAppear);
        OpcodeMap.AddCallback(typeof(M2C_TUJIAN_GET_INFO), ON_M2C_TUJIAN_GET_INFO);
        OpcodeMap.AddCallback(typeof(M2C_APPEAR_GET_QIHUN), ON_M2C_APPEAR_GET_QIHUN);  //获取气魂
        OpcodeMap.AddCallback(typeof(M2C_APPEAR_BUY_QIHUN), ON_M2C_APPEAR_BUY_QIHUN); //购买气魂
        OpcodeMap.AddCallback(typeof(M2C_APPEAR_SWITCH_HAIR_AND_FUSHI), ON_M2C_APPEAR_SWITCH_HAIR_AND_FUSHI); //设计时装
        OpcodeMap.AddCallback(typeof(M2C_APPEAR_GET_ALL_APPEAR_LIST), this.ON_M2C_APPEAR_GET_ALL_APPEAR_LIST);  //收到下发 全部时装和幻武 -获取玩家时装列表
        OpcodeMap.AddCallback(typeof(M2C_APPERA_SUIT_FETCH), this.RecvM2C_APPERA_SUIT_FETCH);  //新增收到领取时装套装
        OpcodeMap.AddCallback(typeof(M2C_CH_HORSE_SKIN_SET), ON_M2C_CH_HORSE_SKIN_SET);

    }

    /// <summary>
    /// Clears only the suit map. Every other field keeps its value until the next full-list message
    /// overwrites it.
    /// </summary>
    public override void OnRestart()
    {
        _fin_suit_list.Clear();
    }



    /// <summary>
    /// The icon is shown only when an offer exists, at least one offered item is still unclaimed,
    /// and the role's level is below end_level. For example, 3 equip_ids with 3 geted_ids gives 0
    /// remaining, so the icon is closed, and a level equal to end_level also closes it.
    /// </summary>
    void updateFreeAppearIcon() {

        bool is_close = FreeAvatarList == null || FreeAvatarList.equip_ids.Count - FreeAvatarList.geted_ids.Count <= 0 || PluginMM.role.model.role.level >= FreeAvatarList.end_level;
        if (!is_close) {

            PluginMM.mainui.top_menu2.SetLogicOpen(TopMenuType2.freeappear, true);

        } else {
            PluginMM.mainui.top_menu2.SetLogicOpen(TopMenuType2.freeappear, false);
        }

    }
    
    /// <summary>
    /// Returns true only when an offer exists, next_time is already before the server time, and
    /// items remain unclaimed. For example, with next_time 1000 and a server time of 999 it returns
    /// false.
    /// </summary>
    public bool haveCanDreesFreeApeear() {
        bool res = true;

        if (FreeAvatarList == null) {
            return false;
        }

        int cur_time = TimeUtils.GetServerTimeSec();

        bool conditionFull = (FreeAvatarList.next_time >= cur_time) || (FreeAvatarList.equip_ids.Count <= FreeAvatarList.geted_ids.Count);

        res = !conditionFull;

        return res;
    }

    /// <summary>
    /// Overwrites all lists with the message data and rebuilds the design maps. It then appends
    /// live timed items by sort_id, merges suits, refreshes the free-offer icon and fires
    /// EventShizhuangUpdate.
    /// </summary>
    void ON_M2C_APPEAR_GET_ALL_APPEAR_LIST(object obj)
    {
        M2C_APPEAR_GET_ALL_APPEAR_LIST msg = (M2C_APPEAR_GET_ALL_APPEAR_LIST)obj;
        _avatar_list = msg.avata_list;
        _huanwu_list = msg.hw_list;
        _zongji_list = msg.zj_list;
        avata_suit_list = msg.suits;
        m_time_appear = msg.shizhuang_list;
        _appear_design_data = msg.yf_appear_list;
        FreeAvatarList = msg.carnival;

        UpdateAppearDesign();

        int time_now = TimeUtils.GetServerTimeSec();
        if (m_time_appear != null)
        {
            for (int i = 0; i < m_time_appear.Count; i++)
            {
                int sort_id = m_time_appear[i].sort_id;
                var itms = m_time_appear[i].items;
                for (int j = 0; j < itms.Count; j++)
                {
                    // Keeps items whose expiry is still ahead or exactly now. With expire_sec 500,
                    // the item is added at time 500 but skipped at 501. Groups whose sort_id is
                    // not 1013, 1016 or 1017 are ignored.
                    if (itms[j].expire_sec >= time_now)
                    {
                        if (sort_id == 1013)
                        {
                            // Created here when the server sent no base list, so that timed items
                            // alone can populate it.
                            if (_avatar_list == null)
                            {
                                _avatar_list = new List<int>();
                            }
                            _avatar_list.Add(itms[j].equip_id);
                        }
                        else if (sort_id == 1016)
                        {
                            if (_huanwu_list == null)
                            {
                                _huanwu_list = new List<int>();
                            }
                            _huanwu_list.Add(itms[j].equip_id);
                        }
                        else if (sort_id == 1017)
                        {
                            if (_zongji_list == null)
                            {
                                _zongji_list = new List<int>();
                            }
                            _zongji_list.Add(itms[j].equip_id);
                        }
                    }
                }
            }
        }

        if (avata_suit_list != null)
        {
            for (int i = 0; i < avata_suit_list.Count; i++)
            {
                // A suit with null fins is skipped, so any entry already stored for that suit id
                // stays as it was.
                if (avata_suit_list[i].fins == null)
                {
                    continue;
                }

                // Adds or overwrites the entry by suit id. Suits absent from this message keep
                // their earlier entries until OnRestart.
                if (!_fin_suit_list.ContainsKey(avata_suit_list[i].id))
                {
                    _fin_suit_list.Add(avata_suit_list[i].id, avata_suit_list[i].fins);
                }
                else
                {
                    _fin_suit_list[avata_suit_list[i].id] = avata_suit_list[i].fins;
                }
            }
        }

        updateFreeAppearIcon();

        if (EventShizhuangUpdate != null)
        {
            EventShizhuangUpdate();
        }
    }
    //设计时装可以调用接口
    public void UpdateAppearDesign()
    {
        // Both maps are cleared first, so designs the server no longer lists disappear. With null
        // data the maps stay empty, and the event still fires.
        _appear_design.Clear();
        _res_ori_equip_id.Clear();

        if (_appear_design_data != null)
        {
            entity.Character role = PluginMM.role.model.role;
            foreach (var item in _appear_design_data)
            {
                // Resolution uses the role's current gender and prof, so lookups match the role as
                // it was at the time of the last rebuild.
                int link_res = ObjUtils.GetOriginalRoleResId(item.equip_id, role.gender, role.prof, 0, false);
                _res_ori_equip_id[link_res] = item.equip_id;
                _appear_design[link_res] = item;
            }
        }

        if (EveneAppDesignUpdate != null)
        {
            EveneAppDesignUpdate();
        }
    }

    /// <summary>
    /// Returns 1 when the resource has no ClothColorConfigMap entry. Otherwise it returns the
    /// stored hair_color if a design exists, or 1 with an error log if none does.
    /// </summary>
    public int GetRoleHairColor(int avater_id)
    {
        int role_res_id;
        int color;
        bool IamgeExit;
        entity.Character role = PluginMM.role.model.role;
        role_res_id = ObjUtils.GetOriginalRoleResId(avater_id, role.gender, role.prof, 0, false);

        // Only dyeable resources, meaning those with a color config entry, are looked up in the
        // design map.
        IamgeExit = DB.ClothColorConfigMap.HasKey(role_res_id);
        if (IamgeExit)
        {
            if (_appear_design.ContainsKey(role_res_id))
            {
                color = _appear_design[role_res_id].hair_color;
            }
            else
            {
                color = 1;
                Log.LogError("本地没有 染色的 衣服贴图,请正确操作平台。 出问题的时装ID为: {0}", new object[] { avater_id });
            }
        }
        else
        {
            color = 1;
        }
        return color;
    }

    //获取玩家时装-发型
    public int GetRoleHairStyle(int avater_id)
    {
        // Follows the same pattern as GetRoleHairColor but returns hairstyle. Every path
        // overwrites the initial 0, so the result is the stored style or 1.
        int ret = 0;
        int role_res_id;
        int style;

        bool IamgeExit;
        entity.Character role = PluginMM.role.model.role;
        role_res_id = ObjUtils.GetOriginalRoleResId(avater_id, role.gender, role.prof, 0, false);
        IamgeExit = DB.ClothColorConfigMap.HasKey(role_res_id);
        if (IamgeExit)
        {
            if (_appear_design.ContainsKey(role_res_id))
            {
                style = _appear_design[role_res_id].hairstyle;
            }
            else
            {

                style = 1;
                Log.LogError("本地没有 染色的 衣服贴图,请正确操作平台。 出问题的时装ID为: {0}", new object[] { avater_id });
            }

            ret = style;
        }
        else
        {
            ret = 1;
        }
        return ret;
    }

    /// <summary>
    /// Follows the same pattern again for cloth_color, falling back to 1 when there is no config or
    /// no design.
    /// </summary>
    public int GetRoleClothColor(int avater_id)
    {
        int ret = 0;

        int role_res_id;
        int color;
        bool IamgeExit;
        entity.Character role = PluginMM.role.model.role;
        role_res_id = ObjUtils.GetOriginalRoleResId(avater_id, role.gender, role.prof, 0, false);
        IamgeExit = DB.ClothColorConfigMap.HasKey(role_res_id);
        if (IamgeExit)
        {
            if (_appear_design.ContainsKey(role_res_id))
            {
                color = _appear_design[role_res_id].cloth_color;
            }
            else
            {
                color = 1;
                Log.LogError("本地没有 染色的 衣服贴图,请正确操作平台。 出问题的时装ID为: {0}", new object[] { avater_id });
            }
            ret = color;
        }
        else
        {
            ret = 1;
        }

        return ret;
    }

    /// <summary>
    /// 收到下发气魂到期
    /// </summary>
    /// <param name="obj"></param>
    void ON_M2C_APPEAR_GET_QIHUN(object obj)
    {
        // Both expiry values are narrowed to int before being stored and exposed through the two
        // expiry properties.
        M2C_APPEAR_GET_QIHUN msg = (M2C_APPEAR_GET_QIHUN)obj;
        _weapon_partical_expire = (int)msg.qihun_wuqi;
        _body_partical_expire = (int)msg.qihun_yifu;
        if (EventQiHunUpdate != null)
            EventQiHunUpdate();
    }

    /// 购买气魂
    public void BuyQihun(int qihun_id)
    {
        // The purchase response handler is empty, so updated expiry values reach this model only
        // through a qihun-get message.
        C2M_APPEAR_BUY_QIHUN msg = new C2M_APPEAR_BUY_QIHUN();
        msg.qihun_id = qihun_id;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_APPEAR_BUY_QIHUN, msg);
    }

    /// 返回购买气魂
    void ON_M2C_APPEAR_BUY_QIHUN(object obj)
    {
    }


    //设置坐骑皮肤
    public void SetHorseSkin(int id)
    {
        C2M_CH_HORSE_SKIN_SET msg = new C2M_CH_HORSE_SKIN_SET();
        msg.show_equip_id = id;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CH_HORSE_SKIN_SET, msg);
    }
    void ON_M2C_CH_HORSE_SKIN_SET(object obj)
    {
        //坐骑皮肤穿戴不需通知
    }

    //设置龙王坐骑皮肤
    public void SetDragonHorse(int id)
    {
        C2M_CH_DRAGON_APPEAR_DRESS msg = new C2M_CH_DRAGON_APPEAR_DRESS();
        msg.dragon_appear_id = id;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_CH_DRAGON_APPEAR_DRESS, msg);
    }
    void ON_M2C_CH_DRAGON_APPEAR_DRESS(object obj)
    {
        // Fires without reading the message, so listeners must fetch any state they need
        // elsewhere.
        if (EventDragonAppearUpdate != null)
            EventDragonAppearUpdate();
    }

    //获取图鉴
    public void GetTujian()
    {
        C2M_TUJIAN_GET_INFO msg = new C2M_TUJIAN_GET_INFO();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_TUJIAN_GET_INFO, msg);
    }
    void ON_M2C_TUJIAN_GET_INFO(object obj)
    {
        // finished is iterated as DictionaryEntry pairs. Only the keys are used, converted from
        // string to int, and the values are ignored.
        M2C_TUJIAN_GET_INFO msg = (M2C_TUJIAN_GET_INFO)obj;
        if (msg.finished != null)
        {
            _tujian = new List<int>();
            foreach (DictionaryEntry de in msg.finished)
            {
                _tujian.Add(ConvertUtils.ToInt(de.Key.ToString()));
            }

        }
        else
        {
            // A null finished clears the list instead of keeping the old one, and the event still
            // fires.
            _tujian = null;
        }

        if (EventTujianUpdate != null)
        {
            EventTujianUpdate();
        }
    }
    /// <summary>
    /// 获取装备时装的过期时间
    /// </summary>
    /// <param name="equipsortid"></param>
    /// <param name="equipid"></param>
    /// <returns></returns>
    public int get_expire_time(int equipsortid,int equipid)
    {
        // Returns 0 when there is no timed data, no group for the sort id, or no matching item.
        // Callers treat 0 as "not a timed item".
        int exp_time = 0;
        if (m_time_appear == null)
        {
            return 0;
        }
        // Find returns the first group with that sort_id, so any later group with the same id is
        // never searched.
        var m_shixiao_shizhaung = m_time_appear.Find(x => x.sort_id == equipsortid);
        if (m_shixiao_shizhaung != null)
        {
            ShiXiaoShiZhuangItem item1 = m_shixiao_shizhaung.items.Find(x => x.equip_id == equipid);
            if (item1 != null)
            {
                exp_time = item1.expire_sec;
            }
            else
            {
                exp_time = 0;
            }
        }
      return exp_time;
    }
    /// <summary>
    /// 是否过期
    /// </summary>
    /// <param name="equipsortid"></param>
    /// <param name="equipid"></param>
    /// <returns></returns>
    public bool is_appear_expire(int equipsortid, int equipid)
    {
        // A result of 0 counts as never expiring. The strict comparison means that at server time
        // equal to expire_time the item is not yet expired, which agrees with the >= check in the
        // full-list refresh.
        int expire_time = get_expire_time(equipsortid, equipid);
        if (expire_time != 0 && TimeUtils.GetServerTimeSec() > expire_time)
        {
            return true;
        }
        else
        {
            return false;
        }
      
    }

    //设计时装
    public void AppearDesign(int equip_id, int hair_color, int hair_style, int cloth_color)
    {
        C2M_APPEAR_SWITCH_HAIR_AND_FUSHI msg = new C2M_APPEAR_SWITCH_HAIR_AND_FUSHI();

        entity.Character role = PluginMM.role.model.role;
        // Converts the given equip id into its resource id and then into the equip id held in the
        // design map. The dictionary indexer throws KeyNotFoundException if no design exists for
        // that resource, and in that case no request is sent.
        int link_res = ObjUtils.GetOriginalRoleResId(equip_id, role.gender, role.prof, 0, false);
        msg.equip_id = _res_ori_equip_id[link_res];
        msg.hair_color = hair_color;
        msg.hairstyle = hair_style;
        msg.cloth_color = cloth_color;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_APPEAR_SWITCH_HAIR_AND_FUSHI, msg);
    }

    void ON_M2C_APPEAR_SWITCH_HAIR_AND_FUSHI(object obj)
    {
        M2C_APPEAR_SWITCH_HAIR_AND_FUSHI msg = (M2C_APPEAR_SWITCH_HAIR_AND_FUSHI)obj;
        // The response carries the whole design list, so the maps are rebuilt from scratch before
        // the tip is shown.
        _appear_design_data = msg.yf_appear_list;
        UpdateAppearDesign();
        BaseMM.notice.ShowTip(Lang.GetString("1049"), false, false);
    }


    //请求获得免费时装
    public void SendChangeFreeAppear(int equip_id)
    {
        // The server's reply is handled by OnGetChangeFreeAppear, which dresses the granted item
        // automatically.
        C2M_APPEAR_CARNIVAL msg = new C2M_APPEAR_CARNIVAL();
        msg.equip_id = equip_id;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_APPEAR_CARNIVAL, msg);
    }

    //领取时装套装
    public void SendC2M_APPERA_SUIT_FETCH(int suit_id, int reach_num)
    {
        C2M_APPERA_SUIT_FETCH msg = new C2M_APPERA_SUIT_FETCH();

        msg.suit_id = suit_id;
        msg.reach_num = reach_num;

        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_APPERA_SUIT_FETCH, msg);
    }

    void RecvM2C_APPERA_SUIT_FETCH(object obj)
    {
        M2C_APPERA_SUIT_FETCH msg = (M2C_APPERA_SUIT_FETCH)obj;

        // Only the event fires here. _fin_suit_list is not touched and changes only on the next
        // full-list message.
        if (EventSuitGet != null)
        {
            EventSuitGet();
        }
    }




    //处理免费限时装备的自动穿戴
    void OnGetChangeFreeAppear(object obj) {
        // Looks up the equipment definition by equip_id and the owned item by ch_equip_id. It then
        // dispatches on equip_sort_id: 1012 goes to WingWear, 1013 to DressEquip with slot 1, and
        // 2101 to the mount skin request only when function_type is 51.
        PackAppear.M2C_APPEAR_CARNIVAL msg = (PackAppear.M2C_APPEAR_CARNIVAL)obj;

        var def = DB.EquipBaseMap[msg.equip_id];
        var equip3 = PluginMM.packageControl.model.GetItemByChEid(msg.ch_equip_id);

        var equip_sort_id = def.equip_sort_id;
        switch (equip_sort_id) {
            case 1012:
                PluginMM.wing.WingWear(equip3);
                break;
            case 1013:
                PluginMM.equipBarControl.DressEquip(equip3, 1);
                break;

            case 2101:
                if (def.function_type == 51) {
                    PluginMM.zuoqi.model.SendSkinDress(msg.equip_id, msg.ch_equip_id);
                } else {
                    Log.LogError("特定处理装备id号无效,检查代码 设计有误时装系统中的设计{0}{1}{2}", new object[] { def.function_type, def.id, def.title });
                }
                break;
            // Any other sort id is logged and the item is left undressed.
            default:
                Log.LogError("sys_equip表中，标识{1}是无效时装，无法自动穿戴,检查表服务器收到协议无效{0}{2}", new object[] { def.equip_sort_id, def.id, def.title });
                break;
        }
    }

}
