/*
 * A pop-up panel of actions on one listed member. ShowPanel fills the fields from its arguments
 * and then calls Show, because OnShow and OnClick read those fields. OnShow sets the name label,
 * shows or hides the add-friend and jiaoxiao buttons, and moves the panel to the given
 * RectTransform. Each handled click hides the panel and then passes the stored identity to a
 * PluginMM service.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using mygui2;

public class JiaZuRolePanel : MyPanel2 {

    public string _nick;
    public bool isFriend;
    public int _cid;
    public ulong _gcid;
    public string _unikey;
    public int _prof;
    public int _gender;
    public int _head_id;
    public RectTransform _rt;
    public bool _iscapt;

    protected override void OnInit() {

    }

    protected override void OnShow() {
        //名字
        var straw = FindChild("label_family_plcae");
        mygui_ext.SetText(straw, _nick);

        //按钮
        var add_friend = FindChild("btn_add_friend");
        // The add-friend button appears only when the member is not already a friend.
        if (!isFriend) {
            add_friend.SetActive(true);
        } else {
            add_friend.SetActive(false);
        }
        // _rt must be non-null, because the panel takes its world position.
        gameObject.transform.position = _rt.position;

        var jiaoxiao = FindChild("btn_jiaoxiao");
        // The jiaoxiao button appears only when _iscapt is true.
        if (_iscapt) {
            jiaoxiao.SetActive(true);
        } else {
            jiaoxiao.SetActive(false);
        }
    }

    protected override void OnClick(string id) {
        Action doit = null;
        switch (id) {
            case "btn_look_data":
                Hide();
                PluginMM.other_role.ShowRole(_gcid);
                break;

            case "btn_private_chat":
                Hide();
                PluginMM.chat_sys.OpenChatSecret(_gcid, _unikey, _nick, 0, _gender, _prof, _head_id, 0);
                break;

            case "btn_add_friend":
                Hide();
                PluginMM.friend.AddFriend(_unikey, _gcid, _nick, _prof, _gender);
                break;

            case "btn_black":
                Hide();
                PluginMM.blackfriend.AddBlack(_unikey, _gcid, _nick, _prof, _gender);
                break;

            case "btn_jiaoxiao":
                Hide();
                // Lang formats the message with _nick in its {0} placeholder.
                var mt = Lang.GetString(WWW.UnEscapeURL("%u786E%u5B9A%u79FB%u4EA4%u6027%u5192%u9669%253F%u5168%u90E8%u4E8B%u52A1%u90CE%u6743%u9650%u5C06%u8F6C%u5230%u3010{0}%u3011%u540D%u4E0B"), _nick);
                // doit is always null at this point, so the lambda is always created; it is passed
                // to ShowYesNo rather than run directly, and it sends _cid.
                if (doit == null) doit = () => {
                    PluginMM.jiazu.model.SendC2B_FAMILY_ABDICATE(_cid);
                };
                CommonMessagePanel.ShowYesNo("", mt, doit, null);
                break;
        }
    }

    public static JiaZuRolePanel ShowPanel(string nick, bool isFriend, int friend_cid, ulong gcid, string unikey, int prof, int gender, int headid, RectTransform rt, bool iscapt) {
        var p = new JiaZuRolePanel();
        p._nick = nick;
        p.isFriend = isFriend;
        // friend_cid becomes _cid, which only the jiaoxiao request reads.
        p._cid = friend_cid;
        p._gcid = gcid;
        p._unikey = unikey;
        p._prof = prof;
        p._gender = gender;
        p._head_id = headid;
        p._rt = rt;
        p._iscapt = iscapt;
        p.Show();
        return p;
    }
}
