/*
 * Shows the family plant panel: the plant's name and level, progress toward the next level, and a
 * button that sends a request through the family model. OnInit attaches three model handlers and
 * OnHide detaches them. OnShow and each family update redraw everything through UpdateUI. A
 * counter change only re-evaluates the button and the info block. A level-up plays an effect over
 * the plant cell, and a click rechecks the counter before sending.
 */
using UnityEngine;
using UnityEngine.UI;
using mygui2;

public class JiaZuPlantPanel : MyPanel2 {

    protected override void OnInit() {
        PluginMM.jiazu.model.OnReceiveMyFamily += HandleOnReceiveMyFamily;
        PluginMM.counter.model.CountersChangeEvent += HandlePlantJiaoGuanUpdate;
        PluginMM.jiazu.model.OnReceiveLevelUp += HandleOnReceiveLevelUp;
    }

    private void HandleOnReceiveLevelUp() {
        var _back = FindChild("cell2");
        PlayEffect("UI_WCMH_TuXingShengJiHuoDe", _back, Vector2.zero, 3F, -5);
    }

    private void HandleOnReceiveMyFamily() {
        UpdateUI();
    }

    protected override void OnShow() {
        UpdateUI();
    }

    protected override void OnHide() {
        PluginMM.jiazu.model.OnReceiveMyFamily -= HandleOnReceiveMyFamily;
        PluginMM.counter.model.CountersChangeEvent -= HandlePlantJiaoGuanUpdate;
        PluginMM.jiazu.model.OnReceiveLevelUp -= HandleOnReceiveLevelUp;
    }

    protected override void OnClick(string id) {
        switch (id) {
            case "btn_pull_down":
                ClickPlant();
                break;
        }
    }

    void UpdateUI() {
        var add_exp = 0f;
        mygui_ext.SetText(FindChild("plant_name"), PluginMM.jiazu.GetJiaZuPlantName(PluginMM.jiazu.model._family.type) + " " + PluginMM.jiazu.model._family.tree_level);

        // Scans the whole table for the row matching the family type at the next level, so
        // tree_level 2 looks for level 3; if several rows match, the last one wins, and if none
        // match, add_exp stays 0.
        for (var i = 0; i < DB.FamilyTreeList.Count; i++) {
            if (DB.FamilyTreeList[i].type == PluginMM.jiazu.model._family.type &&
                DB.FamilyTreeList[i].level == PluginMM.jiazu.model._family.tree_level + 1) {
                add_exp = DB.FamilyTreeList[i].add_exp;
            }
        }

        // A zero add_exp means no next-level row exists, so the progress block is hidden and the
        // tree image is shown instead.
        if (add_exp == 0) {
            FindChild("item_back").SetActive(false);
            FindChild("img_tree").SetActive(true);
        } else {
            FindChild("item_back").SetActive(true);
            FindChild("img_tree").SetActive(false);
            var exp_slider = FindChild("exp_slider");
            // The fill is exp divided by add_exp, both as floats: 30 exp toward 120 gives 0.25.
            exp_slider.GetComponent<ClipSlider>().SetValues(0, PluginMM.jiazu.model._family.trees.exp / add_exp);
            mygui_ext.SetText(FindChild("need_exp"), Lang.GetString(WWW.UnEscapeURL("%u5F53%u524D%u56FD%u9AD8%u62E5%u6709%u680B%u6811%u7ECF%u9A8C%253A{0}/{1}"), PluginMM.jiazu.model._family.trees.exp, add_exp));
        }

        var family = PluginMM.jiazu.model._family;
        // Type 1 allows 3, type 2 allows 5, and any other type keeps 0.
        var max_cnt = 0;
        if (family.type == 1) {
            max_cnt = 3;
        } else if (family.type == 2) {
            max_cnt = 5;
        }

        var jiaoguan = PluginMM.counter.GetCounter(176);
        // The button is disabled when the counter is missing, when now_storeup_count does not
        // exceed count (for example 2 against 2), or when the tree count has reached max_cnt.
        bool flag = jiaoguan == null || jiaoguan.now_storeup_count <= jiaoguan.count || (family.trees.cnt != null && family.trees.cnt >= max_cnt);
        if (flag) {
            FindChild("tree_info").SetActive(false);
            var pull_down = FindChild("btn_pull_down");
            pull_down.GetComponent<Button>().interactable = false;
            UnityEngine.ugui_ext.SetGrayAll(pull_down, true, true, false);
        } else {
            FindChild("tree_info").SetActive(true);
            var pull_down = FindChild("btn_pull_down");
            pull_down.GetComponent<Button>().interactable = true;
            UnityEngine.ugui_ext.SetGrayAll(pull_down, false, true, false);
        }

        // Type 1 gets its own image; every other type uses the second one.
        if (family.type == 1) {
            mygui_ext.SetRawImage(FindChild("cell2"), "jiazu_plant_1");
        } else {
            mygui_ext.SetRawImage(FindChild("cell2"), "jiazu_plant_2");
        }
    }

    void HandlePlantJiaoGuanUpdate() {
        var jiaoguan = PluginMM.counter.GetCounter(176);
        // Checks only the counter, not the tree-count limit used in UpdateUI.
        bool flag = jiaoguan == null || jiaoguan.now_storeup_count <= jiaoguan.count;
        if (flag) {
            FindChild("tree_info").SetActive(false);
            var pull_down = FindChild("btn_pull_down");
            pull_down.GetComponent<Button>().interactable = false;
            UnityEngine.ugui_ext.SetGrayAll(pull_down, true, true, false);
        } else {
            FindChild("tree_info").SetActive(true);
            var pull_down = FindChild("btn_pull_down");
            pull_down.GetComponent<Button>().interactable = true;
            UnityEngine.ugui_ext.SetGrayAll(pull_down, false, true, false);
        }
    }

    void ClickPlant() {
        var jiaoguan = PluginMM.counter.GetCounter(176);
        // The request is sent when the counter is missing or when now_storeup_count exceeds count;
        // otherwise the method returns.
        bool flag = jiaoguan == null || jiaoguan.now_storeup_count > jiaoguan.count;
        if (!flag) {
            return;
        }
        PluginMM.jiazu.model.SendC2B_FAMILY_JIAOGUAN();
    }
}
