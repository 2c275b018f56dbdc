/*
 * Keeps the player's title list in step with the server and answers questions about it for the UI.
 * OnAppInit registers five response handlers. Each Send method posts a request, and its matching
 * Recv handler replaces all_title with the list from the message, adds the separately stored
 * tuteng_Title entry, updates title_place_num, sorts with sortTitle and raises OnTitleUpdate. Only
 * RecvInfo reads tuteng_Title from the message and recomputes the notification flag.
 * GetTitleByPage uses a page-keyed cache of DB.TitleBaseList that is built on first use.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

using PackTitle;
using entity;

public class TitleModel : Model
{
	public TitleControl control;

	/// <summary>
	/// Each server response replaces this list rather than merging into it, so any reference held
	/// from before a response becomes stale.
	/// </summary>
	public List<title_info> all_title = new List<title_info>();
	public int title_place_num = 0;
	public title_info tuteng_Title;

	public event Action OnTitleUpdate;
	/// <summary>
	/// Groups DB.TitleBaseList rows by page_id. initDic fills it once.
	/// </summary>
	public Dictionary<int, List<TitleBase>> title_Dic = new Dictionary<int, List<TitleBase>>();

	public override void OnAppInit ()
	{
		
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_TITLE_OPEN_PLACE, RecvOpenPlace, typeof(M2C_TITLE_OPEN_PLACE));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_TITLE_GET_INFO, RecvInfo, typeof(M2C_TITLE_GET_INFO));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_TITLE_SHOW_TITLE, RecvChangeTitle, typeof(M2C_TITLE_SHOW_TITLE));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_TITLE_ACTIVE, RecvActive, typeof(M2C_TITLE_ACTIVE));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_TITLE_UNACTIVE, RecvDisActive, typeof(M2C_TITLE_UNACTIVE));
	}

	private bool initFlag = false;
	public bool shownotifyFlag = false;
	public bool havenotifyFlag = false;


	public override void OnRestart ()
	{
		// This flag is only read by updatenotify, so it takes effect at the next RecvInfo.
		shownotifyFlag = true;
	}


	public bool isHave(int titleid)
	{
		// A missing id returns false. An expire of 0 means the title never expires. Otherwise the
		// title counts while expire is at or after server time: with expire 1000, server time 1000
		// gives true and 1001 gives false.
		title_info titleinfo = all_title.Find(delegate(title_info x) { return x.id == titleid; });
		if (titleinfo == null)
		{
			return false;
		}
		//check expire!
		if (titleinfo.expire == 0) {
			return true;
		}
		else
		{
			return titleinfo.expire >= TimeUtils.GetServerTimeSec();
		}
	}

	//检测当前获得的称谓
	public int GetShowTitle()
	{
		int showtitle = 0;
		List<title_info> titles = PluginMM.title.model.all_title;
		// The first entry that is both active and shown wins, so the result depends on the
		// sortTitle order. It returns 0 when no entry matches.
		for (var i = 0; i < titles.Count ; i++)
		{
			if ((titles[i].is_active == 1) && (titles[i].is_show == 1))
			{
				showtitle = (int)titles[i].id;
				break;
			}
		}
		return showtitle;
	}

	public uint getKillTitle()
	{
		int pos = 0;
		long kill_time = 0;
		uint killtitle_id = 0u;
		while (pos < all_title.Count)
		{
			// An entry with expire 0 gives a negative kill_time and is skipped here, unlike in
			// isHave. Only ids 501 and 502 with time left can match.
			kill_time = all_title[pos].expire - TimeUtils.GetServerTimeSec();
			if (((all_title[pos].id == 501) || (all_title[pos].id == 502)) && (kill_time > 0))
			{
				killtitle_id = all_title[pos].id;
				break;
			}
			pos += 1;
		}
		return  killtitle_id;
	}

	//取得page下的称谓
	public void initDic()
	{
		// Rows are appended in DB.TitleBaseList order. The flag stops a second call from adding
		// every row again.
		if(!initFlag)
		{
			//初始化 Dic
			for(int ii=0;ii<DB.TitleBaseList.Count;ii++)
			{
				var key = DB.TitleBaseList[ii].page_id;
				List<TitleBase> qq = null;
				if(!title_Dic.TryGetValue(key,out qq))
				{
					qq = new List<TitleBase>();
					title_Dic[key] = qq;
				}
				qq.Add(DB.TitleBaseList[ii]);
			}
		}
		initFlag = true;
	}

	public List<TitleBase> GetTitleByPage(int pageid)
	{
		//第一次获得数据时才去初始化

		initDic();

		var TitleList = new List<TitleBase>();
		List<TitleBase> type_value;
		// An unknown page yields an empty list. Entries are kept only when IsFuncOpen accepts
		// their openfunc_id.
		var iget = title_Dic.TryGetValue(pageid,out type_value);
		if(!iget)
		{
			type_value = new List<TitleBase>();
		}

		for(var ii=0;ii<type_value.Count;ii++)
		{
			var resu = PluginMM.func_open.IsFuncOpen(type_value[ii].openfunc_id);
			if(resu == true)
			{
				//开启
				TitleList.Add(type_value[ii]);
			}
		}
		//不开则不显示
		return TitleList;
	}

	private int sortTitle(title_info infoa, title_info infob)
	{
		int val = 0;

		// Entries with is_active 1 sort before those with 0. Ties fall through to order_by, in
		// descending order: with a.order_by 3 and b.order_by 5, the comparer returns 2, so b comes
		// first.
		if((infoa.is_active == 1) && (infob.is_active == 0))
		{
			val = -1;
		}
		else
		{
			if((infoa.is_active == 0) && (infob.is_active == 1))
			{
				val = 1;
			}
		}
		if( val == 0 )
		{
			TitleBase aa = DB.TitleBaseMap[(int)infoa.id];
			TitleBase bb = DB.TitleBaseMap[(int)infob.id];
			val = bb.order_by - aa.order_by;
		}


		return val;
	}

	private void updatenotify()
	{
		// The flag is cleared on every call and is always pushed to MainRolePanel at the end, so a
		// false result also clears the panel flag.
		havenotifyFlag = false;
		if ((shownotifyFlag == true) && (PluginMM.func_open.IsFuncOpen(74) == true)) {
			int activeNum = 0;
			int unactiveNum = 0;
			for (int zz = 0; zz < all_title.Count; zz ++) {
				long leftTime = all_title[zz].expire - TimeUtils.GetServerTimeSec();
				// Only titles that never expire or still have time left are counted.
				if ((all_title[zz].expire == 0) || (leftTime >= 0)) {
					if (all_title[zz].is_active == 1) {
						activeNum++;
					}
					else
					{
						unactiveNum++;
					}
				}
			}
			// With a VIP value of 2, val is 3. With 2 active titles and 1 inactive, the flag
			// becomes true.
			int val = (int)PluginMM.vip.GetVipBase(PluginMM.role.model.role.vip,14).value + 1;
			if ((val > activeNum) && (unactiveNum > 0)) {
				havenotifyFlag = true;
			}
		}
		MainRolePanel.AddLeftFlags ("MainRolePanel_title", havenotifyFlag);
	}

	//发送称谓页面信息请求

	public void SendGetInfo()
	{
		C2M_TITLE_GET_INFO message = new C2M_TITLE_GET_INFO ();
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_TITLE_GET_INFO, message);
	}
	
	private void RecvInfo(object obj)
	{
		M2C_TITLE_GET_INFO mm = obj as M2C_TITLE_GET_INFO;

		all_title = mm.list;

		title_place_num = (int)mm.active_num;

		// The list is sorted before the entry is appended, so here tuteng_Title stays last.
		all_title.Sort (sortTitle);

		tuteng_Title = mm.tuteng;
		if (tuteng_Title != null) {
			all_title.Add (tuteng_Title);
		}

		updatenotify ();
		if (OnTitleUpdate != null) {
			OnTitleUpdate ();
		}
	}

	//发送切换称谓请求

	public void SendChangeTitle(int id)
	{
		C2M_TITLE_SHOW_TITLE message = new C2M_TITLE_SHOW_TITLE ();
		message.id = (uint)id;
		PluginApp.network.SendProbuf (OpCodes_C2S.C2M_TITLE_SHOW_TITLE, message);
	}


	private void RecvChangeTitle(object obj)
	{
		M2C_TITLE_SHOW_TITLE mm = obj as M2C_TITLE_SHOW_TITLE;

		all_title = mm.list;
		// In this handler the stored entry is appended before sorting, so it takes a sorted
		// position. The same holds in the other three handlers.
		if (tuteng_Title != null) {
			all_title.Add (tuteng_Title);
		}

		title_place_num = (int)mm.active_num;

		all_title.Sort (sortTitle);
		if (OnTitleUpdate != null) {
			OnTitleUpdate ();
		}
	}

	//发送激活请求

	public void SendActive(int activeid)
	{
		C2M_TITLE_ACTIVE message = new C2M_TITLE_ACTIVE ();
		message.id = (uint)activeid;
		PluginApp.network.SendProbuf (OpCodes_C2S.C2M_TITLE_ACTIVE, message);
	}
	
	private void RecvActive(object obj)
	{
		M2C_TITLE_ACTIVE mm = obj as M2C_TITLE_ACTIVE;

		all_title = mm.list;
		if (tuteng_Title != null) {
			all_title.Add (tuteng_Title);
		}
		title_place_num = (int)mm.active_num;
		all_title.Sort (sortTitle);

		if (OnTitleUpdate != null) {
			OnTitleUpdate ();
		}

	}

	//发送注销激活请求

	public void SendDisActive(int titleid)
	{
		C2M_TITLE_UNACTIVE message = new C2M_TITLE_UNACTIVE ();
		message.id = (uint)titleid;
		PluginApp.network.SendProbuf (OpCodes_C2S.C2M_TITLE_UNACTIVE, message);
	}
	
	private void RecvDisActive(object obj)
	{
		M2C_TITLE_UNACTIVE mm = obj as M2C_TITLE_UNACTIVE;

		all_title = mm.list;
		if (tuteng_Title != null) {
			all_title.Add (tuteng_Title);
		}

		title_place_num = (int)mm.active_num;
		all_title.Sort (sortTitle);

		if (OnTitleUpdate != null) {
			OnTitleUpdate ();
		}

	}

	public void SendOpenPlace()
	{
		// The request carries no fields. RecvOpenPlace receives the new active_num together with
		// the full list.
		C2M_TITLE_OPEN_PLACE message = new C2M_TITLE_OPEN_PLACE ();

		PluginApp.network.SendProbuf (OpCodes_C2S.C2M_TITLE_OPEN_PLACE, message);
	}
	
	private void RecvOpenPlace(object obj)
	{
		M2C_TITLE_OPEN_PLACE mm = obj as M2C_TITLE_OPEN_PLACE;

		all_title = mm.list;
		if (tuteng_Title != null) {
			all_title.Add (tuteng_Title);
		}

		title_place_num = (int)mm.active_num;
		
		all_title.Sort (sortTitle);

		if (OnTitleUpdate != null) {
			OnTitleUpdate ();
		}
	}

}
