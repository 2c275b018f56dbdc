/*
 * Keeps the latest voucher cash-back info from the server and re-requests it whenever a change
 * notice arrives. It turns that info into the left-menu red flag for its activity entry, then
 * tells listeners through OnDataUpdate.
 */
using System;
using UnityEngine;

public class VoucherBackModel : Model
{
	public VoucherBackControl control;

	public PackVoucherCashBack.B2C_VOUCHER_CASH_BACK_INFO data;

	public event Action OnDataUpdate;

	public void updateRedflag()
	{
		OpeActivityMenu opeInfo_bypaneltype = PluginMM.opeActivity.model.GetOpeInfo_bypaneltype(46);
		if (opeInfo_bypaneltype == null)
		{
			return;
		}
		opeInfo_bypaneltype.is_fetch_finished = true;
		opeInfo_bypaneltype.is_has_redflag = false;
		if (data != null)
		{
			int now = TimeUtils.GetServerTimeSec();
			// The uint time widens to long along with now, so the comparison cannot wrap. For
			// example, now 1000, act_end_time 900 and award_status 1 give a red flag and
			// is_fetch_finished false.
			opeInfo_bypaneltype.is_has_redflag = data.act_end_time < now && data.award_status == 1;
			opeInfo_bypaneltype.is_fetch_finished = (data.act_end_time < now || data.act_begin_time > now) && data.award_status != 1;
		}
		OpeActivityPanel.AddLeftFlags(opeInfo_bypaneltype.id, opeInfo_bypaneltype.is_has_redflag);
	}

	public override void OnAppInit()
	{
		OpcodeMap.AddCallback(OpCodes_S2C.B2C_VOUCHER_CASH_BACK_AWARD, GetReward, typeof(PackVoucherCashBack.B2C_VOUCHER_CASH_BACK_AWARD));
		OpcodeMap.AddCallback(OpCodes_S2C.B2C_VOUCHER_CASH_BACK_NOTICE, GetUpdateNotify, typeof(PackVoucherCashBack.B2C_VOUCHER_CASH_BACK_NOTICE));
		OpcodeMap.AddCallback(OpCodes_S2C.B2C_VOUCHER_CASH_BACK_INFO, SendRecv, typeof(PackVoucherCashBack.B2C_VOUCHER_CASH_BACK_INFO));
	}

	public override void OnRestart()
	{
	}

	private void GetUpdateNotify(object obj)
	{
		// The notice carries no info itself, so a fresh info request follows, and its reply
		// arrives in SendRecv.
		SendReq();
	}

	public void SendReq()
	{
		PackVoucherCashBack.C2B_VOUCHER_CASH_BACK_INFO pack = new PackVoucherCashBack.C2B_VOUCHER_CASH_BACK_INFO();
		PluginApp.network.SendProbuf(OpCodes_C2S.C2B_VOUCHER_CASH_BACK_INFO, pack);
	}

	private void SendRecv(object obj)
	{
		// A null or mismatched payload leaves data null. updateRedflag then falls back to no red
		// flag and fetch finished.
		data = (obj as PackVoucherCashBack.B2C_VOUCHER_CASH_BACK_INFO);
		updateRedflag();
		// Listeners run after the flags are updated, so they see flag state that matches data.
		if (this.OnDataUpdate != null)
		{
			this.OnDataUpdate();
		}
	}

	public void SendGetReward()
	{
		PackVoucherCashBack.C2B_VOUCHER_CASH_BACK_AWARD pack = new PackVoucherCashBack.C2B_VOUCHER_CASH_BACK_AWARD();
		PluginApp.network.SendProbuf(OpCodes_C2S.C2B_VOUCHER_CASH_BACK_AWARD, pack);
	}

	private void GetReward(object obj)
	{
		PackVoucherCashBack.B2C_VOUCHER_CASH_BACK_AWARD b2C_VOUCHER_CASH_BACK_AWARD = obj as PackVoucherCashBack.B2C_VOUCHER_CASH_BACK_AWARD;
		BaseMM.notice.ShowTip(Lang.GetString(""), false, false);
	}
}
