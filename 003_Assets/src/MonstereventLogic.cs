/*
 * Fills the monster event window from the message last stored in the model reached through
 * PluginMM.monsterevent.model. When the window is shown, it sets up a countdown text and a remark
 * line with two award counts.
 */
using UnityEngine;
using mygui2;
using UnityEngine.UI;

public class MonstereventLogic : UILogic
{

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    override protected void OnInit()
    {
       
    }



    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    override protected void OnShow()
    {
        updateview();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    string updateChargeActTime(UnityEngine.UI.Text text, object data)
    {
        var pack = PluginMM.monsterevent.model.data;
        var second = pack.end_time - TimeUtils.GetServerTimeSec();
        // For example, an end_time of 1000 and a server time of 940 give 60 seconds to format. At
        // 1000 or later the text is empty, so no negative time is shown.
        if (second > 0)
        {
            return TimeUtils.Format_Time_By_Seconds(second, true);
        }
        else
        {
            return "";
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void updateview()
    {
        // While the window is hidden, the child lookups and text setup are skipped.
        if (!this.Visible)
        {
            return;
        }

        var timeView = this.FindChild("windows_time", false, true).GetComponent<UnityEngine.UI.Text>();
        var pack = PluginMM.monsterevent.model.data;

        timeView.SetDynText(updateChargeActTime, null, 0.5f);

        // The two award counts are passed as format arguments to the MONSTER_EVENT_REMARK string,
        // monster count first and boss count second.
        this.FindChild("remark_0", false, true).SetText(Lang.GetString("MONSTER_EVENT_REMARK", pack.award_cnt_monster, pack.award_cnt_monster_boss));
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    override protected void OnClick(string id)
    {
        
    }
}
