/*
 * Shows the reward for liking the official Facebook page and takes the player through three
 * states: a button to open Facebook, then a claim button, then a done marker once the counter
 * shows nothing pending. updateview picks which of the three frames is active from a counter and a
 * per-role local flag. updateItemlist fills the reward list from the model. OnClick sets that flag
 * or requests the reward. OnInit must run before OnShow, because it caches the list that OnShow
 * fills.
 */
using UnityEngine;
using System.Collections;
using entity;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using mygui2;

public  class FBFriendLikeLogic : UILogic
{

    /// <summary>
    /// Cached in OnInit; updateItemlist clears and refills it each time the panel is shown.
    /// </summary>
    List m_itemlist;

    protected override void OnInit()
    {
        m_itemlist = FindChild("Frame_ArrowTwineScrollView2/Content/Content", false, true).GetComponent<List>();
    }

    protected override void OnShow()
    {
        updateview();
        updateItemlist();
    }

    void updateItemlist()
    {
        if (!Visible) return;

        m_itemlist.RemoveAllItems();

        if (PluginMM.facebook.model.like_reward == null)
        {
            return;
        }

        // like_reward is read as non-generic dictionary entries, each key an equipment id and each
        // value a count, both cast to int; each pair adds one item box with the count in its
        // corner.
        var iter = PluginMM.facebook.model.like_reward.GetEnumerator();
        while (iter.MoveNext())
        {
            var data = (DictionaryEntry)iter.Current;
            int equip_id = (int)data.Key;
            int count = (int)data.Value;
            GameObject pack_item = m_itemlist.AddItem();
            equip_ext.SetEquipBoxUI(pack_item, equip_id, count, 0, (int)equip_ext.CORNER_TYPE.count, true, false, true);
        }
    }

    void updateview()
	{
        if (!Visible) return;

        PackCounters.counter like_counter = PluginMM.counter.GetCounter(CounterDefs.COUNTER_BASE_ID_FACEBOOK_MARK);
        uint need_count = 0;
        if (like_counter != null)
		{
            // Unsigned difference: for example, a stored-up count of 1 with 0 used gives 1, so a
            // reward is still pending. With no counter the value stays 0 and the panel shows the
            // done state.
            need_count = like_counter.now_storeup_count - like_counter.count;
        }
        else
        {
            Log.LogError("FB like counter is null");
        }

        ulong gcid = PluginMM.role.model.role.gcid;
        GameObject participate_btn = FindChild("Frame_ParticipateOfficialFacebookFrames2", false, true);
        GameObject already_btn = FindChild("Frame_GreenAlreadyFrames2", false, true);
        GameObject offical_like_sub_btn = FindChild("Frame_EnterDoubleCoinCallFrames2", false, true);
        // The flag is keyed by gcid, so each role keeps its own record of having visited the page.
        bool received = MyPlayerPrefs.GetBoolean("FB_GET_LIKE_REWARD_" + gcid, false);

        Log.LogInfo("need_count = {0}", need_count);

        // Exactly one of the three frames is left active: done when nothing is pending, otherwise
        // open-Facebook until the flag is set, then claim.
        if (need_count == 0)
        {
            participate_btn.SetActive(false);
            offical_like_sub_btn.SetActive(false);
            already_btn.SetActive(true);
        }
        else if (received == false)
        {
            participate_btn.SetActive(true);
            offical_like_sub_btn.SetActive(false);
            already_btn.SetActive(false);
        }
        else
        {
            participate_btn.SetActive(false);
            offical_like_sub_btn.SetActive(true);
            already_btn.SetActive(false);
        }
    }

    protected override void OnClick(string id)
    {
        if (id == "Frame_ParticipateOfficialFacebookFrames2")
        {
            // The buttons are swapped here directly rather than through updateview, and the flag
            // is written under the same key updateview reads, so later shows open on the claim
            // button.
            PluginMM.sdktool.OpenFacebook();
            GameObject participate_btn = FindChild("Frame_ParticipateOfficialFacebookFrames2", false, true);
            participate_btn.SetActive(false);
            GameObject received_btn = FindChild("Frame_EnterDoubleCoinCallFrames2", false, true);
            received_btn.SetActive(true);
            ulong gcid = PluginMM.role.model.role.gcid;
            MyPlayerPrefs.SetBoolean("FB_GET_LIKE_REWARD_" + gcid, true);
        }
        else if (id == "Frame_EnterDoubleCoinCallFrames2")
        {
            // Only sends the request; the panel is not refreshed here.
            PluginMM.facebook.model.SendGetLikeReward();
        }
    }
}
