/*
 * Fills a twelve-row list with one row per month: the gold paid, taken from info, and a rebate
 * from getBindGold. OnShow calls updateview, which clears the list and then adds one item per
 * month. The month number picks both the title's language string arguments and the row's sprite.
 * info must be assigned before the panel is shown.
 */
using entity;
using mygui2;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//时装月卡面板
public class ShiZhuangMonthPanel : mygui2.MyPanel2 {

    public const int shizhuang_month_max = 12;
    public VoucherMall info;
	// Use this for initialization
	protected override void OnInit () {
	
	}
    protected override void OnShow()
    {
        updateview();
    }
    //获得返利金币数量
    public static int getBindGold(int num)
    {
        int _res = 0;
        bool flag=(num == 0)? false : true;
        if (flag)
        {
            // Rebate starts at 100 and grows by 50 per month, e.g. month 1 → 100, 3 → 200, 12 →
            // 650.
            _res = (num - 1) * 50 + 100;
        }
        else {
            _res = 0;
        }
        return _res;
    }
    void updateview() {
        var _headlist = FindChild("c/rulelist", false, true).GetComponent<List>();
        int start_month = 1;
        int buy_gold = 0;
        int get_gold = 0;
        GameObject item;
        FindChild("c/cannt", false, true).SetText(Lang.GetString("25001"));
        // Clearing first keeps repeated shows from stacking duplicate rows.
        _headlist.RemoveAllItems(false);
        while (start_month <= shizhuang_month_max)
        {
            // Every row shows the same purchase price from info.
            buy_gold = info.get_gold;
            get_gold = getBindGold(start_month);
            item = _headlist.AddItem();
            if (get_gold <= 0)
            {
                item.FindChild("title", false,true).SetText(Lang.GetString("25004", start_month, buy_gold));
            }
            else
            {
                item.FindChild("title", false, true).SetText(Lang.GetString("25005", start_month, buy_gold, get_gold));
            }
            // Sprite name is the prefix plus the month, e.g. month 3 → "yuekaliucheng3".
            item.FindChild("state", false, true)
                .SetSprite("yuekaliucheng" + start_month);
            start_month ++ ;
        }
    }
    protected override void OnClick(string id)
    {

    }
}
