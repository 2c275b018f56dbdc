/*
 * Drives a panel for a consecutive-charge reward activity, where sortid chooses the prefab, the
 * data set taken from the model and several localized string keys. OnInit caches the timeout label
 * and subscribes updateview to the model's update event, and OnTerm removes it again. OnShow
 * forces a refresh. updateview rebuilds the reward rows and places day-award markers along a
 * progress bar, and updateitem and updateAwardItem style each entry by its status. OnClick reads
 * the data attached to the clicked object and sends claim requests through the model.
 */
using System;
using System.Collections.Generic;
using System.Text;
using mygui2;
using UnityEngine.UI;
using UnityEngine;
using entity;
using PackActive;

namespace GamePlugins
{
    public class ChargeContinueLogic : UILogic
    {
        public int sortid = 0;
        GameObject m_timeoutGo;
        ChargeContinueModel m_model = null;
        PackLianXuVC.M2C_LIANXU_V_C_MAIN m_data;
        float m_explen = 0;

        /// <summary>
        /// sortid 1 and 2 each load their own package; any other value, including the default 0,
        /// falls back to PanelChargeContinue.pkg.
        /// </summary>
        protected override AssetInfo OnGetResAsync()
        {
            if (sortid == 1)
            {
                return new AssetInfo("PanelCalendarCharge.pkg", "Root", typeof(GameObject));
            }
            else if(sortid == 2)
            {
                return new AssetInfo("PanelCalendarVivoCharge.pkg", "Root", typeof(GameObject));
            }
            else
            {
                return new AssetInfo("PanelChargeContinue.pkg", "Root", typeof(GameObject));
            }
        }

        protected override void OnInit()
        {
            m_timeoutGo = FindChild("TimeOut");
            m_model = PluginMM.chargeconu.model;
            // The handler returns early while the panel is hidden, so updates that arrive then are
            // picked up by the updateview call in OnShow.
            m_model.OnDataUpdate += updateview;
        }

        protected override void OnTerm()
        {
            m_model.OnDataUpdate -= updateview;
        }

        protected override void OnShow()
        {
            updateview();
        }

        void updateview()
        {
            if (!Visible)
                return;
            // m_data is read later by the row callbacks, the timer text and OnClick, so it has to
            // be set before the lists are rebuilt.
            m_data = m_model.GetData(sortid);

            //actTime:
            mygui_ext.SetDynText(m_timeoutGo.GetComponent<Text>(), updateActTime);

            //本周领取天数:
            mygui_ext.SetText(FindChild("DayNum"), Lang.GetString("day_sign_day_num", m_data.day_num));

            //////////////////////////item/////////////////////////////////////
            List list = FindChild("List").GetComponent<List>();
            list.RemoveAllItems(false);
            list.UpdateItems(m_data.data, updateitem);

            mygui_ext.SetText(FindChild("day_name"), Lang.GetString("day_info_" + sortid));

            //////////////////////////dayitem/////////////////////////////////////
            GameObject bar = FindChild("bar");
            RectTransform rectday = bar.GetComponent<RectTransform>();
            // The bar width is stored for updateAwardItem, so it must be read before
            // listday.UpdateItems positions the markers.
            m_explen = rectday.rect.width;
            ClipSlider slider = bar.GetComponent<ClipSlider>();
            // Fill fraction, e.g. lianxu_day 3 of distance_day 7 gives about 0.43; with
            // distance_day 0 the float division yields infinity or NaN instead of throwing.
            slider.Value = (float)m_data.lianxu_day/ (float)m_data.distance_day;

            List listday = FindChild("Days").GetComponent<List>();
            listday.RemoveAllItems(false);
            listday.UpdateItems(m_data.awards, updateAwardItem);
        }

        void updateAwardItem(GameObject go, PackLianXuVC.LianXuVCDayAward data)
        {
            // Clears any effect from an earlier refresh, so only markers whose current status is 1
            // carry one.
            ClearEffect(go);
            // The "daycircle" prefix is what OnClick matches with StartsWith.
            go.name = "daycircle" + data.total_day_num;
            mygui_ext.SetData(go, data);
            mygui_ext.SetText(mygui_ext.FindChild(go, "Text"), Lang.GetString("day_sign_day_name", data.total_day_num));
            // Markers sit proportionally along the bar, e.g. width 600, total_day_num 7 and
            // distance_day 14 give x = 300.
            float posx = m_explen * ((float)data.total_day_num / (float)m_data.distance_day);
            (go.transform as RectTransform).anchoredPosition = new Vector2(posx, 0);
            // Status 0 and 1 share the same sprite and 1 adds an effect, 2 switches to the check
            // sprite; other values keep whatever sprite was there.
            if (data.status == 0)
            {
                mygui_ext.SetSprite(go, "img.SD_hyfans_di");
            }
            else if (data.status == 1)
            {
                mygui_ext.SetSprite(go, "img.SD_hyfans_di");
                PlayEffect("effect.effect_ui_shaixuanxuanzhong", go, new Vector2(0, 0), 0, -5);
            }
            else if (data.status == 2)
            {
                mygui_ext.SetSprite(go, "img.SD_hyfans_duigou");
            }
        }

        void SetRewardItemData(GameObject go_item, PackActive.equip_info equip_item)
        {
            equip_ext.SetEquipBoxUI(go_item, equip_item.equip_id, equip_item.equip_num);
        }

        void updateitem(GameObject go, PackLianXuVC.LianXuVCDetail data)
        {
            // SetData attaches the row data so it can be read back from the object later.
            go.name = "item" + data.cond_num;
            mygui_ext.SetData(go, data);
            mygui_ext.SetText(mygui_ext.FindChild(go, "DayNum"), Lang.GetString("daysignday" + sortid, data.cond_num));

            List list = mygui_ext.FindChild(go, "List", false).GetComponent<List>();
            list.RemoveAllItems(false);
            list.UpdateItems(data.equips, SetRewardItemData);

            GameObject shiren = mygui_ext.FindChild(go, "shiren", false);
            GameObject num = mygui_ext.FindChild(go, "Num", false);
            GameObject got = mygui_ext.FindChild(go, "Got", false);
            // All three indicators are reset first so a row keeps no state from an earlier refresh
            // before status picks one.
            mygui_ext.SetText(num, "");
            got.SetActive(false);
            shiren.SetActive(false);
            // The Got button carries the row data, which OnClick reads to get cond_num.
            mygui_ext.SetData(got, data);
            if (data.status == 0) //未达到
            {
                // Shows progress as "cur_num/cond_num", e.g. "3/5".
                mygui_ext.SetText(num, m_data.cur_num + "/" + data.cond_num);
            }
            else if (data.status == 1)//未领取
            {
                got.SetActive(true);
            }
            else if (data.status == 2)
            {
                //已领取
                shiren.SetActive(true);
            }
        }

        string updateActTime(Text text, object data)
        {
            // Under one day left, the remaining seconds until end_time are formatted; otherwise
            // the day count goes through a localized string.
            int days = TimeUtils.GetTodaySpace(m_data.end_time);
            if (days < 1)
            {
                int time = m_data.end_time - TimeUtils.GetServerTimeSec();
                return TimeUtils.Format_Time_By_Seconds(time, true);
            }
            else 
            {
                return Lang.GetString("day_sign_day_name", days);
            }
        }

        protected override void OnClick(string id)
        {
            if (id == "Got")
            {
                PackLianXuVC.LianXuVCDetail data = mygui_ext.GetData(_cur_sender) as PackLianXuVC.LianXuVCDetail;
                // The current day_num from the panel data is sent along with the row's cond_num.
                PluginMM.chargeconu.model.SendGetReward(sortid, data.cond_num, m_data.day_num);
            }
            else if (id.StartsWith("daycircle"))
            {
                PackLianXuVC.LianXuVCDayAward info = mygui_ext.GetData(_cur_sender) as PackLianXuVC.LianXuVCDayAward;
                List<EquipItem> infos = new List<EquipItem>();
                // Converts the marker's equips into EquipItem entries for the shared reward panel.
                for (int i = 0; i < info.equips.Count; i++)
                {
                    EquipItem itemTemp = new EquipItem();
                    itemTemp.equip_id = info.equips[i].equip_id;
                    itemTemp.stack_num = info.equips[i].equip_num;
                    infos.Add(itemTemp);
                }

                // The claim button is enabled only for status 1, and its callback requests the
                // total award for this marker's day count.
                CommonRewardPanel.ShowRewardPanel("", infos,
                    Lang.GetString("day_sign_total_day_num" + sortid, info.total_day_num),
                    info.status == 2 ? Lang.GetString("daysignalready") : Lang.GetString("daysignno"),
                    info.status == 1 ? true : false,
                    delegate(){ PluginMM.chargeconu.model.SendGetTotalAward(sortid, info.total_day_num); },
                    true);
            }
        }
    }
}
