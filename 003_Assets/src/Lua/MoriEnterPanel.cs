/*
 * Decides whether the player may enter one of two destinations, based on the TiantiRank read from
 * the model that OnInit caches. OnShow only fills two labels with localized text. OnClick checks
 * the rank before it looks at which button was pressed. "enter1" needs a rank of 40 or better and
 * none of six listed titles, while "enter2" needs a rank worse than 40.
 */
using UnityEngine;

using entity;
using mygui2;


public class MoriEnterPanel : MyPanel2
{
    private MoriModel _model;
    protected override void OnInit()
    {
        base.OnInit();
        // OnClick reads _model, so OnInit must have run before any click.
        _model = PluginMM.mori.model;

    }

    protected override void OnShow()
    {

        SetText("labelName", Lang.GetString("Mori_PlayerLimit", 40));
        SetText("labelOpentime", Lang.GetString("Mori_OpenLevel", 41, 200));

   
    }
    protected override void OnClick(string id)
    {
        int rank = _model.TiantiRank;
        // A rank of 0 or worse than 200 shows a tip and closes the panel, whatever button was
        // pressed, including "back".
        if (rank == 0 || rank > 200)
        {
            BaseMM.notice.ShowTip(Lang.GetString("Mori_Popout2", 200), false);
            Hide();
            return;
        }

        if (id == "enter1")
        {
            // Holding any of titles 1601 to 1606 blocks "enter1" even when the rank is good
            // enough, because this check comes before the rank test.
            if (PluginMM.title.model.isHave(1601)
                || PluginMM.title.model.isHave(1602)
                || PluginMM.title.model.isHave(1603)
                || PluginMM.title.model.isHave(1604)
                || PluginMM.title.model.isHave(1605)
                || PluginMM.title.model.isHave(1606))
            {
                BaseMM.notice.ShowTip(Lang.GetString("Mori_Popout"), false);
            }
            else if (rank <= 40)
            {
                PluginMM.team.EnterDirect(9, 90000);
            }
            else
            {
                BaseMM.notice.ShowTip(Lang.GetString("Mori_EnterCondition", 40), false);
            }

        }

        else if (id == "enter2")
        {
            // This split is the reverse of the one for "enter1". For example, rank 41 enters
            // 90001, while rank 40 only gets a tip.
            if (rank > 40)
            {
                PluginMM.team.EnterDirect(9, 90001);
            }
            else
            {
                BaseMM.notice.ShowTip(Lang.GetString("Mori_Popout1"), false);
            }

        }

        else if (id == "back")
        {
          
            Hide();

        }

    }
}
