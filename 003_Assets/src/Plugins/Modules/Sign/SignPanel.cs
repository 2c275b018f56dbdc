/*
 * Builds a 28-cell sign-in grid from the sign model and rebuilds it whenever the model raises
 * OnSignUpdate, subscribing in OnInit and unsubscribing in OnTerm. Each cell gets a signData
 * record that sets its state, reward and button use, and OnClick reads that record back from the
 * clicked cell. A click on the current unsigned day sends a sign request for that day, and a click
 * on a future day shows a tip naming its reward.
 */
using System;
using System.Collections;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using mygui2;
using entity;

public class SignPanel : MyPanel2
{
    private enum SignType
    {
        SignedFlag  = 0,
        curSignFlag = 1,
        DontSignFlag = 2,
    }

    /// <summary>
    /// Per-cell record attached with SetData in updateview, so OnClick can read the clicked cell's
    /// state, reward and day number.
    /// </summary>
    private class signData
    {
        public SignType m_signtype;
        public string itemname;
        public int itemnum;
        public int daynum;
    }


    GameObject        m_signlist;
    GameObject        m_lastSignItem;
    List              m_signListGo;
    /// <summary>
    /// Day number that counts as today's sign-in slot, set on each rebuild and sent by OnClick.
    /// </summary>
    int               m_cursignday;
    /// <summary>
    /// Kept so the highlight on the previous current-day cell can be stopped before the grid is
    /// rebuilt.
    /// </summary>
    private SimpleEffect lastEffect;
    protected override void OnInit()
    {
        m_signlist   = FindChild("list_sign", false, true);
        m_signListGo = m_signlist.GetComponent<List>();
        PluginMM.sign.model.OnSignUpdate += updateview;
    }

    protected override void OnTerm()
    {
        PluginMM.sign.model.OnSignUpdate -= updateview;
    }

    protected override void OnShow()
    {
        updateview();
    }

    public void updateview()
    {
        // Model updates can arrive while the panel is hidden, and OnShow rebuilds the grid anyway.
        if (!Visible)
            return;

        Log.LogInfo("---------------------");
        m_signListGo.RemoveAllItems(false);
        SignModel model = PluginMM.sign.model;

        // For example, with 3 days signed, today's slot is 4 if today is unsigned and stays 3 once
        // today is signed.
        if (model.TodaySignFlag == false)
            m_cursignday = model.signed_days_num + 1;
        else
            m_cursignday = model.signed_days_num;

        if (lastEffect != null)
            lastEffect.StopNow();

        for (int i = 0; i < 28; ++i)
        {
            // SignBaseList is read at daynum - 1, so SignStarDay must be at least 1 and the list
            // must reach SignStarDay + 27.
            int daynum = (model.SignStarDay + i );
            GameObject item = m_signListGo.AddItem();
            item.name = "dayindex" + (i + 1);

            SignBase signb = DB.SignBaseList[daynum - 1];

            int  equiptype  = 0;
            int  enqupitnum = 0;
            GameObject btn1   = item.FindChild("Image_item1", false, true);
            GameObject effect = item.FindChild("eff_quan", false, true);

            signData data = new signData();
            item.SetData(data);
            data.daynum       = daynum;

            GameObject bg = item.FindChild("Image_main", false, true);
            bg.SetActive(true);

            int prof         = PluginMM.role.model.role.prof;

            // The reward table is picked by profession, so prof 2 reads the field rewards_2. Only
            // the last entry of the table is kept, and an empty table leaves type and count at 0.
            FieldInfo field  = typeof(SignBase).GetField("rewards_" + prof);
            Hashtable prizes = field.GetValue(signb) as Hashtable;
            foreach (DictionaryEntry em in prizes)
            {
                equiptype  = Convert.ToInt32(em.Key);
                enqupitnum = Convert.ToInt32(em.Value);
            }

            effect.SetActive(false);
            btn1.SetActive(true);
            equip_ext.SetEquipBoxNoTips(btn1, equiptype, enqupitnum, 0, 2, true);
            item.FindChild("Image_main", false, true).SetTextByArgs(daynum);

            EquipBase email = DB.EquipBaseMap[equiptype];

            data.itemname     = email.title;
            data.itemnum      = enqupitnum;

            GameObject image_signed = item.FindChild("Btn_Sign.Image_signed", false, true);
            GameObject show = item.FindChild("to_sign_show", false, true);
            Button mbutton = item.GetComponent<Button>();

            // With a slot of 4 and today unsigned, day 4 is clickable to sign, days above 4 are
            // clickable only for a tip, and days below 4 show as signed and are disabled.
            if (daynum == m_cursignday)
            {
                if (model.TodaySignFlag == false)
                {
                    image_signed.SetActive(false);
                    mbutton.interactable = true;
                    data.m_signtype = SignType.curSignFlag;
                    show.SetActive(false);
                }
                else
                {
                    image_signed.SetActive(true);
                    mbutton.interactable = false;
                    data.m_signtype = SignType.SignedFlag;
                    show.SetActive(true);
                }
            }
            else if (daynum > m_cursignday)
            {
                image_signed.SetActive(false);
                mbutton.interactable = true;
                data.m_signtype = SignType.DontSignFlag;
                show.SetActive(false);
            }
            else
            {
                image_signed.SetActive(true);
                mbutton.interactable = false;
                data.m_signtype = SignType.SignedFlag;
                show.SetActive(true);
            }

            if (data.m_signtype == SignType.curSignFlag)
            {
                // Only the current unsigned cell gets this effect, and the next rebuild stops it.
                lastEffect = PlayEffect("liuxing", item, Vector2.zero, 0, -5);
            }
        }
    }


    protected override void OnClick(string id)
    {
        // Cell names are dayindex plus a number, as set in updateview.
        if (!id.StartsWith("dayindex"))
            return;

        signData data = _cur_sender.GetData() as signData;

        if (data.m_signtype == SignType.DontSignFlag )
        {
            // A count of 0 leaves the count out of the tip.
            if (data.itemnum == 0)
                BaseMM.notice.ShowTip(Lang.GetString("sign_tip_not_sign", data.daynum, data.itemname), false, false);
            else
                BaseMM.notice.ShowTip(Lang.GetString("sign_tip_not_sign", data.daynum, data.itemname + "  " + data.itemnum), false, false);
            return;

        }
        else  if (data.m_signtype == SignType.curSignFlag)
        {
            PluginMM.sign.model.SendSign(m_cursignday);
            return;
        }
    }
}
