/*
 * Drives a panel that lists five totem entries and shows details for the selected one. OnInit
 * subscribes updateview to the model's OnDataUpdate event and OnTerm unsubscribes it. OnShow
 * clears the comparison baseline, requests fresh data and renders. updateview rebuilds the
 * toggles, locking entries above the role level, keeping a selection and setting red dots, then
 * calls updateinfo to write the share text. Button clicks open other panels, gated by registration
 * checks or a sign-up time window.
 */
using UnityEngine;
using System;
using System.Text;

public class GangTutengLogic : mygui2.UILogic
{
	private GameObject m_infoGo;
	private GameObject m_tutenglist;
	private GangTutengModel m_model;
	private entity.GangTotem m_curinfo;

	protected override void OnInit()
	{
		m_tutenglist = this.FindChild("windows/tutenglist");
		m_infoGo = this.FindChild("windows/info");
		m_curinfo = null;
		m_model = PluginMM.gangtuteng.model;
		m_model.OnDataUpdate += updateview;
	}

	protected override void OnTerm()
	{
		m_model.OnDataUpdate -= updateview;
	}

	protected override void OnShow()
	{
		// A negative last_reg_value means there is no baseline, so the next render shows the share
		// without an up or down change.
		m_model.last_reg_value = -1;
		m_model.SendGetInfo();
		updateview();
	}

	protected override void OnHide()
	{
		m_model.last_reg_value = -1;
	}

	private void updateview()
	{
		// Updates that arrive while the panel is hidden are dropped; OnShow renders again anyway.
		if (!Visible)
			return;

		m_infoGo.SetActive(false);
		m_tutenglist.SetActive(false);
		if (m_model.tutenglist == null) 
		{
			return ;
		}
		m_tutenglist.SetActive(true);

		var plevel = PluginMM.role.model.role.level;
		// Reads exactly five entries by index i-1, so the list needs at least five items.
		for(int i = 1;i<=5;i++)
		{
			var info = m_model.tutenglist[i-1];
			var toggle = mygui_ext.FindChild (m_tutenglist,"type"+ i);
			mygui_ext.SetData(toggle,info);
			UnityEngine.ugui_ext.SetGrayAll(toggle,(info.open_level > plevel) , true);
			var mask = mygui_ext.FindChild (toggle,"mask");
			mask.SetActive(info.open_level > plevel);
			mygui_ext.SetText(mask,Lang.GetString("gangutuche_api_1",info.open_level));

			// With nothing selected, the first unlocked entry is picked. Otherwise the entry with
			// the same type_id is replaced by the newly received object, so the details use the
			// updated data.
			if (m_curinfo == null && info.open_level <= plevel)
			{
				m_curinfo = info;
				toggle.GetComponent<UnityEngine.UI.Toggle>().isOn = true;
			}
			else if (m_curinfo != null && m_curinfo.type_id == info.type_id)
			{
				m_curinfo = info;
				toggle.GetComponent<UnityEngine.UI.Toggle>().isOn = true;
			}

			var show = m_model.GetRedFlagStatus (plevel,info);
			var flag = "show_tipflagtype"+i+"-toggle";

			if (show) {
				mygui2.UILogic.AddFlag(flag,mygui2.FlagType.RedDot,null,false,-14f,-19f);
			}
			else
			{
				mygui2.UILogic.RemoveFlag(flag);
			}
		}

		updateinfo();
	}
	
	private void updateinfo()
	{
		if (m_curinfo == null)
			return;

		m_infoGo.SetActive(true);
		mygui_ext.SetText(mygui_ext.FindChild(m_infoGo,"title/name"),Lang.GetString("gangutuche_name_"+m_curinfo.type_id));

		double percent = 0;
		if(m_curinfo.fc_gang_total != 0)
		{
			// The share is fc_register_obj divided by fc_gang_total. A zero total leaves it at 0
			// and avoids dividing by zero.
			percent = (double)m_curinfo.fc_register_obj/(double)m_curinfo.fc_gang_total;
		}
		var score = Math.Round(percent*100,2);
		// For example, 3/100000 gives a score of 0.003, which rounds to 0 and is shown as 0.01 so
		// a nonzero share never reads as zero.
		if(percent > 0 && score == 0)
		{
			score = 0.01;
		}

		StringBuilder bd = new StringBuilder();

		// Gang ranks 1 to 500 are shown; 0 or anything above 500 uses the no-rank text.
		if(m_curinfo.gang_rank != 0 && m_curinfo.gang_rank <= 500)
		{
			bd.Append(Lang.GetString("gangutuche_tips3",m_curinfo.fc_gang_total + Lang.GetString("gangutuche_rank",m_curinfo.gang_rank)));
		}
		else
		{
			bd.Append(Lang.GetString("gangutuche_tips3",m_curinfo.fc_gang_total + Lang.GetString("gangutuche_norank")));
		}
		bd.Append("\n");

		if(m_curinfo.my_rank != 0)
		{
			bd.Append(Lang.GetString("gangutuche_tips2",m_curinfo.fc_register_obj + Lang.GetString("gangutuche_rank",m_curinfo.my_rank)));
		}
		else
		{
			bd.Append(Lang.GetString("gangutuche_tips2",m_curinfo.fc_register_obj + Lang.GetString("gangutuche_norank")));
		}
		bd.Append("\n");

		if(m_model.last_reg_value < 0 || percent == m_model.last_reg_value)
		{
			bd.Append(Lang.GetString("gangutuche_tips1",score + "%"));
		}
		else
		{
			// For example, a share of 0.25 against a baseline of 0.2 gives 5, shown as "25% (5↑)".
			// A difference too small to survive rounding is shown as 0.01.
			double diffscore = Math.Round(Math.Abs(percent-m_model.last_reg_value)*100,2);
			if(diffscore == 0)
			{
				diffscore = 0.01;
			}
			if(percent > m_model.last_reg_value)
			{
				bd.Append(Lang.GetString("gangutuche_tips1",score + "% (" + diffscore + "↑)"));
			}
			else
			{
				bd.Append(Lang.GetString("gangutuche_tips1",score + "% (" + diffscore + "↓)"));
			}
		}

		mygui_ext.SetText(mygui_ext.FindChild(m_infoGo,"desc"),bd.ToString());
	}

	protected override void OnPreChange(string id)
	{
		if (!id.StartsWith("windows/tutenglist"))
			return;
		var sender = _cur_event_data.item.gameObject;
		var info = mygui_ext.GetData(sender) as entity.GangTotem;
		var plevel = PluginMM.role.model.role.level;
		// Cancelling the event keeps a locked entry from being selected and shows the required
		// level instead.
		if(info.open_level > plevel )
		{
			BaseMM.notice.ShowTip(Lang.GetString("gangutuche_api_1",info.open_level));
			_cur_event_data.canceled = true;
		}
	}

	protected override void OnChange(string id)
	{
		if (!id.StartsWith("windows/tutenglist"))
			return;

		// Switching entries clears the baseline so the new entry is not compared against the old
		// one's share.
		m_model.last_reg_value = -1;
		var sended = _cur_sender.GetComponent<UnityEngine.UI.ToggleGroup>().GetSelectedItem();
		var sender = sended.gameObject;
		m_curinfo = mygui_ext.GetData(sender) as entity.GangTotem;
		updateinfo();
	}
	
	protected override void OnClick(string id)
	{
		if (id == "btn_guz")
		{//帮派谷主
			if (m_model.haveReg()) {
				PluginMM.gangtuteng.showInfoPanel();
			} else {
				BaseMM.notice.ShowTip (Lang.GetString("gangutuche_tips6"));
			}
		}
		else if (id == "btn_top")
		{//排行榜
			if (m_model.GanghaveReg()) {
				PluginMM.gangtuteng.ShowToplistpanel();
			} else {
				BaseMM.notice.ShowTip (Lang.GetString("gangutuche_tips6"));
			}
		}
		else if (id == "btn_welfare")
		{//福利领取
			PluginMM.gangtuteng.showcuppanel();
		}
		else if (id == "btn_reg")
		{//登记
			var now = TimeUtils.GetGameTimeSec();
			// Sign-up is allowed only when game time is within sign_begin_time to sign_end_time,
			// both ends included.
			if (now < m_model.sign_begin_time || now > m_model.sign_end_time){
				BaseMM.notice.ShowTip(Lang.GetString("gangutuche_tips8"));
			} else {
				PluginMM.gangtuteng.showSignPanel(m_curinfo);
			}
		}
	}
}
