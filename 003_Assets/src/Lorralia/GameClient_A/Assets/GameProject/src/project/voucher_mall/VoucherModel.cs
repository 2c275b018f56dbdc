using System;
using System.Collections.Generic;
using PackVoucherMall;
using UnityEngine;
using entity;
using System.Text;

public class VoucherModel : Model
{
    public PackThirdPartyVoucherPopup.B2C_THIRDPARTY_VOUCHER_POPUP euchargeinfo;
    public List<entity.VoucherMall> shopitems = new List<entity.VoucherMall>();
    public bool tw_3th_double;
    public Dictionary<int, entity.VoucherMall> shopitems_dic = new Dictionary<int, entity.VoucherMall>();
    private List<GoogleCodeInfo> m_goolecodelist = new List<GoogleCodeInfo>();
    public bool other_charge_on;
    public PackVoucherGiftGroup.B2C_VOUCHER_GIFT_GROUP_INFO _special_gift_info;
    public List<PackGift.B2C_GIFT_INFO> _gift_info = new List<PackGift.B2C_GIFT_INFO>();
    public int lastupdateTime;
    public string saveKey;
    public int chargeclicktime;
    public int lastclicktime;
    public bool testGoogleBill;
    public Dictionary<string, googleBillInfo> googleBillDic = new Dictionary<string, googleBillInfo>();

    public event Action OnVouncherUpdate;

    public event Action OnTwThirdDouble;

    public event Action OnOtherChargeConfig;

    public event Action OnReceiveVoucherGiftGroupInfo;
    public event Action OnReceiveVoucherGiftAward;
    public event Action OnReceiveOldPlayAward;

    public event Action OnGoogleBillUpdate;

    public override void OnAppInit()
    {
        _special_gift_info = null;
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_THIRDPARTY_VOUCHER_POPUP, RecvGetChargeInfo, typeof(PackThirdPartyVoucherPopup.B2C_THIRDPARTY_VOUCHER_POPUP));



        BaseMM.sdk.OnGetPromotions += GetPromotions;
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_VOUCHER_FINISHED, Recv3c, typeof(PackVoucherMall.B2C_VOUCHER_FINISHED));

        OpcodeMap.AddCallback(OpCodes_S2C.M2C_VOUCHER_MALL_OTHER_PAY_ONOFF, RecvOtherChargeConfig, typeof(PackVoucherMall.M2C_VOUCHER_MALL_OTHER_PAY_ONOFF));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_VOUCHER_MALL_GOOGLE_CODE_INFO, RecvGetCodeItemInfo, typeof(PackVoucherMall.M2C_VOUCHER_MALL_GOOGLE_CODE_INFO));
        BaseMM.sdk.OnCosumePromotions += CosumePromotionsOk;

        OpcodeMap.AddCallback(OpCodes_S2C.M2C_VOUCHER_MALL_INFO_GET, RecvGetInfo, typeof(PackVoucherMall.M2C_VOUCHER_MALL_INFO_GET));

        BaseMM.sdk.OnGoogleBillRes += ONGetBillRes;


        OpcodeMap.AddCallback(OpCodes_S2C.B2C_GIFT_INFO, RecvB2C_GIFT_INFO, typeof(PackGift.B2C_GIFT_INFO));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_GIFT_OP, RecvB2C_GIFT_OP, typeof(PackGift.B2C_GIFT_OP));

        OpcodeMap.AddCallback(OpCodes_S2C.B2C_VOUCHER_GIFT_GROUP_INFO, RecvB2C_VOUCHER_GIFT_GROUP_INFO, typeof(PackVoucherGiftGroup.B2C_VOUCHER_GIFT_GROUP_INFO));
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_VOUCHER_GIFT_GROUP_AWARD, RecvB2C_VOUCHER_GIFT_GROUP_AWARD, typeof(PackVoucherGiftGroup.B2C_VOUCHER_GIFT_GROUP_AWARD));

    }

    void GetPromotions(string productid, string OriginalJson, string itemtype, string Signature)
    {
        SendGetCodeItem(productid, OriginalJson, itemtype, Signature);

    }

    void CosumePromotionsOk(string productid, string OriginalJson, string itemtype, string Signature)
    {
        SendConsumeCodeOk(productid, OriginalJson, itemtype, Signature);
    }

    public override void OnRestart()
    {


        shopitems.Clear();
        shopitems_dic.Clear();
        m_goolecodelist.Clear();
        _special_gift_info = null;
        _gift_info.Clear();
        tw_3th_double = false;
        googleBillDic.Clear();
        lastupdateTime = 0;
    }

    /// <summary>
    /// 可以弹出欧洲计费面板需要满足的条件
    /// </summary>
    public void canshoweuChargePanel(Action callback)
    {
        Log.LogError("--canshoweuChargePanel--");

        if (!BaseApp.IsEurope || BaseApp.IsIos || BaseApp.isEurope2)
        {
            Log.LogInfo("--0--");
            callback();
            return;
        }

        if (this.euchargeinfo == null)
        {
            Log.LogInfo("--2--");
            callback();
            return;
        }

        int nowtime = TimeUtils.GetServerTimeSec();

        bool can_show = true;
        if (this.euchargeinfo.begin_time > nowtime || nowtime > this.euchargeinfo.end_time)
        {
            can_show = false;
        }
        else
        {
            var character = PluginMM.role.model.role;
            var islevelpassed = character.level >= this.euchargeinfo.character_level_min && character.level <= this.euchargeinfo.character_level_max;
            if (!islevelpassed)
            {
                can_show = false;
            }
            else if (character.vip < this.euchargeinfo.character_vip_min || character.vip > this.euchargeinfo.character_vip_max)
            {
                Log.LogInfo("--4--");
                can_show = false;
            }
            else if ((nowtime - this.lastclicktime) >= 3600)
            {
                Log.LogInfo("--5--");
                chargeclicktime = 1;
                this.lastclicktime = nowtime;
                can_show = false;
            }
            else
            {
                chargeclicktime++;
                if (chargeclicktime < 3)
                {
                    Log.LogInfo("--1--");
                    can_show = false;
                }
            }
        }

        if (!can_show)
        {
            Log.LogInfo("--3--");
            callback();
            return;
        }

        string contentin = Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17400));
        string leftin = Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17401));
        string righin = Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(17402));
        string tagin = "";
        Action leftcallback = () => { Application.OpenURL(euchargeinfo.download_link); };
        Action rightcallback = () => { callback(); };
        CommonMessagePanel.ShowCustom2(tagin, contentin, leftin, righin, leftcallback, rightcallback, null, false);

        chargeclicktime = 0;

        lastclicktime = nowtime;
    }

    void RecvGetChargeInfo(object obj)
    {

        PackThirdPartyVoucherPopup.B2C_THIRDPARTY_VOUCHER_POPUP info = obj as PackThirdPartyVoucherPopup.B2C_THIRDPARTY_VOUCHER_POPUP;
        euchargeinfo = info;
    }

    public void SendGetInfo()
    {



        PackVoucherMall.C2M_VOUCHER_MALL_INFO_GET pack = new PackVoucherMall.C2M_VOUCHER_MALL_INFO_GET();
        pack.last_updated = this.lastupdateTime;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_VOUCHER_MALL_INFO_GET, pack);


    }

    void RecvGetInfo(object obj)
    {
        PackVoucherMall.M2C_VOUCHER_MALL_INFO_GET pack = obj as PackVoucherMall.M2C_VOUCHER_MALL_INFO_GET;

        if (pack.is_has_tw_3_sbf.HasValue)
        {
            this.tw_3th_double = pack.is_has_tw_3_sbf.Value;

            if (OnTwThirdDouble != null)
                this.OnTwThirdDouble();
        }

        for (int i = 0; i < pack.arr_voucher_mall.Count; i++)
        {
            var vouchermall = pack.arr_voucher_mall[i];

            entity.VoucherMall modle_mall = null;
            if (!shopitems_dic.TryGetValue(vouchermall.id, out modle_mall))
            {
                modle_mall = new entity.VoucherMall();
                shopitems_dic.Add(vouchermall.id, modle_mall);
            }

            ConvertUtils.CopyProbufFields(vouchermall, modle_mall);
            modle_mall.googleplay_pricestr = "";

            if (!DB.VoucherMallBaseMap.HasKey(vouchermall.id))
            {
                continue;
            }

            var basedb_map = DB.VoucherMallBaseMap[vouchermall.id];

            modle_mall.intro = basedb_map.intro;
            modle_mall.title = basedb_map.title;
            modle_mall.tips = basedb_map.tips;
            modle_mall.is_recommend_2 = basedb_map.is_recommend_2;
            modle_mall.voucher_amount_huawei = basedb_map.voucher_amount_huawei;
        }

        shopitems.Clear();
        foreach (var item in shopitems_dic)
        {
            shopitems.Add(item.Value);
        }
        GetGoogleBillFromShopitems();

        lastupdateTime = pack.last_updated;

        if (OnVouncherUpdate != null)
            this.OnVouncherUpdate();

    }

    void RecvOtherChargeConfig(object obj)
    {

        PackVoucherMall.M2C_VOUCHER_MALL_OTHER_PAY_ONOFF config = obj as PackVoucherMall.M2C_VOUCHER_MALL_OTHER_PAY_ONOFF;
        other_charge_on = config.is_other_on;
        bool bNotifyEvent = (OnOtherChargeConfig == null);
        if (bNotifyEvent)
            return;

        OnOtherChargeConfig();

    }

    string GetToken(string OriginalJson)
    {
        if (PluginMM.server_info.model.server_info_data == null)
        {
            Log.LogError("------1---------无GetToken--------");
            return "";
        }
        var character = PluginMM.role.model.role;
        string stoken = PluginMM.server_info.model.server_info_data.google_gift_code_key;
        string token = "";
        string base64All = String.Format("{0}_{1}_{2}_{3}", character.player_id, character.unique_key, stoken, OriginalJson);
        token = ByteUtils.GetMD5(base64All);
        return token;
    }

    /// <summary>
    /// 获取本地code结构
    /// </summary>
    private GoogleCodeInfo getcodeBySign(string Signature)
    {

        GoogleCodeInfo info = null;
        for (int i = 0; i < m_goolecodelist.Count; i++)
        {
            if (m_goolecodelist[i].Signature == Signature)
            {
                info = m_goolecodelist[i];
                break;
            }
        }
        return info;
    }
    /// <summary>
    /// 获取请求领取calcode接口
    /// </summary>
    public void SendGetCodeItem(string googleitemcode, string OriginalJson, string itemtype, string Signature)
    {
        PackVoucherMall.C2M_VOUCHER_MALL_GOOGLE_CODE_USE pack = new PackVoucherMall.C2M_VOUCHER_MALL_GOOGLE_CODE_USE();
        pack.google_play_id = googleitemcode;
        pack.sign = Signature;
        pack.token = GetToken(OriginalJson);
        pack.sign_data = OriginalJson;
        GoogleCodeInfo tempcode = getcodeBySign(Signature);

        if (tempcode == null)
        {
            Log.LogInfo("--------google存储的credit-添加----" + googleitemcode + " --" + OriginalJson);
            var dd = new GoogleCodeInfo();
            dd.itemtype = itemtype;
            dd.googleitemcode = googleitemcode;
            dd.OriginalJson = OriginalJson;
            dd.Signature = Signature;
            m_goolecodelist.Add(dd);
        }

        Log.LogInfo("--------发送google领取帐号绑定的charge---" + googleitemcode + "----" + OriginalJson);
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_VOUCHER_MALL_GOOGLE_CODE_USE, pack);
    }

    void RecvGetCodeItemInfo(object obj)
    {
        PackVoucherMall.M2C_VOUCHER_MALL_GOOGLE_CODE_INFO pack = obj as PackVoucherMall.M2C_VOUCHER_MALL_GOOGLE_CODE_INFO;

        Log.LogError("---------------store领取道具-Request----------" + pack.sign + "--" + pack.google_play_id + "--" + pack.get_gold);

        if (pack.state != 0)//失败了
        {
            Log.LogInfo("---------------获得累积codeitem-失败--------");
            BaseMM.notice.ShowTip("没有成功发货");
            return;
        }

        Log.LogInfo("---------------store领取道具-成功发货---------------");
        BaseMM.notice.ShowTip(Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(11928)));

        if (!App.sdk.IsSupported)
        {
            return;
        }

        GoogleCodeInfo info = getcodeBySign(pack.sign);
        if (info == null)
        {
            Log.LogError("---------------Sign找不到----:" + pack.sign + "----------------------");
            return;
        }
        App.sdk.CallSDKFunc("openstoreview", info.OriginalJson, info.itemtype, info.Signature);
    }

    /// <summary>
    /// 成功领取后，继续请求取走服务器的CodeItem
    /// </summary>
    public void SendConsumeCodeOk(string googleitemcode, string OriginalJson, string itemtype, string Signature)
    {
        Log.LogInfo("-----------SendConsumeCodeOk---------1--");

        PackVoucherMall.C2M_VOUCHER_MALL_GOOGLE_CODE_FINISH pack = new C2M_VOUCHER_MALL_GOOGLE_CODE_FINISH();
        pack.google_play_id = googleitemcode;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_VOUCHER_MALL_GOOGLE_CODE_FINISH, pack);

        for (int i = 0; i < m_goolecodelist.Count; i++)
        {
            if (m_goolecodelist[i].Signature == Signature)
            {
                //删除
                m_goolecodelist.RemoveAt(i);
                Log.LogInfo("-----------SendConsumeCodeOk-----2------" + i + "------" + googleitemcode);
                return;
            }
        }


    }
    /// <summary>
    /// 苹果充值术成功，返回金额数
    /// </summary>
    /// <param name="obj"></param>
    void Recv3c(object obj)
    {
        PackVoucherMall.B2C_VOUCHER_FINISHED pack = obj as PackVoucherMall.B2C_VOUCHER_FINISHED;
        float tempnum = pack.amount / 100f;
        App.sdk.CallSDKFunc("0042.6", tempnum.ToString());
    }

    void RecvB2C_VOUCHER_GIFT_GROUP_INFO(object obj)
    {
        PackVoucherGiftGroup.B2C_VOUCHER_GIFT_GROUP_INFO info = (PackVoucherGiftGroup.B2C_VOUCHER_GIFT_GROUP_INFO)obj;


        if (info.sort_id == 1)//特殊资格
        {
            _special_gift_info = info;
        }
        if (OnReceiveVoucherGiftGroupInfo == null)
        {
            return;
        }
        OnReceiveVoucherGiftGroupInfo();
    }

    public void SendC2B_VOUCHER_GIFT_GROUP_AWARD(Int32 gift_id, Int32 sort_id, byte op_type)
    {
        PackVoucherGiftGroup.C2B_VOUCHER_GIFT_GROUP_AWARD pack = new PackVoucherGiftGroup.C2B_VOUCHER_GIFT_GROUP_AWARD();

        pack.gift_id = gift_id;
        pack.sort_id = sort_id;
        pack.op_type = op_type;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_VOUCHER_GIFT_GROUP_AWARD, pack);
    }

    void RecvB2C_VOUCHER_GIFT_GROUP_AWARD(object obj)
    {
        PackVoucherGiftGroup.B2C_VOUCHER_GIFT_GROUP_AWARD info = (PackVoucherGiftGroup.B2C_VOUCHER_GIFT_GROUP_AWARD)obj;

        bool bNotifyEvent = (OnReceiveVoucherGiftAward == null);

        if (bNotifyEvent)
            return;

        OnReceiveVoucherGiftAward();
    }


    void RecvB2C_GIFT_INFO(object obj)
    {

        PackGift.B2C_GIFT_INFO info = (PackGift.B2C_GIFT_INFO)obj;

        int index = 0;
        bool bFind = false;
        while (index < _gift_info.Count)
        {
            if (_gift_info[index].sort_id == info.sort_id)
            {
                _gift_info[index] = info;
                bFind = true;
            }
            index++;
        }

        if (!bFind)
        {
            _gift_info.Add(info);
        }

        Log.LogInfo("####gift_id:" + info.gift_info[0].gift_id + ", reward_time:" + info.gift_info[0].reward_time + ", purchased_time:" + info.gift_info[0].purchased_time);

        if (OnReceiveOldPlayAward == null)
        {
            return;
        }

        OnReceiveOldPlayAward();
    }

    public void SendC2B_GIFT_OP(Int32 gift_id, Int32 sort_id, byte op_type, int process_index = 0)
    {
        PackGift.C2B_GIFT_OP pack = new PackGift.C2B_GIFT_OP();

        pack.gift_id = gift_id;
        pack.sort_id = sort_id;
        pack.op_type = op_type;
        pack.process_index = process_index;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_GIFT_OP, pack);
    }

    void RecvB2C_GIFT_OP(object obj)
    {
        PackGift.B2C_GIFT_OP info = (PackGift.B2C_GIFT_OP)obj;
    }


    public bool isSupportGooglePlayBill()
    {
        bool support = false;
        if (testGoogleBill)
        {
            support = true;
        }
        else
        {
#if UNITY_EDITOR
            support = true;
#else
            support = PluginMM.sdktool.isSupportGoogle() && BaseApp.IsEurope && BuilderConfig.vercode > 1575258719;
#endif
        }
        return support;
    }
    /// <summary>
    /// 从商城单子里查询账单，如果google play 抓取失败，商城列表会有缺失，改用这个
    /// </summary>
    public void GetGoogleBillFromShopitems()
    {
        if (!isSupportGooglePlayBill())
        {
            return;
        }
        List<string> needids = new List<string>();
        for (int i = 0; i < PluginMM.voucher.model.shopitems.Count; i++)
        {
            entity.VoucherMall item = PluginMM.voucher.model.shopitems[i];
            if (item.google_play_id != "")
            {
                needids.Add(item.google_play_id);
            }
        }
        string reqstr = FormatReqStr(needids);
        if (reqstr != "")
        {
            Log.LogInfo("--GetGoogleBillFromShopitems---id:" + reqstr);
            App.sdk.CallSDKFunc("0042.7", reqstr);
        }
    }

    public void GetOneBillInfo(string googleplayid)
    {
        if (!isSupportGooglePlayBill())
        {
            return;
        }
        if (googleplayid != "")
        {
            if (googleBillDic.ContainsKey(googleplayid))
            {
                return;
            }
            Log.LogInfo("--GetOneBillInfo---id:" + googleplayid);
            App.sdk.CallSDKFunc("0042.7", googleplayid);
        }
        return;

    }

    public void GetListBillInfo(List<string> needids)
    {

        if (!isSupportGooglePlayBill() || needids.Count <= 0)
        {
            return;
        }
        string reqstr = FormatReqStr(needids);
        if (reqstr != "")
        {
            Log.LogInfo("--GetListBillInfo---id:" + reqstr);
            App.sdk.CallSDKFunc("0042.7", reqstr);

        }

    }

    public string FormatReqStr(List<string> needids)
    {
        StringBuilder strb_temp = new StringBuilder();
        List<string> chongfu_list = new List<string>();
        for (int i = 0; i < needids.Count; i++)
        {
            string key = needids[i];
            if (key != "")
            {
                if (!googleBillDic.ContainsKey(key))
                {
                    if (!chongfu_list.Contains(key))
                    {
                        chongfu_list.Add(key);
                        strb_temp.Append(key);
                        strb_temp.Append("|");
                    }
                }
            }
        }
        return strb_temp.ToString().TrimEnd('|');
    }
    public googleBillInfo GetGoogleBill(string sku)
    {
        googleBillInfo temp = null;
        googleBillDic.TryGetValue(sku, out temp);
        return temp;
    }

    public string GetGooglePrice(string google_playid, int amount)
    {
        string res = "";
        googleBillInfo temp = null;
        if (isSupportGooglePlayBill() && google_playid != "")
            temp = GetGoogleBill(google_playid);
        if (temp != null)
            res = temp.price;
        else
        {
            res = PluginMM.sdktool.GetPricePrefix() + "$" + (amount / 100f);
        }

        return res;


    }

    /// <summary>
    /// 目测sku唯一
    /// </summary>
    public void AddGoogleBill(googleBillInfo info)
    {
        if (GetGoogleBill(info.sku) != null)
        {
            return;
        }
        else
        {
            googleBillDic[info.sku] = info;
        }
    }

    public void ONGetBillRes(string res)
    {

        Debug.Log(string.Format("ONGetBillRes:{0}", res));


        string[] splitarr = res.Split(']');

        for (int j = 0; j < splitarr.Length; j++)
        {
            if (splitarr[j] == "")
            {
                continue;
            }
            googleBillInfo item = new googleBillInfo();
            string[] str_arr = splitarr[j].Split('&');
            for (int i = 0; i < str_arr.Length; i++)
            {
                string param = str_arr[i];

                var index = param.IndexOf('=');
                if (index > 0)
                {
                    var key = param.Substring(0, index);
                    var value = param.Substring(index + 1);
                    ReflectionUtils2.SetFieldValue(item, key, value);
                }
            }
            if (item.sku != "")
            {
                AddGoogleBill(item);
            }
        }

        if (OnGoogleBillUpdate != null)
            this.OnGoogleBillUpdate();
    }
}
