/*
 * Drives a panel that shows the friend donation state: who has sent gifts, how much is left to
 * collect, and whether any gifts remain to send. OnInit caches ten frame slots and a tips popup.
 * OnShow subscribes UpdateUI to the model's donate-info event, and OnHide removes it. UpdateUI
 * fills the slots from DonateInfo.recv_pids and then refreshes red dots and the arrow tip through
 * CheckRedDot. OnClick maps a clicked frame back to the same recv_pids index, so the order of
 * slots in the list must stay in step with that list.
 */
using PackFacebook;
using System;
using System.Collections.Generic;
using UnityEngine;

internal class FBFriendDonateLogic : mygui2.UILogic
{
    /// <summary>
    /// Frames img_frame1 to img_frame10, held at list indices 0 to 9.
    /// </summary>
    private List<GameObject> _item_list;
    private GameObject _tips_root;
    /// <summary>
    /// Sender chosen by clicking a frame. Zero means none is chosen, and btn_add_friend then does
    /// nothing.
    /// </summary>
    private uint _current_add_friend_pid;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void OnInit()
    {
        _tips_root = base.FindChild("donate_tips", false, true);
        _item_list = new List<GameObject>();
        // The list order is what OnClick's IndexOf relies on to find a frame's pid.
        for (int index = 1; index <= 10; index++)
            _item_list.Add(base.FindChild(string.Format("img_frame{0}", (object) index), false, true));
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void OnShow()
    {
        PluginMM.facebook.model.OnDonateInfoUpdate += UpdateUI;
        // Clears any earlier frame selection so a stale pid can't be sent after reopening.
        _current_add_friend_pid = 0u;
        _tips_root.SetActive(false);
        UpdateUI();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void OnHide()
    {
        PluginMM.facebook.model.OnDonateInfoUpdate -= UpdateUI;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void UpdateUI()
    {
        // Model events can fire while the panel is hidden. This check skips the refresh until
        // OnShow calls it again.
        if (!base.Visible)
            return;
        donate_info donateInfo = PluginMM.facebook.model.DonateInfo;
        if (donateInfo == null)
        {
            foreach (GameObject gameObject in _item_list)
                gameObject.SetActive(false);
            SetText("txt_have", Lang.GetString("?????ȡ?????{0}", 0));
            SetText("txt_energy1", Lang.GetString("?????ʣ?????{0}", 0));
            return;
        }
        SetText("txt_have", Lang.GetString("?????ȡ?????{0}", donateInfo.max_num - donateInfo.has_fetch_num));
        SetText("txt_energy1", Lang.GetString("?????ʣ?????{0}", donateInfo.endurance));
        // Every slot is hidden first, so slots left over from a longer earlier list don't stay
        // visible.
        foreach (GameObject gameObject in _item_list)
            gameObject.SetActive(false);
        int num2 = 1;
        // Endurance halved decides how many trailing frames lose their icon. With 5 filled frames
        // and endurance 4, num1 is 2, and the loop below clears the icons at positions 4 and 3.
        int num1 = donateInfo.endurance / 2;
        List<GameObject> gameObjectList = new List<GameObject>();
        // num2 is the 1-based number of the next slot. Once it passes 10 the loop logs and stops,
        // so no more than ten frames are filled.
        foreach (uint recvPid in donateInfo.recv_pids)
        {
            PackFacebook.fb_friend friendByPid = PluginMM.facebook.model.GetFriendByPid(recvPid);
            GameObject gameObject = _item_list[num2 - 1];
            gameObject.SetActive(true);
            // A pid with no matching friend still gets a visible frame and icon, just without a
            // name or avatar.
            if (friendByPid != null)
            {
                mygui_ext.SetText(gameObject, "txt_name", friendByPid.fb_info.name);
                mygui_ext.SetRawImage(gameObject, "img_avatar", friendByPid.fb_info.picture);
            }
            mygui_ext.SetActive(gameObject, "img_icon", true, true);
            gameObjectList.Add(gameObject);
            ++num2;
            if (num2 > 10)
            {
                Log.LogError("??????ص????Ѳ????ڣ???");
                break;
            }
        }
        // num2 is still 1 only when recv_pids was empty.
        SetActive("txt_no_energy", num2 == 1);
        if (gameObjectList.Count > 0)
        {
            for (int index = 1; index <= num1; ++index)
            {
                int lastIndex = gameObjectList.Count - index;
                // The check lastIndex > 0 means the first frame always keeps its icon.
                if (lastIndex > 0)
                    mygui_ext.SetActive(gameObjectList[lastIndex], "img_icon", false, true);
            }
        }
        // CheckRedDot reads DonateInfo without a null check. It is reached here only after
        // DonateInfo was found non-null.
        CheckRedDot();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ShowTips(bool show)
    {
        if (!show)
        {
            // Hiding stops the arrow task started under the same name.
            base.StopTask("taskTips");
            return;
        }
        RectTransform target = FindChild("txt_zengsong", false, true).gameObject.transform as RectTransform;
        base.StartTask("taskTips", task_guide.GuideHelper.ShowArrowTip((object) target, task_guide.ArrowType.Down, (object) Lang.GetString("?ʺ??????ѵľ޵?,?ɻ?ȡ???Կɷ?")));
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void CheckRedDot()
    {
        bool show = false;
        if (PluginMM.facebook.model.friendList.Count > 0)
        {
            List<uint> sendPids = PluginMM.facebook.model.DonateInfo.send_pids;
            // The send button is flagged only when friends exist and nothing has been sent yet.
            // The same value drives the arrow tip below.
            show = sendPids != null && sendPids.Count == 0;
        }
        // The collect-text red dot follows endurance alone.
        bool flag1 = PluginMM.facebook.model.DonateInfo.endurance > 0;
        string flagName2 = "txt_have_redflag";
        if (flag1)
            mygui2.UILogic.AddFlag(flagName2, mygui2.FlagType.RedDot, (object) null, false, -14f, -19f);
        else
            mygui2.UILogic.RemoveFlag(flagName2);
        string flagName1 = "btn_zengsong_redflag";
        if (show)
            mygui2.UILogic.AddFlag(flagName1, mygui2.FlagType.RedDot, (object) null, false, -14f, -19f);
        else
            mygui2.UILogic.RemoveFlag(flagName1);
        ShowTips(show);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void OnClick(string id)
    {
        donate_info donateInfo = PluginMM.facebook.model.DonateInfo;
        if (id == "btn_batch_add_friend")
        {
            Log.LogInfo("ûͷ??NIL,??no response...", new object[0]);
            PluginMM.facebook.inviteFriend();
        }
        else if (id == "btn_fetch")
        {
            if (donateInfo != null)
            {
                if (donateInfo.endurance <= 0)
                {
                    BaseMM.notice.ShowTip(Lang.GetString("??ĵ????㲻??,?????????ѷ??????Կɻ???????!"), false, false);
                    return;
                }
                PluginMM.facebook.model.FetchNaili();
            }
        }
        else if (id == "txt_zengsong")
        {
            OnZengSongClick();
        }
        else if (id == "btn_add_friend")
        {
            if (_current_add_friend_pid != 0u)
                PluginMM.facebook.model.AddToGameFriend(_current_add_friend_pid);
        }
        else if (id == "btn_zengsong")
        {
            OnZengSongClick();
        }
        // Button ids fall through to here as well, so any click that isn't on a frame closes the
        // tips popup.
        if (!id.StartsWith("img_frame"))
        {
            _tips_root.SetActive(false);
            return;
        }
        GameObject frame = FindChild(id, false, true);
        int index = _item_list.IndexOf(frame);
        // A frame outside the cached list, or missing donate info, leaves the selection unchanged.
        if (index < 0 || donateInfo == null)
            return;
        // The frame index is the same as the recv_pids index that UpdateUI used to fill the slot.
        _current_add_friend_pid = donateInfo.recv_pids[index];
        _tips_root.SetActive(true);
        RectTransform rectTransform1 = _tips_root.transform as RectTransform;
        RectTransform rectTransform2 = frame.transform as RectTransform;
        // Moves the popup onto the clicked frame. This assumes both share the same parent layout.
        rectTransform1.anchoredPosition = rectTransform2.anchoredPosition;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void OnZengSongClick()
    {
        donate_info donateInfo = PluginMM.facebook.model.DonateInfo;
        List<PackFacebook.fb_friend> friendList = PluginMM.facebook.model.friendList;
        // With no friends, the tip is shown even if DonateInfo is null.
        if (friendList == null || friendList.Count == 0)
        {
            BaseMM.notice.ShowTip(Lang.GetString("?????????ѽ???????????"), false, false);
        }
        else
        {
            if (donateInfo == null)
                return;
            bool flag = false;
            // Searches for the first friend whose player_id is not in send_pids. One such friend
            // is enough to open the list panel.
            using (List<PackFacebook.fb_friend>.Enumerator enumerator = friendList.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    if (!donateInfo.send_pids.Contains(enumerator.Current.player_id))
                    {
                        flag = true;
                        break;
                    }
                }
            }
            if (flag)
                FBFriendDonateListPanel.ShowListPanel();
            else
                BaseMM.notice.ShowTip(Lang.GetString("No friend left to send a gift to"), false, false);
        }
    }
}
