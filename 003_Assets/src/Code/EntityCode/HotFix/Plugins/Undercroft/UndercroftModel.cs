/*
 * Keeps a cached copy of the undercroft state in step with the server. Request methods send
 * protobuf commands. Each of the four replies registered in OnAppInit overwrites the cache and
 * raises update events. Enter refuses to send until an info reply has filled the cache, and
 * OnRestart clears it. CheckQuickFinish reads the cached level, so it also needs that state.
 */
using System;
using entity;
using UnityEngine;

public class UndercroftModel : Model
{
	/// <summary>
	/// Each registered reply type is routed to the matching private handler below.
	/// </summary>
	public override void OnAppInit()
    {
        OpcodeMap.AddCallback(typeof(PackUndercroft.M2C_UNDER_CROFT_GET_INFO), ON_M2C_UNDER_CROFT_GET_INFO);
        OpcodeMap.AddCallback(typeof(PackUndercroft.M2C_UNDER_CROFT_FINISH), ON_M2C_UNDER_CROFT_FINISH);
		OpcodeMap.AddCallback(typeof (PackUndercroft.M2C_UNDER_CROFT_YESTODAY_REWARD), ON_M2C_UNDER_CROFT_YESTODAY_REWARD);
		OpcodeMap.AddCallback(typeof(PackUndercroft.M2C_UNDER_CROFT_FETCH_EXP_REWARD), ON_M2C_UNDER_CROFT_FETCH_EXP_REWARD);
    }

    public override void OnRestart()
    {
        // Until a fresh info reply arrives, Enter logs an error and sends nothing.
        _undercroft = null;
    }

    // -- api

    public void RequestInfo()
    {
        var cmd = new PackUndercroft.C2M_UNDER_CROFT_GET_INFO();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_UNDER_CROFT_GET_INFO, cmd);
    }

    /// <summary> 进关卡 </summary>
    public void Enter(bool use_gold)
    {
        if (_undercroft == null)
        {
            Log.LogError(508.Localization());
            return;
        }
        var cmd = new PackUndercroft.C2M_UNDER_CROFT_ENTRY();
        cmd.is_use_gold = use_gold;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_UNDER_CROFT_ENTRY, cmd);
    }

	public void CheckQuickFinish()
	{
		// Checks the next level, not the current one: at level 4 it reads entry 5, and it returns
		// silently if that entry is missing.
		int lv = _undercroft.level + 1;
		if (!DB.UndercroftBaseMap.HasKey(lv))
			return;
		var b = DB.UndercroftBaseMap[lv];
		// With miaosha_fc 1000, a fight capacity of 1200 qualifies and 900 does not; a miaosha_fc
		// of 0 turns quick finish off for that level.
		bool ok = b.miaosha_fc > 0 && PluginMM.role.model.role.fight_capacity >= b.miaosha_fc;
		if (!ok)
			return;
		var cmd = new PackUndercroft.C2M_UNDER_CROFT_FINISH();
		cmd.is_win = true;
		cmd.is_miaosha = true;

		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_UNDER_CROFT_FINISH, cmd);
	}

    public void PassLevel(bool is_win)
    {
		if (!is_win)
        { 
            // Only losses are reported to direct_gift, and this happens before the finish command
            // is sent.
            PluginMM.direct_gift.SetFailed(2);
        }

        var cmd = new PackUndercroft.C2M_UNDER_CROFT_FINISH();
        cmd.is_win = is_win;
		cmd.attrib_check = PluginMM.role.model.GetAttribCheckStr();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_UNDER_CROFT_FINISH, cmd);
    }

	public void FetchYesterdayReward()
	{
		var cmd = new PackUndercroft.C2M_UNDER_CROFT_YESTODAY_REWARD();
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_UNDER_CROFT_YESTODAY_REWARD, cmd);
	}

	public void GetExpReward()
	{
		var cmd = new PackUndercroft.C2M_UNDER_CROFT_FETCH_EXP_REWARD();
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_UNDER_CROFT_FETCH_EXP_REWARD, cmd);
	}

    private void ON_M2C_UNDER_CROFT_GET_INFO(object obj)
    {
        var msg = (PackUndercroft.M2C_UNDER_CROFT_GET_INFO)obj;
        _undercroft = msg.undercroft;
        if (EventSelfInfoUpdate != null)
        {
            EventSelfInfoUpdate();
        }
    }

    private void ON_M2C_UNDER_CROFT_FINISH(object obj)
    {
        var msg = (PackUndercroft.M2C_UNDER_CROFT_FINISH)obj;
        // The reply's state is stored before either event fires, so listeners read the new value
        // through Undercroft.
        _undercroft = msg.undercroft;
        if (EventSelfInfoUpdate != null)
        {
            EventSelfInfoUpdate();
        }
        if (EventFinishLevel != null)
        {
            EventFinishLevel(msg);
        }
    }

	private void ON_M2C_UNDER_CROFT_YESTODAY_REWARD(object obj)
	{
		var msg = (PackUndercroft.M2C_UNDER_CROFT_YESTODAY_REWARD)obj;
		_undercroft = msg.undercroft;
		if (EventSelfInfoUpdate != null)
		{
			EventSelfInfoUpdate();
		}
		if(EventGetYesterDayReward != null)
		{
			EventGetYesterDayReward(msg);
		}
		BaseMM.notice.ShowTip("请求已发送，下次进关卡生效".Localization());
	}

	private void ON_M2C_UNDER_CROFT_FETCH_EXP_REWARD(object obj)
	{
		var msg = (PackUndercroft.M2C_UNDER_CROFT_FETCH_EXP_REWARD)obj;
		_undercroft = msg.undercroft;
		if (EventSelfInfoUpdate != null)
		{
			EventSelfInfoUpdate();
		}
		BaseMM.notice.ShowTip("请求已发送，下次进关卡生效".Localization());
	}

	public void TestMaoxianzhi()
	{
		// Changes only the local copy; nothing is sent, and the next server reply overwrites it.
		_undercroft.exp += 150;
		if(EventSelfInfoUpdate != null)
		{
			EventSelfInfoUpdate();
		}
	}

	public UndercroftControl control;
	public Action EventSelfInfoUpdate;
    public Action<PackUndercroft.M2C_UNDER_CROFT_FINISH> EventFinishLevel;
	public Action<PackUndercroft.M2C_UNDER_CROFT_YESTODAY_REWARD> EventGetYesterDayReward;
	/// <summary>
	/// Null before the first reply and after OnRestart.
	/// </summary>
	public PackUndercroft.undercroft_cls Undercroft
	{
		get
		{
			return _undercroft;
		}
	}

	private PackUndercroft.undercroft_cls _undercroft;
}
