/*
 * Fills a reward panel for the party's current rank when it is shown. It scans the toplist reward
 * table for the first entry with sort_id 105 whose srank to erank range contains that rank, then
 * writes a tip with the rank and adds one list item per reward equip. The "close" click runs the
 * stored confirm callback before hiding.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
class NvshenResultPanel : mygui2.MyPanel2 {
    public Action callback_confirm;
    protected override void OnInit() {

    }
    protected override void OnShow() {
        int party_rank = PluginMM.party.model.rank;
        int i = 0;
        entity.ToplistReward reward_info = default(entity.ToplistReward);
        // Linear scan; on a match the break leaves i at that entry's index.
        while (i < DB.ToplistRewardList.Count) {
            reward_info = DB.ToplistRewardList[i];
            bool flag_rank =
                reward_info.sort_id == 105
                && party_rank >= reward_info.srank
                && party_rank <= reward_info.erank;
            if (flag_rank) {
                break;
            }
            i++;
        }

        // With no match i equals Count and reward_info holds the last entry, so the panel returns
        // without text or items.
        if (i >= DB.ToplistRewardList.Count) {
            return;
        }

        mygui_ext.SetText(FindChild("lbTxt", false, true), Lang.GetString("@nvshen_result_tips", party_rank));

        List ls_equips = FindChild("ls_equips", false, true).GetComponent<List>();

        ArrayList equip_info = null;
        for (int j = 0; j < reward_info.reward_equips_list.Count; j++) {
            // Each entry holds the equip id at index 0 and its rank at index 1.
            equip_info = (ArrayList)reward_info.reward_equips_list[j];
            int equip_id = Convert.ToInt32(equip_info[0]);
            int equip_rank = Convert.ToInt32(equip_info[1]);

            GameObject go = ls_equips.AddItem();
            GameObject go_equip = mygui_ext.FindChild(go, "pos", false, true);
            equip_ext.SetEquipBoxUI(go_equip, equip_id, equip_rank, 0, 2, true, false, true, -1);
        }
    }
    protected override void OnClick(string id) {
        if (id == "close") {
            if (callback_confirm != null) {
                callback_confirm();
            }
            PlayHide();
            return;
        }
    }
    protected override void OnHide() {

    }
    public override bool OnPressBack() {
        return true;
    }
    public static NvshenResultPanel ShowPanel(object callback) {
        NvshenResultPanel panel = new NvshenResultPanel();
        // A null callback casts to null, and the close click then skips it.
        panel.callback_confirm = (Action)callback;
        panel.Show();
        return panel;
    }
}
