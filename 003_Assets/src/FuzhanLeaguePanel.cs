/*
 * Shows server-versus-server pairings held in the fuzhan model as a list, with day tabs choosing
 * which slot of each pairing's results is drawn. OnShow subscribes UpdateUI to the model's
 * OnReceiveVsInfo event and then sends the info request, and OnHide removes the same handler so
 * later replies no longer redraw a hidden panel. UpdateUI hides the placeholder objects, makes
 * sure a Nav toggle is selected, moves the selection effect, and fills the list through
 * UpdateItems. Day buttons in OnClick set checkid and redraw from the cached info, while the go
 * button opens the detail panel for the clicked row.
 */
using System.Collections.Generic;
using mygui2;
using UnityEngine;
using UnityEngine.UI;

public class FuzhanLeaguePanel : MyPanel2
{
    private FuzhanModel _model;

    /// <summary>
    /// Index into each entry's results array: 0 for today, 1 for yesterday, 2 for before. Only
    /// OnClick sets it, and it starts at 0.
    /// </summary>
    private int checkid;

    protected override void OnInit()
    {
        this._model = PluginMM.fuzhan.model;
    }

    protected override void OnShow()
    {
        // The handler is attached before the request is sent, so the reply's event already reaches
        // UpdateUI.
        this._model.OnReceiveVsInfo += UpdateUI;
        _model.SendC2B_FUZHAN_VS_INFO();
    }

    protected override void OnHide()
    {
        this._model.OnReceiveVsInfo -= UpdateUI;
    }

    private void UpdateUI()
    {
        // Until the model holds info, nothing is drawn and the placeholders keep their current
        // state.
        if (this._model._fuzhan_info == null)
        {
            return;
        }

        base.FindChild("NotOpen", false, true).SetActive(false);
        base.FindChild("NoData", false, true).SetActive(false);

        List list = FindChild<List>("List", false, true);
        ToggleGroup group = base.FindChild<ToggleGroup>("Nav", false, true);
        // With no toggle selected, the first one is switched on so PlaySelectEffect has a target.
        bool flag = !(group.GetFirstSelected() == null);
        if (!flag)
        {
            group.GetAllToggles()[0].isOn = true;
        }

        PlaySelectEffect();

        list.UpdateItems<PackFuzhan.fuzhan_vs_info>(_model._fuzhan_info.vs_infos, UpdateItems, 0);
    }

    private void UpdateItems(GameObject item, PackFuzhan.fuzhan_vs_info data)
    {
        // Attaches the entry to its row, so OnClick can get it back from the clicked sender with
        // FindData.
        mygui_ext.SetData(item, data);

        mygui_ext.SetText(mygui_ext.FindChild(item, "Group1/Title_1", false, true), data.server1.srv_name);

        mygui_ext.FindChild(item, "FuzhanLeague_start", false, true).SetActive(true);

        int winner = 0;
        // flag2 is true when the pairing has no second server; then the second title is blanked
        // and the second icon is hidden in every winner case except 0, which hides both.
        bool flag2 = data.server2 == null;
        if (!flag2)
        {
            mygui_ext.SetText(mygui_ext.FindChild(item, "Group2/Title_2", false, true), data.server2.srv_name);
        }
        else
        {
            mygui_ext.SetText(mygui_ext.FindChild(item, "Group2/Title_2", false, true), "");
        }

        // A checkid outside 0 to 2 leaves winner at 0, so both icons are hidden.
        switch (checkid)
        {
            case 0:
                winner = data.results[0];
                break;
            case 1:
                winner = data.results[1];
                break;
            case 2:
                winner = data.results[2];
                break;
        }

        GameObject goFirstIco = mygui_ext.FindChild(item, "Group1/SeverIcon1", false, true);
        GameObject goSecondIco = mygui_ext.FindChild(item, "Group2/SeverIcon2", false, true);

        // Codes 1 and 2 give the two sides opposite sprites, and 3 gives both sides zd_xcz. With
        // results {1,2,0} and checkid 1, winner is 2, so the first icon gets Wzl_sb and the second
        // Wzl_sl. Any other code leaves the icons as the row last had them.
        switch (winner)
        {
            case 0:
                {
                    goFirstIco.SetActive(false);
                    goSecondIco.SetActive(false);
                    break;
                }
            case 1:
                {
                    goFirstIco.SetActive(true);
                    mygui_ext.SetSprite(goFirstIco, "Wzl_sl");
                    if (!flag2)
                    {
                        goSecondIco.SetActive(true);
                        mygui_ext.SetSprite(goSecondIco, "Wzl_sb");
                    }
                    else
                    {
                        goSecondIco.SetActive(false);
                    }
                    break;
                }
            case 2:
                {
                    goFirstIco.SetActive(true);
                    mygui_ext.SetSprite(goFirstIco, "Wzl_sb");
                    if (!flag2)
                    {
                        goSecondIco.SetActive(true);
                        mygui_ext.SetSprite(goSecondIco, "Wzl_sl");
                    }
                    else
                    {
                        goSecondIco.SetActive(false);
                    }
                    break;
                }
            case 3:
                {
                    goFirstIco.SetActive(true);
                    mygui_ext.SetSprite(goFirstIco, "zd_xcz");
                    if (!flag2)
                    {
                        goSecondIco.SetActive(true);
                        mygui_ext.SetSprite(goSecondIco, "zd_xcz");
                    }
                    else
                    {
                        goSecondIco.SetActive(false);
                    }
                    break;
                }
        }
    }

    protected override void OnClick(string id)
    {
        if (id == PanelConst.ZJ_GO)
        {
            PackFuzhan.fuzhan_vs_info data = mygui_ext.FindData<PackFuzhan.fuzhan_vs_info>(_cur_sender);
            if (null != data)
            {
                // Passes checkid, so the detail panel opens on the same day slot as the list.
                FuzhanLeagueDetailPanel.ShowPanel(data.id, checkid);
            }
        }
        if (id == PanelConst.ZJ_TODAY)
        {
            checkid = 0;
            // Redraws from the model's cached info without sending a new request.
            UpdateUI();
        }
        if (id == PanelConst.ZJ_YESTERDAY)
        {
            checkid = 1;
            UpdateUI();
        }
        if (id == PanelConst.ZJ_Before)
        {
            checkid = 2;
            UpdateUI();
        }
    }


    public static FuzhanLeaguePanel ShowPanel()
    {
        FuzhanLeaguePanel p = null;
        // Each call builds and shows a new instance.
        p = new FuzhanLeaguePanel();
        p.Show();

        return p;
    }


    /// <summary>
    /// 选择特效播放
    /// </summary>
    private void PlaySelectEffect()
    {
        ToggleGroup group = this.FindChild<ToggleGroup>("Nav", false, true);
        List<Toggle> toggles = group.GetAllToggles();

        Toggle toggle = group.GetFirstSelected();
        // Only the selected toggle plays TX_Bg, and every other toggle has its effect cleared, so
        // switching tabs moves the effect.
        foreach (Toggle next in toggles)
        {
            if (next != toggle)
            {
                ClearEffect(next.gameObject);
            }
            else
            {
                PlayEffect(PanelConst.TX_Bg, next.gameObject, Vector2.zero, 0f, -5);
            }
        }
    }

}
