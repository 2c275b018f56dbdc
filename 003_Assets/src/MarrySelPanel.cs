/*
 * Lets the player pick a friend as a marriage target. On show it asks the lovers model for
 * eligible friends and draws whatever list the model holds at that moment. When the model raises
 * EnMarryFriendsUpEvent, the list is redrawn; the handler is added in OnInit and removed in
 * OnTerm. Pressing select reads the FriendsData attached to the toggled list item and passes its
 * key and nick to SelMarryTargetEvent subscribers before hiding.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

class MarrySelPanel : mygui2.MyPanel2 {

    LoversControl _lovers_ctrl;
    public event Action<string, string> SelMarryTargetEvent;

    protected override void OnInit ()
    {
        _lovers_ctrl.model.EnMarryFriendsUpEvent += EnMarryFriendsUpEvent;

    }

    protected override void OnTerm ()
    {
        _lovers_ctrl.model.EnMarryFriendsUpEvent -= EnMarryFriendsUpEvent;
    }

    protected override void OnShow ()
    {
        // The request goes out first, and UpdateUI then draws the model's current list at once.
        // The answer arrives later through EnMarryFriendsUpEvent, which redraws the list.
        _lovers_ctrl.model.SendGetMarryFriends();
        UpdateUI();
    }

    protected override void OnHide ()
    {

    }

    protected override void OnClick(string id)
    {
        if (id == "btn_select")
        {
            // Each item carries the FriendsData stored on it by UpdateFriendItemUI, so the
            // selected friend is read back from the toggle.
            var toggle = FindChild<ToggleGroup>("friends_list", false, true).GetFirstSelected();
            if (toggle == null)
            {
                BaseMM.notice.ShowTip(Lang.GetString("marry_select"), false, false);
            }
            else
            {
                var data = mygui_ext.GetData(toggle) as PackFriend.FriendsData;

                if (SelMarryTargetEvent != null)
                {
                    SelMarryTargetEvent(data.friend_unique_key, data.friend_nick);
                }

                PlayHide();
            }
        }
    }

    private void EnMarryFriendsUpEvent ()
    {
        UpdateUI();
    }

    private void UpdateUI ()
    {
        if (Visible)
        {
            var list = FindChild<UnityEngine.UI.List>("friends_list", false, true);

            var en_marry_friends = _lovers_ctrl.model.en_marry_friends;
            // If there are friends, every child is shown, the error text is hidden and the list is
            // filled. If the list is null or empty, all children are hidden except open, greeting
            // and error, and error shows the no-friends message.
            if (en_marry_friends != null && en_marry_friends.Count > 0)
            {
                mygui_ext.SetChildsActive(this.gameObject, true);

                FindChild("error", false, true).SetActive(false);
                list.UpdateItems(en_marry_friends, UpdateFriendItemUI, 0);
            }
            else
            {
                mygui_ext.SetChildsActive(this.gameObject, false);

                FindChild("open", false, true).SetActive(true);
                FindChild("greeting", false, true).SetActive(true);
                mygui_ext.SetTextAndActive(FindChild("error", false, true), Lang.GetString("marry_no_friends"));
            }
        }
    }

    private void UpdateFriendItemUI (GameObject go_item, PackFriend.FriendsData friend_data)
    {
        mygui_ext.SetData(go_item, friend_data);

        // The nullable head id, profession and gender each fall back to 0 before the head image
        // path is built.
        var head_id = friend_data.head_id != null ? (int)friend_data.head_id : 0;
        var prof = friend_data.prof != null ? (int)friend_data.prof : 0;
        var _gender = friend_data.gender != null ? (int)friend_data.gender : 0;

        var url_path = PluginMM.role.model.GetHeadPath(head_id, prof, _gender);
        mygui_ext.SetRawImage(mygui_ext.FindChild(go_item, "head", false, true), url_path);

        // The sprite name is info2_vip followed by the level, so level 3 gives info2_vip3.
        mygui_ext.SetSprite(mygui_ext.FindChild(go_item, "vip", false, true), "info2_vip" + friend_data.vip_level);

        var obj_text = mygui_ext.FindChild(go_item, "text", false, true);

        // The five parts are joined with no separator: the nick, an empty string, the online or
        // offline text, another empty string, and the intimacy text.
        string[] str_arr = new string[5];

        str_arr[0] = friend_data.friend_nick;
        str_arr[1] = "";
        str_arr[2] = friend_data.is_online == true ? Lang.GetString("stat_online") : Lang.GetString("stat_offline");
        str_arr[3] = "";
        str_arr[4] = Lang.GetString("friend_lov_val", friend_data.intimacy);
        mygui_ext.SetText(obj_text, string.Concat(str_arr));
    }
}
