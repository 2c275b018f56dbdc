/*
 * Drives a panel for a download-reward activity. OnInit caches the child objects and subscribes
 * updateview to the activity model's update event, and OnTerm removes that subscription.
 * updateview runs on show and on each model update: it looks up the activity item by sort ids 2
 * and 45, shows or hides the intro text, rebuilds the reward icons, and picks one of three
 * bottom-panel states. OnClick either opens a store page or sends a join request for that same
 * item.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

    public class DownloadApkLogic : mygui2.UILogic
    {
        GameObject m_downloadGo;
        GameObject m_getrewardGo;
        List m_itemlist;
        GameObject m_tip;
        GameObject m_updatetextGo;
        GameObject m_gotlabelGo;
        protected override void OnInit()
        {
            // This list holds one icon per reward and is emptied and refilled on every refresh.
            this.m_itemlist = this.FindChild("top_panel/iconlist", false, true).GetComponent<List>();
            GameObject goContent = this.FindChild("bannar/index@fix/content_all/content_obj_item", false, true);

            m_tip = mygui_ext.FindChild(goContent,"tip_panel", false, true);
            m_updatetextGo = mygui_ext.FindChild(goContent, "tip_panel/tip_update_info", false, true);
            m_downloadGo = this.FindChild("bottom_panel/button_download", false, true);
            m_getrewardGo = this.FindChild("bottom_panel/button_reward", false, true);
            m_gotlabelGo = this.FindChild("bottom_panel/got_label", false, true);
            // Paired with the removal in OnTerm, so a terminated panel no longer has updateview
            // called by the model.
            PluginMM.ope_act_comm.model.ChOpeActivityUpEvent += updateview;
        }

        protected override void OnTerm()
        {
            PluginMM.ope_act_comm.model.ChOpeActivityUpEvent -= updateview;
        }

        protected override void OnShow()
        {
            updateview();
        }
        private void updateview()
        {
            // The model event can fire while the panel is hidden, and OnShow calls updateview
            // again, so hidden updates can be skipped.
            if(!base.Visible){return;}
            // The same sort ids are used in the reward click handler, so the displayed item and
            // the joined item match.
            var item = PluginMM.ope_act_comm.GetOpeActItemBySortId(2, 45, null);
            entity.OpeActivity act = PluginMM.ope_act_comm.model.ope_act_bases_dic[item.activity_id];
            // An empty intro hides the whole update-text block instead of showing an empty box.
            if (act.intro != "")
            {
                m_updatetextGo.SetActive(true);
                GameObject content = mygui_ext.FindChild(m_updatetextGo, "content", false, true);

                mygui_ext.SetText(content, act.intro);
            }
            else
            {
                m_updatetextGo.SetActive(false);
            }
            // Clearing first keeps repeated refreshes from stacking duplicate icons.
            m_itemlist.RemoveAllItems(false);
            for (int k = 0; k < item.c__reward_equips.Count; k++)
            {
                entity.EquipItem tempEquip = item.c__reward_equips[k];

                GameObject goItem = m_itemlist.AddItem();
                Log.LogInfo("wwwwwwwwwwwww", tempEquip.equip_id);
                equip_ext.SetEquipBoxUI(goItem, tempEquip.equip_id, tempEquip.stack_num, 0, 2, true, false, true, -1);
            }
            int times = PluginMM.ope_act_comm.GetEnJoinTimes(item.id);
            var tempMemberChActInfo = PluginMM.ope_act_comm.model.ch_act_items_dic[item.id];
            // Only one bottom element is visible at a time. Times above zero shows the reward
            // button. Otherwise, join_times of zero or less shows the download button, and any
            // higher value shows the got label. For example, times 0 with join_times 1 shows the
            // got label.
            if (times <= 0)
            {
                bool bNeedDownload = tempMemberChActInfo.join_times <= 0;
                if (bNeedDownload)
                {
                    m_downloadGo.SetActive(true);
                    m_getrewardGo.SetActive(false);
                    m_gotlabelGo.SetActive(false);
                }
                else
                {
                    Log.LogInfo("Uhknowposition");
                    m_downloadGo.SetActive(false);
                    m_getrewardGo.SetActive(false);
                    m_gotlabelGo.SetActive(true);
                }
            }
            else
            {
                m_downloadGo.SetActive(false);
                m_getrewardGo.SetActive(true);
                m_gotlabelGo.SetActive(false);
            }

        }
        protected override void OnClick(string id)
        {
            switch (id)
            {
                case "bottom_panel/button_download":
                    // The SDK answer decides whether the store page is opened at all.
                    bool no_resource = App.sdk.CallSDKFuncBool("CheckIfNoResource");
                    if (no_resource)
                    {
                        Log.LogInfo("no resource, skip store");
                    }
                    else
                    {
                        Log.LogError("download apk: open store page");
                        UnityEngine.Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game");
                    }
                    break;
                case "bottom_panel/button_reward":
                    Log.LogInfo("mmmmmmmmmmmmmmmmmm");
                    entity.OpeActivityItem itemJDXZ = PluginMM.ope_act_comm.GetOpeActItemBySortId(2, 45, null);
                    // Sends a join with a count of 1 for the item's activity id and item id.
                    PluginMM.ope_act_comm.model.SendJoin(itemJDXZ.activity_id, itemJDXZ.id, 1);
                    break;
                default:
                    break;
            }

        }
    }
