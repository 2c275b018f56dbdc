/*
 * Drives a panel for a charge-rebate offer. Between OnInit and OnTerm the panel redraws whenever
 * the shared model raises OnDataUpdate. OnShow asks the model for fresh data and redraws at once
 * from what it already holds. updateview works out the days left and whether the offer period is
 * running, marks each numbered row by its status code, fills in the summary texts, and sets up the
 * head button either to claim rewards or to show a voucher price. OnClick reads the flags left by
 * the last redraw to choose between a claim request and a charge.
 */
using System.Text;
using mygui2;
using UnityEngine;
using UnityEngine.UI;

public class FanliLogic : mygui2.UILogic
{

	FanliModel m_model;

	/// <summary>
	/// Set in updateview only when server time falls strictly between start_time and that time plus
	/// expire_day; OnClick relies on the value from the last redraw.
	/// </summary>
	bool m_havebuy;

	/// <summary>
	/// True when any status entry equals 1; OnClick reads it too.
	/// </summary>
	bool cangetreward;
	
	protected override void OnInit()
	{
		m_model = PluginMM.chargefanli.model;
		m_model.OnDataUpdate += updateview;
	}

	protected override void OnTerm()
	{
		// Removes the handler added in OnInit so the model stops calling into this panel.
		m_model.OnDataUpdate -= updateview;
	}

	protected override void OnShow() {
		PluginMM.chargefanli.model.SendReq();
		updateview();
	}


	private void updateview()
	{
		// Hidden panels skip drawing; OnShow redraws them later.
		if (!Visible)
		{
			return;
		}
		if (m_model.info == null)
		{
			return;
		}

		m_havebuy = false;
		var  day =0;
		if (m_model.info.start_time > 0)
		{
			var dayTime = TimeUtils.GetServerTimeAsDateTime_AtSec(m_model.info.start_time);
			var overTime  = dayTime.AddDays(m_model.info.expire_day);
			var nowTime = TimeUtils.GetServerTimeAsDateTime();
			var lastTime = overTime-nowTime;
			
			// The current partial day counts as a whole one: 2 days 5 hours left gives Days 2, so
			// day becomes 3.
			if(lastTime.Days >=0 ) {
				day = lastTime.Days +1;
			}
			if(nowTime > dayTime && nowTime < overTime) {
				m_havebuy = true;
			}
		}

		var recharge_list = FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(317198), false, true);
		var getcount = 0;
		cangetreward = false;
		// Row names carry a 1-based suffix while status is 0-based, hence i-1; rows that can't be
		// found are skipped.
		for (int i =1 ; i <= m_model.info.status.Count; i++)
		{
			var _continetemp = mygui_ext.FindChild(recharge_list, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(227240) + i, false, true);
			if(_continetemp == null)
			{
				continue;
			}
			var getreward_messages = mygui_ext.FindChild(_continetemp, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(317224), false, true);
			var recharge_messages = mygui_ext.FindChild(_continetemp, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(317242), false, true);
			var recharge = m_model.info.status[i-1];
			getreward_messages.SetActive(false);
			recharge_messages.SetActive(false);
			if(recharge == 1)
			{
				cangetreward = true;
				getreward_messages.SetActive(true);
			}
			else if(recharge == 2)
			{
				getcount++;
				recharge_messages.SetActive(true);
			}
		}

		if(!m_havebuy){
			mygui_ext.SetText(FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(222344), false, true), Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(317286)));
			mygui_ext.SetText(FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(317310), false, true), "");
		}
		else {
			var _award = FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(222344), false, true);
			// The first number is 10 minus the rows with status 2: three such rows give 7.
			mygui_ext.SetText(_award, Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(317262), 10-getcount, day));
			// Both branches fill the same text and differ only in the format chosen by comparing
			// used_gold with cond_gold.
			if(m_model.info.used_gold < m_model.info.cond_gold){
				var messages_all =	FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(317310), false, true);
				mygui_ext.SetText(messages_all, Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(317330), string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(317408), m_model.info.used_gold)));
			}
			else {
				var messages_all =	FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(317310), false, true);
				mygui_ext.SetText(messages_all, Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(317330), string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(317354), m_model.info.used_gold)));
			}
		}

		var Pag_head = FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(308026), false, true);
		var btnCharge = mygui_ext.FindChild(Pag_head, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(199994), false, true);
		// Enabled only when some reward is claimable; the price path below enables it regardless.
		Pag_head.GetComponent<Button>().interactable = cangetreward;

		if(m_havebuy){
			mygui_ext.SetText(btnCharge, Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(317458)));
			return;
		}
		if(cangetreward){
			mygui_ext.SetText(btnCharge, Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(317458)));
			return;
		}

		// Shop entry key 800; if it is absent, a default VoucherMall still gives a price and
		// button data.
		var _temp = 800;
		entity.VoucherMall _data;
		if(PluginMM.voucher.model.shopitems_dic.ContainsKey(_temp)){ 
			_data = PluginMM.voucher.model.shopitems_dic[_temp];
		} else {
			_data = new entity.VoucherMall();
		}

		mygui_ext.SetText(btnCharge, PluginMM.sdktool.GetPrice(_data));
		Pag_head.GetComponent<Button>().interactable = true;
		// OnClick reads this item back from the clicked button.
		mygui_ext.SetData(Pag_head, _data);
	}
	
	protected override void OnClick(string id)
	{
		if(id != JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(308026)) 
		{
			return;
		}
		// Both flags lead to the same claim request, in the same order of checks as updateview.
		if(m_havebuy) 
		{
			PluginMM.chargefanli.model.SendGetReward();
			return;
		}
		if(cangetreward)
		{
			PluginMM.chargefanli.model.SendGetReward();
			return;
		}

		var _data = mygui_ext.GetData(_cur_sender) as entity.VoucherMall;
		var _extra = string.Concat(new object[4]{JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(317482), _data.id, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(226552), PluginMM.role.model.role.unique_key});
		PluginMM.sdktool.Charge(_data, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(317482));
	}
}
