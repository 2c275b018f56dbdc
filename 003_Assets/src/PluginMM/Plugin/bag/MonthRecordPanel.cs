/*
 * Shows one row per month-card level the player holds, each with that level's daily gold return
 * and VIP icon. Each show clears the list first, so showing the panel again never duplicates rows.
 * When the model has no month-card info, the list stays empty.
 */
using mygui2;
using UnityEngine;
using UnityEngine.UI;

public class MonthRecordPanel : MyPanel2
{
    protected override void OnInit()
    {
       
    }

    protected override void OnShow()
    {
        updateview();
    }

    private void updateview()
    {
        base.FindChild("title", false, true).SetText(Lang.GetString("@mcard_title"));
        UnityEngine.UI.List list = base.FindChild("Mcard2", false, true).GetComponent<UnityEngine.UI.List>();
        list.RemoveAllItems(false);
        PackRewardSpecial.M2C_REWARD_SPECIAL_MONTH_CARD_INFO info = PluginMM.reward_special.model.month_card_info;
        if (info == null)
        {
            return;
        }
        int i = 1;

        // Row i reads mcard_2_daily_golds[i - 1], so the array needs at least mcard_level entries.
        // With mcard_level 2, rows use indexes 0 and 1 with icons "icon_vip1" and "icon_vip2".
        while (i <= info.mcard_level)
        {
            int dayliggold = info.mcard_2_daily_golds[i - 1];
            GameObject item = list.AddItem();
            item.FindChild("mcard_moneyback2_text", false, true).SetText(Lang.GetString("@mcard_moneyback2_text", i, dayliggold));
            item.FindChild("mcard_moneyback2_icon_tag", false, true).SetSprite("icon_vip" + i);
            i++;
        }
    }

    protected override void OnClick(string id) {

    }
}
