/*
 * Lists three selectable equipment entries for a mineral war target and, when a toggle is clicked,
 * sends a xuanshang request for that equipment to the owner held in info. OnShow rebuilds the list
 * through updateview, which stores each EquipBase on its toggle so OnClick can read it back from
 * _cur_sender. If the player already owns the item, it is sent without buying. Otherwise the price
 * is checked against gold minus game_gold, and a confirmation sends it with the buy flag set. info
 * must be set before a confirmation runs.
 */
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using mygui2;
using entity;

public class MineralWarXuanshangSelectPanel : MyPanel2 {

    public PackMineralWar.mineral info;

    protected override void OnInit() {



    }

    protected override void OnShow() {
        updateview();
    }

    /// <summary>
    /// Maps types 1 to 3 to fixed equipment ids; any other type gives 0.
    /// </summary>
    public static int getequipid(int type) {
        switch (type) {
            case 2:
                return 21011052;
            case 1:
                return 21011051;
            case 3:
                return 21011053;
            default:
                return 0;
        }
    }

    void updateview() {
        this.FindChild("name", false, true).SetText(Lang.GetString("买家"));

        //use uilist to list item
        var uilist = this.FindChild("content/_List", false, true).GetComponent<UnityEngine.UI.List>();

        uilist.RemoveAllItems(false);
        //update equiplist
        for (int i = 1; i <= 3; ++i) {
            var itemui = uilist.AddItem();
            itemui.FindChild("Toggle/Checkmark", false, true).SetSprite("EquipIcon/" + i);

            var btn = itemui.FindChild("Toggle", false, true);
            var equipid = getequipid(i);
            // Indexes DB.EquipBaseMap directly, so each id returned by getequipid must be present
            // in it.
            var equip = DB.EquipBaseMap[equipid];
            btn.SetData(equip);

            equip_ext.SetEquipTitle(itemui.FindChild("content/_Label", false, true), equip);

            var eq = itemui.FindChild("content/equip", false, true);
            eq.SetActive(false);
            eq.SetActive(true);
            equip_ext.SetEquipBoxUI(eq.FindChild("box", false, true), equipid, 0L, 0, 2, true, false, true, -1);
            eq.FindChild("price", false, true).SetText("$Icon3610#");
        }
    }

    protected override void OnClick(string id) {
        if (id != "Toggle") {
            return;
        }

        var equipinfo = _cur_sender.GetData() as EquipBase;
        // Any owned count above zero takes the branch that sends with the last flag false and
        // closes the panel.
        var haveit = PluginMM.packageControl.model.GetEquipNumberByID(equipinfo.id, false) > 0;
        Log.LogInfo("xuanshang equip $1", equipinfo.id);

        if (haveit) {
            CommonMessagePanel.ShowYesNo("", Lang.GetString("投放价值$1的$2给地方玩家",
                equipinfo.title + "$Icon3610#"), () => {
                    PluginMM.minera_war.model.SendXuanshang(info.owner.id, equipinfo.id, false);
                    Hide();
                }, null, "", 0);
            return;
        }

        var price = PluginMM.equipControl.model.GetEquipPrice(equipinfo.id);

        var role = PluginMM.role.model.role;
        // For example, gold 500 with game_gold 200 leaves 300 to compare against price.
        var hasmoney = role.gold - role.game_gold;

        var enough = price <= hasmoney;

        if (!enough) {
            BaseMM.notice.ShowTip(Lang.GetString("背包已有该装备"), false, false);
            return;
        }

        string pricetip = Lang.GetString("价值$1 金币的赏金?", price) + TipsUtils.GetBuyTip(true);

        CommonMessagePanel.ShowYesNo("", Lang.GetString("收取悬赏$1?", pricetip), () => {
            // Sends with the last flag true; unlike the owned branch, this leaves the panel open.
            PluginMM.minera_war.model.SendXuanshang(info.owner.id, equipinfo.id, true);
        }, null, "", 0);
    }
}
