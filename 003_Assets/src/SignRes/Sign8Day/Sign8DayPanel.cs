/*
 * Shows an eight-day sign-in reward panel: a row of day toggles, the selected day's reward list, a
 * 3D preview of that day's showcased appearance and a claim button whose state depends on sign
 * progress and online time. OnInit builds the preview room, caches child objects and subscribes
 * updateview to the sign model's 8-day update event, which OnTerm removes before destroying the
 * room. updateview picks the current day from the signed count, refreshes every toggle and calls
 * updatePage, which fills the rewards and then calls updateGod and updateBtnStatus. Picking a
 * toggle reruns only updatePage, and the claim button sends the sign request to the model.
 */
using System;
using System.Reflection;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


public class Sign8DayPanel : mygui2.MyPanel2
{
	/// <summary>
	/// Preview room created in OnInit and destroyed in OnTerm.
	/// </summary>
	private GuiAppearRoom m_godroom = null;

    private SignModel m_model = null;

    /// <summary>
    /// Profession of the role, read once in OnInit; it picks which rewards_ field updatePage reads.
    /// </summary>
    private int m_prof;

    protected override void OnInit()
    {
        m_godroom = CustomRoom.CreateRoom<GuiAppearRoom>("Room_people");
        m_godroom.SetImage(FindChild<RawImage>("RawImage_Shows"));
        m_godroom.SetTouchArea(FindChild("ImageShouXiaa"));
        m_godroom.SetCameraAdjust(0.8f, -1.8f, 9.4f);
        m_godroom.ViewType = AppearViewType.All;
        m_godroom.RotateY = 0;

        m_prof = PluginMM.role.model.role.prof;
        m_model = PluginMM.sign.model;

        m_getBtnGo = FindChild("Button_LingQu", false, true);
        m_getTeimTextGo = FindChild("Text_Shijian", false, true);

        m_daygroupGo = FindChild("ToggleGroup_Day", false, true);

        m_awardlist = FindChild("UIList8Day", false, true).GetComponent<UnityEngine.UI.List>();
        // Paired with the removal in OnTerm; the handler itself returns early while the panel is
        // hidden.
        m_model.On8DaySignUpdate += updateview;
    }

   
    protected override void OnShow()
    {
        updateview();
    }
	
    protected override void OnTerm()
    {
        m_model.On8DaySignUpdate -= updateview;
        if (m_godroom)
        {
            m_godroom.Destroy();
            m_godroom = null;
        }
    }

    ///////////////////////冷却时间////////////////////
    private string updateGetTime(Text text, object data)
    {
        // Text callback polled by SetDynText every 0.5 seconds while the countdown shows; once the
        // remaining time reaches zero it redraws the whole panel so the button can turn claimable,
        // and returns an empty string.
        entity.Sign8Day info = data as entity.Sign8Day;
        long time = m_model.Get8DayRemainTime(info.online_time);
        bool flag = (time > 0);
        string name = "";
        if (flag)
        {
            // For example 125 seconds formats as 2 minutes 5 seconds, while 45 seconds shows
            // seconds only.
            if (time >= 60)
                name = string.Format("{0}分{1:d}秒", time / 60, time % 60);
            else
                name = string.Format("{0:f0}秒", time);

            return name;
        }
        updateview();
        return name;
    }

    private GameObject m_getBtnGo = null;
    private GameObject m_getTeimTextGo = null;
    private GameObject m_daygroupGo = null;
    UnityEngine.UI.List m_awardlist = null;

    /// <summary>
    /// Zero-based index into DB.Sign8DayList; the toggle named "Day{n}" matches index n-1.
    /// </summary>
    private int m_curpageindex = 0;

    private void updateItem(GameObject pageitem, entity.Sign8Day info)
    {
        GameObject goiconbg = pageitem.FindChild("Text_Date");
        goiconbg.SetTextByArgs(info.sign_days);

        var list = pageitem.FindChild("UIList8Day", false, true).GetComponent<UnityEngine.UI.List>();
    }

    private void updateview()
    {
        if (!Visible)
            return;

        SignModel m = PluginMM.sign.model;

        // With max 8 and 3 days signed the index is 3, the Day4 toggle, the next unclaimed day;
        // with all 8 signed it stays on index 7, the last day.
        if (m.signed_8Day_num >= m.max_8day_num)
            m_curpageindex = m.max_8day_num - 1;
        else
            m_curpageindex = m.signed_8Day_num;

        for (int i = 1; i <= m.max_8day_num; i++)
        {
            GameObject itemgo = m_daygroupGo.FindChild("Day" + i);
            // Days up to the signed count show GetFlag, later days show CanGet.
            if (i > m.signed_8Day_num)
            {
                itemgo.FindChild("CanGet", false, true).SetActive(true);
                itemgo.FindChild("GetFlag", false, true).SetActive(false);
            }
            else
            {
                itemgo.FindChild("CanGet", false, true).SetActive(false);
                itemgo.FindChild("GetFlag", false, true).SetActive(true);
            }
            // Stores the day's row on its toggle so OnChange can read it back.
            itemgo.SetData(DB.Sign8DayList[i - 1]);
        }

        m_daygroupGo.FindChild("Day" + (m_curpageindex + 1), false, true).GetComponent<Toggle>().isOn = true;

        updatePage();
    }

    void updatePage()
    {
        entity.Sign8Day info = DB.Sign8DayList[m_curpageindex];

        Type s8DType = typeof(entity.Sign8Day);
        // Reward list is read by reflection from the field named after the profession, so prof 2
        // reads rewards_2; each entry is an ArrayList holding an equip base id then a count.
        FieldInfo itemlinksInfo = s8DType.GetField("rewards_" + m_prof);
        ArrayList itemlist = itemlinksInfo.GetValue(info) as ArrayList;

        // Cleared first so switching days does not stack the previous day's items.
        m_awardlist.RemoveAllItems(false);

        for (int i = 0; i < itemlist.Count; ++i)
        {
            ArrayList lv0 = (ArrayList)itemlist[i];

            var goequip = m_awardlist.AddItem();
            int baseid = Convert.ToInt32(lv0[0]);
            var e = DB.EquipBaseMap[baseid];
            goequip.FindChild("Text_Name", false, true).SetText(e.title);
            int num = Convert.ToInt32(lv0[1]);
            goequip.FindChild("GameObject_ICONDi", false, true).SetEquipBoxUI(baseid, num);
            goequip.FindChild("Text_Info", false, true).SetText(e.intro);
        }
        updateGod();
        updateBtnStatus();
    }

    //刷新按钮状态
    private void updateBtnStatus()
    {
        entity.Sign8Day info = DB.Sign8DayList[m_curpageindex];

        Log.LogInfo("Today8DaySignFlag:{0} signed_8Day_num:{1}", m_model.Today8DaySignFlag, m_model.signed_8Day_num);
        Log.LogInfo("sign_days:{0}", info.sign_days);

        // Three cases: sign_days equal to signed+1 is the next day to claim; a larger sign_days is
        // a future day and stays disabled; a smaller one is already past. With 3 signed, day 4
        // takes the first case, day 6 the second, day 2 the third.
        if (m_model.signed_8Day_num + 1 <= info.sign_days)
        {
            if (m_model.signed_8Day_num + 1 >= info.sign_days)
            {
                Log.LogInfo("info.sign_days == signed_8Day_num + 1");
                if (m_model.Today8DaySignFlag == false)
                {
                    // An online_time of zero or less means no online-time requirement, so the
                    // claim opens at once.
                    if (info.online_time <= 0)
                    {
                        m_getBtnGo.GetComponent<Button>().interactable = true;
                        m_getBtnGo.FindChild("Text_Name", false, true).SetText(Lang.GetString("UI_LINGQU"));
                        m_getTeimTextGo.SetActive(false);
                    }
                    else
                    {
                        long time = m_model.Get8DayRemainTime(info.online_time);
                        if (time <= 0)
                        {
                            m_getBtnGo.GetComponent<Button>().interactable = true;
                            m_getBtnGo.FindChild("Text_Name", false, true).SetText(Lang.GetString("UI_LINGQU"));
                            m_getTeimTextGo.SetActive(false);
                        }
                        else
                        {
                            //在线时间不够，显示计时
                            m_getBtnGo.GetComponent<Button>().interactable = false;
                            m_getBtnGo.FindChild("Text_Name", false, true).SetText(Lang.GetString("UI_LINGQU"));
                            m_getTeimTextGo.SetActive(true);
                            // From here updateGetTime keeps the countdown text current and
                            // triggers the redraw when it ends.
                            m_getTeimTextGo.GetComponent<Text>().SetDynText(updateGetTime, info, 0.5f);
                        }
                    }
                }
                else
                {
                    //今天已经领取
                    m_getBtnGo.GetComponent<Button>().interactable = false;
                    m_getBtnGo.FindChild("Text_Name", false, true).SetText(Lang.GetString("UI_YilingQU", info.sign_days));
                    m_getTeimTextGo.SetActive(false);
                }
            }
            else
            {
                Log.LogInfo("info.sign_days > signed_8Day_num + 1");
                m_getBtnGo.GetComponent<Button>().interactable = false;
                m_getBtnGo.FindChild("Text_Name", false, true).SetText(Lang.GetString("UI_YilingQU", info.sign_days));
                m_getTeimTextGo.SetActive(false);
            }
        }
        else
        {
            Log.LogInfo("info.sign_days <= signed_8Day_num");
            m_getBtnGo.GetComponent<Button>().interactable = false;
            m_getBtnGo.FindChild("Text_Name", false, true).SetText(Lang.GetString("UI_Sign8Day_Past"));
            m_getTeimTextGo.SetActive(false);
        }
    }

    void updateGod()
    {
        entity.Sign8Day info = DB.Sign8DayList[m_curpageindex];

        // Type 1 previews the goddess_reward base id through NvshenAppearData; any other type
        // passes res_id straight to the room.
        if (info.reward_type != 1)
        {
            m_godroom.SetAppearData(info.res_id);
        }
        else
        {
            var nad = new NvshenAppearData();
            nad.SetBaseId(info.goddess_reward);
            m_godroom.SetAppearData(nad);
        }

        // Rotation is reset so each day's preview starts from the same angle.
        m_godroom.RotateY = 0;
    }

    protected override void OnClick(string id)
    {
        if (id == "Button_Close")
        {
            Hide();
        }
        else if (id == "Button_LingQu")
        {
            // No redraw happens here; the panel changes only when updateview runs through its
            // subscription.
            PluginMM.sign.model.Send8DaySign();
        }
    }

    protected override void OnChange(string id)
    {
        if (id == "ToggleGroup_Day")
        {
            GameObject go = m_daygroupGo.GetComponent<ToggleGroup>().GetFirstSelected().gameObject;
            // sign_days is one-based, hence the minus one; only the page refreshes, the toggles'
            // flags are left as they were.
            m_curpageindex = (go.GetData() as entity.Sign8Day).sign_days - 1;

            updatePage();


        }
	}
}
