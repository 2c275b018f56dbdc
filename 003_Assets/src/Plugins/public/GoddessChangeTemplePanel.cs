/*
 * Shows the goddess model's temple list in a UI list, sorts it so the currently assigned temple
 * comes first, and lets the player pick another temple. OnShow caches the current temple's info
 * and then rebuilds the list. Each row shows the temple's icon, name, seat count and added effect.
 * The current temple gets a "showing" marker; every other row gets a select button that carries
 * the row's info, plus a label naming where the temple is already placed. A red-dot flag marks
 * free temples that the model rates better than the current one, and clicking select sends the
 * change request.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using mygui2;

public partial class GoddessChangeTemplePanel : MyPanel2
{
    public int curTempid;
    public int curSortid;

    private ChTempInfo m_curtempinfo;

    private UnityEngine.UI.List m_templist;
    protected override void OnInit()
    {
        m_templist = FindChild("EuaDGVx8q", false, true).GetComponent<UnityEngine.UI.List>();
    }

    /// <summary>
    /// Comparison for List.Sort: the current temple first, then unplaced temples before placed
    /// ones, then higher seat_num first; e.g. seats 5 (a) and 3 (b) give 3 - 5 = -2, so a sorts
    /// ahead.
    /// </summary>
    int sortitem(ChTempInfo itema, ChTempInfo itemb)
    {
        int ret;
        bool isusea = (itema.placeid != GoddessPlace.NullPlace);
        bool isuseb = (itemb.placeid != GoddessPlace.NullPlace);

        if (itema.id == curTempid && itemb.id != curTempid)
            ret = -1;
        else if (itema.id != curTempid && itemb.id == curTempid)
            ret = 1;
        else if (!isusea && isuseb)
            ret = -1;
        else if (isusea && !isuseb)
            ret = 1;
        else
            ret = itemb.seat_num - itema.seat_num;

        return ret;
    }


    void updateitem(GameObject item, ChTempInfo info)
    {
        //temple info
        var baseinfo = info.baseinfo;
        item.FindChild("ZZAYz9UNOpC", false, true).SetSprite("sYB1sivg7H" + baseinfo.id);
        item.FindChild("kcd2YIOc6ajskvGlqMH", false, true).SetText(GoddessUtils.GetTempName(info));
        //addition effect
        string effectinfo = GoddessUtils.GetTempleAddEffectString(info);
        var addinfo = item.FindChild("Nfrqu7gw", false, true);
        addinfo.SetText(Lang.GetString("nYlg3NPM644", info.seat_num) + '\n' + effectinfo);

        var usingobj = item.FindChild("oVyGRfU7l", false, true);
        // The button carries the row's temple so OnClick can read it back through
        // _cur_sender.GetData.
        usingobj.SetData(info);
        var showing = item.FindChild("LJHafwY7T7qri0cX6G", false, true);
        var usetxt = item.FindChild("bDpihSUMbCDgmKycm", false, true);
        // The row name embeds the temple id, which makes the red-dot flag key below unique per
        // temple.
        item.name = "tempitem_" + info.id;

        if (info.id == curTempid)
        {
            usingobj.SetActive(false);
            showing.SetActive(true);
            usetxt.SetActive(false);
        }
        else
        {
            showing.SetActive(false);
            usingobj.SetActive(true);
            if (info.placeid != GoddessPlace.NullPlace)
            {
                usetxt.SetActive(true);
                usetxt.SetText(Lang.GetString("sHkYEwZ8nRloJt1SMA" + info.placeid));
            }
            else
            {
                usetxt.SetActive(false);
            }
        }

        // Without the current temple's info cached in OnShow there is nothing to compare against,
        // so flags are left untouched.
        if (m_curtempinfo == null)
            return;

        bool showFlag = PluginMM.goddess.model.BetterThanCur(m_curtempinfo, info);

        // The red dot appears only on unplaced temples that BetterThanCur reports as better;
        // otherwise any earlier flag for this row is removed.
        if (info.placeid != GoddessPlace.NullPlace || !showFlag)
        {
            UILogic.RemoveFlag("kfsISUjz9nH" + item.name + "wM3OX4M");
        }
        else
        {
            UILogic.AddFlag("kfsISUjz9nH" + item.name + "wM3OX4M", FlagType.RedDot, null, false, -3.0f, -17.0f);
        }

    }


    protected override void OnShow()
    {
        m_curtempinfo = PluginMM.goddess.model.GetTempById(curTempid);
        updateview();
    }
    void updateview()
    {
        Log.LogInfo("YJazp59ttl1ytNkihBKR", curTempid, curSortid);
        List<ChTempInfo> items = PluginMM.goddess.model.templeList;
        // List.Sort reorders the model's own list in place, so templeList itself keeps this order.
        items.Sort(sortitem);
        m_templist.UpdateItems(items, updateitem, 0);
    }

    protected override void OnClick(string id)
    {
        if (id == "oVyGRfU7l")
        {
            var tempinfo = _cur_sender.GetData() as ChTempInfo;
            // Picking a temple that is already placed elsewhere needs a confirmation first, and
            // the request then passes true as its third argument.
            bool isuse = (tempinfo.id != curTempid && tempinfo.placeid != GoddessPlace.NullPlace);
            if (isuse)
            {
                // Runs only if the player confirms; the request is sent before the panel hides.
                Action callback = () =>
                    {
                        PluginMM.goddess.model.SendTempleBelive(tempinfo.id, curSortid, true);
                        this.Hide();
                    };

                CommonMessagePanel.ShowYesNo("ATVkq5Yb", Lang.GetString("VNEAMLBKM7QXPYtPk"), callback, null, "ATVkq5Yb", (int)MessageBoxMask.Yes);

            }
            else
            {
                PluginMM.goddess.model.SendTempleBelive(tempinfo.id, curSortid, false);
                base.Hide();
            }
        }
    }
}
