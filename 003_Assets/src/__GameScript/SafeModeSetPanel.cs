/*
 * Shows the player's safe-mode setting and redname value and lets the player change them. OnInit
 * subscribes to model updates and OnTerm removes the subscription, so each server update redraws
 * the panel through UpdateUI. UpdateUI tags the three toggles with mode values 0, 1 and 2, and
 * OnChange reads a tag back and sends it as the new mode. The clear button hands off to
 * SafeModeControl's dialog, but only while redname is positive.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using mygui2;

class SafeModeSetPanel : MyPanel2
{
    private SafeModeControl _safe_mode_ctrl;

    // close button child name: held only as a hidden string
    const string BUTTON_CLOSE = "<hidden>";

    protected override void OnInit()
    {
        _safe_mode_ctrl.model.SafeModeUpdateEvent += SafeModeUpdateEvent;
    }

    protected override void OnTerm()
    {
        _safe_mode_ctrl.model.SafeModeUpdateEvent -= SafeModeUpdateEvent;
    }

    protected override void OnShow()
    {
		this.UpdateUI();
    }

    protected override void OnChange(string id)
    {
        switch (id)
        {
            case "PanelCenter":
                // The toggle's data is the mode number that UpdateUI assigned, so this depends on
                // the panel having been shown at least once.
                var toggle = _cur_event_data.item as Toggle;

                var safe_mode = Convert.ToInt32( toggle.GetData());

                _safe_mode_ctrl.model.SendSetSafeMode2PKServ(safe_mode);

                break;
            default:
                break;
        }
    }

    protected override void OnHide()
    {
    }

    protected override void OnClick(string id)
    {
        if (id == BUTTON_CLOSE)
        {
            CommonMessagePanel.ShowOk("", Lang.GetString("WARN_CLEAR_REDNAME", 3, 2), null, null, "", 0);
        }
        else if (id == "btn_clear_redname")
        {
            // A redname of zero or less has nothing to clear, so the player gets a tip and no
            // dialog opens.
            if (_safe_mode_ctrl.model.SafeModeInfoData.redname <= 0)
            {
                BaseMM.notice.ShowTip(Lang.GetString("0Redoing"), false, false);

                return;
            }

            _safe_mode_ctrl.ShowClearRednameBox();
        }
    }

    public override void OnCollectDepends(ResPack pack)
    {
    }

    void SafeModeUpdateEvent()
    {
        this.UpdateUI();
    }

    void UpdateUI()
    {
        // Updates can arrive while the panel is hidden, and they are skipped here. OnShow redraws
        // the panel when it next appears.
        if (this.Visible == false)
        {
            return;
        }

        var panel = this.FindChild("PanelCenter");

        int safe_mode = _safe_mode_ctrl.model.SafeModeInfoData.safe_mode;

        // Only the description that matches the current mode stays active. For example, mode 1
        // shows only the second description.
        mygui_ext.FindChild(panel, "safe_mode_desc_1").SetActive(safe_mode == 0);
        mygui_ext.FindChild(panel, "safe_mode_desc_2").SetActive(safe_mode == 1);
        mygui_ext.FindChild(panel, "safe_mode_desc_3").SetActive(safe_mode == 2);

        var toggle = mygui_ext.FindChild(panel, "toggle_start_no");

        toggle.SetData(0);

        mygui_ext.FindChild(panel, "toggle_start_jiaozhan").SetData(1);

        mygui_ext.FindChild(panel, "toggle_start_modo").SetData(2);

        string redname_desc = "";

        int redname = _safe_mode_ctrl.model.SafeModeInfoData.redname;

        string redname_status = this.GetRednameStatusName(redname);

        if (!string.IsNullOrEmpty(redname_status))
        {
            redname_desc = Lang.GetString("RedDesc", redname, redname_status);
        }
        else
        {
            redname_desc = Lang.GetString("RedDescNormal", redname);
        }

        FindChild("redname_desc", false, true).SetText(redname_desc);

        // The clear button needs a VIP level above zero and a positive redname.
        this.SetActive("btn_clear_redname", PluginMM.role.model.role.vip > 0 && redname > 0);

        // The first toggle is hidden in scenes whose sort id is 46.
        this.SetActive("toggle_start_no", (PluginMM.scene.model.scene_base.scene_sort_id != 46));
    }

    private string GetRednameStatusName(int redname)
    {
        string text;

        // The checks run from the highest threshold down, so redname 15 picks pkValue_4. Values
        // below 3 return an empty string, which makes UpdateUI use RedDescNormal.
        if (redname >= 21)
        {
            text = Lang.GetString("pkValue_5");
        }
        else if (redname >= 11)
        {
            text = Lang.GetString("pkValue_4");
        }
        else if (redname >= 3)
        {
            text = Lang.GetString("3");
        }
        else
        {
            text = "";
        }

        return text;
    }
}
