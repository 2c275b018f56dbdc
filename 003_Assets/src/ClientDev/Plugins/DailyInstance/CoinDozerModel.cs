/*
 * Client-side state and network glue for a coin dozer game that runs in two modes: a normal board
 * (type 1) and a timed activity board (type 0, the "ope" fields). OnAppInit registers server
 * handlers that copy each reply into the matching mode's item lists and then raise OnDozerUpdate
 * (info replies) or OnGetItem (drop replies). After an info reply, the coin layout saved in a
 * per-role local file is read back and checked against the server's item counts, which sets
 * useLocalFlag or opeUseLocalFlag. SavePosConfig writes that file and also builds the text that
 * SendCoinsDetails reports, so it must run before SendCoinsDetails for the report to hold data.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

using UnityEngine;

using mygui2;
using PackCoinDozer;



public class CoinDozerModel : Model
{
    /// <summary>
    /// Format tag written as the first int of every layout file; ResolveConfigString rejects any
    /// file whose tag is not 1.
    /// </summary>
    public const int version_num = 1;
    /// <summary>
    /// The file prefixes are joined with the role's mr_gcid, so each role and mode gets its own
    /// layout file.
    /// </summary>
    public const string OPE_NAME = "coindozerope-";
    public const string NOMRAL_NAME = "coindozer-";

    static public bool OpenCoinInApp = true;

    /// <summary>
    /// OnDozerUpdate is raised after a full info reply for either mode; OnGetItem is raised after a
    /// drop reply for either mode and by testDropEffect.
    /// </summary>
    public event Action OnDozerUpdate;
    public event Action OnGetItem;
    public int luck_num = 0;
    public int accum_num = 0;
    /// <summary>
    /// Normal-mode state filled by updateInfo from the server's CoinDozer message; haveitems is the
    /// list the saved layout is checked against.
    /// </summary>
    public List<PackCoinDozer.Equips> haveitems;
    public List<int> luck_arr;
    public List<PackCoinDozer.Equips> gogItems;

    /// <summary>
    /// True only when the normal layout file was read and every per-id count matched haveitems;
    /// LocalCoinPosList then holds the coins to place.
    /// </summary>
    public bool useLocalFlag = false;
    public List<CoinddozerPos> LocalCoinPosList = new List<CoinddozerPos>();


    public List<PackCoinDozer.Equips> newItems ;
    public List<PackCoinDozer.Equips> getItems ;
    /// <summary>
    /// Set by SavePosConfig when the scene's coin count differs from the server total.
    /// </summary>
    bool savenomatchflag = false;
    /// <summary>
    /// Text built by the last SavePosConfig call; it stays null until that method runs.
    /// </summary>
    string report_coin_log = null;

//----------------opedata---------------------------
    public PackCoinDozer.ope_coin_dozer opedata = null;
    public PackCoinDozer.my_ope_coin_dozer opeChdata;
    public bool opeUseLocalFlag=false;
    public List<PackCoinDozer.Equips> opeNewItems;
    public List<PackCoinDozer.Equips> opeGetItems;
    public List<PackCoinDozer.Equips> opehaveItems;
    public List<PackCoinDozer.Equips> opegotItems;
    public List<CoinddozerPos> OpeLocalCoinPosList = new List<CoinddozerPos>();
    /// <summary>
    /// Copied from hp_lost of the last activity drop reply.
    /// </summary>
    public int lostblood=0;


    /// <summary>
    /// Each OpCodes_S2C value is paired with its message type so replies reach the handler already
    /// decoded. A package or function-open change re-runs updateNotify.
    /// </summary>
    public override void OnAppInit()
    {
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_COIN_DOZER_DOZER, this.RecvPush, typeof(M2C_COIN_DOZER_DOZER));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_COIN_DOZER_OPE_GET_INFO, this.GetActivityInfo,typeof(M2C_COIN_DOZER_OPE_GET_INFO));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_COIN_DOZER_OPE_DOZER, this.GetActivityDrop,typeof(M2C_COIN_DOZER_OPE_DOZER));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_COIN_DOZER_OPE_CLEAR, this.GetClearCmd, typeof(M2C_COIN_DOZER_OPE_CLEAR));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_COIN_DOZER_GET_INFO, this.RecvGetInfo, typeof(M2C_COIN_DOZER_GET_INFO));

        PluginMM.func_open.model.OpenChangeEvent += updateNotify;
        PluginMM.packageControl.model.OnPackageUpdate += updateNotify;
    }

    public override void OnRestart()
    {
        // Only the activity data is reset on restart; the normal-mode lists keep their values
        // until the next info reply.
        opedata = null;
    }
    /// <summary>
    /// Reads the config id from the text after the first underscore of a scene object name, so
    /// "coin_1001" looks up 1001. A name with no underscore, one that starts with an underscore, or
    /// one that ends right after the underscore gives null.
    /// </summary>
    public CoinDozerBase GetCoininfoByName(string name)
    {
        CoinDozerBase ret = null;

        int index = name.IndexOf('_');

        if(index > 0)
        {
            name = name.Substring(index+1);
        }
        else
        {
            return ret;
        }

        if(name.Length != 0)
            ret = DB.CoinDozerBaseMap[Convert.ToInt32(name)];

        return ret;
    }
    /// <summary>
    /// Shows a red dot only while function 77 is open and the player holds at least one of item
    /// 21010119. Otherwise the flag is removed.
    /// </summary>
    private void updateNotify()
    {
        bool flag = PluginMM.func_open.IsFuncOpen(77);
        string key = "coindozer_remind_" + DailyWanfaUILogic.GetItemName(DailyActiveDef.DragonMoney);
        if(flag)
        {
            int num = PluginMM.packageControl.model.GetEquipNumberByID(21010119, false);
            if (num > 0)
                UILogic.AddFlag(key, FlagType.RedDot, null);
            else
                UILogic.RemoveFlag(key);
        }
        else
        {
            UILogic.RemoveFlag(key);
        }

    }

    /// <summary>
    /// Reads the layout file format written by SavePosConfig, then checks it against the server
    /// list. uselocal is true only if all records are within bounds, every server id appears with
    /// exactly the server's count, and the file has no extra ids. On a count mismatch the parsed
    /// list is still returned, with uselocal false.
    /// </summary>
    List<CoinddozerPos> ResolveConfigString(BinaryReader config_stream,out bool uselocal, List<PackCoinDozer.Equips> destitems)
    {
        List<CoinddozerPos> ret = new List<CoinddozerPos>();
        int version_num = config_stream.ReadInt32();
        uselocal = false;
        if(version_num != 1)
        {
            Log.LogInfo("file version not right, not use it");
            uselocal = false;
            return ret;
        }
        // Each record is an int id followed by three position floats and three Euler-angle floats,
        // 28 bytes in all. A short stream makes BinaryReader throw, and the callers catch that.
        int totalcoins = config_stream.ReadInt32();
        for (int x = 0; x < totalcoins; x++)
        {
            CoinddozerPos coinpos = new CoinddozerPos();
            coinpos.equipid = config_stream.ReadInt32();
            coinpos.posx = config_stream.ReadSingle();
            coinpos.posy = config_stream.ReadSingle();
            coinpos.posz = config_stream.ReadSingle();
            coinpos.anglex = config_stream.ReadSingle();
            coinpos.angley = config_stream.ReadSingle();
            coinpos.anglez = config_stream.ReadSingle();
            // Any axis beyond ±10 discards the whole file: the list is cleared so no partial
            // layout is used.
            if (Mathf.Abs(coinpos.posx) > 10f || Mathf.Abs(coinpos.posy) > 10f || Mathf.Abs(coinpos.posz) > 10f)
            {
                Log.LogInfo("读取本地文件坐标错误:{0},{1},{2}", coinpos.posx,coinpos.posy,coinpos.posz);
                Log.LogError("读取文件内信息与本地信息不符，不能使用", coinpos.equipid);
                uselocal = false;
                ret.Clear();
                return ret;

            }

            ret.Add(coinpos);


        }

        //检测文件内数量与个数的匹配
        Dictionary<int, int> statics = new Dictionary<int, int>();
        // Tallies the records per id. For example, records 5, 5, 7 give {5:2, 7:1}.
        for(int x= 0;x<ret.Count;x++)
        {
            CoinddozerPos temppos = ret[x];
            int tempcount = 0;
            if(statics.TryGetValue(temppos.equipid, out tempcount) == false)
            {
                statics[temppos.equipid] = 1;
            }
            else
            {
                statics[temppos.equipid] += 1;
            }
        }
        
        // With server items {5:2, 7:1} the loop passes; {5:3} would fail on the count, and a
        // server id the file lacks fails the lookup.
        for(int x= 0;x< destitems.Count;x++)
        {
            int realnum2 = 0;
            if( statics.TryGetValue(destitems[x].equip_id,out realnum2) == false)
            {
                Log.LogError("ERROR:获取的道具信息在文件中没有找到:id:"+ destitems[x].equip_id);
                uselocal = false;
                return ret;
            }
            if(realnum2 != destitems[x].equip_num)
            {
                Log.LogInfo("数量与记录的不符：id:"+ destitems[x].equip_id + " real:" + realnum2 + " server:" + destitems[x].equip_num);
                uselocal = false;
                return ret;
            }
        }
        // Catches ids that are in the file but not on the server. Server {5:2} against file {5:2,
        // 7:1} passes the loop above, but here 1 ≠ 2.
        if(destitems.Count != statics.Count)
        {
            Log.LogInfo("记录的id数量与服务器的不等：id:" + statics.Count + " server:" + destitems.Count);
            uselocal = false;
            return ret;
        }

        uselocal = true;

        return ret;
    }
    //type 0:activity 1:normal
    public int gettotalnum(int type)
    {
        List<PackCoinDozer.Equips> items ;
        int totalnum = 0;
        if(type == 1)
        {
            items = this.haveitems;
        }
        else
        {
            items = this.opehaveItems;
        }

        for(int x= 0;x < items.Count;x++)
        {
            totalnum += items[x].equip_num;
        }
        return totalnum;
    }
    //type 0:activity 1:normal
    public void SavePosConfig(GameObject fatherGo,int type)
    {
        string nameprefix;

        string savefilename;
        int totalnum;
        StringBuilder sb = new StringBuilder();

        List<PackCoinDozer.Equips> equips;
        if(type == 1)
        {
            nameprefix = NOMRAL_NAME;
            equips = this.haveitems;
        }
        else
        {
            nameprefix= OPE_NAME;
            equips =this.opehaveItems;
        }

        savefilename = System.IO.Path.Combine(App.GetLocalSavePath(), nameprefix + PluginMM.role.model.mr_gcid);
        totalnum = this.gettotalnum(type);
        sb.Append(fatherGo.transform.childCount + "|" + totalnum + "|");
        // A mismatch is only logged and flagged; the file is still written with the scene's count.
        if(fatherGo.transform.childCount != totalnum)
        {
            savenomatchflag = true;
            Log.LogInfo("总数:{0}|{1}", fatherGo.transform.childCount, CoindozerPanel.getItemStr(equips));
        }
        else
        {
            savenomatchflag = false;
        }
        using (MemoryStream ms = new MemoryStream()) 
        {
            BinaryWriter bw = new BinaryWriter(ms);

            bw.Write(version_num);
            bw.Write(fatherGo.transform.childCount);
            for(int i =0;i< fatherGo.transform.childCount;i++)
            {
                Transform child = fatherGo.transform.GetChild(i);
                // Goes through the global plugin instance rather than this, to parse the child's
                // name.
                CoinDozerBase basecoin = PluginMM.coindozer.model.GetCoininfoByName(child.name);

                // Stops writing records at the first child whose name does not resolve.
                if (basecoin == null)
                {
                    Log.LogInfo("获取道具信息为空：{0}", child.name);
                    break;
                }
                bw.Write(basecoin.equip_id);
                bw.Write(child.localPosition.x);
                bw.Write(child.localPosition.y);
                bw.Write(child.localPosition.z);
                // Indices 0 through 50 are added to the report, so at most 51 coins appear in it.
                if (i <= 50)
                    sb.Append(string.Format("{0}({1},{2},{3})|", basecoin.equip_id, (int)(child.localPosition.x * 10f), (int)(child.localPosition.y * 10f), (int)(child.localPosition.z * 10f)));
                bw.Write(child.localEulerAngles.x);
                bw.Write(child.localEulerAngles.y);
                bw.Write(child.localEulerAngles.z);

                // Values beyond ±5 are only logged here; the record is still written, and the
                // reader's limit is 10.
                if(Mathf.Abs(child.localPosition.x) > 5f || Mathf.Abs(child.localPosition.y)>5f || Mathf.Abs(child.localPosition.z)>5f)
                {
                    Log.LogInfo("读取本地文件坐标错误:{0},{1},{2}", child.localPosition.x, child.localPosition.y, child.localPosition.z);
                    Log.LogError("读取文件内信息与本地信息不符，不能使用", basecoin.equip_id);
                }

            }

            byte[] cbuff = ms.GetBuffer();

            byte[] newbuff = ZipUtils.DecompressFast(cbuff);

            File.WriteAllBytes(savefilename, newbuff);

        }
        report_coin_log = sb.ToString();
    }

    /// <summary>
    /// Replaces the normal-mode lists with the server's lists rather than merging into them.
    /// </summary>
    void updateInfo(CoinDozer info)
    {
        luck_num = info.luck_num;
        accum_num = info.accum_num;
        haveitems = info.equips;
        luck_arr = info.small_lucks;
        gogItems = info.geted_equips;
    }
    public void SendGetInfo()
    {
        var req = new C2M_COIN_DOZER_GET_INFO ();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_COIN_DOZER_GET_INFO, req);
    }

    void RecvGetInfo(object obj)
    {
        M2C_COIN_DOZER_GET_INFO data = obj as M2C_COIN_DOZER_GET_INFO;
        // State is updated before the file check, because the check compares against the new
        // haveitems.
        updateInfo(data.coin_dozer);
        string filename = System.IO.Path.Combine(App.GetLocalSavePath(), NOMRAL_NAME + PluginMM .role.model.mr_gcid);
        try
        {
            // When the file is missing, LocalCoinPosList keeps its previous contents; only the
            // flag is cleared.
            if (!File.Exists(filename))
            {
                useLocalFlag = false;
            }
            else
            {
                byte[] abody =File.ReadAllBytes(filename);
                byte[] newbuf = ZipUtils.DecompressFast(abody);

                using (MemoryStream stream = new MemoryStream(newbuf, false ))
                {
                    BinaryReader br = new BinaryReader(stream);
                    LocalCoinPosList = ResolveConfigString(br, out useLocalFlag,haveitems);
                }
            }
        }
        catch (Exception ex)
        {
            useLocalFlag = false;
        }
        if(OnDozerUpdate != null)
            OnDozerUpdate();

    }

    public void SendCoinsDetails()
    {
        var req = new C2M_COIN_DOZER_REPORT_POINTS();
        req.points = report_coin_log;
        Log.LogInfo(report_coin_log);
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_COIN_DOZER_REPORT_POINTS, req);
    }
    /// <summary>
    /// Reports a single collected coin (count 1, num 0). Type 1 goes to the normal push request and
    /// any other type goes to the activity drop request.
    /// </summary>
    public void SendGetItem(CoinDozerBase info ,int type)
    {
        List<Equips> equips = new List<Equips>();
        Equips equip = new Equips();
        equip.equip_id = info.equip_id;
        equip.equip_num = 1;
        equips.Add(equip);
        Log.LogInfo("奖品："+equip.equip_id);
        if(type == 1)
        {
            SendPush(0, equips);
            return;
        }
        this.SendActivityDrop(0, equips, 0);

    }
    public void SendPush(int num ,List<PackCoinDozer.Equips> dropitems)
    {
        var req = new C2M_COIN_DOZER_DOZER();
        req.floor_equips = dropitems;
        req.num = num;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_COIN_DOZER_DOZER, req);

    }

    /// <summary>
    /// Drop reply for normal mode: floor_equips and new_equips are stored for the OnGetItem
    /// listeners, and the board state is refreshed first.
    /// </summary>
    void RecvPush(object obj)
    {
        var op = obj as M2C_COIN_DOZER_DOZER;
        getItems = op.floor_equips;
        newItems = op.new_equips;
        updateInfo(op.coin_dozer);
        if (OnGetItem == null)
            return;
        OnGetItem();
    }

    /// <summary>
    /// Fills getItems with one item of count 1 and raises OnGetItem locally, without any network
    /// request; newItems is left as it was.
    /// </summary>
    public void testDropEffect(int id ,int num)
    {
        Equips aa = new Equips();
        aa.equip_id = id;
        aa.equip_num = 1;

        getItems = new List<Equips>();
        getItems.Add(aa);
        if(OnGetItem == null)
        {
            return;
        }
        OnGetItem();
    }


//-----------------activity---------------
     //red 
    public void updateOpeRedflag()
    {
        OpeActivityMenu itemData = PluginMM.opeActivity.model.GetOpeInfo_bypaneltype(35);
        if (itemData == null)
            return;
        if(this.opedata == null)
        {
            itemData.is_fetch_finished = true;
            itemData.is_has_redflag = false;
        }
        else
        {
            int ctime = TimeUtils.GetServerTimeSec();
            if (ctime > opedata.end_time || ctime < opedata.start_time)
            {
                itemData.is_fetch_finished = true;
                itemData.is_has_redflag = false;
            }
            else
            {
                //number
                int num2 = PluginMM.packageControl.model.GetEquipNumberByID(opedata.coin_equip_id, false);
                itemData.is_fetch_finished = false;
                itemData.is_has_redflag = num2 > 0;
                // is_finish is nullable, so an absent value leaves the red flag on.
                if (opeChdata.is_finish != null && opeChdata.is_finish.Value)
                    itemData.is_has_redflag = false;
            }
        }
        OpeActivityPanel.AddLeftFlags(itemData.id, itemData.is_has_redflag);
    }
    public void SendGetActivityInfo()
    {
        var req = new C2M_COIN_DOZER_OPE_GET_INFO ();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_COIN_DOZER_OPE_GET_INFO, req);
    }
    /// <summary>
    /// Stores the activity config and the player's board, then checks the activity layout file the
    /// same way as RecvGetInfo does. It refreshes the red flag before listeners are told.
    /// </summary>
    void GetActivityInfo(object obj)
    {
        M2C_COIN_DOZER_OPE_GET_INFO data = obj as M2C_COIN_DOZER_OPE_GET_INFO;
        opedata = data.ope_data;
        opeChdata = data.ch_data;
        opehaveItems = data.ch_data.equips;
        opegotItems = data.ch_data.geted_equips;

        string filename = System.IO.Path.Combine(App.GetLocalSavePath(), OPE_NAME + PluginMM.role.model.mr_gcid);
        try
        {
            if (!File.Exists(filename))
            {
                Log.LogInfo("no exsit coindozer file");
                opeUseLocalFlag = false;
            }
            else
            {
                byte[] abody =File.ReadAllBytes(filename);

                byte[] newbuf = ZipUtils.DecompressFast(abody);

                using (MemoryStream stream = new MemoryStream(newbuf, false ))
                {
                    BinaryReader br = new BinaryReader(stream);
                    OpeLocalCoinPosList = ResolveConfigString(br, out opeUseLocalFlag,opehaveItems);
                }
            }
        }
        catch (Exception ex)
        {
            Log.LogInfo("exceptioninfo:{0}", ex.Message);
            opeUseLocalFlag = false;
        }

        updateOpeRedflag();

        if (OnDozerUpdate != null)
            OnDozerUpdate();

    }

    /// <summary>
    /// Clears both activity objects and asks again. Until the new info arrives, updateOpeRedflag
    /// sees no data and marks the activity finished.
    /// </summary>
    void GetClearCmd(object obj)
    {
        var data = obj as M2C_COIN_DOZER_OPE_CLEAR;
        this.opedata = null;
        this.opeChdata = null;
        SendGetActivityInfo();
    }

    /// <summary>
    /// The request's lianji value is read from CoinLianji.lianjinum.
    /// </summary>
    public void SendActivityDrop(int num ,List<PackCoinDozer.Equips> dropitems ,int lianji)
    {
        var req = new C2M_COIN_DOZER_OPE_DOZER();
        req.num = num;
        req.floor_equips = dropitems;
        req.lianji = CoinLianji.lianjinum;

        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_COIN_DOZER_OPE_DOZER, req);

    }
    /// <summary>
    /// Drop reply for the activity board: it replaces the held and collected lists from ch_data,
    /// records hp_lost, and updates the red flag before OnGetItem.
    /// </summary>
    void GetActivityDrop(object obj)
    {
        var op = obj as M2C_COIN_DOZER_OPE_DOZER;
        opeGetItems = op.floor_equips;
        opeNewItems = op.new_equips;
        this.opeChdata = op.ch_data;
        this.opehaveItems = op.ch_data.equips;
        opegotItems = op.ch_data.geted_equips;
        lostblood = op.hp_lost;

        updateOpeRedflag();

        if(this.OnGetItem != null)
            OnGetItem();
    }

    }
