/*
 * Shows the details of one activity stage passed in through ShowPanel: its stamina cost, its
 * recommended power and a scrolling list of reward items. The go button asks the shared model to
 * enter the stage. ShowPanel has to set data before calling Show, because OnShow reads it straight
 * away.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ActTollgateDetailPanel : mygui2.MyPanel2
{
    private entity.ActTollgate data;
    public ActTollgateModel _model;

    protected override void OnInit()
    {
        _model = PluginMM.acttollgate.model;
    }

    protected override void OnShow()
    {
        FindChild("Text").SetText("");
        FindChild("leixi_huo/I_leixi_huo/Text").SetText(Lang.GetString("LKJ_ACT_TOLLGATE_COST_VIT", data.cost_vit));

        UnityEngine.UI.List ui_reward_list = FindChild("Scroll View/ListContainer").GetComponent<UnityEngine.UI.List>();

        List<entity.EquipItem> list = new List<entity.EquipItem>();
        for (int i = 0; i < data.rewards.Count; i++)
        {
            entity.EquipItem item = new entity.EquipItem();
            // Each reward is a two-entry ArrayList, such as [1001, 5], which gives equip_id 1001
            // and stack_num 5; going through ToString lets either numbers or strings parse.
            ArrayList reward = (ArrayList)data.rewards[i];
            item.equip_id = int.Parse(reward[0].ToString());
            item.stack_num = int.Parse(reward[1].ToString());
            list.Add(item);
        }

        ui_reward_list.UpdateItems(list, UpdateItem);

        FindChild("Text (2)").SetText(Lang.GetString("LKJ_ACT_TOLLGATE_RECOMMEND_FC", data.recommend_fc));
    }

    private void UpdateItem(GameObject item, entity.EquipItem data)
    {
        // Looks up the item's base record by id, so the tooltip and the box can show it.
        entity.EquipBase eb = DB.EquipBaseMap[data.equip_id];
        item.SetTips(eb);
        equip_ext.SetEquipBoxUI(item, data.equip_id, data.stack_num, 0, 2, true, false, true);
    }

    protected override void OnHide()
    {

    }

    protected override void OnClick(string id)
    {
        string btn_id = id;
        switch (btn_id)
        {
            case "onGoBtn":
                // The reply arrives later in the model's RecvM2C_ACT_TOLLGATE_ENTRY handler, which
                // raises OnRecvEntry.
                _model.SendC2M_ACT_TOLLGATE_ENTRY(data.scene_id);
                break;

            default: return;
        }
    }

    public static ActTollgateDetailPanel ShowPanel(entity.ActTollgate data)
    {
        ActTollgateDetailPanel win = new ActTollgateDetailPanel();
        // Assigned before Show, since OnShow dereferences data for cost, rewards and power.
        win.data = data;
        win.Show();
        return win;
    }
}
