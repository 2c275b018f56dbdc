/*
 * Client-side model for the slave feature. OnAppInit registers one handler per server opcode. Each
 * Send method builds a request packet and passes it to PluginApp.network, and the matching Recv
 * method casts the reply, copies its fields into this model's lists and counters, then raises an
 * event if anything has subscribed. Several sends store context in private fields (a nick, whether
 * gold is used, the pk type) that the later reply reads, so each reply is paired with the most
 * recent send of its kind. updateNotify decides the red-dot flag from Slaveinfo and couters, and
 * the per-second tick re-runs it when a cooldown counted in updateTimeCD runs out.
 */
using System;
using System.Collections;
using UnityEngine;
using entity;
using PackSlave;
using mygui2;
using System.Collections.Generic;


public class SlaveModel : Model
{
	/// <summary>
	/// RecvForFree and RecvGetHelp call this without a null check, so it must be assigned before
	/// those replies can arrive.
	/// </summary>
	public SlaveControl control;

	public event Action OnGetSlaveInfo;

	public event Action OnSlaveUpdate;

	public event Action OnGetGangList;

	public event Action OnGetLoserList;

	public event Action<M2C_SLAVE_BIANCHI, string> OnBeatResp;

	public event Action<int> OnTaoHaoResp;

	public event Action<string> OnTypeChangeResp;

	public event Action<M2C_SLAVE_RESIST> OnAgainstResp;

	public event Action<M2C_SLAVE_CRY_HELP> onGetHelpResp;

	public event Action<M2C_SLAVE_ACCEPT_SLAVE, string> onGetSlaveResp;

	/// <summary>
	/// Filled in place by CopyProbufFields on every info or update reply rather than replaced, so a
	/// reference held by a view stays current.
	/// </summary>
	public entity.CharacterSlave Slaveinfo = new entity.CharacterSlave();

	public List<SlaveMyLoser> Loserlist = new List<SlaveMyLoser>();

	public List<SlaveMySlave> SlaveList = new List<SlaveMySlave>();

	public List<SlaveMsg> MessageList = new List<SlaveMsg>();

	public List<SlaveMyEnemy> EnemyList = new List<SlaveMyEnemy>();

	public List<GangMember> GangList = new List<GangMember>();

	/// <summary>
	/// Only refreshed when a reply carries counters; otherwise it keeps the previous values.
	/// updateNotify and SendAcceptSlave compare it against limits of 3 and 5.
	/// </summary>
	public SlaveCounters couters = new SlaveCounters();

	/// <summary>
	/// Taken from Slaveinfo only in RecvGetSlaveInfo; RecvSlaveUpdate does not refresh it.
	/// </summary>
	public int slavetype;

	/// <summary>
	/// Seconds left before updateNotify should run again; 0 means no countdown is pending.
	/// </summary>
	private int updateTimeCD;

	/// <summary>
	/// Set by SendBeatSlave and handed to OnBeatResp along with the reply.
	/// </summary>
	private string BeatRoleName;

	private bool SendbeatSlaveFlag;

	/// <summary>
	/// Set by SendAcceptSlave and passed to onGetSlaveResp when the reply needs no pk.
	/// </summary>
	private string targetNick;

	//当前是否使用金币

	private bool usegold;

	//当前pk类型
	private int m_pktype;

	/// <summary>
	/// Uses += on shared events, so calling this twice would subscribe updatePersecod and
	/// updateNotify twice.
	/// </summary>
	public override void OnAppInit()
	{
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_SLAVE_GET_MY_LOSER, RecvGetLoser, typeof(M2C_SLAVE_GET_MY_LOSER));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_SLAVE_BANISH, RecvDelSlave, typeof(M2C_SLAVE_BANISH));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_SLAVE_UPDATE_ATTRIB, RecvSlaveUpdate, typeof(M2C_SLAVE_UPDATE_ATTRIB));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_SLAVE_GET_EXP, RecvGetExpAward, typeof(M2C_SLAVE_GET_EXP));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_SLAVE_GET_GANG_MEMBER, RecvGetGangList, typeof(M2C_SLAVE_GET_GANG_MEMBER));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_SLAVE_CRY_HELP, RecvGetHelp, typeof(M2C_SLAVE_CRY_HELP));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_SLAVE_RESIST, RecvForFree, typeof(M2C_SLAVE_RESIST));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_SLAVE_ACCEPT_SLAVE, RecvAcceptSlave, typeof(M2C_SLAVE_ACCEPT_SLAVE));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_SLAVE_BIANCHI, RecvBeatSlave, typeof(M2C_SLAVE_BIANCHI));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_SLAVE_GET_SLAVE_INFO, RecvGetSlaveInfo, typeof(M2C_SLAVE_GET_SLAVE_INFO));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_SLAVE_PK_FINISH, RecvFinishFight, typeof(M2C_SLAVE_PK_FINISH));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_SLAVE_TAOHAO, RecvMakeup, typeof(M2C_SLAVE_TAOHAO));
		PluginApp.UpdatePer1sEvent += updatePersecod;
		PluginMM.func_open.model.OpenChangeEvent += updateNotify;
	}

	/// <summary>
	/// Trace with a countdown of 3: the first tick leaves 2 and the next leaves 1. On the tick
	/// after that, 1-1 is not above 0, so updateNotify runs and the value is then decremented. If
	/// updateNotify set a new countdown of 10, one second is taken off it immediately, giving 9.
	/// </summary>
	private void updatePersecod()
	{
		if (updateTimeCD == 0)
		{
			return;
		}

		if ((updateTimeCD - 1) > 0)
		{
			updateTimeCD--;
		}
		else
		{
			updateNotify();
			updateTimeCD--;
		}
	}

	public void updateNotify()
	{
		var flagname = DailyWanfaUILogic.GetItemName(DailyActiveDef.SlaveType);
		// With the feature closed, the dot is removed and updateTimeCD is left as it is.
		if (!PluginMM.func_open.IsFuncOpen(entity.OpenFuncDefs.ID_FOR_SLAVE))
		{
			UILogic.RemoveFlag(flagname);
			return;
		}

		bool taohaoFlag = false;
		bool bianchiFlag = false;
		bool acceptFlag = false;

		// Type 2 only considers taohao, and only while fewer than 3 have been used. delta is the
		// expiry minus the server time in seconds. For example, an expiry of 1000 at a server time
		// of 940000 ms gives 60, which starts a 60-second countdown; 0 or less raises the flag.
		if (Slaveinfo.slave_type == 2)
		{
			//套秒条件
			if (couters.taohao_time < 3)
			{
				var delta = Slaveinfo.taohao_expire - TimeUtils.GetServerTimeMs() / 1000;
				if (delta > 0)
				{
					updateTimeCD = (int)delta;
				}
				else
				{
					taohaoFlag = true;
				}
			}
		}
		else
		{
			// Type 1 skips the bianchi check. Any type other than 1 and 2 checks it, and both
			// still get the accept check below.
			if (Slaveinfo.slave_type != 1)
			{
				//捆仙绳条件
				var delta = Slaveinfo.bianchi_expire - TimeUtils.GetServerTimeMs() / 1000;
				// No flag while the cooldown is still running or once 3 bianchi are used. A
				// countdown is set only when uses remain, which here means delta is positive.
				if (delta > 0 || couters.bianchi_time >= 3)
				{
					if (couters.bianchi_time < 3)
					{
						updateTimeCD = (int)delta;
					}
				}
				else
				{
					bianchiFlag = true;
				}
			}

			// Accepting counts as available while fewer than 5 accepts are used and no slave is
			// held. This is why updateSlaveinfo re-runs updateNotify after rebuilding SlaveList.
			acceptFlag = (couters.accept_time < 5)
				&& SlaveList.Count < 1;
		}

		bool flag = (taohaoFlag || bianchiFlag || acceptFlag)
			&& PluginMM.func_open.IsFuncOpen(entity.OpenFuncDefs.ID_FOR_SLAVE);
		if (flag)
		{
			UILogic.AddFlag(flagname, FlagType.RedDot);
			// Clears the countdown once the dot is showing, so no further re-check is scheduled
			// here.
			updateTimeCD = 0;
		}
		else
		{
			UILogic.RemoveFlag(flagname);
		}
	}

	//更新Slaveinfo信息
	private void updateSlaveinfo(PackSlave.CharacterSlave data)
	{
		// Each list is rebuilt only when the packet includes it; a null field leaves the old
		// contents in place.
		if(data.arr_enemy!=null)
		{
			EnemyList.Clear();
			foreach (SalveEnemy enemy in data.arr_enemy)
			{
				SlaveMyEnemy tmp = new SlaveMyEnemy();
				ConvertUtils.CopyProbufFields<SalveEnemy, SlaveMyEnemy>(enemy, tmp);
				EnemyList.Add(tmp);
			}
		}
		
		if(data.msg_list!=null)
		{
			MessageList.Clear();
			foreach (MsgList list in data.msg_list)
			{
				SlaveMsg tmp = new SlaveMsg();
				ConvertUtils.CopyProbufFields<MsgList, SlaveMsg>(list, tmp);
				MessageList.Add(tmp);
			}
		}

		if(data.arr_slave!=null)
		{
			SlaveList.Clear();
			foreach(Slave list in data.arr_slave)
			{
				SlaveMySlave tmp = new SlaveMySlave();
				ConvertUtils.CopyProbufFields<Slave, SlaveMySlave>(list, tmp);
				SlaveList.Add(tmp);
			}
		}

		updateNotify();
	}

	//发送获取御兽信息
	public void SendGetSlaveInfo()
	{
		C2M_SLAVE_GET_SLAVE_INFO pkg = new C2M_SLAVE_GET_SLAVE_INFO();
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_SLAVE_GET_SLAVE_INFO, pkg);
	}

	//收到获取御兽信息
	public void RecvGetSlaveInfo(object obj)
	{
		var data = obj as M2C_SLAVE_GET_SLAVE_INFO;

		// Slaveinfo and the counters are copied before updateSlaveinfo runs, so the updateNotify
		// at its end sees the new values.
		ConvertUtils.CopyProbufFields<PackSlave.CharacterSlave, entity.CharacterSlave>(data.slave_info, Slaveinfo);
		if (data.slave_info.counters!=null)
		{
			ConvertUtils.CopyProbufFields<SlaveCounterInfos, SlaveCounters>(data.slave_info.counters, couters);
		}
		
		slavetype = Slaveinfo.slave_type;
		updateSlaveinfo(data.slave_info);

		if (OnGetSlaveInfo != null)
		{
			OnGetSlaveInfo();
		}
	}

	//发送捆仙绳
	public void SendBeatSlave(long roleid, string nick)
	{
		C2M_SLAVE_BIANCHI pkg = new C2M_SLAVE_BIANCHI();
		pkg.target_cid = roleid;
		BeatRoleName = nick;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_SLAVE_BIANCHI, pkg);
		SendbeatSlaveFlag = true;
	}

	//接收捆仙绳
	public void RecvBeatSlave(object obj)
	{
		M2C_SLAVE_BIANCHI data = obj as M2C_SLAVE_BIANCHI;

		// The sound plays whether or not anyone has subscribed to OnBeatResp.
		SoundManager.PlayUISound(SoundDefs.ID_BEAT_SLAVE, false, false);
		SendbeatSlaveFlag = false;

		if (OnBeatResp == null)
			return;
		OnBeatResp(data, BeatRoleName);
	}

	//发送解除
	public void SendDelSlave(long roleid)
	{
		C2M_SLAVE_BANISH pkg = new C2M_SLAVE_BANISH();
		pkg.target_cid = roleid;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_SLAVE_BANISH, pkg);
	}

	//接收解除
	public void RecvDelSlave(object obj)
	{
		M2C_SLAVE_BANISH data = obj as M2C_SLAVE_BANISH;
		// A target_cid equal to the player's own id means the player ended the relation; otherwise
		// the prompt is built with the other side's nick.
		if (data.target_cid == PluginMM.role.model.role.id)  //表明是自己
		{
			if (OnTypeChangeResp != null)
			{
				OnTypeChangeResp(Lang.GetString("主动解除关系成功"));
			}
		}
		else
		{
			if (OnTypeChangeResp != null)
			{
				OnTypeChangeResp(Lang.GetString("游戏提示", data.target_nick));
			}
		}
	}

	//发送接受御兽
	public void SendAcceptSlave(long targetid, string nick)
	{
		C2M_SLAVE_ACCEPT_SLAVE pkg = new C2M_SLAVE_ACCEPT_SLAVE();
		pkg.target_cid = targetid;
		targetNick = nick;
		// Free while accept_time is 0 to 4; from 5 on the request asks to use gold. usegold is
		// kept for the StartPK calls in RecvAcceptSlave and RecvForFree.
		if (couters.accept_time < 5)
		{
			pkg.is_use_gold = false;  //免费pk
			usegold = false;
		}
		else
		{
			pkg.is_use_gold = true;   // 收费pk
			usegold = true;
		}
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_SLAVE_ACCEPT_SLAVE, pkg);
	}

	//接受御兽
	public void RecvAcceptSlave(object obj)
	{
		M2C_SLAVE_ACCEPT_SLAVE data = obj as M2C_SLAVE_ACCEPT_SLAVE;

		// The panel is hidden before either branch, so it also closes when a pk starts.
		PluginMM.slave.HideGetSlavePanel();
		if (data.is_need_pk == false) //不需要召唤
		{
			SoundManager.PlayUISound(SoundDefs.ID_GET_SLAVE, false, false);
			if (onGetSlaveResp != null)
			{
				onGetSlaveResp(data, targetNick);
			}
		}
		else //上擂台pk
		{
			// Passes pk type 1, which SendFinishFight later stores and RecvFinishFight matches to
			// show the fight result.
			PluginMM.slave.StartPK(data.opponent_arean_detail, 1, data.target_cid, (long)data.opponent_cid, usegold);
		}
	}
	
	//发送pk结果
	public void SendFinishFight(int pktype,long target_cid, long opponent_cid, bool is_use_gold, bool iswin)
	{
		// Stored so that RecvFinishFight can pick the result view. Types other than 1 and 3 show
		// nothing.
		m_pktype = pktype;
        C2M_SLAVE_PK_FINISH pkg = new C2M_SLAVE_PK_FINISH();  //胜利方发
        pkg.is_win = iswin;
        pkg.pk_type = (byte)pktype;
        pkg.target_cid = target_cid;
        pkg.opponent_cid = opponent_cid;
        pkg.is_use_gold = is_use_gold;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_SLAVE_PK_FINISH, pkg);
	}

	//收到pk结果
	public void RecvFinishFight(object obj)
	{
		var data = obj as M2C_SLAVE_PK_FINISH;

		if (m_pktype == 1)
		{
			SlaveFightPanel.ShowFightResult(data, "");
		}
		else if(m_pktype == 3)
		{
			SlaveFightPanel.ShowAgainstResult(data);
		}
	}

	/**
	 * 发送抗拒，force--是否不付费回到配解决方案
	 */
	public void SendForFree(bool force)
	{
		C2M_SLAVE_RESIST pkg = new C2M_SLAVE_RESIST();
		pkg.is_force = force;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_SLAVE_RESIST, pkg);
	}

	//接收抗拒决定
	public void RecvForFree(object obj)
	{
		M2C_SLAVE_RESIST data = obj as M2C_SLAVE_RESIST;

		Character role = PluginMM.role.model.role;
		// When the opponent is the player, only the prompt is raised and the against view is not
		// hidden.
		if (data.opponent_cid == role.id)
		{
			if (OnTypeChangeResp != null)
			{
				OnTypeChangeResp(Lang.GetString("游戏提示", data.slave_nick));
			}
			return;
		}

		// Checked in order: forced, then needing a pk (type 3, with opponent_cid passed as both
		// ids), then the event. Any of these paths ends by hiding the against view.
		if(data.is_force == true)
		{
			BaseMM.notice.ShowTip(Lang.GetString("对方已经选择了解决方案"), false);
		}
		else if (data.is_need_pk == true)
		{
			PluginMM.slave.StartPK(data.opponent_arean_detail, 3, (long)data.opponent_cid, (long)data.opponent_cid, usegold);
		}
		else if (OnAgainstResp != null)
		{
			OnAgainstResp(data);
		}

		control.ShowAgainstView(false);
	}

	//发送召唤御兽
	public void SendGetHelp(int roleid)
	{
		C2M_SLAVE_CRY_HELP pkg = new C2M_SLAVE_CRY_HELP();
		// The int id is widened into the packet's target_cid.
		pkg.target_cid = roleid;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_SLAVE_CRY_HELP, pkg);
	}

	//接收召唤御兽
	public void RecvGetHelp(object obj)
	{
		M2C_SLAVE_CRY_HELP data = obj as M2C_SLAVE_CRY_HELP;

		// The view is hidden even when nothing listens to onGetHelpResp.
		control.HideGetHelpView();
		if (onGetHelpResp == null)
			return;
			
		onGetHelpResp(data);
	}
	
	//发送套秒
	public void SendMakeup()
	{
		C2M_SLAVE_TAOHAO pkg = new C2M_SLAVE_TAOHAO();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_SLAVE_TAOHAO, pkg);
	}

	//收到套秒
	public void RecvMakeup(object obj)
	{
		M2C_SLAVE_TAOHAO data = obj as M2C_SLAVE_TAOHAO;

		if (OnTaoHaoResp == null)
			return;

		OnTaoHaoResp(data.get_shouhun);

	}

	//发送获取组队队员信息
	public void SendGetGangList()
	{
		C2M_SLAVE_GET_GANG_MEMBER pkg = new C2M_SLAVE_GET_GANG_MEMBER();
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_SLAVE_GET_GANG_MEMBER, pkg);
	}

	//收到组队队员信息
	public void RecvGetGangList(object obj)
	{
		M2C_SLAVE_GET_GANG_MEMBER data = obj as M2C_SLAVE_GET_GANG_MEMBER;

		// Cleared even when the reply has no members, unlike updateSlaveinfo, which keeps old
		// lists on null.
		GangList.Clear();
		if(data.arr_gang_member != null)
		{
			for (int i = 0; i < data.arr_gang_member.Count; i++)
			{
				GangMember tmp = new GangMember();
				ConvertUtils.CopyProbufFields<GangMemberData, GangMember>(data.arr_gang_member[i], tmp);
				// Pet ids are copied one by one into a new ArrayList; when the source is null, tmp
				// keeps whatever CopyProbufFields left in it.
				if (data.arr_gang_member[i].heti_pet_ids != null)
				{
					tmp.heti_pet_ids = new ArrayList();
					List<int> petlist = data.arr_gang_member[i].heti_pet_ids;
					for (int j = 0; j < petlist.Count; j++)
					{
						tmp.heti_pet_ids.Add(petlist[j]);
					}
				}
				GangList.Add(tmp);
			}
		}

		if (OnGetGangList == null)
			return;
		OnGetGangList();
		
	}

	//发送获取我的仇敌
	public void SendGetLoser()
	{
		C2M_SLAVE_GET_MY_LOSER pkg = new C2M_SLAVE_GET_MY_LOSER();
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_SLAVE_GET_MY_LOSER, pkg);
	}

	//收到获取我的仇敌
	public void RecvGetLoser(object obj)
	{
		M2C_SLAVE_GET_MY_LOSER data = obj as M2C_SLAVE_GET_MY_LOSER;

		// Same clear-then-rebuild pattern as RecvGetGangList, including the pet id copy.
		Loserlist.Clear();
		if(data.arr_loser!=null)
		{
			for (int i = 0; i < data.arr_loser.Count; i++)
			{
				SlaveMyLoser tmp = new SlaveMyLoser();
				ConvertUtils.CopyProbufFields<SlaveLoser, SlaveMyLoser>(data.arr_loser[i], tmp);
				if (data.arr_loser[i].heti_pet_ids!=null)
				{
					tmp.heti_pet_ids = new ArrayList();
					List<int> petlist = data.arr_loser[i].heti_pet_ids;
					
					for(int j=0;j<petlist.Count;j++)
					{
						tmp.heti_pet_ids.Add(petlist[j]);
					}
				}
				Loserlist.Add(tmp);
			}
		}

		if (OnGetLoserList == null)
			return;
		OnGetLoserList();
		
	}


	//发送仇敌经验领取请求
	public void SendGetExpAward()
	{
		C2M_SLAVE_GET_EXP pkg = new C2M_SLAVE_GET_EXP();
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_SLAVE_GET_EXP, pkg);
	}

	//收到仇敌经验
	public void RecvGetExpAward(object obj)
	{
		var data = obj as M2C_SLAVE_GET_EXP;

		// The %d placeholder is filled with get_exp.
		BaseMM.notice.ShowTip(Lang.GetString("成功获得%d点经验", data.get_exp), false);
	}



	public void RecvSlaveUpdate(object obj)
	{
		var data = obj as M2C_SLAVE_UPDATE_ATTRIB;

		// Reset before the copy so that a value of 1 left over from an earlier update cannot
		// suppress this update's event.
		Slaveinfo.is_display_texiao = 0;

		ConvertUtils.CopyProbufFields<PackSlave.CharacterSlave, entity.CharacterSlave>(data.slave_info, Slaveinfo);
		if (data.slave_info.counters != null)
		{
			ConvertUtils.CopyProbufFields<SlaveCounterInfos, SlaveCounters>(data.slave_info.counters, couters);
		}

		updateSlaveinfo(data.slave_info);

		// When the packet sets it to 1, the lists and flag have already been refreshed, but
		// OnSlaveUpdate is not raised.
		if (Slaveinfo.is_display_texiao == 1)
		{
			Log.LogInfo("御兽升星特效出发");
			return;
		}

		if (OnSlaveUpdate == null)
		{
			return;
		}
		else
		{
			OnSlaveUpdate();
		}
	}

	/// <summary>
	/// Does nothing, so lists, counters and the countdown survive a restart.
	/// </summary>
	public override void OnRestart()
	{

	}
}
