/*
 * Keeps per-character death and kill tallies for a fight session and turns them into kill notices.
 * Start clears the tallies and opens the session, End closes it, and deaths arriving outside a
 * session are ignored. RoleDead handles each death event: it updates the victim's entry, credits
 * the kill through killOne, and raises OnFightCountChange. Entries live in FightCountDic keyed by
 * aoi_id and are created on first lookup.
 */
using System;
using System.Collections.Generic;
using entity;
using UnityEngine;

public class FightCountControl : Control
{
	public FightCountModel model;

	public bool m_beginFlag;

	public Dictionary<int, FightCountInfo> FightCountDic = new Dictionary<int, FightCountInfo>();

	private int m_totalKill;

	public event Action OnFightCountChange;

	/// <summary>
	/// The death handler is subscribed here only once, so Start and End just toggle whether events
	/// are counted.
	/// </summary>
	public override void OnAppInit()
	{
		PluginMM.obj.ObjAnimDeadEvent += RoleDead;
	}

	private void RoleDead(DieEventParam param)
	{
		if (!m_beginFlag || param.dead_obj == null)
		{
			return;
		}
		int aoi_id = param.dead_obj.Data.aoi_id;
		int aoi_type = param.dead_obj.Data.aoi_type;
		// Only player or robot victims are tallied; other deaths leave the counters untouched.
		if (!ObjUtils.IsPlayerOrRobot(aoi_type))
		{
			return;
		}
		FightCountInfo countInfo = GetCountInfo(aoi_id);
		countInfo.die_num++;
		countInfo.role_info = param.dead_obj;
		countInfo.lastDieTime = TimeUtils.GetClientTimeMs();
		if (param.killer != null)
		{
			if (param.killer.IsMainRole)
			{
				KillNotice killNotice = new KillNotice();
				killNotice.sort_id = 7;
				killNotice.killer_gcid = PluginMM.role.model.role.gcid;
				PluginMM.notice2.model.AddNotice(killNotice);
			}
			int aoi_type2 = param.killer.Data.aoi_type;
			if (ObjUtils.IsPlayerOrRobot(aoi_type2))
			{
				killOne(param.killer, param.dead_obj);
			}
			else if (aoi_type2 == 2)
			{
				int master_aoi_id = param.killer.Data.master_aoi_id;
				ObjBehaviour @object = PluginMM.obj.GetObject(master_aoi_id, true);
				killOne(@object, param.dead_obj);
			}
			else
			{
				KillNotice killNotice = new KillNotice();
				killNotice.sort_id = 8;
				killNotice.killed = param.dead_obj.Data.appear.nick;
				killNotice.killer_camp = param.killer.Data.zhenyin;
				killNotice.killer_gcid = PluginMM.role.model.role.gcid;
				PluginMM.notice2.model.AddNotice(killNotice);
			}
		}
		// The victim's streak is cleared only after killOne has run, so killOne still sees the
		// victim's old streak when it checks it against 3.
		countInfo.continue_kill = 0;
		OnFightCountChange?.Invoke();
	}

	private void AddNotice(int type, ObjBehaviour killer, ObjBehaviour dead, int count = 0)
	{
		KillNotice killNotice = new KillNotice();
		killNotice.sort_id = type;
		killNotice.killer = killer.Data.appear.nick;
		killNotice.killed = dead.Data.appear.nick;
		killNotice.killer_camp = killer.Data.zhenyin;
		killNotice.killer_gcid = PluginMM.role.model.role.gcid;
		killNotice.count = count;
		PluginMM.notice2.model.AddNotice(killNotice);
	}

	private void killOne(ObjBehaviour killer, ObjBehaviour dead)
	{
		FightCountInfo countInfo = GetCountInfo(killer);
		FightCountInfo countInfo2 = GetCountInfo(dead);
		countInfo.continue_kill++;
		countInfo.kill_num++;
		countInfo.role_info = killer;
		if (killer.Data.wanfa_data == null)
		{
			killer.Data.wanfa_data = new WanfaAoiObjData();
		}
		killer.Data.wanfa_data.score = countInfo.kill_num;
		// Kill count sets redname_status: 0–2 kills give 0, 3–5 give 1, 6–8 give 2 and 9 or more
		// give 3; for example, 7 kills give 2.
		if (countInfo.kill_num < 3)
		{
			killer.Data.wanfa_data.redname_status = 0;
		}
		else if (countInfo.kill_num < 6)
		{
			Log.LogInfo("redname_status\u30111");
			killer.Data.wanfa_data.redname_status = 1;
		}
		else if (countInfo.kill_num < 9)
		{
			Log.LogInfo("redname_status\u30112");
			killer.Data.wanfa_data.redname_status = 2;
		}
		else
		{
			Log.LogInfo("redname_status\u30113");
			killer.Data.wanfa_data.redname_status = 3;
		}
		killer.OnLoadWanfaData();
		AddNotice(5, killer, dead);
		// m_totalKill only ever goes from 0 to 1, so this notice fires only for the session's
		// first credited kill.
		if (m_totalKill == 0)
		{
			AddNotice(1, killer, dead);
			m_totalKill++;
		}
		if (countInfo2.continue_kill >= 3)
		{
			AddNotice(4, killer, dead);
		}
		if (countInfo.continue_kill >= 3)
		{
			AddNotice(3, killer, dead, countInfo.continue_kill);
		}
		// Each later kill within 30000 ms of the killer's first kill adds a notice. A second kill
		// at 20 s adds one, but a second kill at 40 s does not.
		if (countInfo.kill_num == 1)
		{
			countInfo.firstkillTime = TimeUtils.GetClientTimeMs();
		}
		else if (TimeUtils.GetClientTimeMs() - countInfo.firstkillTime < 30000 && countInfo.kill_num >= 2)
		{
			AddNotice(2, killer, dead, countInfo.kill_num);
		}
	}

	public void Start()
	{
		FightCountDic.Clear();
		m_beginFlag = true;
		m_totalKill = 0;
	}

	public void End()
	{
		m_beginFlag = false;
	}

	/// <summary>
	/// Missing ids get a new empty entry, so callers never receive null.
	/// </summary>
	public FightCountInfo GetCountInfo(int aoi_id)
	{
		if (!FightCountDic.TryGetValue(aoi_id, out var value))
		{
			value = new FightCountInfo();
			FightCountDic.Add(aoi_id, value);
		}
		return value;
	}

	public FightCountInfo GetCountInfo(ObjBehaviour role_obj)
	{
		return GetCountInfo(role_obj.Data.aoi_id);
	}
}
