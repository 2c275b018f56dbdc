using System.Collections.Generic;
using UnityEngine;

public class OtherRoleControl : Control
{
    public OtherRoleModel model;

    /// <summary>
    /// Stays null until the first ShowRole, so every Hide call checks it first.
    /// </summary>
    OtherRolePanel _detail_panel;
    ViewOtherRolePanel _view_panel;

    public override void OnAppInit()
    {
        PluginMM.chat_sys.model.OnClickLinkEvent += OnClickChatLink;
    }

    public void OnViewError(PackViewCharacter.B2C_CHARACTERS_VIEW_OTHER_ERR error)
    {
        if (error.other_view_type == (int)CharactersViewOtherType.E_OTHER_VIEW_BY_UNIQUE_KEY)
        {
            BaseMM.notice.ShowTip(Lang.GetString("role_unique_key_invalid"));
        }
        else
        {
            BaseMM.notice.ShowTip(Lang.GetString("role_all_http_error"));
        }
        if (_detail_panel != null)
        {
            _detail_panel.Hide();
        }
    }

    public void ShowRole(ulong gcid, string tmp_nick = null, int? tmp_arena_rank = null, string sel_sub_tab_name = "")
    {
        if (ObjUtils.IsSelfRole(gcid))
        {
            PluginMM.role.ShowMainRolePanel("Appear", "");
            return;
        }
        if (!PluginMM.mainRole.IsSameArea(gcid))
        {
            string s = Lang.GetString("role_error_gcid_area");
            // In the editor only, both area ids are appended to the tip to help explain the
            // mismatch.
            if (Application.isEditor)
            {
                s += "," + "selfAid：" + ObjUtils.GetAidByGcid(PluginMM.role.model.role.gcid).ToString();
                s += ",otherAid：" + ObjUtils.GetAidByGcid(gcid).ToString();
            }
            BaseMM.notice.ShowTip(s);
            return;
        }
        model.RequestRoleInfo(gcid, false);
        if (_detail_panel == null)
            _detail_panel = new OtherRolePanel();
        // Set before the panel's ShowRole so the chosen sub tab applies to this display.
        _detail_panel.sel_sub_tab_name = sel_sub_tab_name;
        _detail_panel.ShowRole(gcid, tmp_nick, tmp_arena_rank);
    }

    public void HideDetailPanel()
    {
        if (_detail_panel != null)
        {
            // An already hidden panel is left alone rather than hidden again.
            bool isPanelHide = !_detail_panel.Visible;
            if (isPanelHide)
                return;
            _detail_panel.Hide();
        }
    }

    public void ViewObj(ObjBehaviour obj)
    {
        if (obj == null)
            return;
        RoleAppearData p = obj.Data.appear as RoleAppearData;
        if (p == null)
            return;
        // Continues only for a role that is not the main role and is in the same area; anything
        // else is ignored without a tip.
        if ((!obj.IsMainRole && PluginMM.mainRole.IsSameArea(p.gcid)) == false)
            return;
        // Passes null for unikey and rt, anchoring the popup at the object's head offset 30 units
        // along x, with chat shown but forbid-chat and delete-chat off.
        ShowViewPanel(p.gcid, p.nick, (int)p.gender, (int)p.prof, p.head_pic_id, 0, null, null, obj.HeadPos, new Vector2(30f, 0f), true, false, false);
    }

    public void ShowViewPanel(ulong gcid, string nick, int gender, int prof, int head_id, int head_frame_id, string unikey, RectTransform rt, bool show_chat = true, bool show_forbid_chat = true, bool delete_chat = false)
    {
        // Passes a null world position and a zero offset, leaving rt as the only anchor.
        ShowViewPanel(gcid, nick, gender, prof, head_id, head_frame_id, unikey, rt, null, Vector2.zero, show_chat, show_forbid_chat, delete_chat);
    }

    public void ShowViewPanel(ulong gcid, string nick, int gender, int prof, int head_id, int head_frame_id, string unikey, RectTransform rt, Vector3? world_pos, Vector2 offset, bool show_chat = true, bool show_forbid_chat = true, bool delete_chat = false)
    {
        if (_view_panel == null)
            _view_panel = new ViewOtherRolePanel();
        _view_panel.SetInfo(gcid, nick, gender, prof, head_id, head_frame_id, unikey, rt, world_pos, offset, show_chat, show_forbid_chat, delete_chat);
        _view_panel.Show();
    }

    void OnClickChatLink(string id)
    {
        if (id.StartsWith("qrkey://"))
        {
            Dictionary<string, string> dict = TextParser.ParseUrl(id);
            // A missing gcid falls back to 0, and the link is then ignored.
            ulong gcid = StringDictUtils.GetULong(dict, "gcid", 0);
            if (gcid == 0)
                return;
            ShowRole(gcid);
        }
    }
}
