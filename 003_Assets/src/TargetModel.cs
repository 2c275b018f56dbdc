/*
 * Keeps the client's copy of two server-driven target lists and turns server messages into UI
 * refreshes. OnAppInit registers each Recv handler for its message type. The Recv methods replace
 * or patch the TargetTask list and the two pass lists, then raise OnTargetUpdate or
 * OnPassTargetUpdate so listeners read the new state. UpdateNotify and RecvAllFightPassAchiveMent
 * add or remove the same red-dot flag key, so whichever runs last decides whether the dot shows.
 * The Send methods only send requests; all state changes wait for the matching Recv reply.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using entity;

public class TargetModel : Model {

	public TargetControl control;

	// 任务
	private Action _onTargetUpdate;
	/// <summary>
	/// The add and remove accessors swap the delegate with Interlocked.CompareExchange and retry if
	/// another thread changed the field between the read and the swap, so concurrent subscribers
	/// are not lost.
	/// </summary>
	public event Action OnTargetUpdate {
		add {
			Action handler = _onTargetUpdate;
			Action handler2;
			do {
				handler2 = handler;
				handler = System.Threading.Interlocked.CompareExchange(ref _onTargetUpdate, handler2 == null ? value : (Action)Delegate.Combine(handler2, value), handler);
			} while (handler != handler2);
		}
		remove {
			Action handler = _onTargetUpdate;
			Action handler2;
			do {
				handler2 = handler;
				handler = System.Threading.Interlocked.CompareExchange(ref _onTargetUpdate, (Action)Delegate.Remove(handler2, value), handler);
			} while (handler != handler2);
		}
	}

	/// <summary>
	/// Set only by udpateAllTask from the server's peerage; it keys DB.TargetBaseMap in
	/// GetCurTargetEffect and is compared with 31 in UpdateNotify.
	/// </summary>
	public int CurPeerage;

	public List<entity.Target> TargetTask = new List<entity.Target>();

	/// <summary>
	/// Each handler gets the decoded message as object and casts it back with as, so the type given
	/// here must match the cast in that handler.
	/// </summary>
	public override void OnAppInit ()
	{	
		//目标
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_TARGET_GET_INFO,new OpcodeMap.NetPackProbufCallback(this.RecvGetInfo) ,typeof(PackTarget.M2C_TARGET_GET_INFO) );
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_TARGET_UPGRADE,new OpcodeMap.NetPackProbufCallback(this.RecvUpgrade) ,typeof(PackTarget.M2C_TARGET_UPGRADE) );
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_TARGET_UPDATE,new OpcodeMap.NetPackProbufCallback(this.RecvUpdate) ,typeof(PackTarget.M2C_TARGET_UPDATE) );
		
		//成就
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_TARGET_ACHIVE_INFO,new OpcodeMap.NetPackProbufCallback(this.RecvAllAchiveMent) ,typeof(PackTarget.M2C_TARGET_ACHIVE_INFO) );
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_TARGET_ACHIVE_NEW,new OpcodeMap.NetPackProbufCallback(this.RecvAchiveMent) ,typeof(PackTarget.M2C_TARGET_ACHIVE_NEW) );
		
		//武道会
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_PASSPORT_TARGET_INFO,new OpcodeMap.NetPackProbufCallback(this.RecvAllFightPassAchiveMent) ,typeof(PackTarget.M2C_PASSPORT_TARGET_INFO) );
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_PASSPORT_TARGET_INFO_UPDATE,new OpcodeMap.NetPackProbufCallback(this.RecvFightPassAchiveMent) ,typeof(PackTarget.M2C_PASSPORT_TARGET_INFO_UPDATE) );
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_PASSPORT_TARGET_REWARD,new OpcodeMap.NetPackProbufCallback(this.RecvGetFightpassReward) ,typeof(PackTarget.M2C_PASSPORT_TARGET_REWARD) );
	}

	/// <summary>
	/// Clears only the two pass lists; TargetTask and CurPeerage keep their values until the next
	/// full target message replaces them.
	/// </summary>
	public override void OnRestart ()
	{
		pass_target_list.Clear();
		next_pass_target_list.Clear();
	}

    public entity.Effects GetCurTargetEffect()
    {
		Log.LogInfo("称谓ID======"+this.CurPeerage);
        // Builds a fresh Effects holding only max_hp_perc, taken from fight_hp_add of the base row
        // for the current CurPeerage.
        entity.TargetBase baseData = DB.TargetBaseMap[this.CurPeerage];
        entity.Effects effects = new entity.Effects();
        effects.max_hp_perc = baseData.fight_hp_add;

		Log.LogInfo("称谓加成8888888888=attr.fight_hp_add="+effects.max_hp_perc);
        return effects;
    }
    public bool CanLevelUp()
    {
        // Reads the list through PluginMM.target.model rather than this instance; returns true
        // when no task has status 0, including an empty list.
        List<entity.Target> targets = PluginMM.target.model.TargetTask;
		for (int i =0 ; i < targets.Count;++i)
        {
            if (targets[i].status == 0)
            {
                return false;
            }
        }
        return true;
    }
	public void UpdateNotify()
	{
		// When function 7 is not open, the method returns without touching the flag, so an earlier
		// dot stays as it was.
		if (!PluginMM.func_open.IsFuncOpen(7))
			return;

		bool have = true;

		// The dot shows only if CurPeerage is below 31 and no task has status 0; for example
		// CurPeerage 31 always removes it, and CurPeerage 5 with an empty list adds it.
		if (CurPeerage < 31) {
			for (int i = 0; i < TargetTask.Count; ++i) {
				if (TargetTask[i].status == 0) {
					have = false;
					break;
				}
			}
		} else {
			have = false;
		}

		if (have) {
			mygui2.UILogic.AddFlag(Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(2421)), mygui2.FlagType.RedDot, null, false, -15, -15);
		} else {
			mygui2.UILogic.RemoveFlag(Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(2421)));
		}
	}

	void udpateAllTask(PackTarget.target data)
	{
		// Replaces the whole task list with new Target copies, so entries held from the old list
		// are no longer part of the model; the list is refreshed before UpdateNotify and the
		// listeners read it.
		CurPeerage = data.peerage;
		TargetTask.Clear();
		for (int i = 0; i < data.next_targets.Count; ++i )
		{
			Target target = new Target();
			ConvertUtils.CopyProbufFields(data.next_targets[i], target);
			TargetTask.Add(target);
		}

		UpdateNotify();

		if (_onTargetUpdate != null) {
			_onTargetUpdate();
		}
	}

	public void SendGetInfo()
	{
		PackTarget.C2M_TARGET_GET_INFO send = new PackTarget.C2M_TARGET_GET_INFO();

		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_TARGET_GET_INFO,send);
	}
	
	public void RecvGetInfo(System.Object obj)
	{
		PackTarget.M2C_TARGET_GET_INFO recv = obj as PackTarget.M2C_TARGET_GET_INFO;
		// The full info reply and the upgrade reply carry the same target payload and both rebuild
		// the list the same way.
		udpateAllTask(recv.ch_target);
	}

	public void SendUpgrade()
	{
		PackTarget.C2M_TARGET_UPGRADE send = new PackTarget.C2M_TARGET_UPGRADE();

		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_TARGET_UPGRADE,send);
	}
	
	public void RecvUpgrade(System.Object obj)
	{
		PackTarget.M2C_TARGET_UPGRADE recv = obj as PackTarget.M2C_TARGET_UPGRADE;
		udpateAllTask(recv.ch_target);
	}
	
	public void RecvUpdate(System.Object obj)
	{
		PackTarget.M2C_TARGET_UPDATE recv = obj as PackTarget.M2C_TARGET_UPDATE;
		// The loop does not stop at the first match, so every entry with the same id is patched;
		// an id not in the list adds nothing, yet the flag check and event still run.
		for (int i =0 ; i < TargetTask.Count;++i)
		{
			if (TargetTask[i].id == recv.update_target.id)
			{
				ConvertUtils.CopyProbufFields(recv.update_target,TargetTask[i]);
			}
		}
		UpdateNotify();
		if (_onTargetUpdate != null) {
			_onTargetUpdate();
		}
	}

	#region 任务新接口
	public void RecvAchiveMent(System.Object obj)
	{
		PackTarget.M2C_TARGET_ACHIVE_NEW recv = obj as PackTarget.M2C_TARGET_ACHIVE_NEW;

		//新的成就,调用sdk，发消息给谷歌
		PluginMM.sdktool.unlockAchive(recv.achieve_id);
	}

	public void RecvAllAchiveMent(System.Object obj)
	{
		PackTarget.M2C_TARGET_ACHIVE_INFO recv = obj as PackTarget.M2C_TARGET_ACHIVE_INFO;
		// A null achieve table means nothing to unlock; otherwise each key is cast to int and
		// passed to the SDK.
		if(recv.achieve == null)
			return;

		foreach( DictionaryEntry item in recv.achieve )
		{
			int achiveid = (int)item.Key;

			//解锁谷歌的成就
			PluginMM.sdktool.unlockAchive(achiveid);
		}
	}
	
	
	//解锁谷歌的成就
	public void SendUnlockGoogleAchiveOk(string achiveid)
	{
		// Maps the external id back to the row whose google_id matches, taking the first match;
		// when none matches, the error is logged and no message is sent.
		AchieveBase datainst = DB.AchieveBaseList.Find( delegate (AchieveBase x) {return x.google_id == achiveid;} );

		if(datainst == null )
		{
			Log.LogError("协议没有包含这个成就id:"+achiveid);
			return;
		}

		PackTarget.C2M_TARGET_ACHIVE_TO_GOOGLE_SUC send = new PackTarget.C2M_TARGET_ACHIVE_TO_GOOGLE_SUC();
		send.achieve_id = datainst.id;

		Log.LogInfo("谷歌成就 cur="+achiveid+"  icon = "+datainst.id);

		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_TARGET_ACHIVE_TO_GOOGLE_SUC,send);
	}

	#endregion 

	#region 新的玩家自我超越接口

	private Action _onPassTargetUpdate;//更新
	public event Action OnPassTargetUpdate {
		add {
			Action handler = _onPassTargetUpdate;
			Action handler2;
			do {
				handler2 = handler;
				handler = System.Threading.Interlocked.CompareExchange(ref _onPassTargetUpdate, handler2 == null ? value : (Action)Delegate.Combine(handler2, value), handler);
			} while (handler != handler2);
		}
		remove {
			Action handler = _onPassTargetUpdate;
			Action handler2;
			do {
				handler2 = handler;
				handler = System.Threading.Interlocked.CompareExchange(ref _onPassTargetUpdate, (Action)Delegate.Remove(handler2, value), handler);
			} while (handler != handler2);
		}
	}
	
	//当前的目标
	public List<FightPassTargetInfo> pass_target_list = new List<FightPassTargetInfo>();
	
	//下层的目标
	public List<FightPassTargetInfo> next_pass_target_list = new List<FightPassTargetInfo>();

	//队列成就
	public void RecvAllFightPassAchiveMent(System.Object obj)
	{
		// The open check is read up front but only gates the red dot; both lists are rebuilt
		// whether or not the function is open.
		bool funcOpen = PluginMM.func_open.IsFuncOpen(324);
		PackTarget.M2C_PASSPORT_TARGET_INFO recv = obj as PackTarget.M2C_PASSPORT_TARGET_INFO;
		
		pass_target_list.Clear();
		bool canReward = false;

		// 当前称谓的条件
		for( int k=0; k<recv.passport_targets.Count; k++)
		{
			// Entries with status 2 are left out, while status 1 in either list sets canReward;
			// for example statuses 0, 1, 2 give two list entries and canReward true.
			if(recv.passport_targets[k].status != 2)
			{
				FightPassTargetInfo pass = new FightPassTargetInfo();
				ConvertUtils.CopyProbufFields(recv.passport_targets[k],pass);
				// The static row is looked up by the copied id, so the copy must happen first.
				pass.info = DB.PassportAchieveMap[pass.id];
				pass.isnext = false;
				pass_target_list.Add(pass);
			}

			if(recv.passport_targets[k].status == 1)
				canReward = true;
		}

		next_pass_target_list.Clear();

		for(int i =0; i<recv.next_targets.Count; i++)
		{
			if(recv.next_targets[i].status != 2)
			{
				FightPassTargetInfo pass = new FightPassTargetInfo();
				ConvertUtils.CopyProbufFields(recv.next_targets[i],pass);
				pass.info = DB.PassportAchieveMap[pass.id];
				pass.isnext = true;
				next_pass_target_list.Add(pass);
			}

			if(recv.next_targets[i].status == 1)
				canReward = true;
		}

		// Listeners are notified before the flag is updated.
		if(_onPassTargetUpdate!=null)
			_onPassTargetUpdate();

		if(canReward && funcOpen)
			mygui2.UILogic.AddFlag(Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(2421)), mygui2.FlagType.RedDot,null,true,-14,-19);
		else
			mygui2.UILogic.RemoveFlag(Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(2421)));
	}
	
	//更新单个
	public void RecvFightPassAchiveMent(System.Object obj)
	{
		PackTarget.M2C_PASSPORT_TARGET_INFO_UPDATE data = obj as PackTarget.M2C_PASSPORT_TARGET_INFO_UPDATE;
		
		// Only the first entry with the id in each list is changed: status 2 removes it, any other
		// status overwrites its fields. An id in neither list is not added, and the red dot is not
		// recomputed here.
		int index2 = pass_target_list.FindIndex(delegate (FightPassTargetInfo x) {return x.id == data.update_passport.id;} );
		if( index2 >= 0 )
		{
			if(data.update_passport.status == 2)
				pass_target_list.RemoveAt(index2);
			else
				ConvertUtils.CopyProbufFields(data.update_passport,pass_target_list[index2]);
		}

		int index = next_pass_target_list.FindIndex(delegate (FightPassTargetInfo x) {return x.id == data.update_passport.id;} );
		if( index >= 0 )
		{
			if(data.update_passport.status == 2)
				next_pass_target_list.RemoveAt(index);
			else
				ConvertUtils.CopyProbufFields(data.update_passport,next_pass_target_list[index]);
		}
		
		if(_onPassTargetUpdate!=null)
			_onPassTargetUpdate();
	}
	
	//领取话语
	public void SendGetFightpassReward(int id)
	{
		// Only the id is sent; the lists change when the server sends a later pass update, not
		// from this call.
		PackTarget.C2M_PASSPORT_TARGET_REWARD send = new PackTarget.C2M_PASSPORT_TARGET_REWARD();
		send.id = id;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_PASSPORT_TARGET_REWARD,send);
	}
	
	public void RecvGetFightpassReward(System.Object obj)
	{
		PackTarget.M2C_PASSPORT_TARGET_REWARD data = obj as PackTarget.M2C_PASSPORT_TARGET_REWARD;
		// Shows a fixed localized tip; the reply's contents are not read and no list is changed.
		BaseMM.notice.ShowTip( Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(2422)), false, false );
	}
	#endregion
}
