/*
 * Panel click handling: only the "help" id reacts, showing the localized voucher gift tip
 * upper-left aligned.
 */
using UnityEngine;
using PackVoucherGift;

public class ActivityTimesPanel : mygui2.MyPanel2{
    protected override void OnClick(string id)
    {
        if (id != "help")
        {
            return;
        }

        CommonHelpPanel.ShowHelp(Lang.GetString("VOUCHER_GIFT_TIP"), TextAnchor.UpperLeft);

    }
}
