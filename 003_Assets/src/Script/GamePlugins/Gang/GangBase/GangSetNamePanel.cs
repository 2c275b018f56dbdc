/*
 * Collects a name, a badge and the apply-check option, then sends a build request whose kind is
 * GangType. OnShow turns the apply toggle on, fills the limit text (adding the build_gang cost
 * when GangType is 1) and shows the current badge. The badge button opens a picker whose callback
 * replaces m_selectid. Confirming with a non-empty name sends SendBuildGang and hides the panel.
 */
using System;
using entity;
using mygui2;
using UnityEngine.UI;
using UnityEngine;
public class GangSetNamePanel : MyPanel2
{
    /// <summary>
    /// A value of 1 shows the gang text with its cost and shows m_X. Any other value shows the
    /// faction text and hides m_X. The value is also passed to the badge picker and to
    /// SendBuildGang.
    /// </summary>
    public int GangType = 1;
    Toggle m_ApplyCheckFlag;
    InputField m_GangText;
    /// <summary>
    /// Static, so the chosen badge persists across instances and shows; 0 means no badge has been
    /// picked yet.
    /// </summary>
    static int m_selectid = 0;
    protected override void OnInit()
    {
        m_ApplyCheckFlag = FindChild("setfr/Panel_Main/Apply/Panel_Check/m_flag").GetComponent<Toggle>();
        m_GangText = FindChild("setfr/Panel_Main/Panel_Left/Panel_Input1/inputField3").GetComponent<InputField>();
    }
    protected override void OnShow()
    {
        m_ApplyCheckFlag.isOn = true;
        var go = FindChild("setfr/Panel_Main/Panel_Right", false, true);
        if (GangType == 1)
        {
            var ct = PluginMM.equipControl.model.GetEquipPrice("build_gang", 99999);
            mygui_ext.SetText(FindChild("setfr/Panel_Main/Panel_Left/Panel_Input1/limit_info", false, true) , Lang.GetString("set_gang_name_text", TipsUtils.GetConsumeTipsicon(ct, true)));
            go.FindChild("m_X", false, true).SetActive(true);
        }
        else
        {
            mygui_ext.SetText(FindChild("setfr/Panel_Main/Panel_Left/Panel_Input1/limit_info", false, true), Lang.GetString("set_faction_name_text"));
            go.FindChild("m_X", false, true).SetActive(false);
        }
        if (m_selectid == 0)
        {
            // The integer Random.Range excludes its upper bound, so with 10 badges the result is 1
            // to 9. This runs only while the id is 0, so later shows keep the earlier badge.
            m_selectid = UnityEngine.Random.Range(1, DB.GangBadgeList.Count);
        }
        mygui_ext.SetSprite(go, GangUtil.GetBadgeSpriteId_HeadInfo(m_selectid));
    }
    protected override void OnChange(string id)
    {
        switch (id)
        {
            case "setfr/Panel_Main/Panel_Left/Panel_Input1/inputField3":
                // The placeholder shows only while the field is empty; the early return just skips
                // the break.
                if (m_GangText.text != "")
                {
                    FindChild("setfr/Panel_Main/Panel_Left/Panel_Input1/Placeholder", false, true).SetActive(false);
                    return;
                }
                else
                {
                    FindChild("setfr/Panel_Main/Panel_Left/Panel_Input1/Placeholder", false, true).SetActive(true);
                };
                break;
            default:
                break;
        }
    }
    protected override void OnClick(string id)
    {
        switch (id)
        {
            //选择自定义图标类
            case "Panel_Search_btn":
                {
                    PluginMM.gang.Showchangeicon(m_selectid, (selectid) =>
                    {
                        // A callback value of 0 keeps the current badge and sprite unchanged.
                        if (selectid == 0)
                        {
                            return;
                        }
                        m_selectid = selectid;
                        mygui_ext.SetSprite(FindChild("setfr/Panel_Main/Panel_Right", false, true), GangUtil.GetBadgeSpriteId_HeadInfo(m_selectid));
                    }, GangType);
                    break;
                }
            //确认建帮
            case "Panel_Btn_Search":
                {
                    bool normal = m_GangText.text != "";
                    if (normal == false)
                    {
                        BaseMM.notice.ShowTip(Lang.GetString("not_input_gang_name"));
                        return;
                    }
                    // The panel hides right after sending and does not wait for a reply; the badge
                    // id may be one kept from an earlier show.
                    PluginMM.gang.model.SendBuildGang(GangType, m_GangText.text, m_ApplyCheckFlag.isOn,m_selectid);
                    Hide();
                    break;
                }
            default:
                break;
        }
    }
}
