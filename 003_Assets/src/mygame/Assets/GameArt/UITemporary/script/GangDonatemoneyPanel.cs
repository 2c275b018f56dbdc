/*
 * Guild donation panel. OnInit caches the UI nodes, reads per-unit bonuses from one equipment
 * config entry and subscribes to the gang model's donate response; OnTerm removes that
 * subscription. Each refresh redraws three VIP-gated gold rows, the item row with its number
 * input, and the guild experience bar. Clicks send donation requests through the gang model; gold
 * rows send only after a purchase confirmation. A donate response tweens the experience bar, then
 * re-runs the full refresh.
 */
using entity;
using mygui2;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class GangDonatemoneyPanel : MyPanel2
    {
        private GameObject m_itemlist;

        private GameObject m_moneyitemGo;

        private NumberInput m_inputcontrl;

        private ClipSlider m_expslider;

        private Button m_donateItemBtn;

        /// <summary>
        /// Per-unit value from the config's "add_gold" key; updatevalue multiplies it by the input
        /// amount for the preview.
        /// </summary>
        private int m_addnum1;

        private GameObject m_expgo;

        /// <summary>
        /// Per-unit value from the config's "add_count" key, used the same way as m_addnum1.
        /// </summary>
        private int m_addnum2;

        protected override void OnInit()
        {
            m_expgo = base.FindChild("panel/cur_exp_bar", false, true);
            m_expgo.SetActive(true);
            m_expslider = m_expgo.FindChild("cur_exp_bar", false, true).GetComponent<ClipSlider>();
            m_itemlist = base.FindChild("left/item_list", false, true);
            m_moneyitemGo = m_itemlist.FindChild("item1", false, true);
            m_inputcontrl = m_moneyitemGo.FindChild("inputctrl", false, true).GetComponent<NumberInput>();
            m_donateItemBtn = m_moneyitemGo.FindChild("btn", false, true).GetComponent<Button>();
            // The same item id is used again in updateDonateMoney, so the two must stay equal.
            int num = 21011401;
            EquipBase item_equip_config = DB.EquipBaseMap[num];
            m_addnum1 = HashtableUtils.GetInt(item_equip_config.function_value2, "add_gold");
            m_addnum2 = HashtableUtils.GetInt(item_equip_config.function_value2, "add_count");
            // Without the matching removal in OnTerm, a terminated panel would still receive
            // donate responses.
            PluginMM.gang.model.OnDoanteResp += updateExpBar;
        }

        protected override void OnTerm()
        {
            PluginMM.gang.model.OnDoanteResp -= updateExpBar;
        }

        private void updateExpBar(int oldexp, int nowexp)
        {
            base.StartTask("TweenExpEffect", donateeffect(oldexp, nowexp));
        }

        private IEnumerator donateeffect(int oldexp, int nowexp)
        {
            Text exptext = FindChild("exp_value", false, true).GetComponent<Text>();
            Gang gang = PluginMM.gang.model.GangInfo;
            int totalexp = gang.upgrade_exp;
            // The slider works in fractions of upgrade_exp: oldexp 200, nowexp 500 and total 1000
            // give a tween from 0.2 to 0.5.
            float startexp = (float)oldexp / (float)totalexp;
            float endexp = (float)nowexp / (float)totalexp;
            Action completeAction = delegate
            {
                exptext.SetText(nowexp + "/" + totalexp);
                m_expslider.Value = endexp;
                updateview();
            };
            // The leave action writes the exact final values and calls updateview, so the end
            // state does not depend on the last tween frame.
            Task.SetLeave(completeAction);
            float starttime = TweenUtils.GetTimeNow(true);
            while (true)
            {
                float rate = TweenUtils.GetRate(starttime, true, 1f, null);
                m_expslider.Value = Mathf.Lerp(startexp, endexp, rate);
                // Halfway through the example above (rate 0.5), this gives 350, and the label
                // shows 350/1000.
                int expnow = Convert.ToInt32(Mathf.Lerp((float)oldexp, (float)nowexp, rate));
                exptext.SetText(expnow + "/" + totalexp);
                // The loop yields once per frame and ends on the first frame where rate reaches 1.
                if (rate >= 1f)
                {
                    yield break;
                }
                yield return null;
            }
        }

        protected override void OnShow()
        {
            updateview();
        }

        private void updateview()
        {
            // A hidden panel skips the rebuild; OnShow calls this again when the panel appears.
            bool flag = Visible;
            if (!flag)
            {
                return;
            }
            // Each row pairs a VIP function id with a counter id; item2 to item4 match donate
            // types 1 to 3 in OnClick.
            updateItem(m_itemlist.FindChild("item2", false, true), 9, 35);
            updateItem(m_itemlist.FindChild("item3", false, true), 18, 36);
            updateItem(m_itemlist.FindChild("item4", false, true), 19, 37);
            updateDonateMoney();
            updateexp();
        }

        private void updateexp()
        {
            Gang gangInfo = PluginMM.gang.model.GangInfo;
            m_expslider.Value = (float)gangInfo.exp / (float)gangInfo.upgrade_exp;
            m_expgo.FindChild("exp_value", false, true).SetText(gangInfo.exp + "/" + gangInfo.upgrade_exp);
        }

        private void updatevalue()
        {
            // With input 3 and m_addnum1 of 10, the first shown value is 30. At 0 the donate
            // button is disabled.
            int num = m_inputcontrl.Value;
            m_moneyitemGo.FindChild("money_num", false, true).SetTextByArgs(num * m_addnum1, num * m_addnum2);
            m_donateItemBtn.interactable = num > 0;
        }

        private void updateDonateMoney()
        {
            int num = 21011401;
            int equipNumberByID = PluginMM.packageControl.model.GetEquipNumberByID(num, false);
            equip_ext.SetEquipBoxUI(m_moneyitemGo.FindChild("equipbox", false, true), num, equipNumberByID, 0, 2, true, false, true, -1);
            // The input is capped at the owned count and starts at that full count, so the preview
            // and button state are recomputed right after.
            m_inputcontrl.MaxValue = equipNumberByID;
            m_inputcontrl.MinValue = 0;
            m_inputcontrl.Value = equipNumberByID;
            updatevalue();
            // The red dot on this panel follows the model's flag on every refresh.
            bool zhudianNotifyFlag = PluginMM.gang.model.ZhudianNotifyFlag;
            if (!zhudianNotifyFlag)
            {
                UILogic.RemoveFlag("zhudian_notify_flag");
                return;
            }
            UILogic.AddFlag("zhudian_notify_flag", FlagType.RedDot, null, false, -10f, -10f);
        }

        /// <summary>
        /// Reads three VipBase records for one function. The level-0 record supplies
        /// next_better_vip; the record at that level fills the row label with its min and add_gold
        /// values; the player's own level drives the button.
        /// </summary>
        private void updateItem(GameObject item, int vipfunid, int counterid)
        {
            int vip = PluginMM.role.model.role.vip;
            GameObject button = item.FindChild("btn", false, true);
            VipBase currentvipfundata = PluginMM.vip.GetVipBase(0, vipfunid);
            VipBase nextvipfundata = PluginMM.vip.GetVipBase(currentvipfundata.next_better_vip, vipfunid);
            VipBase vipdata = PluginMM.vip.GetVipBase(vip, vipfunid);
            // The player's record is kept on the button so OnClick can read its gold price.
            button.SetData(vipdata);
            Hashtable value2 = nextvipfundata.value2;
            object[] args2 = new object[2];
            args2[0] = HashtableUtils.GetInt(value2, "min");
            args2[1] = HashtableUtils.GetInt(value2, "add_gold");
            item.FindChild("money_num", false, true).SetText(Lang.GetString("guild_list_merge_20032", args2));
            PackCounters.counter counter = PluginMM.counter.GetCounter(counterid);
            // Remaining uses for the counter: a stored-up count of 3 with 3 used gives 0, which
            // disables the button.
            long num3 = counter.now_storeup_count - counter.count;
            bool flag = vipdata.value != 0f && num3 != 0;
            if (flag)
            {
                button.GetComponent<Button>().interactable = true;
                button.FindChild("value", false, true).SetText(Lang.GetString("equip_val_mark_gold", new object[] { vipdata.gold }));
                return;
            }
            button.GetComponent<Button>().interactable = false;
            // If the function is unlocked but used up, the price still shows; if it is locked, the
            // label names the VIP level that unlocks it.
            if (vipdata.value != 0f)
            {
                button.FindChild("value", false, true).SetText(Lang.GetString("equip_val_mark_gold", new object[] { vipdata.gold }));
                return;
            }
            object[] args = new object[1];
            args[0] = currentvipfundata.next_better_vip;
            button.FindChild("value", false, true).SetText(Lang.GetString("gang_1018", args));
        }

        /// <summary>
        /// The row is found from the sender's parent name. Gold rows go through a BuyItem
        /// confirmation with the stored price; the item row sends the input amount directly.
        /// </summary>
        protected override void OnClick(string id)
        {
            if (!(id == "btn"))
            {
                return;
            }
            string parentName = _cur_sender.transform.parent.name;
            if (parentName == "item2")
            {
                VipBase vipBase = _cur_sender.GetData() as VipBase;
                TipsUtils.BuyItem(vipBase.gold, (Action)delegate
                {
                    PluginMM.gang.model.SendDonateGang(1, 0, 1);
                }, "");
            }
            else if (parentName == "item3")
            {
                VipBase vipBase = _cur_sender.GetData() as VipBase;
                TipsUtils.BuyItem(vipBase.gold, (Action)delegate
                {
                    PluginMM.gang.model.SendDonateGang(1, 0, 2);
                }, "");
            }
            else if (parentName == "item4")
            {
                VipBase vipBase = _cur_sender.GetData() as VipBase;
                TipsUtils.BuyItem(vipBase.gold, (Action)delegate
                {
                    PluginMM.gang.model.SendDonateGang(1, 0, 3);
                }, "");
            }
            else if (parentName == "item1")
            {
                PluginMM.gang.model.SendDonateGang(0, m_inputcontrl.Value, 0);
            }
        }

        /// <summary>
        /// Returns how many more gold donations the player can make today. The daily limit comes
        /// from GetEquipPrice with a key built from the VIP level. If the last donation fell on an
        /// earlier server date, the full limit is returned; otherwise today's count is subtracted,
        /// so a limit of 5 with 2 donated gives 3.
        /// </summary>
        public static int GetCanDonateNum()
        {
            GangMember roleGangInfo = PluginMM.gang.model.RoleGangInfo;
            int vip = PluginMM.role.model.role.vip;
            int equipPrice = PluginMM.equipControl.model.GetEquipPrice("summon_equip_" + vip, 99999);
            Log.LogInfo("签到次数：{0}/{1}", equipPrice, vip);
            DateTime serverTime = TimeUtils.GetServerTimeAsDateTime();
            DateTime timeFromStamp = TimeUtils.GetTimeFromStamp((long)roleGangInfo.last_donate_gold_time);
            int num = 0;
            bool flag = serverTime.Date != timeFromStamp.Date;
            if (flag)
            {
                num = equipPrice;
            }
            else
            {
                num = equipPrice - roleGangInfo.today_donate_gold_num;
            }
            return num;
        }

        /// <summary>
        /// Only the number input triggers a change; each change recomputes the preview and button
        /// state.
        /// </summary>
        protected override void OnChange(string id)
        {
            if (!(id == "inputctrl"))
            {
                return;
            }
            updatevalue();
        }
    }
