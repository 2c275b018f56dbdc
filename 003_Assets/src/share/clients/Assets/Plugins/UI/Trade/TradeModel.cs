/*
 * Keeps the client-side cache of trade-market listings and the player's own consignment list, and
 * sends and receives the trade protocol messages. Requests go out through the Send methods, and
 * server replies come back through the callbacks registered in OnAppInit. The receive handlers
 * fill the paged listing lists and the consignment list, then raise events for the UI to read the
 * properties. Listings and their current page numbers live in two dictionaries that share one key
 * built by _GetDicKey from a trade type id and a profession string. OnRestart empties both
 * dictionaries, the consignment list and the last-update time.
 */
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 交易所数据模型
/// </summary>
internal class TradeModel : Model
{
    // 界面
    public TradeControl control;

    // 交易所装备列表。key:type_id + ","[+nan/nv]+["0"/profx]。nan/nv/profx分别对于男/女/职业，只有装备还有男女职业之分
    private Dictionary<string, List<entity.TradeMall>> _trade_mall_equip_dic = new Dictionary<string, List<entity.TradeMall>>();
    // 我的寄售物列表
    private List<entity.CharacterTradePackage> _trade_package_list = new List<entity.CharacterTradePackage>();

    // 最近一次上次时间
    public long trade_package_up_last_time = 0;

    // 数据更新事件
    public event Action TradeMallUpdateEvent;

    // 请求后续页无数据事件
    public event Action TradeMallLastPageEvent;

    // 寄售物数据更新事件
    public event Action TradePackageUpdateEvent;

    // 寄售成功事件
    public event Action JishouOKEvent;

    // 购买结果
    public event Action<bool> BuyOKEvent;

    // key：
    // 装备：type_id + ","[+nan/nv]+[“0” or “子类prof”]
    // 道具：type_id;  
    public Dictionary<string, int> type2cur_page_ids = new Dictionary<string, int>();

    /// <summary>
    /// 交易所装备dic
    /// </summary>
    public Dictionary<string, List<entity.TradeMall>> TradeMallEquipDic { get { return _trade_mall_equip_dic; } }

    /// <summary>
    /// 我的寄售物列表
    /// </summary>
    public List<entity.CharacterTradePackage> TradePackageList { get { return _trade_package_list; } }

    /** 应用初始化时调用 */
    public override void OnAppInit()
    {
        // Callbacks registered with a message type receive the decoded PackTrade object and cast
        // it back. The ones registered without a type take an (is_ok, Hashtable) result instead.
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_TRADE_GET_TRADE_MALL_LIST, RecvGetTradeMall, typeof(PackTrade.B2C_TRADE_GET_TRADE_MALL_LIST));   // 交易所列表
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_TRADE_PUT_INTO_TRADE_PACKAGE, RecvPutIntoTradePackage);     // 寄售上架结果
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_TRADE_GET_MY_TRADE_PACKAGE, RecvGetTradePackage, typeof(PackTrade.B2C_TRADE_GET_MY_TRADE_PACKAGE));    // 我的寄售物品
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_TRADE_BUY_THE_EQUIP, RecvBuyEquipOK);

        //背包和仓库界面功能提前
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_TRADE_REUPLOAD_TRADE_MALL, RecvTradeEquipUpOK);
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_TRADE_DOWN_TRADE_MALL, RecvTradeEquipDownOK);

    }

    /** 重启时调用 */
    public override void OnRestart()
    {
        // Clears every cache and the page map so a restarted session asks the server again from
        // page 1.
        _trade_mall_equip_dic.Clear();
        _trade_package_list.Clear();
        trade_package_up_last_time = 0;
        type2cur_page_ids.Clear();
    }

    /// <summary>
    /// 发送获取了交易所列表
    /// </summary>
    /// <param name="equip_sort_id">装备分类</param>
    /// <param name="daoju_function_types">道具分类</param>
    /// <param name="profs">职业</param>
    /// <param name="page_id">页码</param>
    /// <param name="is_clear_other">是否清除其他分类第二页之后的数据</param>
    public void SendGetTradeMall(int equip_sort_id, List<int> daoju_function_types, List<int> profs, int page_id, bool is_clear_other = false)
    {
        // Expands the requested category into the id list sent to the server. Category 0 becomes
        // 35 ids (1 + 4 + 10 + 20), and any id from 1020 to 1023 becomes all four.
        List<int> sort_ids = new List<int>();
        if (equip_sort_id == 0)
        {
            sort_ids.Add(1014);
            for (int id = 1020; id <= 1023; id++) sort_ids.Add(id);
            for (int id = 1001; id <= 1010; id++) sort_ids.Add(id);
            for (int id = 1050; id <= 1069; id++) sort_ids.Add(id);
        }
        else if (equip_sort_id >= 1020 && equip_sort_id <= 1023)
        {
            for (int id = 1020; id <= 1023; id++) sort_ids.Add(id);
        }
        else sort_ids.Add(equip_sort_id);

        PackTrade.C2B_TRADE_GET_TRADE_MALL_LIST cs = new PackTrade.C2B_TRADE_GET_TRADE_MALL_LIST();
        cs.equip_sort_id = sort_ids;
        // Category 0 never keeps this choice, because the assignment below overrides it with
        // "all".
        cs.order_by = (equip_sort_id == 0 || !EquipUtils.IsZhBeiBySort(equip_sort_id)) ? "level" : "colour";
        cs.page_id = page_id;
        if (equip_sort_id == 0) cs.order_by = "all";
        string prof_text = "";
        string split = "";
        // Joins professions with commas, so [3, 5] gives "3,5" and an empty list gives "".
        for (int i = 0; i < profs.Count; i++)
        {
            prof_text += split + profs[i];
            if (split == "") split = ",";
        }

        cs.prof = prof_text;
        // Only the first function type is sent, and 0 is sent when none are given.
        cs.function_type = daoju_function_types.Count == 0 ? 0 : daoju_function_types[0];
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_TRADE_GET_TRADE_MALL_LIST, cs);
        // Trimming of the other cached categories runs after the request is sent, using the same
        // function type and profession text as the request.
        if (is_clear_other) ClearOtherSecondPageAfterData(equip_sort_id, cs.function_type, prof_text);
    }

    /// <summary>
    /// 界面接收到了交易所列表
    /// </summary>
    private void RecvGetTradeMall(object obj)
    {
        PackTrade.B2C_TRADE_GET_TRADE_MALL_LIST sc = obj as PackTrade.B2C_TRADE_GET_TRADE_MALL_LIST;

        int page_id = sc.page_id;
        List<int> equip_sorts = sc.equip_sort_id;

        // Maps the reply back to a cache key. A multi-id reply counts as category 0, except a
        // four-id set containing 1020, which maps to 1020. This mirrors the expansion in
        // SendGetTradeMall.
        int trade_type_id = (equip_sorts.Count > 1) ? TradeUtils.GetTradeTypeBaseId(0, 0) : TradeUtils.GetTradeTypeBaseId(equip_sorts[0], sc.function_type);
        if (equip_sorts.Count == 4 && equip_sorts.Contains(1020)) trade_type_id = TradeUtils.GetTradeTypeBaseId(1020, 0);
        string prof = sc.prof;

        // is_new makes sure a list exists in the dictionary, so items written below stay cached.
        List<entity.TradeMall> list = GetTradeMallList(trade_type_id, prof,true);
        // The page id is recorded before the empty-page check, so it is stored even when the
        // last-page event fires.
        SetCurPageId(trade_type_id, prof, page_id);
        // Page 1 replaces the whole category, dropping any pages that were loaded earlier.
        if (page_id == 1) list.Clear();

        List<PackTrade.TradeMall> container = sc.arr_trade_mall;
        if (container == null) container = new List<PackTrade.TradeMall>();
        // Page 1 always counts as having data, so an empty first page still clears the list and
        // raises the update event. A later page with no items only raises TradeMallLastPageEvent
        // and leaves the cache as it was.
        bool is_has_data = page_id <= 1 || container.Count != 0;
        if (!is_has_data)
        {
            if (TradeMallLastPageEvent != null) TradeMallLastPageEvent();
            return;
        }

        for (int n = 0; n < container.Count; n++)
        {
            // Pages hold 10 items each, so item n of page 3 goes to slot 20 + n. Existing slots
            // are overwritten, and missing ones are appended.
            int index = (page_id - 1) * 10 + n;

            entity.TradeMall item2 = new entity.TradeMall();
            ConvertUtils.CopyProbufFields(container[n], item2);

            // The equip id is taken from the "id" field of the listing's JSON payload.
            Hashtable hashtable = MiniJSON.JsonDecode(item2.equip_json) as Hashtable;
            int equip_id = System.Convert.ToInt32(hashtable[@"id"]);

            item2.equip_id = equip_id;
            if (list.Count < index + 1) list.Add(item2);
            else list[index] = item2;
        }

        // Drops anything past this page's last item. For example, page 2 with 7 items gives
        // end_index 17, so an older 20-item list is cut to 17.
        int end_index = (page_id - 1) * 10 + container.Count;
        while (list.Count > end_index) list.RemoveAt(list.Count - 1);

        if (TradeMallUpdateEvent != null)
        {
            TradeMallUpdateEvent();
        }
    }

    #region 我的寄售列表

    /** 发送获取我的寄售 */
    public void SendGetMyPackage()
    {
        PackTrade.C2B_TRADE_GET_MY_TRADE_PACKAGE cs = new PackTrade.C2B_TRADE_GET_MY_TRADE_PACKAGE();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_TRADE_GET_MY_TRADE_PACKAGE, cs);
    }

    /** 收到我的寄售物列表 */
    private void RecvGetTradePackage(object obj)
    {
        PackTrade.B2C_TRADE_GET_MY_TRADE_PACKAGE sc = obj as PackTrade.B2C_TRADE_GET_MY_TRADE_PACKAGE;

        // The list is rebuilt from scratch on every reply, not merged.
        _trade_package_list.Clear();    // 清除数据

        for (int n = 0; n < sc.arr_character_trade_package.Count; n++)
        {
            PackTrade.CharacterTradePackage temp = sc.arr_character_trade_package[n];

            // 过滤服务器未返回数据的DB
            if (temp.equip_id <= 0 || System.String.IsNullOrEmpty(temp.unique_key)) continue;

            entity.CharacterTradePackage item = new entity.CharacterTradePackage();
            ConvertUtils.CopyProbufFields(temp, item);

            _trade_package_list.Add(item);
        }

        // 排序
        SortUtils.InsertionSort(_trade_package_list, TradePackageSortCmp);

        // 记录最近上架时间，用于更新
        trade_package_up_last_time = TimeUtils.GetServerTimeMs();

        // 抛出事件
        if (TradePackageUpdateEvent != null)
        {
            TradePackageUpdateEvent();
        }

        #region 计算寄售物品小红点
        // Runs after the UI event, once the sorted list is in place.
        PluginMM.trade.AddDelRedFlag();
        #endregion
    }

    /** 寄售物列表排序比较：a 在 b前面则返回-1， 在b后面则返回1 */
    private int TradePackageSortCmp(entity.CharacterTradePackage a, entity.CharacterTradePackage b) // 升序
    {
        int ret;
        // Sorts by sale_expire ascending, so listings that expire soonest come first, and ties
        // return 0.
        if (a.sale_expire < b.sale_expire) ret = -1;
        else if (a.sale_expire > b.sale_expire) ret = 1;
        else ret = 0;

        return ret;
    }

    #endregion

    #region 寄售上架

    /** 寄售上架 */
    public void SendJishouUp(string unique_key, int sale_gold, string passwd)
    {
        PackTrade.C2B_TRADE_REUPLOAD_TRADE_MALL cs = new PackTrade.C2B_TRADE_REUPLOAD_TRADE_MALL();
        cs.unique_key = unique_key;
        cs.sale_gold = sale_gold;

        // is_pswd being true means no password is sent. A password goes out only when it is
        // non-empty and, with its zeros removed, converts to a positive number. For example,
        // "1230" becomes "123", which is 123, so it is sent.
        bool is_pswd = string.IsNullOrEmpty(passwd) || ConvertUtils.ToInt(passwd.Replace("0", "")) <= 0;
        if (!is_pswd) cs.sale_pass = passwd;

        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_TRADE_REUPLOAD_TRADE_MALL, cs);
    }

    /** 收到寄售结果 */
    private void RecvTradeEquipUpOK(bool is_ok , Hashtable data)
    {
        // Only success shows a tip, and failure does nothing here.
        if (is_ok)
        {
            BaseMM.notice.ShowTip(Lang.GetString("trade_item_on_repost_success"));
        }
    }

    #endregion

    #region 寄售下架

    /** 寄售下架 */
    public void SendJishouDown(string unique_key)
    {
        PackTrade.C2B_TRADE_DOWN_TRADE_MALL cs = new PackTrade.C2B_TRADE_DOWN_TRADE_MALL();
        cs.unique_key = unique_key;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_TRADE_DOWN_TRADE_MALL, cs);
    }

    /** 收到寄售物取下结果 */
    private void RecvTradeEquipDownOK(bool is_ok, Hashtable data)
    {
        // On failure the consignment list is fetched again so the UI matches the server.
        if (!is_ok)
        {
            SendGetMyPackage();
        }
        else
        {
            BaseMM.notice.ShowTip(Lang.GetString("trade_item_cancel_sale_success"));
        }
    }

    #endregion

    #region 寄售装备上架

    /** 寄售物品上架 */
    public void SendJishouEquip(int ch_equip_id, int sale_num, int sale_gold, string passwd)
    {
        PackTrade.C2B_TRADE_PUT_INTO_TRADE_PACKAGE cs = new PackTrade.C2B_TRADE_PUT_INTO_TRADE_PACKAGE();
        cs.ch_equip_id = ch_equip_id;
        cs.sale_num = sale_num;
        cs.sale_gold = sale_gold;

        // Same password rule as SendJishouUp.
        bool is_pswd = string.IsNullOrEmpty(passwd) || ConvertUtils.ToInt(passwd.Replace("0", "")) <= 0;
        if (!is_pswd) cs.sale_pass = passwd;

        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_TRADE_PUT_INTO_TRADE_PACKAGE, cs);
    }

    /** 收到寄售上架结果 */
    public void RecvPutIntoTradePackage(bool is_ok, Hashtable data)
    {
        // Listeners only hear about successful listings.
        if (is_ok == false) return;
        if (JishouOKEvent == null) return;
        JishouOKEvent();
    }

    #endregion

    #region 购买
    /** 发送购买 */
    public void SendBuy(entity.TradeMall trade_mall_item,string passwd)
    {
        PackTrade.C2B_TRADE_BUY_THE_EQUIP cs = new PackTrade.C2B_TRADE_BUY_THE_EQUIP();
        cs.buy_gold = trade_mall_item.sale_gold;
        cs.unique_key = trade_mall_item.unique_key;
        // The password is passed through unchanged here, unlike in the sale requests.
        cs.sale_pass = passwd;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_TRADE_BUY_THE_EQUIP, cs);
    }
    /** 购买结果通知 */
    public void RecvBuyEquipOK(bool is_ok, Hashtable data)
    {
        if (is_ok == true)
        {
            // The sound plays only on success, but BuyOKEvent below reports both outcomes.
            SoundManager.PlayUISound(50024);//购买成功播放声音
        }
        if (BuyOKEvent == null) return;
        BuyOKEvent(is_ok);
    }
    #endregion
    #region 取回交易所的装备
    /** 发送取回 */
    public void SendQuhui(string unique_key)
    {
        PackTrade.C2B_TRADE_GET_BACK_MY_EQUIP cs = new PackTrade.C2B_TRADE_GET_BACK_MY_EQUIP();
        cs.unique_key = unique_key;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_TRADE_GET_BACK_MY_EQUIP, cs);
    }
    #endregion

    #region 交易所数据 -- 选定城市记录 
    /** 生成key*/
    private string _GetDicKey(int trade_type_id, string profs)
    {
        string player_prof = System.Convert.ToString(PluginMM.role.model.role.prof);
        // The key is trade_type_id plus "," plus "" when profs equals the player's profession, or
        // "0" otherwise. With player profession 3 and type 5, "3" gives "5," while "", "4" or
        // "3,5" all give "5,0".
        return trade_type_id + "," + ((profs == player_prof || profs == player_prof + "") ? "" : "0");
    }

    /** 获取交易所物品列表 */
    public List<entity.TradeMall> GetTradeMallList(int equip_id)
    {
        entity.EquipBase equip_base = DB.EquipBaseMap[equip_id];
        int trade_type_id = TradeUtils.GetTradeTypeBaseId(equip_base);
        entity.TradeTypeBase trade_type_base = DB.TradeTypeBaseMap[trade_type_id];
        // Categories whose trade type has equip_base_sort_id 2 ignore profession and use "".
        // Others use the item's own profession.
        return GetTradeMallList(trade_type_id, trade_type_base.equip_base_sort_id == 2 ? "" : equip_base.prof.ToString(),false);
    }
    /** 获取交易所物品列表 */
    public List<entity.TradeMall> GetTradeMallList(int trade_type_id,List<int> profs)
    {
        string prof_text = "";
        string split = "";
        for (int i = 0; i < profs.Count; i++)
        {
            prof_text += split + profs[i];
            if (split == "") split = ",";
        }

        // With is_new false, an unknown key yields a fresh list that is not stored in the
        // dictionary.
        return GetTradeMallList(trade_type_id, prof_text, false);
    }


    /** 获取交易所物品列表, is_new:无数据时,新建列表到字典为后续增加物品使用 */
    public List<entity.TradeMall> GetTradeMallList(int trade_type_id, string profs, bool is_new = false)
    {
        string key = _GetDicKey(trade_type_id, profs);
        if (_trade_mall_equip_dic.ContainsKey(key))
        {
            // Returns the cached list itself, so callers that change it change the cache.
            return _trade_mall_equip_dic[key];
        }
        else if (is_new)
        {
            _trade_mall_equip_dic.Add(key, new List<entity.TradeMall>());
            return _trade_mall_equip_dic[key];
        }
        else return new List<entity.TradeMall>();
        
    }

    /** 获取当前页码 */
    public int GetCurPageId(int equip_id)
    {
        entity.EquipBase equip_base = DB.EquipBaseMap[equip_id];
        int trade_type_id = TradeUtils.GetTradeTypeBaseId(equip_base);
        entity.TradeTypeBase trade_type_base = DB.TradeTypeBaseMap[trade_type_id];
        // Uses the same profession rule as GetTradeMallList(int equip_id), so both resolve to the
        // same key.
        int page = GetCurPageId(trade_type_id, trade_type_base.equip_base_sort_id == 2 ? "" : equip_base.prof.ToString());
        return page;
    }

    /** 获取当前页码 */
    public int GetCurPageId(int trade_type_id, List<int> profs)
    {
        string prof_text = "";
        string split = "";
        for (int i = 0; i < profs.Count; i++)
        {
            prof_text += split + profs[i];
            if (split == "") split = ",";
        }

        return GetCurPageId(trade_type_id, prof_text,false);
    }

    /// <summary>
    /// Returns 1 for unknown keys, and with is_new it also stores that 1.
    /// </summary>
    public int GetCurPageId(int trade_type_id, string profs,bool is_new=false)
    {
        string key = _GetDicKey(trade_type_id, profs);
        int page = 1;
        if (type2cur_page_ids.ContainsKey(key)) page = type2cur_page_ids[key];
        else if (is_new) type2cur_page_ids[key] = 1;
        return page;
    }
    /** 设置当前页码 */
    public void SetCurPageId(int equip_id, int cur_page_id)
    {
        entity.EquipBase equip_base = DB.EquipBaseMap[equip_id];
        int trade_type_id = TradeUtils.GetTradeTypeBaseId(equip_base);
        entity.TradeTypeBase trade_type_base = DB.TradeTypeBaseMap[trade_type_id];
        SetCurPageId(trade_type_id, trade_type_base.equip_base_sort_id == 2 ? "" : equip_base.prof.ToString(), cur_page_id);
    }

    /** 设置当前页码  */
    public void SetCurPageId(int trade_type_id, string profs, int cur_page_id)
    {
        string key = _GetDicKey(trade_type_id, profs);
        // Overwrites or creates the entry, with no check on the page value.
        type2cur_page_ids[key] = cur_page_id;
    }

    /// <summary>
    /// s_data.equips = [];
    /// 任务道具：32，33，34，35，131，209，216,保存在道具里   FunctionType=9
    /// 材料：21，叉石石头                                  FunctionType=8
    /// 叉石石头：56,60                                    FunctionType=7
    /// 钥匙：102,108                                      FunctionType=6
    /// 礼品盒：211                                        FunctionType=5
    /// 红色卡：                                          FunctionType=4 
    /// 蓝色卡牌：202                                     FunctionType=3
    /// 红色卡牌：203                                     FunctionType=2
    /// 绿色卡牌：204                                     FunctionType=1
    /// </summary>
    /// <param name="equip_sort_id"></param>
    /// <param name="function_type"></param>
    /// <param name="profs"></param>
    public void ClearOtherSecondPageAfterData(int equip_sort_id, int function_type, string profs)
    {
        // Finds the key of the category just requested, which is the one left untouched.
        int TradeTypeBaseId = TradeUtils.GetTradeTypeBaseId(equip_sort_id, function_type);
        string key_need = _GetDicKey(TradeTypeBaseId, profs);

        foreach (string key in _trade_mall_equip_dic.Keys)
        {
            if (key == key_need) continue;
            int NeedCount = 0;
            // Lists are trimmed to 40 items when the request was category 0 and to 10 otherwise.
            // Each trimmed key also has its page reset to 1, so paging restarts from the first
            // page.
            if (equip_sort_id == 0) NeedCount = 40;
            else NeedCount = 10;
            System.Collections.Generic.List<entity.TradeMall> onelist = _trade_mall_equip_dic[key];
            while (true)
            {
                if (onelist.Count <= NeedCount) break;
                else onelist.RemoveAt(onelist.Count - 1);
            }

            // Only type2cur_page_ids is written here, so the loop over _trade_mall_equip_dic.Keys
            // does not change the dictionary it iterates.
            type2cur_page_ids[key] = 1;
        }
    }

    #endregion
}
