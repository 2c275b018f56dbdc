/*
 * Requests activity popups from the server unless a saved time falls on today, and when the reply
 * arrives inside its time window, it keeps only open activities and shows the popup through
 * control if any remain.
 */
using UnityEngine;
using System.Collections.Generic;
using PackActPopup;

public class PreShowOpeModel : Model
{
    public PreShowOpeControl control;
    public List<ActPopupInfo> showlist;
    public List<ActPopupInfo> allList;

    private string saveKey;
    public override void OnAppInit()
    {
        OpcodeMap.AddCallback(OpCodes_S2C.B2C_ACT_POPUP_MAIN, RecvPreShowActivity, typeof(B2C_ACT_POPUP_MAIN));
    }

    public override void OnRestart()
    {
    }

    public string GetSaveKey()
    {
        return saveKey;
    }

    public void SendGetPreShowActivity()
    {
        // A missing or non-positive saved time always sends; otherwise the request is sent only
        // when that time is not today.
        int endTime = MyPlayerPrefs.GetInt(GetSaveKey(), 0);
        bool isCanSend = endTime <= 0;
        if (!isCanSend)
        {
            isCanSend = !TimeUtils.isSameToday(endTime);
        }

        if(isCanSend)
        {
            C2B_ACT_POPUP_MAIN pack = new C2B_ACT_POPUP_MAIN();
            PluginApp.network.SendProbuf(OpCodes_C2S.C2B_ACT_POPUP_MAIN,pack);
        }
    }

    private void RecvPreShowActivity(object obj)
    {
        B2C_ACT_POPUP_MAIN pack = obj as B2C_ACT_POPUP_MAIN;
        allList = pack.acts;
        int nowtime = TimeUtils.GetServerTimeSec();
        // The popup proceeds only strictly inside the window: with begin 100 and end 200, now 150
        // continues, while now 200 or 100 returns.
        bool isCanShow = nowtime >= pack.end_time || nowtime <= pack.begin_time;
        if (isCanShow)
        {
            return;
        }

        InitShowList();
        if (showlist.Count > 0)
        {
            control.ShowMain();
        }
    }

    public void InitShowList()
    {
        // Rebuilt on each call, keeping allList order.
        showlist = new List<ActPopupInfo>();
        for(int i = 0; i < allList.Count; i++)
        {
            int id = allList[i].activity_id;
            bool showPre = PluginMM.opeActivity.IsOpeOpen(id);
            if (showPre)
            {
                showlist.Add(allList[i]);
            }
        }
    }
}
