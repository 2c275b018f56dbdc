/*
 * Drives the lover-ring panel for a married player. It shows the ring's experience bar, its
 * current and next attributes, the materials the next upgrade needs, and which action buttons are
 * visible. OnInit subscribes three model events and OnTerm removes them. updateview rebuilds
 * everything from the model and the equipped ring, and it runs on show, on the general update
 * event, after a tupo response, and as the leave action of the bar animation. An upgrade response
 * starts a coroutine that animates the bar from the old fill to the new one. While autoflag is
 * set, that coroutine sends the next train request, so upgrades chain until something clears the
 * flag.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System;
using mygui2;
using entity;


public class LoverRingLogic : UILogic
{
    /// <summary>
    /// Root of the attribute box; its "left" child shows current attributes and its "right" child
    /// shows the next-level preview.
    /// </summary>
    private GameObject m_addbox_Go;
    private GameObject m_expGo;
    private GameObject m_exptexGo;
    /// <summary>
    /// Set by updateview and read by taohaoEffect for the ring's quality, so an animation assumes
    /// at least one earlier successful refresh.
    /// </summary>
    private EquipBase m_itembaseinfo;
    private UnityEngine.UI.List m_itemlist;
    private LoverRingUpgrade m_cur_updatetable;

    /// <summary>
    /// First material id found short during the latest list rebuild, or 0 when none is short; the
    /// upgrade buttons branch on it.
    /// </summary>
    private int m_lack_itemid;

    private void ringtupoResp()
    {
        if (Visible == false) return;
        PlayEffect("effect_tupo", gameObject, Vector2.zero, 2.8f, -5);
        updateview();
    }

    private void ringupdateresp(int lastlevel, int lastexp, int curlevel, int curexp)
    {
        if (Visible == false) return;
        // Restarts the animation so two coroutines never write the bar and text at the same time.
        if (IsTaskRuning("taohaoEffect"))
            StopTask("taohaoEffect");
        StartTask("taohaoEffect", taohaoEffect(lastlevel, lastexp, curlevel, curexp));
    }

    private IEnumerator taohaoEffect(int lastlevel, int lastexp, int curlevel, int curexp)
    {
        // Each quality maps to rows indexed by level; a row's total_exp is the amount that fills
        // the bar at that level.
        List<LoverRingUpgrade> loverringList = PluginMM.loverring.model.loverringDic[m_itembaseinfo.quality];
        int lasttotal = loverringList[lastlevel].total_exp;
        int curtotal = loverringList[curlevel].total_exp;

        // A zero total is treated as a full bar; for example, lastexp 30 with lasttotal 120 gives
        // 0.25.
        float startrate = 0f;
        if (lasttotal != 0)
            startrate = (float)lastexp / (float)lasttotal;
        else
            startrate = 1f;

        float targetrate = 0f;
        if (curtotal != 0)
            targetrate = (float)curexp / (float)curtotal;
        else
            targetrate = 1f;

        // Registered as the task's leave action so the view is refreshed from the model once the
        // task ends, even on the early exit below.
        Action leave = () => { updateview(); };
        Task.SetLeave(leave);
        PlayEffect("effect_exp", m_expGo, new Vector2(0f, 0f), 1f, -5);
        yield return 1000;

        if (curtotal == 0 || lasttotal == 0)
        {
            Log.LogInfo("loverring total_exp is zero");
            yield break;
        }

        // A level change plays two passes; for example, going from 0.25 at the old level to 0.1 at
        // the new level fills 0.25→1 over lasttotal, then 0→0.1 over curtotal.
        if (curlevel != lastlevel)
        {
            yield return Task.Call(expTask(startrate, 1f, lasttotal));
            yield return Task.Call(expTask(0f, targetrate, curtotal));
        }
        else
        {
            yield return Task.Call(expTask(startrate, targetrate, curtotal));
        }

        // Auto mode chains the next train request after each finished animation.
        if (autoflag)
            PluginMM.loverring.model.SendTrain(1);
    }

    /// <summary>
    /// Each frame, lerps between the two fractions by the tween rate and writes both the slider and
    /// "exp/full" text. Convert.ToInt32 rounds, so 0.5 of 120 shows "60/120". The loop exits only
    /// after a frame with rate ≥ 1, so the final frame shows the target.
    /// </summary>
    private IEnumerator expTask(float startexp, float targetexp, int fullexp)
    {
        float starttime = TweenUtils.GetTimeNow(true);
        while (true)
        {
            float rate = TweenUtils.GetRate(starttime, true, 1f, null);
            float value = Mathf.Lerp(startexp, targetexp, rate);
            mygui_ext.FindChild(m_expGo, "inside").GetComponent<UnityEngine.UI.ClipSlider>().Value = value;
            int exp = Convert.ToInt32(value * fullexp);
            mygui_ext.SetText(m_exptexGo, exp + "/" + fullexp);
            if (rate >= 1f)
                yield break;
            yield return null;
        }
    }

    /// <summary>
    /// The subscriptions here must match the removals in OnTerm, or handlers stay attached to the
    /// shared model.
    /// </summary>
    protected override void OnInit()
    {
        m_expGo = FindChild("top/exp_bg");
        m_exptexGo = m_expGo.FindChild("exp_text");
        m_addbox_Go = FindChild("AddBox");
        PluginMM.loverring.model.initTable();
        PluginMM.loverring.model.OnLoverRingUpdate += dlq;
        PluginMM.loverring.model.OnRingUpdateResp += ringupdateresp;
        PluginMM.loverring.model.OnTupoResp += ringtupoResp;
        m_itemlist = FindChild("scrollview/listitems").GetComponent<UnityEngine.UI.List>();
        
    }

    protected override void OnShow()
    {
        updateview();
    }
    /// <summary>
    /// Adds one list item per entry, using its "id" and "need_num" keys, and shows owned/needed.
    /// Only the first short item is recorded, because m_lack_itemid is written only while still 0.
    /// </summary>
    private void updateEquiplist(UnityEngine.UI.List itemlistGo, ArrayList info)
    {
        GameObject item;
        for (int i = 0; i < info.Count; i++)
        {
            Hashtable element = (Hashtable)(info[i]);
            int equip = HashtableUtils.GetInt(element, "id");
            int lastnum = PluginMM.packageControl.model.GetEquipNumberByID(equip, false);
            int needNum = HashtableUtils.GetInt(element, "need_num");
            bool noEnough = lastnum < needNum;
            item = itemlistGo.AddItem();
            if (noEnough == true)
            {
                mygui_ext.FindChild(item, "num").SetText("{0}/{1}".Fmt(lastnum, needNum));
                if (m_lack_itemid == 0)
                    m_lack_itemid = equip;
            }
            else
            {
                mygui_ext.FindChild(item, "num").SetText("{0}/{1}".Fmt(lastnum, needNum));
            }
            equip_ext.SetEquipBoxUI(item, equip, 2);
        }
    }

    private void updateview()
    {
        if (Visible == false) return;

        LoverRingModel model = PluginMM.loverring.model;
        bool married = PluginMM.loverring.model.isMarried(false);
        // The list is cleared before the marriage check, so an unmarried player sees an empty
        // list.
        m_itemlist.RemoveAllItems(false);
        if (married == false)
        {
            Log.LogError("not married");
            return;
        }

        ChItemBar ringbar = PluginMM.equipBarControl.model.GetItemBar(12, 0ul);
        m_itembaseinfo = DB.EquipBaseMap[ringbar.equip_id];

        List<LoverRingUpgrade> loverringList;
        // With no rows for the ring's quality, it logs and stops, leaving the rest of the panel as
        // it was.
        if (!model.loverringDic.TryGetValue(m_itembaseinfo.quality, out loverringList))
        {
            Log.LogError("装备没有qualityTable", m_itembaseinfo.quality);
            return;
        }

        m_cur_updatetable = loverringList[model.cur_level];
        // Max is the last row index; with 10 rows, level 9 is max.
        bool ismax = loverringList.Count - 1 <= model.cur_level;

        int total = m_cur_updatetable.total_exp;
        // For example, cur_exp 45 of total 90 fills the bar to 0.5.
        float fillamount = (float)model.cur_exp / (float)total;

        if (!ismax)
        {
            mygui_ext.FindChild(m_expGo, "inside").GetComponent<UnityEngine.UI.ClipSlider>().Value = fillamount;
            mygui_ext.SetText(m_exptexGo, "{0}/{1}".Fmt(model.cur_exp, total));
        }
        else
        {
            mygui_ext.FindChild(m_expGo, "inside").GetComponent<UnityEngine.UI.ClipSlider>().Value = 1f;
            mygui_ext.SetText(m_exptexGo, "");
        }

        equip_ext.SetEquipBoxUI(FindChild("AddBox/display"), ringbar.equip_id, 0, 0, 2);
        GameObject titleGo = FindChild("top/title");
        mygui_ext.SetText(titleGo, m_itembaseinfo.title);
        equip_ext.SetEquipTitleByQuality(titleGo, m_itembaseinfo.quality);

        // A tupo is pending when the current row names a tupo item and the model's tupo_flag is
        // not set.
        bool needtupo = m_cur_updatetable.tupo_equip > 0 && !model.tupo_flag;

        StringBuilder curtip = new StringBuilder();
        // Once the tupo item exists and tupo_flag is set, the level label takes next_tupolevel
        // from the next row instead of the current one.
        if (m_cur_updatetable.tupo_equip <= 0 || !model.tupo_flag)
        {
            curtip.Append(Lang.GetString("当前等级：{0}阶{1}级", model.cur_level, m_cur_updatetable.next_tupolevel));
        }
        else
        {
            LoverRingUpgrade nextup = loverringList[model.cur_level + 1];
            curtip.Append(Lang.GetString("当前等级：{0}阶{1}级", model.cur_level, nextup.next_tupolevel));
        }
        curtip.Append("\n");

        // Current attributes are this row's upgrade_attr plus a tupo_attr: this row's own, or the
        // previous row's while a tupo is pending.
        Effects curEffect = new Effects();
        ConvertUtils.SetProperty(curEffect, m_cur_updatetable.upgrade_attr);
        if (!needtupo)
        {
            ConvertUtils.SetProperty(curEffect, m_cur_updatetable.tupo_attr);
        }
        else
        {
            LoverRingUpgrade oldup = loverringList[model.cur_level - 1];
            ConvertUtils.SetProperty(curEffect, oldup.tupo_attr);
        }
        Hashtable curtable = ConvertUtils.Object2Hashtable(curEffect);

        // Reset before any rebuild, so only shortages found in this refresh count; at max or a
        // pending tupo the list isn't rebuilt and it stays 0.
        m_lack_itemid = 0;

        // At max level, every action button is hidden, auto mode stops, and the right side is
        // cleared in favour of the max-level label.
        if (ismax)
        {
            FindChild("upgradebtn_2").SetActive(false);
            FindChild("upgradebtn").SetActive(false);
            FindChild("tupobtn").SetActive(false);
            FindChild("closebtn").SetActive(false);
            autoflag = false;
            mygui_ext.SetText(mygui_ext.FindChild(m_addbox_Go, "right"), "");
            mygui_ext.FindChild(m_addbox_Go, "right_bg").SetActive(false);
            FindChild("maxlevel").SetActive(true);
            mygui_ext.SetText(FindChild("maxlevel/text"), Lang.GetString("loverring_maxlevel"));
        }
        else
        {
            StringBuilder buildertip = new StringBuilder();
            Effects nextEffect = new Effects();
            // The next row exists here because ismax is false.
            LoverRingUpgrade curup = loverringList[model.cur_level + 1];

            // An ordinary upgrade previews the next row's upgrade_attr; a pending tupo previews
            // the current row's upgrade and tupo attributes.
            if (!needtupo)
            {
                buildertip.Append("当前：{0}阶{1}级".Fmt(model.cur_level + 1, curup.next_tupolevel));
                buildertip.Append("\n");
                ConvertUtils.SetProperty(nextEffect, curup.upgrade_attr);
                ConvertUtils.SetProperty(nextEffect, m_cur_updatetable.tupo_attr);
            }
            else
            {
                buildertip.Append("当前：{0}阶{1}级".Fmt(model.cur_level, curup.next_tupolevel));
                buildertip.Append("\n");
                ConvertUtils.SetProperty(nextEffect, m_cur_updatetable.upgrade_attr);
                ConvertUtils.SetProperty(nextEffect, m_cur_updatetable.tupo_attr);
            }
            Hashtable nexttable = ConvertUtils.Object2Hashtable(nextEffect);

            // Attributes present only in the preview get 0 in the current table, so the formatter
            // has a current value for every next attribute.
            foreach (System.Collections.DictionaryEntry pai in nexttable)
            {
                string str_attr_name;
                str_attr_name = Convert.ToString(pai.Key);

                if (!curtable.ContainsKey(str_attr_name))
                {
                    curtable[str_attr_name] = 0;
                }
            }

            string str = EquipUtils.FormatEffectStr_Color(nexttable, curtable, "", "#00ff00", false, false);
            buildertip.Append(str);

            // An ordinary upgrade shows the material list and swaps upgradebtn_2 and closebtn by
            // auto mode. A tupo shows only tupobtn with its consume tip and cancels auto mode.
            if (!needtupo)
            {
                updateEquiplist(m_itemlist, m_cur_updatetable.upgrade_equip);
                FindChild("upgradebtn_2").SetActive(!autoflag);
                FindChild("closebtn").SetActive(autoflag);
                FindChild("upgradebtn").SetActive(true);
                FindChild("tupobtn").SetActive(false);
            }
            else
            {
                FindChild("upgradebtn_2").SetActive(false);
                FindChild("upgradebtn").SetActive(false);
                GameObject tupoGo = FindChild("tupobtn");
                tupoGo.SetActive(true);
                mygui_ext.SetText(mygui_ext.FindChild(tupoGo, "text"), TipsUtils.GetConsumeTipsicon(m_cur_updatetable.tupo_equip, true));
                FindChild("closebtn").SetActive(false);
                autoflag = false;
            }

            mygui_ext.SetText(mygui_ext.FindChild(m_addbox_Go, "right"), buildertip.ToString());
            mygui_ext.FindChild(m_addbox_Go, "right_bg").SetActive(true);
            FindChild("maxlevel").SetActive(false);
        }

        // The current column is formatted last, after curtable may have gained the zero entries
        // above.
        string curstr = EquipUtils.FormatEffectStr_Color(curtable, null, "#00ff00", "", true, false);
        curtip.Append(curstr);
        mygui_ext.SetText(mygui_ext.FindChild(m_addbox_Go, "left"), curtip.ToString());
    }

    /// <summary>
    /// Removes exactly the handlers added in OnInit and ends auto mode.
    /// </summary>
    protected override void OnTerm()
    {
        PluginMM.loverring.model.OnLoverRingUpdate -= dlq;
        PluginMM.loverring.model.OnRingUpdateResp -= ringupdateresp;
        PluginMM.loverring.model.OnTupoResp -= ringtupoResp;
        autoflag = false;
    }
    /// <summary>
    /// Repeat-upgrade mode; only upgradebtn_2 sets it, and only when no material is short.
    /// </summary>
    bool autoflag = false;
    protected override void OnHide()
    {
        autoflag = false;
    }

    /// <summary>
    /// Every button except upgradebtn_2 leaves auto mode off.
    /// </summary>
    protected override void OnClick(string id)
    {
        if (id == "closebtn")
        {
            autoflag = false;
            updateview();
            return;
        }
        if (id == "upgradebtn")
        {
            autoflag = false;
            // Sends one train request when nothing was short at the last refresh; otherwise opens
            // the item source for the first short material.
            if (m_lack_itemid == 0)
                PluginMM.loverring.model.SendTrain(1);
            else
                PluginMM.packageControl.ShowItemGet(m_lack_itemid);
            return;
        }
        if (id == "upgradebtn_2")
        {
            // Starts auto mode and swaps the buttons at once instead of waiting for the next
            // refresh.
            if (m_lack_itemid == 0)
            {
                autoflag = true;
                FindChild("upgradebtn_2").SetActive(false);
                FindChild("closebtn").SetActive(true);
                PluginMM.loverring.model.SendTrain(1);
            }
            else
            {
                PluginMM.packageControl.ShowItemGet(m_lack_itemid);
            }
            return;
        }
        if (id == "tupobtn")
        {         
            autoflag = false;
            PluginMM.loverring.model.SendTupo();
        }
    }

    /// <summary>
    /// Handler for OnLoverRingUpdate; it only refreshes, and updateview itself ignores the call
    /// while the panel is hidden.
    /// </summary>
    void dlq()
    {
        updateview();
    }
}
