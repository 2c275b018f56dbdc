/*
 * Routes players from daily-task entries to the game screens they refer to. ShowDailyTask picks
 * one of two task panels by the model's sort type, and ShowStepReward shows a step-reward tip.
 * GotoTask resolves a task record to its function ID, and GotoFunction then maps that ID to a call
 * on a plugin or panel. Every jump first passes the shared open-function check; some targets also
 * check the player's state before opening.
 */
using UnityEngine;
using entity;

public class DailyTaskControl : Control
{
	/// <summary>
	/// Must be assigned before ShowDailyTask runs, since its sort_type picks the panel.
	/// </summary>
	public DailyTaskModel model;
	DailyTaskPanel m_taskpanel;
	DailyTaskDMXPanel m_dmxpanel;
	/// <summary>
	/// Created lazily on the first ShowStepReward call and reused after that.
	/// </summary>
	DMXTipPanel m_steprewardpanel;
	public override void OnAppInit()
	{

	}
	/// <summary>
	/// Only sort_type 1 opens the task panel; 0, 2 or any other value opens the DMX panel.
	/// </summary>
	public void ShowDailyTask()
    {
        if (model.sort_type == 1)
        {
            // The field is passed by ref, so ShowPanel is able to store a panel into it.
            ShowPanel(ref m_taskpanel);
        }
        else
        {
            ShowPanel(ref m_dmxpanel);
        }
    }
	public void ShowStepReward(PackDailyTask.M2C_DMX_NEXT_STEP stepinfo)
	{
        // Reusing one instance means each call overwrites the step info left by the previous call.
        if (m_steprewardpanel == null)
        {
            m_steprewardpanel = new DMXTipPanel();
        }
        // The step info is set before ShowPanel so the panel has the new data when it is shown.
        m_steprewardpanel.stepinfo = stepinfo;
        ShowPanel(ref m_steprewardpanel);
    }
	public void GotoTask(int taskid)
	{
        // The task ID is looked up through DB.DailyTaskBaseMap's indexer and is not validated
        // here.
        var task = DB.DailyTaskBaseMap[taskid];
		GotoTask(task);
	}
	public void GotoTask(DailyTaskBase taskinfo)
	{
		GotoFunction(taskinfo.function_id);
	}


	/// <summary>
	/// param1 only matters for the cases that read it: the gang, raid, treasure, boss, shop and NPC
	/// jumps. Several IDs open the same screen, for example 10, 12, 13 and 16 all open the pet main
	/// panel.
	/// </summary>
	public void GotoFunction(int FunctionID, int param1 = 0, int param2 = 0)
	{
		Log.LogInfo("参数FunctionID是{0}", FunctionID);
		// This gate runs before the switch, so a closed function shows a tip and opens nothing,
		// whatever its ID.
		if (PluginMM.func_open.IsFuncOpen(FunctionID) == false)
		{
			BaseMM.notice.ShowTip(Lang.GetString(""));
			return;
		}
		switch(FunctionID )
		{
		case 5:
			PluginMM.zuoqi.ShowZuoqiPanel();
			break;
		case 7:
			PluginMM.target.ShowPanel();
			break;
		case 8:
			// The role panel opens only when the wing quality is above zero; 0 or a negative value
			// shows a tip instead.
			if (PluginMM.wing.model.RoleWingInfo.quality <= 0)
			{
				BaseMM.notice.ShowTip(Lang.GetString(""));
			}
			else
			{
				PluginMM.role.ShowMainRolePanel("", "");
			}
			break;
		case 10:
			PluginMM.pet.ShowMainPanel("", "");
			break;
		case 12:
			PluginMM.pet.ShowMainPanel("", "");
			break;
		case 13:
			PluginMM.pet.ShowMainPanel("", "");
			break;
		case 14:
			PluginMM.petEquipControl.ShowMainPanel("", "");
			break;
		case 16:
			PluginMM.pet.ShowMainPanel("", "");
			break;
		case 17:
			PluginMM.equip_strong_ctrl.ShowMainPanel("", "");
			break;
		case 19:
			PluginMM.equip_strong_ctrl.ShowMainPanel("", "");
			break;
		case 20:
			PluginMM.equip_jewel_ctrl.ShowMainPanel("", "");
			break;
		case 22:
			PluginMM.equip_strong_ctrl.ShowMainPanel("", "");
			break;
		case 23:
			PluginMM.gang.EnterGangView("", 0);
			break;
		case 26:
			PluginMM.gang.EnterGangView("", 0);
			break;
		case 27:
			// Unlike IDs 23 and 26, which pass 0, this case forwards param1 to the gang view.
			PluginMM.gang.EnterGangView("", param1);
			break;
		case 29:
			PluginMM.trade.ShowMainPanel();
			break;
		case 32:
			PluginMM.goddess.ShowGoddessPanel("", 0);
			break;
		case 33:
			PluginMM.goddess.ShowGoddessPanel("", 0);
			break;
		case 35:
			TiliRewardPanel.ShowReward();
			break;
		case 37:
			PluginMM.dailytask.ShowDailyTask();
			break;
		case 39:
			PluginMM.activityMainCtrl.ShowMainPanel("", "");
			break;
		case 40:
			PluginMM.activityMainCtrl.ShowMainPanel("", "");
			break;
		case 42:
            {
                // param1 == 0 takes the tollgate check path; any other value is passed on as the
                // raid panel's argument, e.g. 3 calls ShowTollgateRaidPanel(3).
                var isweekraid = param1 == 0;
                if (isweekraid)
                {
                    PluginMM.tollgate_ui_main.CheckAndShowTollgate();
                }
                else
                {
                    Log.LogInfo("参数FunctionID是{0}", param1);
                    PluginMM.tollgate.ShowTollgateRaidPanel(param1);
                }
            }
			break;
		case 44:
			// The daily activity is entered first, and only then is the main panel fetched so its
			// sort can be preset.
			PluginMM.wanfa.EnterDailyWanfa(DailyActiveDef.BaowuQiangduoType);
			if (param1 != 0)
			{
				var panel = PluginMM.petBaowuChipControl.GetMainPanel();
				// The sort ID is derived from param1 by PetEquipUtils; with param1 at 0 the panel
				// keeps its current sort.
				panel.CurrentSortID = PetEquipUtils.GetSortByBaowuVirtualId(param1);
			}
			break;
		case 45:
			PluginMM.wanfa.EnterDailyWanfa(DailyActiveDef.ArenaType);
			break;
		case 46:
			PluginMM.wanfa.EnterDailyWanfa(DailyActiveDef.SlaveType);
			break;
		case 48:
			PluginMM.wanfa.ShowWanfa(5);
			break;
		case 50:
			PluginMM.wanfa.ShowWanfa(6);
			break;
		case 51:
			PluginMM.wanfa.ShowWanfa(1);
			break;
		case 52:
			PluginMM.wanfa.ShowBossPanel(param1);
			break;
		case 53:
			PluginMM.wanfa.ShowWanfa(2);
			break;
		case 54:
			// The shop receives param1 here and for ID 226, while ID 60 always passes 0.
			PluginMM.shop.ShowPanel("", param1);
			break;
		case 58:
			PluginMM.chat_sys.OpenChatWithChannel(5);
			break;
		case 59:
			PluginMM.chat_sys.OpenChatWithChannel(4);
			break;
		case 60:
			PluginMM.shop.ShowPanel("", 0);
			break;
		case 65:
			PluginMM.wanfa.EnterDailyWanfa(DailyActiveDef.G2v2Type);
			break;
		case 68:
			PluginMM.petXianjiCtrl.ShowPetXianjiPanel();
			break;
		case 70:
			PluginMM.tollgate_ui_main.ShowMainPanel("", "");
			break;
		case 74:
			PluginMM.role.ShowMainRolePanel("", "");
			break;
		case 76:
			PluginMM.wanfa.EnterDailyWanfa(DailyActiveDef.GangDragon);
			break;
		case 77:
			PluginMM.wanfa.EnterDailyWanfa(DailyActiveDef.DragonMoney);
			break;
		case 78:
			PluginMM.wanfa.EnterDailyWanfa(DailyActiveDef.BabelType);
			break;
		case 82:
			PluginMM.chat_sys.ShowPigeonEditPanel();
			break;
		case 83:
			PluginMM.friend.ShowPanel("");
			break;
		case 84:
			PluginMM.voucher.ShowCharge();
			break;
		case 85:
			PluginMM.vip.ShowVipPanel();
			break;
		case 86:
			PluginMM.voucher.ShowPanel("myquestion");
			break;
		case 94:
			PluginMM.goddess.ShowGoddessPanel("", 0);
			break;
		case 95:
			PluginMM.goddess.ShowGoddessPanel("", 0);
			break;
		case 96:
			PluginMM.activityMainCtrl.ShowMainPanel("", "");
			break;
		case 98:
			PluginMM.opeActivity.showActivityPanel(1);
			break;
		case 99:
			Log.LogInfo("", param1);
			// The fixed 10001 is passed along with param1 to the NPC move.
			PluginMM.autoPlay.MoveSceneToTalkNpc(10001, param1);
			break;
		case 110:
			PluginMM.wanfa.ShowWanfa(5);
			break;
		case 113:
			PluginMM.petEquipControl.ShowMainPanel("", "");
			break;
		case 114:
			// A ring equip ID of 0 shows a tip; any other value opens the role panel.
			if (PluginMM.mojie.model.GetRingEquipId() != 0)
			{
				PluginMM.role.ShowMainRolePanel("", "");
			}
			else
			{
				BaseMM.notice.ShowTip(Lang.GetString(""));
			}
			break;
		case 120:
			PluginMM.wanfa.ShowWanfa(9);
			break;
		case 122:
			PluginMM.wedding.showMainpanel();
			break;
		case 129:
			PluginMM.wanfa.EnterDailyWanfa(DailyActiveDef.undercity);
			break;
		case 130:
			PluginMM.friend.ShowPanel("");
			break;
		case 131:
			PluginMM.wanfa.ShowWanfa(11);
			break;
		case 132:
			PluginMM.petEquipControl.ShowMainPanel("", "");
			break;
		case 146:
			PluginMM.wanfa.EnterDailyWanfa(DailyActiveDef.LoversCity);
			break;
		case 147:
			// When the married check is false, nothing opens and no tip is shown.
			var ismarried=PluginMM.loverring.model.isMarried(true);
			if(ismarried)
            {
				PluginMM.friend.ShowPanel("findenemy");
			}
			break;
		case 158:
			PluginMM.petEquipControl.ShowMainPanel("", "");
			break;
		case 159:
			PluginMM.dragon.ShowMainpanel("");
			break;
		case 160:
			PluginMM.wanfa.EnterDailyWanfa(DailyActiveDef.MineralWar);
			break;
		case 161:
			PluginMM.wanfa.EnterDailyWanfa(DailyActiveDef.GangWar);
			break;
		case 169:
			PluginMM.best_team.ShowMainPanel(true);
			break;
		case 176:
			PluginMM.wanfa.EnterDailyWanfa(DailyActiveDef.HerosWar);
			break;
		case 181:
			PluginMM.heroway.EnterActive();
			break;
		case 196:
			PluginMM.wanfa.EnterDailyWanfa(DailyActiveDef.DHHTollgate);
			break;
		case 202:
			PluginMM.shop.ShowBuyVitEnterPanel(1);
			break;
		case 203:
			PluginMM.shop.ShowBuyNailiEnterPanel(1);
			break;
		case 208:
			PluginMM.sheng_yu.CheckIsOpen();
			break;
		case 222:
			PluginMM.wanfa.EnterDailyWanfa(DailyActiveDef.Laba);
			break;
		case 226:
			PluginMM.shop.ShowPanel("", param1);
			break;
		case 246:
			PluginMM.wanfa.ShowWanfa(20);
			break;
		case 252:
			PluginMM.wanfa.ShowWanfa(22);
			break;
		case 257:
			PluginMM.strong.ShowStrongLevelPanel();
			break;
		case 258:
			PluginMM.packageControl.ShowItemGet(89000001);
			break;
		case 286:
			PluginMM.voucher.ShowPanel("myactivity");
			break;
		case 293:
			PluginMM.dragon.ShowMainpanel("");
			break;
		case 320:
			if (PluginMM.func_open.IsFuncOpen(320) == false)
			{
                PluginMM.func_open.ShowFuncNotOpenTip(320);
			}
			else
			{
				PluginMM.wanfa.EnterDailyWanfa(DailyActiveDef.EventWanfa);
			}
			break;
		default:
			// IDs with no case here are only logged as errors, so no panel opens for them.
			Log.LogError("", FunctionID);
			break;
		}
	}
}
