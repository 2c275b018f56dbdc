/*
 * Shows a pop-up of actions on another player. The caller fills it with SetInfo, then OnShow
 * chooses which buttons are visible and clickable and adds up the panel height. InitPos then uses
 * that height to keep the panel on screen. Friend and blacklist buttons need function 83 to be
 * open and a non-null unikey. The flower button needs gender 2 and the same area. The ban button
 * needs a ban permission from chat_sys. Each handled click hides the panel and passes the stored
 * identity fields to the matching system.
 */
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using mygui2;

public class ViewOtherRolePanel : MyPanel2
{
    ulong _gcid;
    RectTransform _rt;
    Vector3? _world_pos;
    Vector2 _offset;
    string _nick;
    int _gender;
    int _prof;
    string _unikey;
    bool _show_chat;
    bool _show_forbid_chat;
    bool _show_delete_chat;
    int _head_id = 0;
    int _head_frame_id = 0;
    int _panel_height = 0;

    /// <summary>
    /// Only stores its arguments and refreshes nothing, so call it before the panel is shown. For
    /// placement, rt wins over world_pos. When both are null, the panel keeps its layout position.
    /// </summary>
    public void SetInfo(ulong gcid, string nick, int gender, int prof, int head_id, int head_frame_id, string unikey, RectTransform rt, Vector3? world_pos, Vector2 offset, bool show_chat, bool show_forbid_chat, bool delete_chat)
    {
        _gcid = gcid;
        _nick = nick;
        _rt = rt;
        _world_pos = world_pos;
        _gender = gender;
        _prof = prof;
        _offset = offset;
        _unikey = unikey;
        _show_chat = show_chat;
        _show_forbid_chat = show_forbid_chat;
        _show_delete_chat = delete_chat;
        _head_id = head_id;
        _head_frame_id = head_frame_id;
    }

    protected override void OnShow()
    {
        // Base height before the optional rows. The friend, blacklist, flower and ban rows each
        // add 64, and the chat and delete buttons add nothing. With friend, blacklist and flower
        // shown, the height is 197 + 3 × 64 = 389.
        _panel_height = 197;

        SetText("nick_text", _nick);
        SetActive("iq_add_friend", _show_chat);

        if (PluginMM.func_open.IsFuncOpen(83) && _unikey != null)
        {
            SetActive("add_friend_btn", true);
            // A non-null but empty unikey skips the friend lookup, so the add button stays grey
            // and disabled. Otherwise the button is disabled only when the key already belongs to
            // a friend.
            bool btn_add_un_inter = true;
            if (!string.IsNullOrEmpty(_unikey))
            {
                btn_add_un_inter = PluginMM.friend.isFriend(_unikey);
            }
            Button btn_add = FindChild<Button>("add_friend_btn", false, true);
            btn_add.interactable = !btn_add_un_inter;
            ugui_ext.SetGrayAll(btn_add.gameObject, btn_add_un_inter, true, false);
            _panel_height += 64;

            SetActive("black_btn", true);
            Button btn_black = FindChild<Button>("black_btn", false, true);
            bool btn_black_un_inter = PluginMM.blackfriend.isBlack(_unikey);
            btn_black.interactable = !btn_black_un_inter;
            ugui_ext.SetGrayAll(btn_black.gameObject, btn_black_un_inter, true, false);
            _panel_height += 64;
        }
        else
        {
            SetActive("add_friend_btn", false);
            SetActive("black_btn", false);
        }

        // 处理删除联系人聊天信息 显示
        SetActive("delete_chat_btn", _show_delete_chat);

        Log.LogInfo("show_delete_chat... {0}", _show_delete_chat);

        if (_gender == 2 && PluginMM.mainRole.IsSameArea(_gcid))
        {
            SetActive("flower_btn", true);
            _panel_height += 64;
        }
        else
        {
            SetActive("flower_btn", false);
        }

        #region 禁言按钮检测处理
        Button btn_forbid = FindChild<Button>("forbid_chat_btn", false, true);
        if (_show_forbid_chat)
        {
            BAN_PERMISSION per = BAN_PERMISSION.BAN_NONE;
            int ban_time = 0;
            PluginMM.chat_sys.GetBanChatTimes(_gcid, out per, out ban_time);

            // BAN_NONE hides the button. A ban_time of 0 still shows it, but grey and not
            // clickable. BAN_BAN uses a different tip text from the other permissions, and both
            // tips are formatted with ban_time.
            if (per != BAN_PERMISSION.BAN_NONE && PluginMM.mainRole.IsSameArea(_gcid))
            {
                _panel_height += 64;
                btn_forbid.gameObject.SetActive(true);

                bool cur_un_interactable = ban_time == 0;
                ugui_ext.SetGrayAll(btn_forbid.gameObject, cur_un_interactable, true, false);
                btn_forbid.interactable = !cur_un_interactable;

                if (per == BAN_PERMISSION.BAN_BAN)
                {
                    SetText("forbidtext1", Lang.GetString("LANG_BAN_CHAT_TIP66", ban_time));
                }
                else
                {
                    SetText("forbidtext1", Lang.GetString("LANG_BAN_CHAT_TIMES_TIP", ban_time));
                }
            }
            else
            {
                btn_forbid.gameObject.SetActive(false);
            }
        }
        else
        {
            btn_forbid.gameObject.SetActive(false);
        }
        #endregion

        // Runs last so that _panel_height already counts every row added above.
        InitPos();
    }

    /// <summary>
    /// Clamps the panel to a 960 by 640 area around its anchor, with half sizes 480 and 320. The
    /// code treats pos.x as the left edge and pos.y as the top edge; w is the width and h the
    /// height.
    /// </summary>
    void InitPos()
    {
        var rt = gameObject.transform as RectTransform;

        int x = 960;
        int y = 640;
        int w = 184;
        int h = _panel_height;

        if (_rt != null)
        {
            // Anchored to another RectTransform, the panel copies its world position and only the
            // bottom edge is clamped.
            rt.position = _rt.position;
            var pos = rt.anchoredPosition;
            // With h = 261 and pos.y = -100, the bottom edge is -361, below -320, so pos.y becomes
            // -320 + 261 = -59.
            if (pos.y - h < -1 * y / 2)
            {
                pos.y = -1 * y / 2 + h;
            }
            rt.anchoredPosition = pos;
        }
        else if (_world_pos.HasValue)
        {
            var parent = rt.parent as RectTransform;
            // The world point is mapped into the parent's rect and shifted by _offset, then all
            // four sides are clamped.
            var pos = CameraUtils.World2RectPos(_world_pos.Value, parent.rect) + _offset;

            // For example, pos.x = 400 with w = 184 reaches 584, past 480, so pos.x becomes 296.
            if (pos.x + w > x / 2)
            {
                pos.x = x / 2 - w;
            }
            if (pos.x < x / 2 * -1)
            {
                pos.x = x / 2 * -1;
            }
            if (pos.y - h < -1 * y / 2)
            {
                pos.y = -1 * y / 2 + h;
            }
            if (pos.y > y / 2)
            {
                pos.y = y / 2;
            }
            rt.anchoredPosition = pos;
        }
    }

    /// <summary>
    /// Ids not listed here are ignored and leave the panel open.
    /// </summary>
    protected override void OnClick(string str)
    {
        if (str == "flower_btn")
        {
            Hide();
            PluginMM.global_charm.ShowSendFlowersPanel(_gcid, _nick, _prof, _gender);
        }
        else if (str == "add_friend_btn")
        {
            Hide();
            PluginMM.friend.AddFriend(_unikey, _gcid, _nick, _prof, _gender);
        }
        else if (str == "black_btn")
        {
            Hide();
            PluginMM.blackfriend.AddBlack(_unikey, _gcid, _nick, _prof, _gender);
        }
        else if (str == "askforhelp_btn")
        {
            Hide();
            PluginMM.other_role.ShowRole(_gcid);
        }
        else if (str == "iq_add_friend")
        {
            Hide();
            PluginMM.chat_sys.OpenChatSecret(_gcid, _unikey, _nick, 0, _gender, _prof, _head_id);
        }
        else if (str == "forbid_chat_btn")
        {
            Hide();
            BAN_PERMISSION per = BAN_PERMISSION.BAN_NONE;
            int ban_time = 0;
            // Ban state is read again at click time. BanChat runs only when the time is non-zero
            // and the permission is not BAN_NONE, but the panel is already hidden either way.
            PluginMM.chat_sys.GetBanChatTimes(_gcid, out per, out ban_time);
            if (ban_time != 0 && per != BAN_PERMISSION.BAN_NONE)
            {
                PluginMM.chat_sys.BanChat(_gcid, _nick);
            }
        }
        else if (str == "delete_chat_btn")
        {
            Hide();
            ChatLog.gs_chatlog.deleteSecretConfirm(_unikey);
        }
    }
}
