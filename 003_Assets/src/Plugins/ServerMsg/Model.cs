/*
 * Turns numeric message ids sent by the server into text shown to the player. ParseErrorData fills
 * a dictionary of text templates keyed by id. The packet handlers registered in OnAppInit look up
 * a template, fill its placeholders from the packet's parameters, and hand the result to the tip,
 * dialog or broadcast UI. Placeholders {1}, {2}… are filled in order. Each parameter is first run
 * through ParseServerMessageParam, which turns a "type:id" string into a name from the game data
 * tables. Until ParseErrorData has run, every lookup fails and messages are logged and dropped.
 */
using entity;
using PackCommon;
using PackNotice;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

/// <summary>
/// Keeps the id-to-template table and all server message display paths; the handlers only work
/// after OnAppInit has registered them.
/// </summary>
internal class ServerMsgModel : Model
{
    public ServerMsgControl control;
    /// <summary>
    /// Template table keyed by message id and filled only by ParseErrorData; when an id appears
    /// more than once in the data, the first row wins.
    /// </summary>
    private Dictionary<int, TipsShow> _errDic = new Dictionary<int, TipsShow>();
    /// <summary>
    /// Raised after each V2C_COMMON_ERR tip has been shown, so listeners can react to a failed
    /// request.
    /// </summary>
    public event Action RecvCommonErrEvent;

    /// <summary>
    /// One template row: _tipStr holds the text with {n} placeholders, _showTypeList holds the
    /// '&amp;'-separated show types, and _msgContent is set only by the fallback in ShowErrorMsg.
    /// </summary>
    public class TipsShow
    {
        public string _tipStr;
        public List<int> _showTypeList = new List<int>();
        public string _msgContent;
    }

    /// <summary>
    /// Reads msg_id, optional params and src_op_code from a decoded table. With no msg_id it
    /// returns silently; an id that does not parse is looked up as 0, because TryParse leaves msgId
    /// at 0.
    /// </summary>
    public void DisplayErrorNotice(Hashtable arg)
    {
        int msgId; //filter在服务器端
        if (null == arg["msg_id"])
        {
            return;
        }
        msgId = 0;
        int.TryParse(arg["msg_id"].ToString(), out msgId);

        TipsShow ts = GetTipShowById(msgId);
        string showMessage;
        if(null == ts)
        {
            Log.LogError("战斗返回 Id = " + msgId.ToString() + "不存在", new object[0]);
            return; //错误不存在，可能后端一些我们暂时还缺数据的消息了
        }

        showMessage = ts._tipStr;
        // A params value that is not an ArrayList logs the id and src_op_code and shows nothing,
        // instead of showing an unfilled template.
        if (null != arg["params"])
        {
            ArrayList param = arg["params"] as ArrayList;
            if (null == param)
            {
                object[] temp_array = new object[4];
                temp_array[0] = "TipId_";
                temp_array[1] = msgId;
                temp_array[2] = " params error, src_op_code = ";
                temp_array[3] = arg["src_op_code"].ToString();
                Log.LogError(string.Concat(temp_array), new object[0]);
                return;
            }
            // Turns each parameter into a string so that SetTipsValue can fill {1}, {2}… in list
            // order.
            List<string> paramList = new List<string>();
            for (int i = 0; i < param.Count; i++)
            {
                paramList.Add(param[i].ToString());
            }
            showMessage = SetTipsValue(showMessage, paramList);
        }

        // Rows from ParseErrorData always have at least one show type, because splitting even an
        // empty string yields one element, which parses to 0.
        if (ts._showTypeList.Count > 0)
        {
            int showType = ts._showTypeList[0];
            ShowMsgByTypeList(showMessage, ts._showTypeList);
        }
    }//*****************---end---*****************


    //设置tips值
    public string SetTipsValue(string strTips, List<string> strValList)
    {
        return ParseServerMessage(strTips, strValList);
    }

    //根据showTypeList来显示
    private void ShowMsgByTypeList(string strTips, List<int> showTypeList)
    {
        // The show type values do not change how a tip appears; the same tip is shown once for
        // each entry, so show types "1&2" give two identical tips.
        foreach (int showType in showTypeList)
        {
            BaseMM.notice.ShowTip(strTips,false,false);
        }
    }//*****************---end---*****************


    //设置服务器协议比较
    public override void OnAppInit()
    {
        // Three handlers receive decoded protobuf objects of the given types, and the GM handler
        // receives a JSON Hashtable; every one of them relies on the templates already being
        // loaded.
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_NOTICE_NOTICE, new OpcodeMap.NetPackProbufCallback(RecvBroadCast), typeof(PackNotice.B2C_NOTICE_NOTICE));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_COMMON_OK, new OpcodeMap.NetPackProbufCallback(RecvM2CCommonOK), typeof(PackCommon.M2C_COMMON_OK));//服务器返回错误，就是因为客户端请求完成处理错误(主线程错误消息包 并非请求解包出错，解包错误比如网络中途断开之后就断线了)
        OpcodeMap.AddCallback(OpCodes_S2C.V2C_COMMON_ERR, new OpcodeMap.NetPackProbufCallback(RecvV2CCommonERR), typeof(PackCommon.V2C_COMMON_ERR));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_COMMON_GM, new OpcodeMap.NetPackJsonCallback(RecvM2CCommonGM));
    }//*****************---end---*****************


    /// <summary>
    /// Returns an empty string for an unknown id after logging it, so callers such as RecvBroadCast
    /// still get a non-null string.
    /// </summary>
    public string GetErrorMsgString(int msgid, List<string> parma)
    {
        TipsShow ts = GetTipShowById(msgid);
        if (ts == null)
        {
            Log.LogError("Id = {0}不存在", new object[] { msgid });
            return "";
        }
        return SetTipsValue(ts._tipStr, parma);
    }//*****************---end---*****************


    /// <summary>
    /// Scene rules: with no scene list, the broadcast shows in any scene except scene sort id 26.
    /// If the list contains -1, a modal OK dialog is shown instead, whatever the current scene.
    /// Otherwise it shows only when the current scene is listed; for example, list [3,5] shows in
    /// scene 5 and is dropped in scene 7.
    /// </summary>
    public void RecvBroadCast(object obj)
    {
        PackNotice.B2C_NOTICE_NOTICE broadCast = (obj as PackNotice.B2C_NOTICE_NOTICE);
        string str = GetErrorMsgString(broadCast.msg_id, broadCast.msg_params);
        int currentScene = PluginMM.scene.model.scene_base.scene_sort_id;
        bool noSceneLimit = null == broadCast.scene_sort_ids || broadCast.scene_sort_ids.Count == 0;
        if (!noSceneLimit)
        {
            if (broadCast.scene_sort_ids.Contains(-1))
            {
                CommonMessagePanel.ShowOk("", str, null, null, "", 0);
                return;
            }
            if (!broadCast.scene_sort_ids.Contains(currentScene))
            {
                return;
            }
        }
        // When a scene list exists and got this far, the current scene matched it, so tempShow is
        // true even in scene 26.
        bool tempShow = !noSceneLimit || currentScene != 26;
        if (tempShow)
        {
            PluginMM.notice2.ShowBroadcast(str, broadCast.sort_id);
        }
    }//*****************---end---*****************


    /// <summary>
    /// Shows the error tip first and then raises RecvCommonErrEvent, so listeners run after the
    /// message is on screen; the else branch has no further effect.
    /// </summary>
    public void RecvV2CCommonERR(object obj)
    {
        PackCommon.V2C_COMMON_ERR errDump = (obj as PackCommon.V2C_COMMON_ERR);
        ShowCommonOkErrShowTips(errDump.req_op_code, errDump.info_id, errDump.info_params);
        if (RecvCommonErrEvent != null)
        {
            RecvCommonErrEvent();
        }
        else
        {
            return;
        }
    }//*****************---end---*****************


    /// <summary>
    /// Success and error packets share one display path; which one arrived is not visible to the
    /// player.
    /// </summary>
    public void RecvM2CCommonOK(object obj)
    {
        PackCommon.M2C_COMMON_OK ok_cmd = (obj as PackCommon.M2C_COMMON_OK);
        ShowCommonOkErrShowTips(ok_cmd.req_op_code, ok_cmd.info_id, ok_cmd.info_params);
    }//*****************---end---*****************


    /// <summary>
    /// The ok flag is not checked; str_gm_info is shown as a tip and also written to the info log.
    /// </summary>
    public void RecvM2CCommonGM(bool ok, Hashtable data)
    {
        string gmInfo = (string) data["str_gm_info"];
        BaseMM.notice.ShowTip(gmInfo, false, false);
        Log.LogInfo(gmInfo, new object[0]);
    }//*****************---end---*****************


    /// <summary>
    /// req_op_code is accepted but not used, and the row's show types are ignored, so exactly one
    /// tip is shown for a known id and none for an unknown one.
    /// </summary>
    public void ShowCommonOkErrShowTips(int req_op_code, int info_id, List<string> info_params)
    {
        TipsShow ts = GetTipShowById(info_id);
        if(ts == null)
        {
            Log.LogError("Id = {0}不存在", new object[] { info_id });
            return; //这个对话框不显示，不弹dialog
        }
        string strMessage = SetTipsValue(ts._tipStr, info_params);
        BaseMM.notice.ShowTip(strMessage, false, false);
    }//*****************---end---*****************

    /// <summary>
    /// Expects a JSON array of rows shaped [id, text, showTypes]. For example, [[1001,"Need {1}
    /// gold","1&amp;2"]] stores id 1001 with show types [1,2]. Rows whose id does not parse, or
    /// whose id is already stored, are skipped.
    /// </summary>
    public void ParseErrorData(string str)
    {
        ArrayList arrayList = MiniJSON.JsonDecode(str) as ArrayList;
        if (null == arrayList)
        {
            Log.LogError("ParseErrorData failed: {0}", new object[] { str });
            return;
        }
        foreach (ArrayList item2 in arrayList)
        {
            int index = 0;
            bool isTypeSuccess = int.TryParse(item2[0].ToString(), out index);
            if (!isTypeSuccess)
            {
                continue;
            }
            if (_errDic.ContainsKey(index))
            {
                continue;
            }
            String tipsDesc = item2[1].ToString();

            string showTypeString = item2[2].ToString();//显示类型
            string[] showTypeList = showTypeString.Split(new char[] { '&' });//不同的类型以&分开
            TipsShow ts = new TipsShow();
            //赋值
            ts._tipStr = tipsDesc;
            for (int showIndex = 0; showIndex < showTypeList.Length; showIndex++)
            {
                int showType = 0;
                // A show type that is not a number is stored as 0 instead of skipping the row.
                int.TryParse(showTypeList[showIndex].ToString(), out showType);
                ts._showTypeList.Add(showType);
            }

            //放进内存
            _errDic.Add(index, ts);
        }
    }//*****************---end---*****************


    //获取tip数据类
    public TipsShow GetTipShowById(int tipShowId)
    {
        // Returns null for an id not in the table; every caller checks for null before use.
        TipsShow tempTip;
        if(_errDic.ContainsKey(tipShowId))
        {
            tempTip = _errDic[tipShowId];
        }
        else
        {
            tempTip = null;
        }
        return tempTip;
    }//*****************---end---*****************


    /// <summary>
    /// Same as GetErrorMsgString but takes an ArrayList; with a null list the template comes back
    /// with its placeholders unfilled.
    /// </summary>
    public string GetErrorMsg(int tipsId, ArrayList paramList = null)
    {
        var ts = GetTipShowById(tipsId);
        string tips;
        if ((null != ts))
        {
            tips = (ts._tipStr);
            tips = ParseServerMessage(tips, paramList);
        }
        else
        {
            Log.LogError("战斗返回 Id = " + tipsId.ToString() + "不存在", new object[0]);
            tips = "";
        }
        return tips;
    }//*****************---end---*****************


    /// <summary>
    /// Takes its template from the Lang table instead of _errDic, then fills placeholders the same
    /// way.
    /// </summary>
    public string GetLangMsg(string langid, List<string> paramList)
    {
        var info = Lang.GetString(langid);
        return ParseServerMessage(info, paramList);
    }//*****************---end---*****************


    /// <summary>
    /// Numbering starts at 1 and moves on only for non-null parameters, so [null,"a"] puts "a" into
    /// {1}. For example, "Got {1} x{2}" with ["sword","3"] gives "Got sword x3". Replace fills
    /// every copy of a placeholder, and placeholders with no parameter are left as they are.
    /// </summary>
    public static string ParseServerMessage(object str, object param_list)
    {
        if (param_list != null)
        {
            int param_index = 1;
            foreach (object obj in ((IEnumerable)param_list))
            {
                if (obj == null)
                {
                    continue;
                }
                string replace_str = "{" + (param_index++) + "}";
                string replace_with = (obj.ToString());
                // Each parameter is passed through ParseServerMessageParam before it is inserted,
                // so a "pet:12" style value becomes a readable name.
                replace_with = StringUtils2.ReplaceBrace(replace_with, new Func<string, string>(ParseServerMessageParam));

                str = ((string) str).Replace(replace_str, replace_with);
            }
            return (string) str;
        }
        return (string) str;
    }//*****************---end---*****************


    /// <summary>
    /// Resolves braced tokens in the whole string, with no positional parameters to fill.
    /// </summary>
    public static string ParseServerMessage(object val)
    {
        var info = (string) val;
        info = StringUtils2.ReplaceBrace(info, new Func<string, string>(ParseServerMessageParam));
        return info;
    }//*****************---end---*****************


    /// <summary>
    /// Splits on ':'; the first part picks a data table and the second is parsed as an integer id.
    /// For example, "pet:12" gives DB.PetBaseMap[12].nick, and an unknown type gives null.
    /// </summary>
    private static string ParseServerMessageParam(object str)
    {
        string[] array = ((string) str).Split(new char[] { ':' });
        string paramType = array[0];
        string result;
        switch (paramType)
        {
            case "equip":
                int equipid = int.Parse(array[1]);
                EquipBase equipBase = DB.EquipBaseMap[equipid];
                result = equipBase.title;
                break;
            case "equip_intro":
                int equipIntroId = int.Parse(array[1]);
                EquipBase equipIntroBase = DB.EquipBaseMap[equipIntroId];
                result = equipIntroBase.intro;
                break;
            case "pet":
                int petid = int.Parse(array[1]);
                PetBase petBase = DB.PetBaseMap[petid];
                result = petBase.nick;
                break;
            case "wing_figure":
                int whearingfigureid = int.Parse(array[1]);
                ChWingFigureBase wingFigureBase = DB.WingFigureMap[whearingfigureid];
                result = wingFigureBase.name;
                break;
            case "target":
                int target_id = int.Parse(array[1]);
                TargetBase targetBase = DB.TargetBaseMap[target_id];
                result = targetBase.title_f;
                break;
            case "monster":
                int monsterid = int.Parse(array[1]);
                MonsterBase monsterBase = DB.MonsterBaseMap[monsterid];
                result = monsterBase.nick;
                break;
            case "scene":
                int scene_id = int.Parse(array[1]);
                SceneBase sceneBase = DB.SceneBaseMap[scene_id];
                result = sceneBase.title;
                break;
            case "wedding":
                int weddingid = int.Parse(array[1]);
                Wedding wedding = DB.WeddingMap[weddingid];
                result = wedding.wedname;
                break;
            case "lover_temple_task":
                int temple_task_id = int.Parse(array[1]);
                LoverTempleTaskBase loverTempleTaskBase = DB.LoverTempleTaskBaseMap[temple_task_id];
                result = loverTempleTaskBase.title;
                break;
            case "virtual_currency":
                int virtualCurrencyId = int.Parse(array[1]);
                // Currency names come from the Lang table under the key "virtual_currency_" plus
                // the id, not from a DB map.
                result = Lang.GetString("virtual_currency_" + virtualCurrencyId);
                break;
            case "active_sub":
                int childActiveId = int.Parse(array[1]);
                result = DB.ActiveSubBaseMap[childActiveId].child_game_title;
                break;
            case "dragon":
                int dragonbaseid = int.Parse(array[1]);
                result = DB.DragonBaseMap[dragonbaseid].nick;
                break;
            case "job":
                int job = int.Parse(array[1]);
                result = CharacterUIExt.GetJobName(job);
                break;
            case "horse":
                int horseid = int.Parse(array[1]);
                result = DB.HorseBaseMap[horseid].nick;
                break;
            case "goddess":
                int goddessid = int.Parse(array[1]);
                result = DB.GoddessBaseMap[goddessid].goddess_nick;
                break;
            case "dragon_stamp":
                int dragon_stamp_level = int.Parse(array[1]);
                result = DB.DragonStampMap[dragon_stamp_level].title;
                break;
            case "ope_activity":
                int actId = int.Parse(array[1]);
                OpeActivity actBase;
                // The activity cases use TryGetValue and give an empty string for a missing id;
                // the other cases index their maps directly.
                PluginMM.ope_act_comm.model.ope_act_bases_dic.TryGetValue(actId, out actBase);
                if (actBase != null)
                {
                    result = actBase.title;
                }
                else
                {
                    result = "";
                }
                break;
            case "ope_activity_item":
                int actItemId = int.Parse(array[1]);
                OpeActivityItem actItem;
                PluginMM.ope_act_comm.model.ope_act_item_bases_dic.TryGetValue(actItemId, out actItem);
                if (actItem != null)
                {
                    result = actItem.title;
                }
                else
                {
                    result = "";
                }
                break;
            case "pet_shenge":
                int petShengeId = int.Parse(array[1]);
                result = DB.PetShengeBaseMap[petShengeId].title;
                break;
            case "pet_shenge_pet":
                int petShengePetId = int.Parse(array[1]);
                result = DB.PetShengeBaseMap[petShengePetId].pet_title;
                break;
            case "guoshi":
                int guoshiId = int.Parse(array[1]);
                result = DB.GuoShiMap[guoshiId].title;
                break;
            case "title":
                int titleid = int.Parse(array[1]);
                result = DB.TitleBaseMap[titleid].title;
                break;
            case "zhanbu":
                int zhanbuid = int.Parse(array[1]);
                result = DB.ZhanBuMap[zhanbuid].desc;
                break;
            case "world_cup_country":
                int worldcupcountryid = int.Parse(array[1]);
                result = DB.WorldCupCountryBaseMap[worldcupcountryid].title;
                break;
            case "horse_race":
                int raceid = int.Parse(array[1]);
                result = DB.HorseRaceMap[raceid].title;
                break;
            default:
                result = null;
                break;
        }
        return result;
    }//*****************---end---*****************


    public void ShowErrorMsg(int tipsId, string[] param)
    {
        TipsShow tempTipShow = GetTipShowById(tipsId);
        if (tempTipShow == null)
        {
            tempTipShow = new TipsShow();
            tempTipShow._msgContent = "TipsId_" + tipsId;
            tempTipShow._showTypeList = new List<int>(0);
            tempTipShow._tipStr = "TipsId_" + tipsId;
        }

        int showType = 0;
        // An empty show-type list gets a 0 added, so ShowMsgByTypeList shows the tip exactly once.
        // For a row taken from _errDic this change stays in the table.
        if (tempTipShow._showTypeList.Count <= 0)
        {
            tempTipShow._showTypeList.Add(showType);
        }
        else
        {
            showType = tempTipShow._showTypeList[0];
        }

        // A null param array gives an empty list, so the template is shown with its placeholders
        // unfilled.
        List<string> paramList = new List<string>();
        if (null != param)
        {
            for (int i = 0; i < param.Length; i++)
            {
                paramList.Add(param[i]);
            }
        }

        string tipsStr = tempTipShow._tipStr;
        tipsStr = SetTipsValue(tipsStr, paramList);
        ShowMsgByTypeList(tipsStr, tempTipShow._showTypeList);
    }//*****************---end---*****************
}
