/*
 * Tracks a server-driven ad offer. OnAppInit registers handlers for the info and award packets,
 * and subscribes to the ad SDK's finish event and to role level-up and counter changes. Each info
 * packet replaces data and refreshes the top-menu entry through upateIcon. upateIcon asks isOpen
 * whether the entry should show, then adds or removes its red dot from showRedFlag. When the SDK
 * reports a finished ad, an award request goes to the server. OnRestart clears data, so isOpen
 * reports closed until a new info packet arrives.
 */
using System;
using UnityEngine;
using mygui2;

public class GuangGaoModel : Model
{	
	public GuangGaoControl control;
	public PackAdvertising.B2C_ADVERTISING_INFO data;
	public bool showRedFlag;
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void OnAppInit ()
	{						
		OpcodeMap.AddCallback (OpCodes_S2C.B2C_ADVERTISING_INFO, new OpcodeMap.NetPackProbufCallback (RecvInfo), typeof(PackAdvertising.B2C_ADVERTISING_INFO));	
		OpcodeMap.AddCallback (OpCodes_S2C.B2C_ADVERTISING_AWARD, new OpcodeMap.NetPackProbufCallback (RecvFinish), typeof(PackAdvertising.B2C_ADVERTISING_AWARD));	
		BaseMM.sdk.OnUnityAdsFinish += new Action<string>(finishAds);
		PluginMM.role.model.RoleLevelUpEvent += new Action(upateIcon);
		PluginMM.counter.model.CountersChangeEvent += new Action(upateIcon);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void OnRestart ()
	{
		data = null;		
		showRedFlag = true;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void finishAds(string adsid){
		Log.LogInfo ("触发广告结束：", adsid);
		SendFininsh();
	}
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public bool isOpen(){
		bool res = false;
		// Server seconds are compared with the begin and end times in data, so the window includes
		// both ends: now equal to act_end_time still passes.
		int now = TimeUtils.GetServerTimeSec();
		int level = PluginMM.role.model.role.level;
		PackCounters.counter counter = PluginMM.counter.GetCounter( entity.CounterDefs.COUNTER_BASE_ID_ADVERTING);
		bool checkRes = true;
		if (BuilderConfig.vercode < 1517806970)
			checkRes = false;
		// Every later check tests checkRes first, so data is only dereferenced after this null
		// check has passed.
		if (checkRes == true && data == null)
			checkRes = false;
		if (checkRes == true && now > data.act_end_time)
			checkRes = false;
		if (checkRes == true && now < data.act_begin_time)
			checkRes = false;
		if (checkRes == true && level < data.character_level_min)
			checkRes = false;
		if (checkRes == true && level > data.character_level_max)
			checkRes = false;
		if (checkRes == true)
			res = true;		
		// res is set true above, but this check and the iOS check can still clear it, so the
		// result always equals checkRes; a counter with now_storeup_count 3 and count 3 closes the
		// entry.
		if (checkRes == true && counter != null && counter.now_storeup_count <= counter.count)
			checkRes = false;
		if (checkRes == true && BaseApp.IsIos)
			checkRes = false;
		if (checkRes == false)
			res = false;
		return res;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void upateIcon(){
		bool open = isOpen ();
		// The entry's open state is pushed on every call, even when closed, before the red dot is
		// handled.
		PluginMM.mainui.top_menu2.SetLogicOpen (TopMenuType2.guanggao, open);
		if (!open)
			return;
		string id = MainUIUtils.GetMenu2FlagId (TopMenuType2.guanggao);
		bool isRed = showRedFlag;
		if (!isRed)
			UILogic.RemoveFlag (id);
		else
			UILogic.AddFlag (id, FlagType.RedDot, null, false);
	}
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void RecvInfo(object obj){
		this.data = obj as PackAdvertising.B2C_ADVERTISING_INFO;
		upateIcon ();
	}
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void SendFininsh(){
		PackAdvertising.C2B_ADVERTISING_AWARD send = new PackAdvertising.C2B_ADVERTISING_AWARD ();
		PluginApp.network.SendProbuf (OpCodes_C2S.C2B_ADVERTISING_AWARD, send);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void RecvFinish(object obj){
		PackAdvertising.B2C_ADVERTISING_AWARD recv = obj as PackAdvertising.B2C_ADVERTISING_AWARD;
	}
}
