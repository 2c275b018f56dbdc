/*
 * Client-side model for the mineral war mode. At app init it binds each server opcode to a
 * handler. Send methods build request packets, and the matching Recv handlers copy replies into
 * war_info or the model's own lists, then raise a change event so views can redraw. war_info is
 * the shared state: RecvStartUpdate creates it on a start reply and clears it on a stop reply.
 * Most data handlers log and drop their packet while war_info is null, so the start update must
 * come before city, self, help, mineral and history data. A one-second timer expires timed drops,
 * and stored timestamps are sent back in later requests.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using mineral_war;

using PackMineralWar;


partial class MineralWarModel : Model
{
    /// <summary>
    /// Controller whose hidexuanshangPanel is called after a successful bounty reply; it must be
    /// set before that reply arrives.
    /// </summary>
    MineralWarControl control;
	/// <summary>
	/// Per-session war state. It is null before a start reply and after a stop reply or restart,
	/// and handlers use that null to tell that the mode is inactive.
	/// </summary>
	public WarInfo war_info;
	
	/// <summary>
	/// Views subscribe to these events. Each is raised after the matching data has been stored, and
	/// every raise is guarded by a null check, so having no subscriber is fine.
	/// </summary>
	public event Action CityChangeEvent;
	public event Action SelfChangeEvent;
	public event Action DropsChangeEvent;
	public event Action MineralChangeEvent;
	public event Action HelpChangeEvent;
	public event Action HistoryChangeEvent;
	public event Action<QuickFindData> QuickFindEvent;	// 收到其他服务器返回的物资信息
	
	/// <summary>
	/// Filled from the helper and owner details of one enemy-data reply. No event is raised, so
	/// readers must look here themselves after SendGetEnemyData.
	/// </summary>
	public PackArena.ChArenaDetail enemy_data_helper;
	public PackArena.ChArenaDetail enemy_data_owner;
	/// <summary>
	/// Only results that are not instant kills (is_miaosha false) are kept here. Instant kills go
	/// straight to the scene and leave this field unchanged.
	/// </summary>
	public M2C_MINERAL_WAR_ATTACK_RESULT fight_result; // 战斗结果
	
	public event Action OnEenemyUpdate;
	/// <summary>
	/// Null until the first enemy-list reply. Later replies replace it, except that a delete
	/// removes one entry in place.
	/// </summary>
	public List<enemy> enemy_list;
	
	public event Action OnXuanshangUpdate;
	/// <summary>
	/// Replaced as a whole by each bounty-list reply. A cancel removes the entry for my own bounty
	/// in place.
	/// </summary>
	public List<xuanshanglin> xuanshang_list;
	public int accept_mineid;			// 已经接取的悬赏矿的id，0表示没有
	public int my_xuanshang_mineid;		// 我设置的悬赏的矿id
	public Hashtable xuanshang_money;	// 悬赏的物资
	/// <summary>
	/// Sent back in SendGetXuanshang and overwritten by each list reply. OnRestart resets it to 0,
	/// so the first request after a restart sends 0.
	/// </summary>
	public int xuanshanglist_time;		// 悬赏矿列表的时间戳
	
	/// <summary>
	/// Registers each handler with the packet type to decode into, which is why every handler can
	/// cast obj directly. It also hooks the one-second tick used for drop expiry.
	/// </summary>
	public override void OnAppInit()
	{
		OpcodeMap.AddCallback(OpCodes_S2C.PKB2C_MINERAL_WAR_GET_ALL_CITYS_INFO, RecvGetAllCityInfo, typeof(PKB2C_MINERAL_WAR_GET_ALL_CITYS_INFO));
		OpcodeMap.AddCallback(OpCodes_S2C.PKB2C_MINERAL_WAR_GET_CH_INFO, RecvGetSelfInfo, typeof(PKB2C_MINERAL_WAR_GET_CH_INFO));
		OpcodeMap.AddCallback(OpCodes_S2C.PKB2C_MINERAL_WAR_CITYS_UPDATE, RecvCityUpdate, typeof(PKB2C_MINERAL_WAR_CITYS_UPDATE));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_MINERAL_WAR_QUXIAO_ZHANLIN, RecvFangQi, typeof(M2C_MINERAL_WAR_QUXIAO_ZHANLIN));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_MINERAL_WAR_REQ_HELP, RecvReqHelp, typeof(M2C_MINERAL_WAR_REQ_HELP));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_MINERAL_WAR_REP_HELP, RecvRepHelp, typeof(M2C_MINERAL_WAR_REP_HELP));
		OpcodeMap.AddCallback(OpCodes_S2C.PKB2C_MINERAL_WAR_HELP_INFO, RecvGetHelpInfo, typeof(PKB2C_MINERAL_WAR_HELP_INFO));
		OpcodeMap.AddCallback(OpCodes_S2C.PKB2C_MINERAL_WAR_GET_MINERAS_INFO, RecvGetMineralInfo, typeof(PKB2C_MINERAL_WAR_GET_MINERAS_INFO));
		OpcodeMap.AddCallback(OpCodes_S2C.PKB2C_MINERAL_WAR_GET_ENEMY_DATA, RecvGetEnemyData, typeof(PKB2C_MINERAL_WAR_GET_ENEMY_DATA));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_MINERAL_WAR_MOVE, RecvMove, typeof(M2C_MINERAL_WAR_MOVE));
		OpcodeMap.AddCallback(OpCodes_S2C.PKB2C_MINERAL_WAR_GET_HISTORY, RecvGetHistory, typeof(PKB2C_MINERAL_WAR_GET_HISTORY));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_MINERAL_WAR_ZHANLIN, RecvZhanLin, typeof(M2C_MINERAL_WAR_ZHANLIN));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_MINERAL_WAR_ATTACK_RESULT, RecvAttackResult, typeof(M2C_MINERAL_WAR_ATTACK_RESULT));
        OpcodeMap.AddCallback(OpCodes_S2C.PKB2C_MINERAL_WAR_START_UPDATE, RecvStartUpdate, typeof(PKB2C_MINERAL_WAR_START_UPDATE));
        OpcodeMap.AddCallback(OpCodes_S2C.PKB2C_MINERAL_WAR_GET_SEARCH_QUALITY_INFO, RecvQuickFind, typeof(PKB2C_MINERAL_WAR_GET_SEARCH_QUALITY_INFO));
        OpcodeMap.AddCallback(OpCodes_S2C.PKB2C_MINERAL_WAR_GET_ENEMY, RecvEnemy, typeof(PKB2C_MINERAL_WAR_GET_ENEMY));
		OpcodeMap.AddCallback(OpCodes_S2C.PKB2C_MINERAL_WAR_MODIFY_ENEMY, RecvOperateEnemy, typeof(PKB2C_MINERAL_WAR_MODIFY_ENEMY));
		OpcodeMap.AddCallback(OpCodes_S2C.PKB2C_MINERAL_WAR_GET_XUSHANG_LIST, RecvGetXuanshang, typeof(PKB2C_MINERAL_WAR_GET_XUSHANG_LIST));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_MINERAL_WAR_XUANSHANG, RecvXuanshang, typeof(M2C_MINERAL_WAR_XUANSHANG));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_MINERAL_WAR_CANCEL_XUANSHANG, RecvCancelXuanshang, typeof(M2C_MINERAL_WAR_CANCEL_XUANSHANG));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_MINERAL_WAR_ACCEPT_XUANSHANG, RecvAcceptXuanshang, typeof(M2C_MINERAL_WAR_ACCEPT_XUANSHANG));
        PluginApp.UpdatePer1sEvent += OnTimerPer1s;
	}
    /// <summary>
    /// Only war_info and the bounty list timestamp are reset here. Enemy and bounty lists and the
    /// bounty ids keep their values until new replies overwrite them.
    /// </summary>
    public override void OnRestart()
    {
		war_info = null;
		xuanshanglist_time = 0;
    }
    
    /// <summary>
    /// Runs every second. It returns early unless there is war state with drops. It then lets
    /// war_info check drop end times and raises DropsChangeEvent only when that check leaves
    /// my_drops null. Example: drops exist at tick t and have expired by t+1. At t+1 both guards
    /// pass, the check clears the drops, the third guard falls through and the event fires once. On
    /// later ticks the second guard returns early.
    /// </summary>
    void OnTimerPer1s()
    {
		if(war_info==null)
		{
			return;
		}
		if(war_info.my_drops==null)
		{
			return;
		}
		war_info.CheckDropsEndTime();
		if(war_info.my_drops!=null)
		{
			return;
		}
		if(DropsChangeEvent!=null)
		{
			DropsChangeEvent();
		}
    }
    // 主动请求数据
    public void SendStartUpdate(bool is_start)
    {
        // is_start true asks the server to begin sending war data and false asks it to stop.
        // RecvStartUpdate then creates or clears war_info accordingly.
        C2PKB_MINERAL_WAR_START_UPDATE n_update = new C2PKB_MINERAL_WAR_START_UPDATE();
        n_update.is_start = is_start;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2PKB_MINERAL_WAR_START_UPDATE, n_update);
    }
    
    void RecvStartUpdate(object obj)
    {
		PKB2C_MINERAL_WAR_START_UPDATE recv = (PKB2C_MINERAL_WAR_START_UPDATE)obj;
		// A stop reply discards the war state and bounty rewards. Data packets after this are
		// logged and ignored until the next start reply.
		if(recv.is_start==false)
		{
			war_info = null;
			xuanshang_money = null;
			return;
		}
		// A start reply always builds a fresh WarInfo, so nothing from an earlier session carries
		// over. Income per quality and the own-city calculation time are seeded from this packet.
		war_info = new WarInfo();
		war_info.SetIncome(recv.quality_2_income);
		war_info.city_calc_time = recv.own_city_calc_time;
		xuanshang_money = recv.xs_sortid_2_income;
    }
    //  -------  0-取得所有城市的基本信息  -------
    void RecvGetAllCityInfo(object obj)
    {
        PKB2C_MINERAL_WAR_GET_ALL_CITYS_INFO recv = (PKB2C_MINERAL_WAR_GET_ALL_CITYS_INFO)obj;
        // A reply that arrives before the start update is logged and dropped rather than creating
        // war_info.
        if(war_info==null)
        {
			Log.LogError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(413800));
			return;
        }
        war_info.SetCitys(recv.citys);
        if(CityChangeEvent!=null)
        {
			CityChangeEvent();
        }
    }
    //  -------  1-取得自己的战令和物产信息  -------
    void RecvGetSelfInfo(object obj)
    {
		PKB2C_MINERAL_WAR_GET_CH_INFO recv = (PKB2C_MINERAL_WAR_GET_CH_INFO)obj;
        if(war_info==null)
        {
			Log.LogError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(413864));
			return;
        }
        // A missing page count (null) is passed on as 0.
        war_info.SetSelf( recv.mcid, recv.gang_uk, recv.city_id, recv.own_mineral, recv.own_page_num ?? 0, recv.bx_drop);
		// Drops are checked at once, so already expired drops are cleared before the events below
		// fire instead of waiting for the next tick.
		war_info.CheckDropsEndTime();
        if(SelfChangeEvent!=null)
        {
			SelfChangeEvent();
        }
        // Both events fire because SetSelf also receives the drop data (bx_drop).
        if(DropsChangeEvent!=null)
        {
			DropsChangeEvent();
        }
    }
    //  -------  2-城市信息变化  -------
    void RecvCityUpdate(object obj)
    {
        PKB2C_MINERAL_WAR_CITYS_UPDATE recv = (PKB2C_MINERAL_WAR_CITYS_UPDATE)obj;
        if(war_info==null)
        {
			Log.LogError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(413922));
			return;
        }
        // City updates raise SelfChangeEvent, not CityChangeEvent, so a view that listens only to
        // CityChangeEvent does not hear about these changes.
        war_info.UpdateCitys(recv.update_citys);
        if(SelfChangeEvent!=null)
        {
			SelfChangeEvent();
        }
    }
    //  -------  2_3-请求放弃战令占领  -------
    public void SendFangQi()
    {
		C2M_MINERAL_WAR_QUXIAO_ZHANLIN send = new C2M_MINERAL_WAR_QUXIAO_ZHANLIN();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_MINERAL_WAR_QUXIAO_ZHANLIN, send);
    }
    
    void RecvFangQi(object obj)
    {
        M2C_MINERAL_WAR_QUXIAO_ZHANLIN recv = (M2C_MINERAL_WAR_QUXIAO_ZHANLIN)obj;
    }
    //  -------  2_4_0-发送求助请求  -------
    public void SendReqHelp(int cid) 
    {
        C2B_MINERAL_WAR_REQ_HELP send = new C2B_MINERAL_WAR_REQ_HELP();
        send.cid = cid;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_MINERAL_WAR_REQ_HELP, send);
    }
    //  -------  2_4_1-收到求助请求  -------
    void RecvReqHelp(object obj)
    {
		M2C_MINERAL_WAR_REQ_HELP recv = (M2C_MINERAL_WAR_REQ_HELP)obj;
		// Closes the friend picker first, then shows a localized tip.
		PluginMM.friend.HideFriendSelectPanel();
		BaseMM.notice.ShowTip(Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(413978)));
    }
    //  -------  2_4_2-取消对自己的求助  -------
    public void SendCancelHelpSelf()
    {
        C2PKB_MINERAL_WAR_CANCEL_HELP_SELF send = new C2PKB_MINERAL_WAR_CANCEL_HELP_SELF();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2PKB_MINERAL_WAR_CANCEL_HELP_SELF, send);
    }
    //  -------  2_4_5-回复求助  -------
    public void SendRepHelp(int mcid, bool is_help) 
    {
        C2B_MINERAL_WAR_REP_HELP send = new C2B_MINERAL_WAR_REP_HELP();
        send.mcid = mcid;
        send.is_help = is_help;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_MINERAL_WAR_REP_HELP, send);
    }
    // 通知我求助结果-不需要客户端做什么
    void RecvRepHelp(object obj)
    {
		M2C_MINERAL_WAR_REP_HELP recv = (M2C_MINERAL_WAR_REP_HELP)obj;
    }
    //  -------  2_4_6-取消求助,仅当自己没人协助时可以用  -------
	public void SendCancelHelp() // 还是复用之前已经约定的协议号
	{
		C2PKB_MINERAL_WAR_HELP_CANCEL send = new C2PKB_MINERAL_WAR_HELP_CANCEL();
		PluginApp.network.SendProbuf(OpCodes_C2S.C2PKB_MINERAL_WAR_HELP_CANCEL, send);
	}
    //  -------  2_5-取得求助列表  -------
    void RecvGetHelpInfo(object obj)
    {
        PKB2C_MINERAL_WAR_HELP_INFO recv = (PKB2C_MINERAL_WAR_HELP_INFO)obj;
        if(war_info==null)
        {
			Log.LogError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(414014));
			return;
        }
        // Stores both the help requests and the helped character data in one call, then notifies
        // views once.
        war_info.SetHelp(recv.help_reqs, recv.helped_ch);
        if(HelpChangeEvent!=null)
        {
			HelpChangeEvent();
        }
    }
    //  -------  3_0-取得矿的信息  -------
    public void SendGetMineralInfo(MineralPage page)
    {
		C2PKB_MINERAL_WAR_GET_MINERAS_INFO send = new C2PKB_MINERAL_WAR_GET_MINERAS_INFO();
		// Identifies the page by its city id and page number and sends the page's mineral_time
		// with it. page and page.city must be non-null.
		send.city_id = page.city.city.id;
		send.page_num = page.page_id;
		send.modify_timestamp = page.mineral_time;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2PKB_MINERAL_WAR_GET_MINERAS_INFO, send);
    }
    
    void RecvGetMineralInfo(object obj)
    {
        PKB2C_MINERAL_WAR_GET_MINERAS_INFO recv = (PKB2C_MINERAL_WAR_GET_MINERAS_INFO)obj;
        if(war_info==null)
        {
			Log.LogError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(414072));
			return;
        }
        // The city id and page number from the reply pick the page that receives the minerals and
        // the new timestamp.
        war_info.SetMineral(recv.city_id, recv.page_num, recv.minerals, recv.modify_timestamp);
        if(MineralChangeEvent!=null)
        {
			MineralChangeEvent();
        }
    }
    //  -------  4_0-取得敌军信息  -------
    public void SendGetEnemyData()
    {
		C2PKB_MINERAL_WAR_GET_ENEMY_DATA send = new C2PKB_MINERAL_WAR_GET_ENEMY_DATA();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2PKB_MINERAL_WAR_GET_ENEMY_DATA, send);
    }
	
	// 4_1-打了保护还是被打了保护的玩家后生成的数据
    void RecvGetEnemyData(object obj)
    {
		PKB2C_MINERAL_WAR_GET_ENEMY_DATA recv = (PKB2C_MINERAL_WAR_GET_ENEMY_DATA)obj;
		// Both details come from the same reply, so they always describe one fight.
		enemy_data_helper = recv.helper_ch_detail;
		enemy_data_owner = recv.ch_detail;
    }
    //  -------  5-战金大地驻扎移动取消驻扎  -------
    public void SendMove(int city_id, int dist)
    {
		C2M_MINERAL_WAR_MOVE send = new C2M_MINERAL_WAR_MOVE();
		// dist is passed as the packet's distance field.
		send.dst_city_id = city_id;
		send.distance = dist;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_MINERAL_WAR_MOVE, send);
    }
    
    void RecvMove(object obj)
    {
        M2C_MINERAL_WAR_MOVE recv = (M2C_MINERAL_WAR_MOVE)obj;
        BaseMM.notice.ShowTip(Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(414136))); // 立刻到达该矿
    }
    //  -------  6-请求历史数据  -------
    public void SendGetHistory()
    {
		C2PKB_MINERAL_WAR_GET_HISTORY send;
        // log_time is read from war_info, so without war state nothing is sent and only an error
        // is logged.
        if(war_info==null)
        {
			Log.LogError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(414178));
			return;
        }
        else
        {
			send = new C2PKB_MINERAL_WAR_GET_HISTORY();
        	send.history_modify_timestamp = war_info.log_time;
		}
        PluginApp.network.SendProbuf(OpCodes_C2S.C2PKB_MINERAL_WAR_GET_HISTORY, send);
    }
    
    void RecvGetHistory(object obj)
    {
        PKB2C_MINERAL_WAR_GET_HISTORY recv = (PKB2C_MINERAL_WAR_GET_HISTORY)obj;
        if(war_info==null)
        {
			Log.LogError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(414014));
			return;
        }
        // Replaces the history together with its modify timestamp; the next SendGetHistory sends
        // that timestamp as log_time.
        war_info.SetHistory(recv.history_modify_timestamp, recv.historys);
        if(HistoryChangeEvent!=null)
        {
			HistoryChangeEvent();
        }
    }
    //  -------  7-战金矿的驻扎  6-占领  -------
    public void SendZhanLin(int mineral_id, int move_cost)
    {
		C2M_MINERAL_WAR_ZHANLIN send = new C2M_MINERAL_WAR_ZHANLIN();
		send.mineral_id = mineral_id;
		// move_cost travels in the distance field, the same field SendMove fills with dist.
		send.distance = move_cost;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_MINERAL_WAR_ZHANLIN, send);
    }
    
    void RecvZhanLin(object obj)
    {
		M2C_MINERAL_WAR_ZHANLIN recv = (M2C_MINERAL_WAR_ZHANLIN)obj;
		if(war_info==null)
		{
			return;
		}
		// An occupy reply only marks the minerals dirty. With no war state the reply is ignored.
		war_info.SetMineralDirty();
    }
    //  -------  8-发起攻击  -------
    public void SendAttack(int mineral_id, long gcid, int move_cost, int attack_type)
    {
		C2M_MINERAL_WAR_ATTACK send = new C2M_MINERAL_WAR_ATTACK();
		send.mineral_id = mineral_id;
		// gcid is a long, unlike the int ids in the other requests.
		send.gcid = gcid;
		send.distance = move_cost;
		send.attack_type = attack_type;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_MINERAL_WAR_ATTACK, send);
    }
    //  -------  8_1-拾取箱子  -------
    public void SendFetchBox(int city_id, int dist)
    {
		C2M_MINERAL_WAR_FETCH_BX send = new C2M_MINERAL_WAR_FETCH_BX();
		send.dst_city_id = city_id;
		send.distance = dist;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_MINERAL_WAR_FETCH_BX, send);
    }
    //  -------  9-发起战斗广播结果  -------
    public void SendAttackResult(bool is_win, bool is_defeated_owner)
    {
		// A loss is reported to direct_gift as a MineFail prompt before the result is sent. A win
		// skips that step.
		if(is_win==false)
		{
			PluginMM.direct_gift.SetFailed((int)PromptEvent.MineFail);
		}
		C2M_MINERAL_WAR_ATTACK_RESULT send = new C2M_MINERAL_WAR_ATTACK_RESULT();
		send.is_win = is_win;
		send.is_defeated_owner = is_defeated_owner;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_MINERAL_WAR_ATTACK_RESULT, send);
    }
    // 10-收到攻击结果
	void RecvAttackResult(object obj)
	{
		M2C_MINERAL_WAR_ATTACK_RESULT recv = (M2C_MINERAL_WAR_ATTACK_RESULT)obj;
        // Normal results are kept in fight_result for display later. An instant kill is shown by
        // the scene straight away.
        if(recv.is_miaosha==false)
        {
			fight_result = recv;
        }
        else
        {
			PluginMM.minera_war_scene.ShowFightResult(recv);
        }
		// The result is stored or shown even without war state; only the dirty mark below needs
		// war_info.
		if(war_info==null)
		{
			return;
		}
		war_info.SetMineralDirty(); // 经过时间计算，矿有可能有变化了
	}
	

    //  -------  快速查询 -------
    public void SendQuickFind(int city_id)
    {
		C2PKB_MINERAL_WAR_GET_SEARCH_QUALITY_INFO send = new C2PKB_MINERAL_WAR_GET_SEARCH_QUALITY_INFO();
        send.city_id = city_id;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2PKB_MINERAL_WAR_GET_SEARCH_QUALITY_INFO, send);
    }
    
   	void RecvQuickFind(object obj)
    {
        PKB2C_MINERAL_WAR_GET_SEARCH_QUALITY_INFO recv = (PKB2C_MINERAL_WAR_GET_SEARCH_QUALITY_INFO)obj;
        // With no subscriber the reply is dropped. Otherwise each reply is wrapped in a new
        // QuickFindData.
        if(QuickFindEvent!=null)
        {
    		QuickFindData qf = new QuickFindData();
    		qf.info = recv;
			QuickFindEvent(qf);
		}
    }
    
	//  -------  11-获取敌军列表  -------
	public void SendGetEnemy()
    {
		C2PKB_MINERAL_WAR_GET_ENEMY send = new C2PKB_MINERAL_WAR_GET_ENEMY();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2PKB_MINERAL_WAR_GET_ENEMY, send);
    }
	
	// 11-网络广播-复仇列表
	void RecvEnemy(object obj)
	{
		PKB2C_MINERAL_WAR_GET_ENEMY recv = (PKB2C_MINERAL_WAR_GET_ENEMY)obj;
		// The list is replaced whole and also written to the info log.
		enemy_list = recv.enemies;
		Log.LogInfo(StringUtils2.GetListStr(recv.enemies));
		if(OnEenemyUpdate!=null)
		{
			OnEenemyUpdate();
		}
	}
	
	//  -------  12-操作敌人  -------
	public void SendOperateEnemy(int id, bool delflag)
	{
		C2PKB_MINERAL_WAR_MODIFY_ENEMY send = new C2PKB_MINERAL_WAR_MODIFY_ENEMY();
		send.mcid = id;
		send.is_del = delflag;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2PKB_MINERAL_WAR_MODIFY_ENEMY, send);
	}
	// 12-删除敌人、标记已经复仇
	void RecvOperateEnemy(object obj)
	{
		PKB2C_MINERAL_WAR_MODIFY_ENEMY info = (PKB2C_MINERAL_WAR_MODIFY_ENEMY)obj;
		// A delete removes the single matching entry locally, matched by id. If no entry matches,
		// nothing is removed, but the tip is still shown.
		if(info.is_del) // 删除敌人
		{
			enemy ene = enemy_list.Find(x=>x.id==info.mcid);
			if(ene!=null)
			{
				enemy_list.Remove(ene);
			}
			BaseMM.notice.ShowTip(Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(414190)));
		}
		else // 设置已经复仇
		{
			// Marking revenge takes the server's full list instead of editing the local one.
			enemy_list = info.enemies;
			BaseMM.notice.ShowTip(Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(414228)));
		}
		if(OnEenemyUpdate!=null)
		{
			OnEenemyUpdate();
		}
	}
	//  -------  13-获取悬赏矿列表  -------
	public void SendGetXuanshang()
	{
		C2PKB_MINERAL_WAR_GET_XUSHANG_LIST send = new C2PKB_MINERAL_WAR_GET_XUSHANG_LIST();
		// Sends the timestamp of the list held now, which is 0 before the first reply or after a
		// restart.
		send.update_timestamp = xuanshanglist_time;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2PKB_MINERAL_WAR_GET_XUSHANG_LIST, send);
	}
	
	// 13 网络包-悬赏矿列表
	void RecvGetXuanshang(object obj)
	{
		PKB2C_MINERAL_WAR_GET_XUSHANG_LIST info = (PKB2C_MINERAL_WAR_GET_XUSHANG_LIST)obj;
		// Replaces the list, the accepted mine id, my own bounty target and the timestamp
		// together, so all four always come from one reply.
		xuanshang_list = info.xuanshangs;
		accept_mineid = info.accept_xs_mcid;
		my_xuanshang_mineid = info.xsing_mcid;
		xuanshanglist_time = info.update_timestamp;
		if(OnXuanshangUpdate!=null)
		{
			OnXuanshangUpdate();
		}
	}
	//  -------  14-执行悬赏  -------
	public void SendXuanshang(int id, int equipid, bool use_money)
	{
		C2M_MINERAL_WAR_XUANSHANG send = new C2M_MINERAL_WAR_XUANSHANG();
		send.target_mcid = id; // 目标
		send.equip_id = equipid; // 道具id
		send.is_use_gold = use_money; // 是否使用元宝
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_MINERAL_WAR_XUANSHANG, send);
	}
	
	// 14 协议-悬赏结果
	void RecvXuanshang(object obj)
	{
		M2C_MINERAL_WAR_XUANSHANG info = (M2C_MINERAL_WAR_XUANSHANG)obj;
		// The target confirmed by the server becomes my current bounty. The list itself is not
		// changed here.
		my_xuanshang_mineid = info.target_mcid;
		BaseMM.notice.ShowTip(Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(414266)));
		if(OnXuanshangUpdate!=null)
		{
			OnXuanshangUpdate();
		}
		control.hidexuanshangPanel();
	}
	//  -------  15-请求取消悬赏  -------
	public void SendCancelXuanshang()
	{
		C2M_MINERAL_WAR_CANCEL_XUANSHANG send = new C2M_MINERAL_WAR_CANCEL_XUANSHANG();
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_MINERAL_WAR_CANCEL_XUANSHANG, send);
	}
	
	// 15-凛军取消悬赏
	void RecvCancelXuanshang(object obj)
	{
		M2C_MINERAL_WAR_CANCEL_XUANSHANG info = (M2C_MINERAL_WAR_CANCEL_XUANSHANG)obj;
		BaseMM.notice.ShowTip(Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(414314)));
		// The entry is looked up by my_xuanshang_mineid before that id is zeroed below. Reversing
		// the two steps would search for target 0. If no entry matches, only the id is cleared.
		xuanshanglin xuanshang = xuanshang_list.Find(x=>x.target_mcid == my_xuanshang_mineid);
		if(xuanshang!=null)
		{
			xuanshang_list.Remove(xuanshang);
		}
		my_xuanshang_mineid = 0;
		if(OnXuanshangUpdate!=null)
		{
			OnXuanshangUpdate();
		}
	}
	// 16-判断悬赏开关是否打开
	public static bool isXuanshangOpen()
	{
		// Returns true exactly when func_open reports the bounty function open. Being static, it
		// can be called without a model instance.
		if(PluginMM.func_open.IsFuncOpen((int)FuncOpen.mineral_xuanshang))
		{
			return true;
		}
		else
		{
			return false;
		}
	}
	//  -------  18-接受悬赏  -------
	public void SendAcceptXuanshang(int id)
	{
		C2M_MINERAL_WAR_ACCEPT_XUANSHANG send = new C2M_MINERAL_WAR_ACCEPT_XUANSHANG();
		send.mcid = id;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_MINERAL_WAR_ACCEPT_XUANSHANG, send);
	}
	
	// 18-网络包-接悬赏
	void RecvAcceptXuanshang(object obj)
	{
		M2C_MINERAL_WAR_ACCEPT_XUANSHANG info = (M2C_MINERAL_WAR_ACCEPT_XUANSHANG)obj;
		BaseMM.notice.ShowTip(Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(414368)));
		// Stores the accepted mine id from the reply; 0 would mean no accepted bounty, as noted on
		// the field.
		accept_mineid = info.mcid;
		if(OnXuanshangUpdate!=null)
		{
			OnXuanshangUpdate();
		}
	}

}
