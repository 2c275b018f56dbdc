/*
 * Shows the Facebook friendship city, redrawn by UpdateUI from the Facebook model whenever the
 * panel is shown or the model raises its friend-info event. Below the last configured level it
 * shows the current and next city, the reward for the next level and friend-count progress. At the
 * last level it shows the top city instead. OnInit subscribes to the event and OnTerm
 * unsubscribes. Clicks ask the model to upgrade the city, invite friends through the controller,
 * or open a help text.
 */
using UnityEngine;
using System;
using entity;
using PackFacebook;
using System.Collections.Generic;
using UnityEngine.UI;

using mygui2;

class FBFriendshipCityLogic : UILogic
{
    /// <summary>
    /// All data shown comes through this controller's model: BuildInfo, citylevel and friendList.
    /// </summary>
    private FacebookControl _facebook_ctrl;

    protected override void OnInit()
    {
        // Paired with the removal in OnTerm, so a terminated panel stops receiving friend-info
        // updates.
        _facebook_ctrl.model.OnFriendInfoUpdate += OnFriendInfoUpdate;
    }

    protected override void OnShow()
    { 
        UpdateUI();
    }

    protected override void OnHide()
    {
    }

    protected override void OnTerm()
    {
        _facebook_ctrl.model.OnFriendInfoUpdate -= OnFriendInfoUpdate;
    }

    protected override void OnClick(string id)
    {
        if (id == "Frame_EnterDoubleCoinCallFrames2")
        {
            _facebook_ctrl.model.SendFriendshipCityUpgrade();
        }
        else if (id == "Frame_ButtonInviteFrames11")
        {
            _facebook_ctrl.inviteFriend();
        }
        else if (id == "Frame_Help")
        {
            CommonHelpPanel.ShowHelp(Lang.GetString("L_FACEBOOK_FRIENDSHIPCITY_HELP_TEXT"));
        }
    }

    protected override void OnChange(string id)
    {

    }

    private void OnFriendInfoUpdate()
    {
        UpdateUI();
    }

    private void UpdateUI()
    {
        // Events can arrive while the panel is hidden; those updates are skipped, since OnShow
        // rebuilds the panel anyway.
        if (!Visible)
        {
            return;
        }

        GameObject Frame_OfficialLikesUnlockingCityFrames1_1 = FindChild("Frame_OfficialLikesUnlockingCityFrames1", false, true);
        GameObject Frame_OfficialLikesEnterUnlockFrames1_1 = FindChild("Frame_OfficialLikesEnterUnlockFrames1", false, true);
        GameObject button = FindChild("Frame_EnterDoubleCoinCallFrames2", false, true);
        GameObject Frame_ButtonInviteFrames11_1 = FindChild("Frame_ButtonInviteFrames11", false, true);
        // Until BuildInfo is set, every child is hidden and nothing else is touched.
        if (_facebook_ctrl.model.BuildInfo == null)
        {
            mygui_ext.SetChildsActive(gameObject, false);
            return;
        }

        mygui_ext.SetChildsActive(gameObject, true);
        // The invite button stays hidden in both branches below.
        Frame_ButtonInviteFrames11_1.SetActive(false);

        List<PackFacebook.build_conf> build = _facebook_ctrl.model.BuildInfo.level_2_conf;
        // The highest level is taken from the last entry, so level_2_conf is treated as ordered by
        // level.
        int price_level = build[build.Count - 1].level;
        int i = _facebook_ctrl.model.citylevel;

        // Below the top level the upgrade panel shows; at or above it the max panel shows and the
        // upgrade button is disabled.
        bool show_level_reward = price_level > _facebook_ctrl.model.citylevel;
        if (show_level_reward)
        {
            Frame_OfficialLikesEnterUnlockFrames1_1.SetActive(true);
            Frame_OfficialLikesUnlockingCityFrames1_1.SetActive(false);

            GameObject citys = mygui_ext.FindChild(Frame_OfficialLikesEnterUnlockFrames1_1, "Frame_Citys", false, true);
            GameObject next_city = mygui_ext.FindChild(citys, "Frame_NextCity", false, true);
            GameObject cur_city = mygui_ext.FindChild(citys, "Frame_CurCity", false, true);
            GameObject arrow = mygui_ext.FindChild(citys, "Frame_Arrow", false, true);
            UnityEngine.UI.List ls = mygui_ext.FindChild<UnityEngine.UI.List>(Frame_OfficialLikesEnterUnlockFrames1_1, "Frame_AwardHelpPanelFrames9/Frame_AwardInformationPopPanelFrames9/Frame_ContentAwardPropsFrames9/4Frame_CityItemScrollview/Viewport/Content", false, true);

            // Image paths zero-pad the level to two digits after City_0: level 3 gives City_003
            // and the next city City_004. At level 0 there is no current city, so only the next
            // one is drawn and the arrow is hidden.
            if (i != 0)
            {
                arrow.SetActive(true);
                cur_city.SetActive(true);
                mygui_ext.SetRawImage(mygui_ext.FindChild(cur_city, "Frame_Image", false, true), "img://Images/City/City_0" + string.Format("{0:D2}", i));
                mygui_ext.SetRawImage(mygui_ext.FindChild(next_city, "Frame_Image", false, true), "img://Images/City/City_0" + string.Format("{0:D2}", (i + 1)));
                mygui_ext.SetText(cur_city, Lang.GetString("L_FACEBOOK_BUILD_" + i));
                mygui_ext.SetText(next_city, Lang.GetString("L_FACEBOOK_BUILD_" + (i + 1)));
            }
            else
            {
                arrow.SetActive(false);
                cur_city.SetActive(false);
                mygui_ext.SetRawImage(mygui_ext.FindChild(next_city, "Frame_Image", false, true), "img://Images/City/City_0" + string.Format("{0:D2}", (i + 1)));
                mygui_ext.SetText(next_city, Lang.GetString("L_FACEBOOK_BUILD_" + (i + 1)));
            }

            // build is indexed by the current level, so the entry at citylevel supplies the reward
            // and needed friend count for the next upgrade; at level 0 the first entry is used.
            List<EquipItem> equips = EquipUtils.EquipsHtArr2EquipItems( build[i].reward);
            ls.UpdateItems(equips, SetEquipItemData);

            UpdateProgressUI(Frame_OfficialLikesEnterUnlockFrames1_1, build[i].friend_num);
            button.GetComponent<Button>().interactable = true;
        }
        else
        {
            Frame_OfficialLikesEnterUnlockFrames1_1.SetActive(false);
            Frame_OfficialLikesUnlockingCityFrames1_1.SetActive(true);

            GameObject max_city = mygui_ext.FindChild(Frame_OfficialLikesUnlockingCityFrames1_1, "Frame_MaxCity", false, true);
            mygui_ext.SetRawImage(mygui_ext.FindChild(max_city, "Frame_Image", false, true), "img://Images/City/City_0" + string.Format("{0:D2}", price_level));
            mygui_ext.SetText(max_city, Lang.GetString("L_FACEBOOK_BUILD_" + price_level));

            // The label reads the max text followed by the friend count in brackets, e.g. " (12)"
            // with twelve friends.
            string max_text = string.Concat(Lang.GetString("L_FACEBOOK_BUILD_MAX"), " (", _facebook_ctrl.model.friendList.Count, ")");
            mygui_ext.SetText(mygui_ext.FindChild(Frame_OfficialLikesUnlockingCityFrames1_1, "Label", false, true), max_text);

            //gray button
            button.GetComponent<Button>().interactable = false;
        }
    }

    /// <summary>
    /// Callback for UpdateItems that draws one reward box per equipment item, with its stack count
    /// in the corner.
    /// </summary>
    private void SetEquipItemData(GameObject go_item, EquipItem item_data)
    {
        equip_ext.SetEquipBoxUI(go_item, item_data.equip_id, item_data.stack_num, 0, (int)equip_ext.CORNER_TYPE.count, true, false, true);
    }
    
    private void UpdateProgressUI(GameObject go_content, int need_friend_num)
    {
        GameObject progress = mygui_ext.FindChild(go_content, "Frame_FloorSlider", false, true);
        GameObject slider = mygui_ext.FindChild(progress, "Frame_Slider", false, true);
        GameObject add_slider = mygui_ext.FindChild(progress, "Frame_SliderAdd", false, true);

        int current_friend_num = 0;
        current_friend_num = _facebook_ctrl.model.friendList.Count;

        // Integer percent, truncated: 3 friends of 8 needed gives 300 / 8 = 37, shown as 0.37 on
        // the slider. The value is not capped, so 10 of 8 gives 1.25.
        int process = current_friend_num * 100 / need_friend_num;
        slider.GetComponent<UnityEngine.UI.ClipSlider>().Value = process / 100.0f;
        // The add slider is reset to empty on every update.
        add_slider.GetComponent<UnityEngine.UI.ClipSlider>().Value = 0f;

        GameObject text = mygui_ext.FindChild(progress, "ButtonText", false, true);
        // The label shows the current and needed friend counts through the FORMAT_PROGRESS string.
        mygui_ext.SetText(text, Lang.GetString("FORMAT_PROGRESS", current_friend_num, need_friend_num));
    }

}
