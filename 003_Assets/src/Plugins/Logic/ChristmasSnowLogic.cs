/*
 * Runs an event panel in several variants chosen by opetype: it asks one of two models for the
 * event state and shows progress, rewards and a countdown. It also lets the player spend an item
 * once or ten times. SNOW uses PluginMM.christmas and every other type uses PluginMM.opewine for
 * requests, events and actions; opetype also picks the item id, the 3D room camera and the
 * effects. OnInit subscribes updateview and snowdoresp to the chosen model, which then pushes
 * state into updateview and action results into snowdoresp. OnClick sends button presses to
 * dosnow, which may ask the player to confirm buying missing items before senddoSnow. OnTerm
 * removes the subscriptions from the model picked by opetype, so opetype must not change between
 * init and term.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using mygui2;
using UnityEngine.UI;
using entity;
using PackChristmas;
using UList = UnityEngine.UI.List;

public class ChristmasSnowLogic : UILogic
{
    /// <summary>
    /// Variant codes stored in opetype. The branches below compare against these codes to pick the
    /// model, item, camera, effects and text keys. Lang keys append the number, so WINE reads
    /// CHRISTMAS_SNOW_PRIZE3.
    /// </summary>
    public const int SNOW = 1;
    public const int LOVE = 2;
    public const int WINE = 3;
    public const int SNOW2 = 4;
    public const int TANGGUO = 5;

    GameObject m_timeoutGo;
    GameObject m_contentGo;
    GameObject m_awardBoxGo;
    Text m_tiptext;
    GuiAppearRoom m_snow;

    /// <summary>
    /// The creator must set this before OnInit runs, because init chooses the model subscription
    /// from it and OnTerm removes handlers from the model it names.
    /// </summary>
    public int opetype;


    /// <summary>
    /// Item consumed per action. It is looked up in DB.EquipBaseMap for icon, title and price, and
    /// counted in the package model.
    /// </summary>
    public int m_useequipid;

    //tips
    GameObject m_tipbox;

    /// <summary>
    /// Handler for the model's action-result event, given the items the action returned. It does
    /// nothing while hidden; otherwise it opens the shared reward panel and starts the tip
    /// coroutine.
    /// </summary>
    void snowdoresp(List<EquipItem> itemlist) {
        if (!Visible)
            return;
        CommonRewardPanel.ShowRewardPanel("", itemlist, "", Lang.GetString("BTN_COMSURE"));
        StartTask("update_openactnew", ShowTipsEffect(itemlist));
    }

    protected override void OnInit()
    {
        m_contentGo = FindChild("Panel/Content");
        m_timeoutGo = m_contentGo.FindChild("timeout");
        m_awardBoxGo = m_contentGo.FindChild("awardbox");
        m_tipbox = m_contentGo.FindChild("tipbox");
        m_tiptext = m_tipbox.FindChild("tiptext").GetComponent<Text>();

        if (opetype == SNOW)
        {
            PluginMM.christmas.model.SendSnowInfo();
            m_useequipid = 21011239;
        }
        else if (opetype == WINE)
        {
            PluginMM.opewine.model.SendSnowInfo();
            m_useequipid = 21011342;
        }
        else if (opetype == SNOW2)
        {
            PluginMM.opewine.model.SendSnowInfo();
            m_useequipid = 21011427;
        }
        else if (opetype == TANGGUO)
        {
            PluginMM.opewine.model.SendSnowInfo();
            m_useequipid = 21011559;
        }
        // OnTerm removes these subscriptions with the same branch test.
        if (opetype == SNOW) { PluginMM.christmas.model.OnSnowUpdate += updateview; PluginMM.christmas.model.OnSnowDoUpdate += snowdoresp; }
        else { PluginMM.opewine.model.OnWineUpdate += updateview; PluginMM.opewine.model.OnWineDoUpdate += snowdoresp; }

        // TANGGUO shows a flat image instead of a 3D room, so m_snow stays null for this type and
        // no later branch for it touches the room.
        if (opetype == TANGGUO)
        {
            return;
        }

        m_snow = CustomRoom.CreateRoom<GuiAppearRoom>("GuiAppearRoom_christmassnow");
        m_snow.SetImage(m_contentGo.FindChild<RawImage>("roomimage"));
        m_snow.ViewType = AppearViewType.All;
        m_snow.RotateY = 0f;

        if (opetype == SNOW)
        {
            m_snow.SetCameraAdjust(0.28f, 1.45f, 7.83f);
            PlayEffect("GUI/Eff/UI/christmas_snow_bg", m_contentGo, Vector2.zero, 0.0f, -5);
        }
        else if (opetype == WINE)
        {
            m_snow.SetCameraAdjust(1.73f, -5.69f, 8.84f);
        }
        else if (opetype == SNOW2)
        {
            m_snow.SetCameraAdjust(0.28f, 1.45f, 7.83f);
            PlayEffect("GUI/Eff/UI/christmas_snow_bg2", m_contentGo, Vector2.zero, 0.0f, -5);
        }
    }
    protected override void OnShow()
    {
        // The tip box stays hidden until an action result arrives.
        m_tipbox.SetActive(false);
        updateview();
    }
    IEnumerator ShowTipsEffect(List<EquipItem> itemlist)
    {
        int showtipsindex =0;
        if (opetype == SNOW)
        {
            PlayEffect("GUI/Eff/UI/christmas_snow_show", m_contentGo, Vector2.zero, 5.0f, -5);
            // Random.Range with ints excludes the upper bound, so SNOW picks tip 1 to 6. For
            // example, a pick of 4 reads key CHRISTMAS_SNOW_TEXT1_4.
            showtipsindex = UnityEngine.Random.Range(1, 7);
            m_tiptext.SetText(Lang.GetString("CHRISTMAS_SNOW_TEXT" + (opetype) + "_" + showtipsindex));
        }
        else if (opetype == WINE)
        {
            PlayEffect("GUI/Eff/UI/christmas_snow_bomb", m_contentGo, Vector2.zero, 5.0f, -5);
            showtipsindex = UnityEngine.Random.Range(1, 4);
            m_tiptext.SetText(Lang.GetString("CHRISTMAS_SNOW_TEXT" + (opetype) + "_" + showtipsindex));
        }
        else if (opetype == SNOW2)
        {
            PlayEffect("GUI/Eff/UI/christmas_snow_bomb", m_contentGo, Vector2.zero, 5.0f, -5);
            showtipsindex = UnityEngine.Random.Range(1, 7);
            m_tiptext.SetText(Lang.GetString("CHRISTMAS_SNOW_TEXT" + (opetype) + "_" + showtipsindex));
        }
        else if (opetype == TANGGUO)
        {
            PlayEffect("GUI/Eff/UI/christmas_snow_bomb2", m_contentGo, Vector2.zero, 5.0f, -5);
            showtipsindex = UnityEngine.Random.Range(1, 6);
            m_tiptext.SetText(Lang.GetString("CHRISTMAS_SNOW_TEXT" + (opetype) + "_" + showtipsindex));
        }
        m_tipbox.SetActive(true);
        // Hides the tip again once StartTask resumes the coroutine after this yield.
        yield return 5000;
        m_tipbox.SetActive(false);
    }

    string updateChargeActTime(Text text, object data)
    {
        int nowsec=0;
        int cutdowntime=0;
        if (opetype == SNOW)
        {
            nowsec = PluginMM.christmas.model.snow_endtime;
        }
        else if (opetype == WINE || opetype == SNOW2 || opetype == TANGGUO)
        {
            nowsec = PluginMM.opewine.model.snow_endtime;
        }

        // Remaining seconds are the model end time minus server time. For example, an end time of
        // 1000 at server time 940 gives 60, which is then formatted. An opetype matching no branch
        // leaves nowsec at 0, so the count is negative.
        cutdowntime = nowsec - TimeUtils.GetServerTimeSec();
        return TimeUtils.Format_Time_By_Seconds(cutdowntime, true);
    }

    protected override void OnTerm()
    {
        if (opetype == SNOW) { PluginMM.christmas.model.OnSnowUpdate -= updateview; PluginMM.christmas.model.OnSnowDoUpdate -= snowdoresp; }
        else { PluginMM.opewine.model.OnWineUpdate -= updateview; PluginMM.opewine.model.OnWineDoUpdate -= snowdoresp; }
        // The room is null for TANGGUO, which never created one.
        if (m_snow != null)
        {
            m_snow.Destroy();
            m_snow = null;
        }
    }



    void updateview()
    {
        if (!Visible)
        {
            return;
        }

        int stepcurr = 0;
        int score = 0, scorneed = 0;
        List<PackChristmas.DayAwardInfo> randawardlist = null;
        List<PackChristmas.DayAwardInfo> awardlist = null;
        if (opetype == SNOW)
        {
            stepcurr = PluginMM.christmas.model.snow_step;
            score = PluginMM.christmas.model.snow_cur_score;
            scorneed = PluginMM.christmas.model.snow_need_score;
            randawardlist = PluginMM.christmas.model.snow_rand_reward;
            awardlist = PluginMM.christmas.model.snow_award_fixed;
        }
        else if (opetype == WINE || opetype == SNOW2 || opetype == TANGGUO)
        {
            stepcurr = PluginMM.opewine.model.snow_step;
            score = PluginMM.opewine.model.snow_cur_score;
            scorneed = PluginMM.opewine.model.snow_need_score;
            randawardlist = PluginMM.opewine.model.snow_rand_reward;
            awardlist = PluginMM.opewine.model.snow_award_fixed;
        }

        // Nothing is drawn until the model reports a nonzero step, because the appearance id and
        // the image name are built from it.
        if (stepcurr == 0)
        {
            return;
        }

        if (opetype == SNOW)
        {
            // Step n maps to base id plus n minus 1, so step 1 shows the base id itself and step 3
            // shows base plus 2.
            m_snow.SetAppearData(3101026 + stepcurr - 1);
        }
        else if (opetype == WINE)
        {
            m_snow.SetAppearData(37010127 + stepcurr - 1);
        }
        else if (opetype == SNOW2)
        {
            m_snow.SetAppearData(3101022 + stepcurr - 1);
        }
        else if (opetype == TANGGUO)
        {
            // The image name is string concatenation, so step 2 gives "20062".
            m_contentGo.FindChild<RawImage>("ice").SetRawImage("2006" + stepcurr);
        }

        m_timeoutGo.FindChild("str").GetComponent<Text>().SetDynText(updateChargeActTime, null, 0.5f);

        GameObject scorinfo = m_contentGo.FindChild("scorinfo");
        // Float division lets 30 of 120 show a quarter-full bar; integer division would give zero.
        scorinfo.FindChild("prog").GetComponent<ClipSlider>().Value = (float)score / (float)scorneed;
        scorinfo.FindChild("str").SetText(score + "/" + scorneed);

        m_awardBoxGo.FindChild("award").SetText(Lang.GetString("CHRISTMAS_SNOW_AWARD_TITLE"+opetype));
        m_awardBoxGo.FindChild("prize").SetText(Lang.GetString("CHRISTMAS_SNOW_PRIZE" + (opetype)));
        m_contentGo.FindChild("title").SetText(Lang.GetString("CHRISTMAS_SNOW_CURSTEP" + (opetype)));
        m_contentGo.FindChild("step").SetText(Lang.GetString("CHRISTMAS_SNOW_USERDOID" + (opetype)));
        m_contentGo.FindChild("prizestr").SetText(Lang.GetString("CHRISTMAS_SNOW_PRIZE2_STR" + (opetype)));

        UList awardrandlist = m_contentGo.FindChild("awardrandlist").GetComponent<UList>();
        UList awardboxlist = m_contentGo.FindChild("awardboxlist").GetComponent<UList>();
        // Both lists are cleared first so a refresh does not stack onto the previous items. A null
        // list from the model leaves its list empty.
        awardrandlist.RemoveAllItems(false);
        awardboxlist.RemoveAllItems(false);

        if (randawardlist != null)
        {
            awardrandlist.UpdateItems(randawardlist, updateitem);
        }
        if (awardlist != null)
        {
            awardboxlist.UpdateItems(awardlist, updateitem);
        }

        // Runs last so the owned count of the consumed item reflects the latest refresh.
        updateneeditem();
    }

    void updateneeditem() {
        if (!Visible) return;
        GameObject itemiconinfo;

        itemiconinfo = m_contentGo.FindChild("itemiconinfo");

        EquipBase eb = DB.EquipBaseMap[m_useequipid];
        itemiconinfo.FindChild("itemicon").SetRawImage(eb.pic_id + "");
        int curr;
        curr = PluginMM.packageControl.model.GetEquipNumberByID(eb.id, false);
        itemiconinfo.FindChild("count").SetTextByArgs(curr);
    }

    void updateitem(GameObject itemgo, PackChristmas.DayAwardInfo info)
    {
        // Shared row filler for both award lists; it shows each entry's item id and amount.
        itemgo.SetEquipBoxUI(info.equip_id, info.equip_num, 0, 2, true, false, true);
    }

    /// <summary>
    /// Compares owned stock with the requested count and prices any shortfall per missing unit. For
    /// example, 10 requested with 3 owned at price 20 gives 7 × 20 = 140. With a shortfall, the
    /// request goes out only if the player confirms the dialog; declining sends nothing.
    /// </summary>
    void dosnow(int num) {
        int getnum = PluginMM.packageControl.model.GetEquipNumberByID(m_useequipid, false);
        if (getnum < num)
        {
            EquipBase eb = DB.EquipBaseMap[m_useequipid];
            int price = PluginMM.equipControl.model.GetEquipPrice(m_useequipid);
            int needcrystal = (num - getnum) * price;
            CommonMessagePanel.ShowYesNo("", Lang.GetString("CHRISTMAS_SNOW_BUYMUCH", eb.title, TipsUtils.GetConsumeTips(needcrystal, true)), () => senddoSnow(num), null, "christmas_snow_buy", 0);
            return;
        }

        senddoSnow(num);

    }


    void senddoSnow(int num)
    {
        // Routes the action to the same model the panel subscribed to in OnInit.
        if (opetype == SNOW)
        {
            PluginMM.christmas.model.SendDoSnow(num);
        }
        else if (opetype == WINE || opetype == SNOW2 || opetype == TANGGUO)
        {
            PluginMM.opewine.model.SendDoSnow(num);
        }
    }

    protected override void OnClick(string id)
    {
        if ("btn_snow" == id)
        {
            dosnow(1);
            return;
        }
        else if("btn_snow10"==id)
        {
            dosnow(10);
            return;
        }
        else if ("btn_snowlist" == id)
        {
            // Only SNOW, WINE and TANGGUO request a rank and open the rank panel. Any other type
            // returns without doing anything.
            if (opetype == SNOW)
            {
                PluginMM.christmas.model.SendSnowRank();
                PluginMM.toplist.ShowToplistCommonPanel(53);
            }
            else if (opetype == WINE || opetype == TANGGUO)
            {
                PluginMM.opewine.model.SendSnowRank();
                PluginMM.toplist.ShowToplistCommonPanel(55);
            }
            return;
        }
        else if ("btn_reward" == id)
        {
            // The reward panel always comes from the christmas plugin, which receives opetype as
            // its argument.
            PluginMM.christmas.showSnowRewardPanel(opetype);
            return;
        }
    }
}
