/*
 * Handles the activation-code box inside the activity notice panel. OnInit subscribes to two model
 * events and caches the input field, and OnTerm unsubscribes them, so the pair must stay balanced.
 * Clicking the check button trims the code, checks that its first two characters name a known
 * batch, checks bag size, and then sends the code. When the model reports the code as used, the
 * box clears and the batch's reward equipment is shown in a reward panel.
 */
using System;
using System.Collections.Generic;
using entity;
using mygui2;
using UnityEngine;
using UnityEngine.UI;

class ActivationCodeLogic : UILogic
{
    ActivationCodeControl _act_code_ctrl;
    GameObject _go_code_input;
    InputField _input_txt;

    protected override void OnInit()
    {
        // These handlers are removed in OnTerm; a subscription added here without a matching
        // removal there would keep this logic attached to the model.
        _act_code_ctrl.model.ActCodeUsedEvent += ActCodeUsedEvent;
        _act_code_ctrl.model.ActCodeBatchsGetEvent += ActCodeBatchsGetEvent;
        _go_code_input = FindChild("Panel_huodong/Panel_gonggao/Panel_huodongmsg/code/GameObject");
        _input_txt = _go_code_input.GetComponent<InputField>();
    }

    protected override void OnTerm()
    {
        _act_code_ctrl.model.ActCodeUsedEvent -= ActCodeUsedEvent;
        _act_code_ctrl.model.ActCodeBatchsGetEvent -= ActCodeBatchsGetEvent;
    }

    protected override void OnShow()
    {
        UpdateUI();
        // The placeholder child shows only while the input is empty.
        _go_code_input.FindChild("Holder1").SetActive(_input_txt.text == "");
    }
    
    protected override void OnHide(){}

    protected override void OnClick(string id)
    {
        switch (id)
        {
            case "Btn_check_code":
                string code = _input_txt.text.Trim();

                if (string.IsNullOrEmpty(code))
                {
                    BaseMM.notice.ShowTip(Lang.GetString("please_get_code"));
                    return;
                }
                
                // The prefix is the batch key: "AB123" looks up "AB", while a code of only two
                // characters such as "AB" is rejected.
                bool isAvailable = code.Length > 2 &&
                                   _act_code_ctrl.model.ActCodeBatchDic.ContainsKey(code.Substring(0, 2));
                
                if (!isAvailable)
                {
                    BaseMM.notice.ShowTip(Lang.GetString("err_code_notfound"));
                    return;
                }

                // When the bag-size check returns true, the code is not sent.
                if (PluginMM.packageControl.model.checkBagSize(true))
                {
                    return;
                }

                _act_code_ctrl.model.SendActivationCodeUse(code);
                break;
            // Clicking the placeholder hides it and moves focus into the input.
            case "Holder1":
                _go_code_input.FindChild("Holder1").SetActive(false);
                _input_txt.Select();
                break;
        }
    }

    protected override void OnChange(string id){}
    
    void ActCodeUsedEvent()
    {
        // The text is read before clearing because the reward lookup below needs its prefix.
        string code = _input_txt.text;
        _input_txt.text = "";
        _go_code_input.FindChild("Holder1").SetActive(true);
        UpdateUI();
        
        // Codes of two or fewer characters have no prefix to look up, so no reward panel appears.
        if (code.Length <= 2)
        {
            return;
        }

        ActivationCodeBatch act_code_batch = _act_code_ctrl.model.ActCodeBatchDic[code.Substring(0, 2)];
        List<EquipItem> equipItems = EquipUtils.EquipsHtArr2EquipItems(act_code_batch.reward_equip_nums);
        
        CommonRewardPanel.ShowSimplePanel("", equipItems);
    }

    void ActCodeBatchsGetEvent()
    {
        UpdateUI();
    }

    void UpdateUI()
    {
        // Skipped while hidden; OnShow refreshes the UI anyway.
        bool checkShowUI = Visible;
        if (!checkShowUI)
        {
            return;
        }
        // Hides the button's plei child and the reward list, and shows the check button.
        FindChild("Panel_huodong/Panel_gonggao/Panel_huodongmsg/code/Btn_check_code/plei").SetActive(false);
        FindChild("Btn_check_code").SetActive(true);
        FindChild("Panel_huodong/Panel_gonggao/Panel_huodongmsg/code/Scroll_View").SetActive(false);
    }

    void SetEquipItemData(GameObject go_item, EquipItem equip_item)
    {
        go_item.SetData(equip_item);
        go_item.SetEquipBoxUI(equip_item.equip_id, equip_item.stack_num);
    }

    void UpdateBatchRewardsInfoUI(string code_batch_prefix)
    {
        GameObject go = FindChild("Panel_huodong/Panel_gonggao/Panel_huodongmsg/code/Scroll_View");
        // An unknown prefix hides the reward list instead of showing stale items.
        if (!_act_code_ctrl.model.ActCodeBatchDic.ContainsKey(code_batch_prefix))
        {
            go.SetActive(false);
            return;
        }

        ActivationCodeBatch act_code_batch = _act_code_ctrl.model.ActCodeBatchDic[code_batch_prefix];
        go.SetActive(true);
        List<EquipItem> equipItems = EquipUtils.EquipsHtArr2EquipItems(act_code_batch.reward_equip_nums);
        // Each equipment item is bound to its row through SetEquipItemData.
        go.GetComponent<List>().UpdateItems(equipItems, SetEquipItemData);
    }
}
