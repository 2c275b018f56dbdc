/*
 * Routes a goddess selection through the model and its panels: ShowGoddessXJFanhuanPreview sends
 * the selected ids through the model and opens the fanhuan panel, and the model's
 * RecvGoddessXianjiEvent later hides it. model must be set before OnAppInit, which subscribes
 * through it.
 */
using System;
using System.Collections.Generic;

internal class GoddessXianjiControl : Control
{
    public GoddessXianjiModel model;
    private GoddessXianjiFanhuanPanel _goddess_xianji_fanhuan_panel;
    private GoddessXianjiHelpPanel _goddess_xianji_help_panel;
    public GoddessXianjiControl() { }
    public override void OnAppInit()
    {
        // Binds the handler once; without it the fanhuan panel never hides when the model raises
        // its event.
        model.RecvGoddessXianjiEvent += new Action<List<int>>(this.RecvGoddessXianjiEvent);
    }

    public void RecvGoddessXianjiEvent(List<int> a)
    {
        _goddess_xianji_fanhuan_panel.PlayHide();
    }

    public void ShowGoddessXJFanhuanPreview(List<int> arr_ch_goddess_id)
    {
        // An empty selection only shows a tip: no request is sent and no panel opens.
        if (arr_ch_goddess_id.Count == 0)
        {
            BaseMM.notice.ShowTip(Lang.GetString("请选择仙剑化灵仙女"), false, false);
        }
        else
        {
            this.model.SendGetXJFanhuan(arr_ch_goddess_id);
            this.ShowPanel<GoddessXianjiFanhuanPanel>(ref this._goddess_xianji_fanhuan_panel, true);
        }
    }

    public void ShowGoddessXianjiHelp()
    {
        this.ShowPanel<GoddessXianjiHelpPanel>(ref this._goddess_xianji_help_panel, true);
    }


    public int[] GetGoddessListFanhuanInfo(List<ChGoddessInfo> ch_goddess_list)
    {
        // 返回数组: 
        //  0 - 道行增长
        //  1 - 修为增长

        int daohang_total = 0;
        int xiuwei_total = 0;
        // Adds the two values from each entry; for example entries giving {3,5} and {2,1} return
        // {5,6}, and an empty list returns {0,0}.
        for (int i = 0; i < ch_goddess_list.Count; i++)
        {
            ChGoddessInfo info = ch_goddess_list[i];

            var fv = this.model.GetFanhuanInfoByChGoddess(info);


            daohang_total += fv[0];
            xiuwei_total += fv[1];
        }

        return new int[] { daohang_total, xiuwei_total };
    }

    public bool isEnableXianji(ChGoddessInfo ch_goddess)
    {
        return ch_goddess.placeid == GoddessPlace.NullPlace;
    }
}
