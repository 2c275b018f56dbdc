/*
 * Connects the game to a native platform SDK through App.sdk.CallSDKFunc, using build settings
 * (BuilderConfig) and region flags (BaseApp) to choose which SDK call to make. Game events
 * subscribed in OnAppInit report role data and leaderboard results. UI actions route help,
 * leaderboard and social requests through OnClickHelp, and purchases through Charge. Charge picks
 * a per-platform item id, optionally asks for confirmation, then ChargeAction submits role data
 * and issues the SDK charge call. The two leaderboard upload flags are the only per-session state,
 * and OnRestart clears them.
 */
using System;
using UnityEngine;
using System.Runtime.InteropServices;
using System.Text;
using entity;

public class SdkToolControl : Control
{
    /// <summary>
    /// Help-type keys. Callers pass one of these to SupportHelpType to decide whether to show an
    /// entry, and to OnClickHelp to act on it; both compare by exact string equality.
    /// </summary>
    public const string FAQS_TYPE = "FAQs";
    public const string CONTACKT_US_TYPE = "ContackUs";
    public const string USERCENTER_TYPE = "UserCenter";
    public const string JPUSERCENTER_TYPE = "jpUserCenter";
    public const string UNLOCK_ACHIVE = "unlockAchive";
    public const string OPEN_FACEBOOK = "openfacebook";
    public const string OPEN_TWITTER = "openTwitter";
    public const string OPEN_LEADERBOARD_LEVEL = "openLeaderboard_level";
    public const string OPEN_LEADERBOARD_FIGHT = "openLeaderboard_fight";
    public const string FACEBOOK_CONFIRM = "facebook_confirm";
    public const string NAVERCAFE = "NaverCafe";
    public const string INHERIT_CODE = "inherit_code";
    public const string JP_BBS = "jp_bbs";
    public const string World_Question = "world_question";
    /// <summary>
    /// Leaderboard ids passed unchanged to the SDK, both when submitting a score and when opening
    /// the board.
    /// </summary>
    public const string FIGHT_LEADERLBORAD_ID = "YOUR_FIGHT_LEADERBOARD_ID";
    public const string LEVEL_LEADERLBORAD_ID = "YOUR_LEVEL_LEADERBOARD_ID";

    public static bool DebugFlag = false;

    public static bool SelteNorChargeOpenFlag = false;
    /// <summary>
    /// Set on the first leaderboard click of a session, once the score has been submitted. Later
    /// clicks open the board instead. OnRestart resets both flags.
    /// </summary>
    private bool have_upload_fight = false ;
    private bool have_upload_level = false ;

    /// <summary>
    /// Values sent as dataType in the role report; GetRoleSubmitData treats Role_Create specially
    /// and every other value the same way.
    /// </summary>
    public const int Role_Create = 1;
    public const int Role_Enter = 2;
    public const int Role_Levelup = 3;
    public const int Role_other = 100;

    /// <summary>
    /// Returned by GetIndulgeTime only when running in the editor.
    /// </summary>
    public int indugle_time = 0;

    /// <summary>
    /// Handlers must be attached here before the login, role-creation, level-up and server-info
    /// events fire; otherwise those reports are never sent.
    /// </summary>
    public override void OnAppInit()
    {
        PluginMM.create_role.model.CreateRoleEvent += OnCreateRole;
        PluginMM.server_info.model.ServerInfoRecvEvent += OnGetcode;
        BaseMM.sdk.OnGoogleScoreOk += GoogleScoreOk;
        PluginMM.role.model.RoleLevelUpEvent += OnLevelChange;
        PluginMM.plugin_loader.model.OnLoginEvent += OnLoginOK;
    }

    /// <summary>
    /// Clearing the flags makes the first leaderboard click after a restart submit a fresh score
    /// again.
    /// </summary>
    public override void OnRestart()
    {
        have_upload_fight = false ;
        have_upload_level = false ;
    }

    /// <summary>
    /// Always sends a Role_Levelup report. The extra level submission runs only when check_version
    /// ends up false, which happens only in IsWorld builds whose vercode is at or below the
    /// threshold.
    /// </summary>
    void OnLevelChange()
    {
        entity.Character role = PluginMM.role.model.role ;
        bool check_version = true;
        if (BuilderConfig.IsWorld)
        {
            check_version = BuilderConfig.vercode > 1470472569;
        }
        if (!check_version)
        {
            App.sdk.CallSDKFunc("sdk_submit_google_level", role.level);
        }
        SubmitRoleData(role,SdkToolControl.Role_Levelup);
    }
    void OnCreateRole()
    {
        SubmitRoleData(PluginMM.create_role.model.created_ch ,Role_Create);
    }

    /// <summary>
    /// The Role_Enter report uses the login character, but the iOS IsLyTw call takes its id from
    /// the role model, so that model must already be filled when OnLoginEvent fires.
    /// </summary>
    void OnLoginOK()
    {
        SubmitRoleData(PluginMM.plugin_loader.model.login_ch, Role_Enter);
        entity.Character role = PluginMM.role.model.role;
        if ( BuilderConfig.os_name == "ios")
        {
            if(BaseApp.IsLyTw)
            {
                App.sdk.CallSDKFunc("LYTW_LOGIN_SUCCESS", role.id.ToString());
            }
        }
    }

    /// <summary>
    /// Called back by the SDK after a score submission. The name matches the third argument that
    /// OnClickHelp passes to sdk_submit_score, so the matching board opens once its score is in.
    /// Other names are ignored.
    /// </summary>
    void GoogleScoreOk(string name)
    {
        if (!isSupportGoogleLeaderBorad())
        {
            return;
        }
        if (name == "fight")
        {
            App.sdk.CallSDKFunc("sdk_callf", FIGHT_LEADERLBORAD_ID);
            return;
        }
        if (name == "level")
        {
            App.sdk.CallSDKFunc("sdk_callf", LEVEL_LEADERLBORAD_ID);
            return;
        }
    }

    /// <summary>
    /// Runs on every server-info receipt, but only issues the promotion call where
    /// isSupportGooglePromotionCode holds: SDK present, Android, IsEurope.
    /// </summary>
    void OnGetcode()
    {
        if (!isSupportGooglePromotionCode())
        {
            return;
        }
        App.sdk.CallSDKFunc("LYTW_PROMOTION");
    }

    /// <summary>
    /// Builds a key=value string in which every pair, including the last, ends with "&amp;". For
    /// example, a created role with id 7 and level 1 starts "roleId=7&amp;roleLevel=1&amp;...".
    /// serverName and zoneName both take the current server title.
    /// </summary>
    private string GetRoleSubmitData(entity.Character roleinfo ,int type)
    {
        StringBuilder content = new StringBuilder();
        content.Append("roleId=" + roleinfo.id.ToString() + "&");
        content.Append("roleLevel=" + roleinfo.level + "&");
        content.Append("fightCapacity=" + roleinfo.fight_capacity + "&");
        content.Append("serverName=" + BaseMM.login.model.cur_server.title + "&");
        content.Append("zoneName=" + BaseMM.login.model.cur_server.title + "&");
        content.Append("aid=" + BaseMM.base_loader.model.server_proxy.voucher_aid + "&");
        content.Append("vipLevel=" + roleinfo.vip + "&");
        content.Append("gold=" + roleinfo.gold + "&");
        content.Append("dataType=" + type + "&");

        // For a new role, the creation time comes from the character itself. For every other type
        // it is looked up in the role-select list.
        if (type == Role_Create)
        {
            content.Append("roleCreateTime=" + TimeUtils.GetServerTimeSecByDateTime(TimeUtils.Parse_DateTime(roleinfo.created)) + "&");
            if (BuilderConfig.ly_name == "googleplay")
            {
                content.Append("partyName=0&");
            }
            else if (BuilderConfig.ly_name == "appstore")
            {
                content.Append("partyName=none&");
            }
            else
            {
                content.Append("partyName=&");
            }
            Log.LogInfo("创建角色时间:" + roleinfo.created);

            // When vercode is past this threshold, also tells the SDK the role identity as
            // "aid_pid_roleId".
            bool check_gcid_tool = BuilderConfig.vercode > 1481091499;
            if (check_gcid_tool)
            {
                App.sdk.CallSDKFunc("sdk_setroleinfo", string.Format("{0}_{1}_{2}", BaseMM.base_loader.model.server_proxy.voucher_aid,
                        BaseMM.login.model.account_info.pid,
                        roleinfo.id));
            }
        }
        else
        {
            // Matches on gcid, so the role must be present in select_role's role_list. Find yields
            // null otherwise, and the next line dereferences the result.
            entity.CharacterListBase listrole = PluginMM.select_role.model.role_list.Find(x => (ulong)x.gcid == roleinfo.gcid);
            content.Append("roleCreateTime=" + TimeUtils.GetServerTimeSecByDateTime(TimeUtils.Parse_DateTime(listrole.created)) + "&");
            // An empty gang title becomes "0" or "none" on the two named store channels. Any other
            // channel, or a non-empty title, sends the title as is, which may be empty.
            if (listrole.gang_title == "" && BuilderConfig.ly_name == "googleplay")
            {
                content.Append("partyName=0&");
            }
            else if (listrole.gang_title == "" && BuilderConfig.ly_name == "appstore")
            {
                content.Append("partyName=none&");
            }
            else
            {
                content.Append("partyName=" + listrole.gang_title + "&");
            }
            Log.LogInfo("创建角色时间:" + listrole.created);
        }

        Log.LogInfo("GetRoleSubmitData:{0} nick:{1}", content.ToString(), roleinfo.nick);
        return content.ToString();
    }

    /// <summary>
    /// Does nothing without SDK support. Otherwise it sends the built string and the nickname as
    /// two arguments.
    /// </summary>
    public void SubmitRoleData(entity.Character roleinfo, int type)
    {
        if (App.sdk.IsSupported == false) { return; }
        App.sdk.CallSDKFunc("sdk_renwudata", new object[] { GetRoleSubmitData(roleinfo, type), roleinfo.nick });
    }

    /// <summary>
    /// Chooses the price and store item id by platform, then delegates to the string overload. The
    /// charge mark is prestring + id + "_" + unique_key; for example, prestring "p", id 12 and key
    /// "abc" give "p12_abc". Platforms other than iOS and Android return without charging.
    /// </summary>
    public void Charge(entity.VoucherMall info, string prestring)
    {
        StringUtils2.PrintStruct<entity.VoucherMall>(info);

        if (BuilderConfig.os_name == "ios")
        {
            Charge(info.title, info.voucher_amount, prestring + info.id + "_" + PluginMM.role.model.role.unique_key, info.appstore_itemid);
            return;
        }

        if (BuilderConfig.os_name != "Android")
        {
            return;
        }

        // Checked before the region flags, so this channel always gets its own price field even if
        // a region flag is also set.
        if (BuilderConfig.ly_name == "huawei")
        {
            Charge(info.title, info.voucher_amount_huawei, prestring + info.id + "_" + PluginMM.role.model.role.unique_key, info.google_play_id);
            return;
        }

        if (BaseApp.IsEurope || BaseApp.IsLyTw || BaseApp.IsKorea || BaseApp.Isth || BaseApp.isvn || BaseApp.istvcn || BaseApp.IsJP)
        {
            Charge(info.title, info.voucher_amount, prestring + info.id + "_" + PluginMM.role.model.role.unique_key, info.google_play_id);
            return;
        }

        if (BuilderConfig.ly_name == "lenovo")
        {
            Charge(info.title, info.voucher_amount, prestring + info.id + "_" + PluginMM.role.model.role.unique_key, info.lenovo_itemid);
            return;
        }

        if (BuilderConfig.ly_name == "coolpad")
        {
            Charge(info.title, info.voucher_amount, prestring + info.id + "_" + PluginMM.role.model.role.unique_key, info.coolpad_itemid);
            return;
        }

        // Any Android build not matched above charges with an empty item id.
        Charge(info.title, info.voucher_amount, prestring + info.id + "_" + PluginMM.role.model.role.unique_key, "");
    }

    /// <summary>
    /// When is_active_shopOpen reports true, the purchase waits behind a yes/no dialog and runs
    /// only if the player confirms. Otherwise it goes straight to ChargeAction.
    /// </summary>
    public void Charge(string itemname, int price, string chargeMark, string shop_itemid)
    {
        if (!PluginMM.shop.model.is_active_shopOpen())
        {
            ChargeAction(itemname, price, chargeMark, shop_itemid);
            return;
        }
        string title = "";
        string tip = Lang.GetString("yard_back");
        CommonMessagePanel.ShowYesNo(title, tip, () =>
        {
            ChargeAction(itemname, price, chargeMark, shop_itemid);
        });
    }

    /// <summary>
    /// Always reports the role first with Role_other, even if the checks below then refuse the
    /// purchase. After that, branch order decides the SDK argument layout.
    /// </summary>
    public void ChargeAction(string itemname, int price, string chargeMark, string shop_itemid)
    {
        SubmitRoleData(PluginMM.role.model.role, Role_other);
        Log.LogInfo("sdk_charge:{0}:{1}:{2}:{3}", itemname, price, chargeMark, shop_itemid);

        // Both SDK support and function 84 being open are required; otherwise only a tip is shown.
        if (!App.sdk.IsSupported || !PluginMM.func_open.IsFuncOpen(84))
        {
            BaseMM.notice.ShowTip(Lang.GetString("koreaChargeTip"),false,false);
            return;
        }

        if (BuilderConfig.os_name == "ios")
        {
            if (BaseApp.isyinhu)
            {
                // Sends whole currency units as text using integer division, so a price of 650
                // becomes "6" and the remainder is dropped.
                App.sdk.CallSDKFunc("sdk_call_ext", "sdk_charge", itemname, shop_itemid, chargeMark, (price / 100).ToString());
                return;
            }
            App.sdk.CallSDKFunc("sdk_charge", shop_itemid, chargeMark, 1, price);
            return;
        }

        // Must stay ahead of the IsEurope group, because this branch sends a role key instead of
        // an item and price.
        if (BaseApp.isEurope2)
        {
            App.sdk.CallSDKFunc("sdk_charge_role", 0, "roleid_" + PluginMM.role.model.role.unique_key);
            return;
        }

        if (BaseApp.IsEurope || BaseApp.IsLyTw || BaseApp.IsKorea)
        {
            // Argument order here is item id, price, mark, then a per-region integer, unlike the
            // iOS order of item, mark, 1, price.
            App.sdk.CallSDKFunc("sdk_charge", shop_itemid, price, chargeMark, 20);
            return;
        }

        if (BaseApp.Isth || BaseApp.isvn || BaseApp.istvcn)
        {
            App.sdk.CallSDKFunc("sdk_charge", shop_itemid, price, chargeMark, 30);
            return;
        }

        if( BaseApp.IsJP)
        {
            App.sdk.CallSDKFunc("sdk_charge", shop_itemid, price, chargeMark, 25);
            return;
        }

        if (BuilderConfig.ly_name == "lenovo")
        {
            App.sdk.CallSDKFunc("sdk_charge", shop_itemid, price, chargeMark, 10);
        }
        else if (BuilderConfig.ly_name == "coolpad")
        {
            App.sdk.CallSDKFunc("sdk_charge", shop_itemid, price, chargeMark, 10);
        }
        else
        {
            // The fallback branch sends the item name in place of the store item id.
            App.sdk.CallSDKFunc("sdk_charge", itemname, price, chargeMark, 10);
        }
    }

    /// <summary>
    /// The first matching branch wins. IsEu and the eu_web channel give "€". The listed regions
    /// give "$". Korea gives "$" on iOS and "₩" otherwise. Everything else gives "¥".
    /// </summary>
    public string GetPricePrefix()
    {
        string ret;

        if (BaseApp.IsEu)
        {
            ret = "€";
        }
        else if (BuilderConfig.ly_name == "eu_web")
        {
            ret = "€";
        }
        else if (BaseApp.IsEurope || BaseApp.IsLyTw || BaseApp.Isth || BaseApp.isvn || BaseApp.istvcn)
        {
            ret = "$";
        }
        else if (BaseApp.IsKorea)
        {
            if (BuilderConfig.os_name == "ios")
            {
                ret = "$";
            }
            else
            {
                ret = "₩";
            }
        }
        else
        {
            ret = "¥";
        }

        return ret;
    }
    /// <summary>
    /// Uses the store's own formatted price only for IsEurope items that have a google_play_id and
    /// a bill the voucher model can find. Otherwise it formats voucher_amount as hundredths, so 650
    /// gives "¥6.50" with the default prefix and the current culture's decimal separator.
    /// </summary>
    public string GetPrice(entity.VoucherMall info)
    {
        string ret;
        googleBillInfo bill;

        if (BaseApp.IsEurope && info.google_play_id != "")
        {
            bill = PluginMM.voucher.model.GetGoogleBill(info.google_play_id);
            if (bill != null)
            {
                ret = bill.price;
            }
            else
            {
                ret = string.Format("{0}{1:F2}", GetPricePrefix(), (float)info.voucher_amount / 100d);
            }
        }
        else
        {
            ret = string.Format("{0}{1:F2}", GetPricePrefix(), (float)info.voucher_amount / 100d);
        }

        return ret;
    }

    /// <summary>
    /// True for exactly three ly_name values. Both SupportHelpType and GetIndulgeTime use it.
    /// </summary>
    public static bool iskl()
    {
        bool sendback;
        string ly_name = BuilderConfig.ly_name;
        if (ly_name == "seltenor" || ly_name == "seltenor2")
        {
            sendback = true;
        }
        else
        {
            sendback = ly_name == "applekunlun";
        }
        return sendback;
    }

    /// <summary>
    /// Walks the region branches in order; the first one that applies alone decides the result, and
    /// any case not set stays false. Without SDK support nothing is supported. IsEurope is tested
    /// first, so a Europe build never reaches the later region rules.
    /// </summary>
    public bool SupportHelpType(string helptype)
    {
        bool support = false;

        if (!App.sdk.IsSupported)
        {
            support = false;
        }
        else if (BaseApp.IsEurope)
        {
            if (helptype == World_Question)
            {
                support = true;
            }
            else if (BuilderConfig.os_name == "Android")
            {
                if (helptype == FAQS_TYPE || helptype == USERCENTER_TYPE || helptype == OPEN_FACEBOOK || helptype == OPEN_TWITTER)
                {
                    support = true;
                }
                else if (helptype == CONTACKT_US_TYPE)
                {
                    // On Android in Europe, contact-us is offered on every channel except eu_web.
                    support = BuilderConfig.ly_name != "eu_web";
                }
            }
            else if (BuilderConfig.os_name == "ios")
            {
                if (helptype == FAQS_TYPE || helptype == USERCENTER_TYPE || helptype == CONTACKT_US_TYPE)
                {
                    support = true;
                }
            }
        }
        else if (iskl())
        {
            support = helptype == USERCENTER_TYPE;
        }
        else if (BaseApp.IsLyTwgg)
        {
            support = helptype == UNLOCK_ACHIVE;
        }
        else if (BaseApp.IsKorea)
        {
            // This app id prefix turns off every help type for Korea before any type is checked.
            if (BuilderConfig.app_id_prefix == "com.example.gamekr")
            {
                support = false;
            }
            else if (helptype == NAVERCAFE || helptype == CONTACKT_US_TYPE)
            {
                support = true;
            }
            else if (BaseApp.IsKoreaGoogle && helptype == UNLOCK_ACHIVE)
            {
                support = true;
            }
        }
        else if (BaseApp.Isth || BaseApp.isvn || BaseApp.istvcn)
        {
            // These two prefixes, and any iOS build, get no help types in this region group.
            if (BuilderConfig.app_id_prefix == "com.example.gamea" || BuilderConfig.app_id_prefix == "com.example.gameb")
            {
                support = false;
            }
            else if (BaseApp.IsIos)
            {
                support = false;
            }
            else if (helptype == UNLOCK_ACHIVE || helptype == USERCENTER_TYPE)
            {
                support = true;
            }
        }
        else if (BaseApp.isru)
        {
            support = helptype == UNLOCK_ACHIVE && BaseApp.IsRuGoogle;
        }
        else if (BaseApp.IsJP)
        {
            if (helptype == World_Question || helptype == INHERIT_CODE || helptype == USERCENTER_TYPE || helptype == JPUSERCENTER_TYPE)
            {
                support = true;
            }
            else if (isSupportGoogleAchive() && helptype == UNLOCK_ACHIVE)
            {
                support = true;
            }
        }

        return support ;
    }

    /// <summary>
    /// Base64 text is decoded as UTF-8. Invalid Base64 throws FormatException.
    /// </summary>
    public static String StrDecode(String base64EncodedData)
    {
        byte[] data = System.Convert.FromBase64String(base64EncodedData);
        return System.Text.Encoding.UTF8.GetString(data);
    }
    /// <summary>
    /// Dispatches on exact helptype equality; an unrecognised type does nothing. It does not check
    /// SupportHelpType itself, so callers are expected to show only supported entries.
    /// </summary>
    public void OnClickHelp(string helptype)
    {
        string url;

        Log.LogInfo("helptype:" + helptype);
        if (helptype == FAQS_TYPE)
        {
            showFaqs();
            return;
        }

        if (helptype == JPUSERCENTER_TYPE)
        {
            if (BaseApp.IsJP)
            {
                App.sdk.CallSDKFunc("sdk_usercenter");
            }
            return;
        }

        // Outside IsJP this opens the SDK user center. Inside IsJP it opens a page chosen by
        // platform, and a build that is neither Android nor iOS does nothing.
        if (helptype == USERCENTER_TYPE)
        {
            if (!BaseApp.IsJP)
            {
                App.sdk.CallSDKFunc("sdk_usercenter");
                return;
            }
            if (BuilderConfig.is_android)
            {
                App.sdk.CallSDKFunc("sdk_openurl", "https://site.example/jp2");
                return;
            }
            if (BaseApp.IsIos)
            {
                url = StrDecode("aHR0cHM6Ly9zaXRlLmV4YW1wbGUvanAx");
                App.sdk.CallSDKFunc("sdk_openurl", url);
            }
            return;
        }

        if (helptype == UNLOCK_ACHIVE)
        {
            App.sdk.CallSDKFunc("sdk_showachive");
            return;
        }

        if (helptype == OPEN_TWITTER)
        {
            open_twitter();
            return;
        }

        if (helptype == OPEN_FACEBOOK)
        {
            OpenFacebook();
            return;
        }

        if (helptype == World_Question)
        {
            ShowQuestView();
            return;
        }

        // The first click in a session only submits the current level and sets the flag. The board
        // then opens from GoogleScoreOk when the SDK confirms the "level" submission; later clicks
        // open it directly.
        if (helptype == OPEN_LEADERBOARD_LEVEL)
        {
            if (!isSupportGoogleLeaderBorad ())
            {
                return;
            }
            if (!have_upload_level)
            {
                App.sdk.CallSDKFunc("sdk_submit_score", LEVEL_LEADERLBORAD_ID, PluginMM.role.model.role.level, "level");
                have_upload_level = true ;
                return;
            }
            App.sdk.CallSDKFunc("sdk_callf", LEVEL_LEADERLBORAD_ID);
            return;
        }

        // Same two-step flow as the level board, but the submitted score is fight_capacity and it
        // is tagged "fight".
        if (helptype == OPEN_LEADERBOARD_FIGHT)
        {
            if (!isSupportGoogleLeaderBorad ())
            {
                return;
            }
            if (!have_upload_fight)
            {
                App.sdk.CallSDKFunc("sdk_submit_score", FIGHT_LEADERLBORAD_ID, PluginMM.role.model.role.fight_capacity, "fight");
                have_upload_fight = true ;
                return;
            }
            App.sdk.CallSDKFunc("sdk_callf", FIGHT_LEADERLBORAD_ID);
            return;
        }

        // Sets up customer-service info for the current OS first; sdk_showcs is then called on
        // every platform, even when neither setup call ran.
        if (helptype == CONTACKT_US_TYPE)
        {
            if (BuilderConfig.os_name == "Android")
            {
                App.sdk.CallSDKFunc("sdk_setcsinfo");
            }
            else if (BuilderConfig.os_name == "ios")
            {
                App.sdk.CallSDKFunc("sdk_setcsinfo_ios");
            }
            App.sdk.CallSDKFunc("sdk_showcs");
            return;
        }

        if (helptype == NAVERCAFE)
        {
            showNaverCafe();
            return;
        }

        if (helptype == INHERIT_CODE)
        {
            BaseMM.login.ShowGetcodePanel();
            return;
        }
    }

    /// <summary>
    /// Puts the question code, account, server and role fields into the query string; os_name fills
    /// both the os and platform parameters. The URL goes through the SDK when it is present, and
    /// through Unity's Application.OpenURL otherwise.
    /// </summary>
    public void ShowQuestView()
    {
        string questioncode = PluginMM.opeActivity.model.questioncode;
        entity.Character role = PluginMM.role.model.role;
        long player_id = role.player_id;
        string account = BaseMM.login.model.account_info.account;
        ServerInfoProxy proxy = BaseMM.base_loader.model.server_proxy;
        string url = string.Format("https://quest.example/?code={0}&lang={1}&pid={2}&account={3}&aid={4}&product={5}&nick={6}&gcid={7}&level={8}&vip={9}&area={10}&os={11}&platform={12}",
            questioncode, BuilderConfig.lang_id, player_id, account, proxy.aid, proxy.product_id,
            role.nick, role.gcid, role.level, role.vip, BuilderConfig.area_id, BuilderConfig.os_name, BuilderConfig.os_name);
        Log.LogInfo("ShowQuestView url:{0}", url);

        if (App.sdk.IsSupported)
        {
            App.sdk.CallSDKFunc("sdk_openurl", url);
        }
        else
        {
            UnityEngine.Application.OpenURL(url);
        }
    }

    //是否支持现实Facebook localpush
    public bool isSupportFacebook()
    {
        // The named regions and channels return false. Any other build falls to the last two
        // branches, which together cover every vercode, so the threshold decides. isvn is then
        // forced to false whatever the chain chose.
        bool issupport = false ;

        if (BaseApp.IsLyTw)
        {
            issupport = false ;
        }
        else if (BaseApp.istvcn)
        {
            issupport = false;
        }
        else if( BaseApp.IsKorea)
        {
            issupport = false;
        }
        else if (BaseApp.isEurope2)
        {
            issupport = false;
        }
        else if (BuilderConfig.ly_name == "googleplay")
        {
            issupport = false;
        }
        else if (BaseApp.IsRuGoogle)
        {
            issupport = false;
        }
        else if (BaseApp.Isth)
        {
            issupport = false;
        }
        else if( BuilderConfig.vercode > 1481949228 )
        {
            issupport = true ;
        }
        else if (BuilderConfig.vercode <= 1481949228)
        {
            issupport = false ;
        }

        if ( BaseApp.isvn )
        {
            issupport = false ;
        }

        return issupport ;
    }

    /// <summary>
    /// Requires SDK support and Android. The listed region flags always qualify; IsJP qualifies
    /// only above a vercode threshold.
    /// </summary>
    public bool isSupportGoogle()
    {
        bool ret;

        if (App.sdk.IsSupported != true)
        {
            ret = false;
        }
        else if (BuilderConfig.os_name != "Android")
        {
            ret = false;
        }
        else if (BaseApp.IsEurope || BaseApp.IsLyTwgg || BaseApp.IsKoreaGoogle || BaseApp.Isth || BaseApp.isvn || BaseApp.istvcn)
        {
            ret = true;
        }
        else if (BaseApp.IsJP)
        {
            ret = BuilderConfig.vercode > 1492501610;
        }
        else
        {
            ret = false;
        }

        return ret;
    }

    public bool isSupportGooglePromotionCode()
    {
        bool ret = false ;
        if (App.sdk.IsSupported && BuilderConfig.os_name == "Android" && BaseApp.IsEurope)
        {
            ret = true ;
        }
        return ret;
    }

    /// <summary>
    /// Same rules as isSupportGoogle, except that two channel names are excluded before any region
    /// check.
    /// </summary>
    public bool isSupportGoogleAchive()
    {
        bool ret;

        if (App.sdk.IsSupported != true)
        {
            ret = false;
        }
        else if (BuilderConfig.os_name != "Android")
        {
            ret = false;
        }
        else if (BuilderConfig.ly_name == "huawei" || BuilderConfig.ly_name == "galaxytorrent")
        {
            ret = false ;
        }
        else if (BaseApp.IsEurope || BaseApp.IsLyTwgg || BaseApp.IsKoreaGoogle || BaseApp.Isth || BaseApp.isvn || BaseApp.istvcn)
        {
            ret = true;
        }
        else if (BaseApp.IsJP)
        {
            if (BuilderConfig.vercode > 1492501610)
            {
                ret = true ;
            }
            else
            {
                ret = false ;
            }
        }
        else
        {
            ret = false;
        }

        return ret ;
    }

    /// <summary>
    /// Requires SDK support and Android, excludes the same two channels, and then allows only
    /// IsEurope. The leaderboard paths in OnClickHelp and GoogleScoreOk depend on it.
    /// </summary>
    public bool isSupportGoogleLeaderBorad()
    {
        bool ret;
        if (App.sdk.IsSupported != true)
        {
            ret = false;
        }
        else if (BuilderConfig.os_name != "Android")
        {
            ret = false;
        }
        else if (BuilderConfig.ly_name == "huawei" || BuilderConfig.ly_name == "galaxytorrent")
        {
            ret = false;
        }
        else if (BaseApp.IsEurope)
        {
            ret = true;
        }
        else
        {
            ret = false;
        }
        return ret;
    }

    public void showFaqs()
    {
        string url;
        string faqlang;

        if (!App.sdk.IsSupported)
        {
            return;
        }

        // On iOS the FAQ language comes from area_id: "1" to "6" map to language codes, and any
        // other area keeps "en".
        if (BuilderConfig.os_name == "ios")
        {
            string area = BuilderConfig.area_id;
            faqlang = "en";
            if (area == "1")
            {
                faqlang = "en";
            }
            else if (area == "2")
            {
                faqlang = "zh_TW";
            }
            else if (area == "3")
            {
                faqlang = "ko";
            }
            else if (area == "4")
            {
                faqlang = "th";
            }
            else if (area == "5")
            {
                faqlang = "vi";
            }
            else if (area == "6")
            {
                faqlang = "ja";
            }
            App.sdk.CallSDKFunc("sdk_showfaq", faqlang);
            return;
        }

        // Uses the SDK FAQ unless the build is on one particular channel below a vercode
        // threshold. That case instead opens a decoded address through the SDK.
        if (BuilderConfig.ly_name != "galaxytorrent" || BuilderConfig.vercode >= 1504162664)
        {
            App.sdk.CallSDKFunc("sdk_showfaq");
            return;
        }

        url = StrDecode("aHR0cHM6Ly9zaXRlLmV4YW1wbGUvZmFx");
        App.sdk.CallSDKFunc("sdk_openurl", url);
    }

    public void showNaverCafe()
    {
		    if (!App.sdk.IsSupported )
            {
                return;
            }
            App.sdk.CallSDKFunc("sdk_shownavercafe");
            
    }

    /// <summary>
    /// Non-iOS builds hand the link to the SDK; iOS opens it with Unity's Application.OpenURL.
    /// </summary>
    public void GotoAppStore(string downloadappurl)
    {
        if (BuilderConfig.os_name != "ios")
        {
            App.sdk.CallSDKFunc("sdk_downloadappsor", downloadappurl);
        }
        else
        {
            Application.OpenURL(downloadappurl);
        }
    }

    /// <summary>
    /// Returns 0 unless a source applies. In the editor it returns the indugle_time field. On a
    /// device it asks the SDK only when vercode passes the threshold and iskl is true.
    /// </summary>
    public int GetIndulgeTime()
    {
        int value = 0;
        if (Application.isEditor)
        {
            value = indugle_time;
        }
        else if (App.sdk.IsSupported)
        {
            if (BuilderConfig.vercode > 1492049125 && iskl())
            {
                value = App.sdk.CallSDKFuncInt("IsLimitPlayer");
            }
        }
        
        return value;

    }
    /// <summary>
    /// Sends the achievement's google_id from the DB table, and only when the SDK is present,
    /// isSupportGoogle holds, vercode is past the threshold and the app id prefix is neither of the
    /// two excluded values.
    /// </summary>
    public void unlockAchive(int achvieid)
    {
        Log.LogInfo("unlockAchive:{0}", achvieid);

        if (!App.sdk.IsSupported)
        { return; }

        if (!isSupportGoogle() || BuilderConfig.vercode <= 1458469646)
        { return; }

        if (BuilderConfig.app_id_prefix == "com.example.gamea" || BuilderConfig.app_id_prefix == "com.example.gameb")
        { return; }

        AchieveBase info = DB.AchieveBaseMap[achvieid];
        App.sdk.CallSDKFunc("sdk_tunjian", info.google_id);
    }

    /// <summary>
    /// Acts only on Android with the SDK present, passing two decoded values to the SDK.
    /// </summary>
    public void open_twitter()
    {
        if (App.sdk.IsSupported == false)
        {
            return ;
        }
        if (BuilderConfig.os_name != "Android")
        {
            return;
        }
        string id = StrDecode("aHR0cHM6Ly9zaXRlLmV4YW1wbGUvdHcx");
        string url = StrDecode("aHR0cHM6Ly9zaXRlLmV4YW1wbGUvdHcy");
        App.sdk.CallSDKFunc("sdk_showtweeterofficial", id, url);
    }

    /// <summary>
    /// Chooses a decoded target by region, trying the regions in a fixed order. On Android most
    /// regions call sdk_openfacebook with a decoded id value and a fixed link, while the two
    /// tw_official channels open their page with Unity directly. On iOS the SDK opens the decoded
    /// value for the region, which is the same encoded value the Android branch uses. Regions not
    /// listed do nothing.
    /// </summary>
    public void OpenFacebook()
    {
        string url ;
        string idurl;

        if (!App.sdk.IsSupported)
        {
            return;
        }

        if (BuilderConfig.os_name == "Android")
        {
            if (BaseApp.IsEurope)
            {
                idurl = StrDecode("aHR0cHM6Ly9zaXRlLmV4YW1wbGUvZmIx");
                App.sdk.CallSDKFunc("sdk_openfacebook", idurl, "https://site.example/fb1w");
            }
            else if (BaseApp.IsLyTw)
            {
                if (BuilderConfig.ly_name == "tw_official" || BuilderConfig.ly_name == "tw_official2")
                {
                    url = StrDecode("aHR0cHM6Ly9zaXRlLmV4YW1wbGUvZmIy");
                    Application.OpenURL(url);
                }
                else
                {
                    idurl = StrDecode("aHR0cHM6Ly9zaXRlLmV4YW1wbGUvZmIz");
                    App.sdk.CallSDKFunc("sdk_openfacebook", idurl, "https://site.example/fb3w");
                }
            }
            else if (BaseApp.IsKorea)
            {
                idurl = StrDecode("aHR0cHM6Ly9zaXRlLmV4YW1wbGUvZmI0");
                App.sdk.CallSDKFunc("sdk_openfacebook", idurl, "https://site.example/fb4w");
            }
            else if (BaseApp.Isth)
            {
                idurl = StrDecode("aHR0cHM6Ly9zaXRlLmV4YW1wbGUvZmI1");
                App.sdk.CallSDKFunc("sdk_openfacebook", idurl, "https://site.example/fb5w");
            }
            else if (BaseApp.isvn)
            {
                idurl = StrDecode("aHR0cHM6Ly9zaXRlLmV4YW1wbGUvZmI2");
                App.sdk.CallSDKFunc("sdk_openfacebook", idurl, "https://site.example/fb6w");
            }
            else if (BaseApp.istvcn)
            {
                idurl = StrDecode("aHR0cHM6Ly9zaXRlLmV4YW1wbGUvZmI3");
                App.sdk.CallSDKFunc("sdk_openfacebook", idurl, "https://site.example/fb7w");
            }
        }
        else if (BuilderConfig.os_name == "ios")
        {
            if (BaseApp.IsEurope)
            {
                url = StrDecode("aHR0cHM6Ly9zaXRlLmV4YW1wbGUvZmIx");
                App.sdk.CallSDKFunc("sdk_openurl", url);
            }
            else if (BaseApp.IsLyTw)
            {
                url = StrDecode("aHR0cHM6Ly9zaXRlLmV4YW1wbGUvZmIz");
                App.sdk.CallSDKFunc("sdk_openurl", url);
            }
            else if (BaseApp.IsKorea)
            {
                url = StrDecode("aHR0cHM6Ly9zaXRlLmV4YW1wbGUvZmI0");
                App.sdk.CallSDKFunc("sdk_openurl", url);
            }
            else if (BaseApp.Isth)
            {
                url = StrDecode("aHR0cHM6Ly9zaXRlLmV4YW1wbGUvZmI1");
                App.sdk.CallSDKFunc("sdk_openurl", url);
            }
            else if (BaseApp.isvn)
            {
                url = StrDecode("aHR0cHM6Ly9zaXRlLmV4YW1wbGUvZmI2");
                App.sdk.CallSDKFunc("sdk_openurl", url);
            }
            else if (BaseApp.istvcn)
            {
                url = StrDecode("aHR0cHM6Ly9zaXRlLmV4YW1wbGUvZmI3");
                App.sdk.CallSDKFunc("sdk_openurl", url);
            }
        }
    }
}
