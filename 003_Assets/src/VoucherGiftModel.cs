/*
 * Tracks a seven-day voucher gift activity for the client and exchanges its data with the server.
 * OnAppInit registers handlers for the info and reward replies. Each reply replaces info, and
 * updatenotify then sets the activity menu's red flag and finished state. Subscribers are notified
 * through OnDataUpdate afterwards. signday is only set by info replies.
 */
using System;
using PackVoucherGift;

public class VoucherGiftModel : Model {
	public VoucherGiftControl control;
    public event Action OnDataUpdate;
    public VoucherGift info;
    public VoucherConfig config;
    public int signday;

    public override void OnAppInit() {
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_VOUCHER_GIFT_INFO_GET, RecvGetInfo,typeof(M2C_VOUCHER_GIFT_INFO_GET));
        OpcodeMap.AddCallback(OpCodes_S2C.M2C_VOUCHER_GIFT_SEVEN_FETCH, RecvGetReward,typeof(M2C_VOUCHER_GIFT_SEVEN_FETCH));
    }
    public void updatenotify() {
		// Nothing changes while there is no info, no menu entry or the function is closed.
		if (info==null){
			return;
		}
		OpeActivityMenu opemenu=PluginMM.opeActivity.model.GetOpeInfo_bybaseid(12);
        if (opemenu == null)
        {
            return;
        }
		if (PluginMM.func_open.IsFuncOpen(111)==false){
			return;
		}
        DateTime now=TimeUtils.GetServerTimeAsDateTime();
        // seven_start is in seconds, so it is scaled to milliseconds.
        DateTime weekstart = TimeUtils.GetServerTimeAsDateTime_AtMs(info.seven_start * 1000L);
        opemenu.is_has_redflag = false;
        // The red flag is on when any day entry equals 1.
        foreach (int item in info.seven)
        {
            if (item == 1) { opemenu.is_has_redflag = true; break; }
        }
        opemenu.is_fetch_finished = false;
        // The window covers whole dates: a start on day D with signday 7 runs through D+6. Past it
        // with no red flag, the activity counts as finished.
        bool inweek = weekstart.Date <= now.Date && now.Date <= weekstart.AddDays(signday - 1).Date;
        if (inweek)
        {
            opemenu.is_fetch_finished = false;
        }
        else if (opemenu.is_has_redflag == false)
        {
            opemenu.is_fetch_finished = true;
        }
        OpeActivityPanel.AddLeftFlags(opemenu.id, opemenu.is_has_redflag);
    }

    public void SendGetInfo(int godid)
    {
        C2M_VOUCHER_GIFT_INFO_GET get_info = new C2M_VOUCHER_GIFT_INFO_GET();
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_VOUCHER_GIFT_INFO_GET, get_info);
    }
    void RecvGetInfo(object obj)
    {
        var data = obj as M2C_VOUCHER_GIFT_INFO_GET;
        info = data.vgift;
        // Each entry in seven counts as one sign day.
        signday = info.seven.Count;
        config = data.config;
        updatenotify();
        if (OnDataUpdate != null) OnDataUpdate();
    }
    public void SendGetReward(int daynmum)
    {
        var data = new C2M_VOUCHER_GIFT_SEVEN_FETCH();
        data.day_num = daynmum;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2M_VOUCHER_GIFT_SEVEN_FETCH, data);
    }
    void RecvGetReward(object obj)
    {
        var data = obj as M2C_VOUCHER_GIFT_SEVEN_FETCH;
        info = data.vgift;
        updatenotify();
        if (OnDataUpdate != null) OnDataUpdate();
    }
}
