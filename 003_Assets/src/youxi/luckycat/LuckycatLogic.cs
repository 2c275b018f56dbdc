/*
 * Runs a lucky-cat activity panel with a row of numbered "piggy" slots, each drawn as a looping 3D
 * model in a room that renders into a RawImage. The player spends stored coins on single or
 * ten-fold draws, or claims a slot's gold once enough days have passed. OnInit builds the room and
 * subscribes to the model's events. OnShow and both response handlers then call updateview, which
 * rebuilds every slot from PluginMM.luckycat.model.luckInfo. Clicks check that cached info locally
 * and either show a tip or send a request, and OnTerm undoes the subscriptions and destroys the
 * room.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using mygui2;
using obj;
using PackLuckyCat;
public class LuckycatLogic : UILogic
{
    /// <summary>
    /// The room must exist before updateview runs, because addModelToRoom and ClearAppear both use
    /// _room. The two handlers added here are removed again in OnTerm.
    /// </summary>
    protected override void OnInit()
    {
        _room_img = FindChild<RawImage>("roompanel/roomimg", false, true);

        _room = CustomRoom.CreateRoom<GuiMultiAppearRoom>("luckycat");
        _room.SetImage(_room_img);
        _room.SetCameraOrtho(5, 0.1f, 20);

        m_petAniConfig = this.gameObject.GetOrCreateComponent<GetpetAniconfig>();

        m_getluckbtn = FindChild("getluckbtn", false, true);
        m_getluckTenbtn = FindChild("getluckTenbtn", false, true);
        PluginMM.luckycat.model.OnGetLuck += GetLuckResp;
        PluginMM.luckycat.model.OnGetReward += GetRewardResp;
    }
    IEnumerator _playeffectMoney(int getmoney,int day)
    {
        // The slot is found by the name "piggy" plus day, so day must match a slot numbered from 1
        // to piggys.Count.
        GameObject piggyGo = FindChild("piggy" + day, false, true);
        GameObject effectGo = piggyGo.FindChild("moneyeffect", false, true);
        Task.SetLeave(() => //特效播放完成之后，显示返还金币和金袋领取状态
        {
            effectGo.SetActive(false);
            updateview();
        });
        PlayEffect("luckycat_money", piggyGo, Vector2.zero, 5f, -5);
        yield return 1000;
        effectGo.SetActive(true);
        GameObject textgo = effectGo.FindChild("Text", false, true);
        textgo.GetComponent<ArtText>().text = "+" + getmoney;
        // The amount label pulses with a sine tween whose size and time come from GetpetAniconfig,
        // and the coroutine waits for it before hiding the label.
        yield return Task.Call(TweenUtils.PlaySin(effectGo.transform as RectTransform, m_petAniConfig.luckcat_sclace_size, m_petAniConfig.luckcat_sclace_time));
        effectGo.SetActive(false);
    }
    /// <summary>
    /// Does nothing while the panel is hidden. The refresh is left to the coroutine's leave action,
    /// so the slot updates after the effect rather than before it.
    /// </summary>
    public void GetLuckResp(int getmoney, int day) //领取福朋币成功
    {
        if (Visible)
        {
            Log.LogInfo("领取福朋币成功,翻牌子{0} days {1}", getmoney, day);
            StartTask("_playeffect", _playeffectMoney(getmoney, day));
        }
    }
    /// <summary>
    /// Chooses the fireworks effect name by BaseApp.isru, plays it over the claimed slot and
    /// refreshes at once, so that slot switches to its finished state.
    /// </summary>
    public void GetRewardResp(int day) //领取金袋成功
    {
        if (Visible)
        {
            if (BaseApp.isru)
            {
                PlayEffect("fudai_fireworks", FindChild("piggy" + day, false, true), Vector2.zero, 5f, -5);
            }
            else
            {
                PlayEffect("fudai_fireworks - 副本", FindChild("piggy" + day, false, true), Vector2.zero, 5f, -5);//烟花特效
            }
            updateview();
        }
    }
    protected override void OnTerm()
    {
        _room_img = null;
        PluginMM.luckycat.model.OnGetLuck -= GetLuckResp;
        PluginMM.luckycat.model.OnGetReward -= GetRewardResp;
        if (_room != null)
            _room.Destroy();
        _room = null;
    }

    /// <summary>
    /// Converts the slot's "effect" child position into the room image's space and then into a view
    /// position, places the appearance with id keyid there, and loops the named animation. The
    /// layout is rebuilt first so the rect used for conversion has its current size.
    /// </summary>
    private void addModelToRoom(GameObject fatheritem, int resid, string keyid, string aniname,Vector3 angle)
    {
        _room_img.RebuildSelfLayout(true);
        RectTransform fallParent = _room_img.transform as RectTransform;
        Rect rect = fallParent.rect;
        Transform effectRect = fatheritem.FindChild("effect", false, true).transform;
        Vector3 pos = TransformUtils.CalculatePos2(effectRect, Vector3.zero, fallParent);
        Vector2 viewPos = TransformUtils.GetViewPos(fallParent, pos);

        FighterAppearData appearData = new FighterAppearData();
        appearData.res_id = resid;
        _room.SetAppearPos(keyid, viewPos,angle, 10f, 0,false);
        _room.SetAppearData(keyid, appearData, 1);
        ObjAppear appear = _room.GetAppear(keyid);
        appear.PlayCustomAnim(aniname, ObjAnimPlayMode.Play, WrapMode.Loop);
    }
    protected override void OnShow()//显示的时候执行
    {
        updateview();
    }
    /// <summary>
    /// Day 1 and day 2 have their own strings; any other value, including zero or negative, uses
    /// the single-day format with the number.
    /// </summary>
    string getTimeString(int day)
    {
        string daystr = "";
        if (day == 1)
        {
            daystr = Lang.GetString("luckycat_day_daylark");
        }
        else if (day == 2)
        {
            daystr = Lang.GetString("luckycat_day_nightowl");
        }
        else
        {
            daystr = Lang.GetString("luckycat_day_single", day);
        }
        return daystr;
    }
    void updateview()
    {
        if (!Visible)
            return;
        var luckInfo = PluginMM.luckycat.model.luckInfo;
        if (luckInfo == null)
            return;

        // start_time is in seconds; multiplying by 1000L turns it into milliseconds using long
        // arithmetic.
        var starttime = TimeUtils.GetServerTimeAsDateTime_AtMs(luckInfo.start_time * 1000L);//从活动开启开始计时
        Log.LogInfo("luckycat piggys {0} start_time {1}", luckInfo.piggys.Count, luckInfo.start_time);
        var now = TimeUtils.GetServerTimeAsDateTime();
        var needshowopendays = luckInfo.piggys.Count;
        // For example, a start on the 10th with 7 piggys gives lastday on the 17th, and on that
        // day both draw buttons are hidden. Only the day of the month is compared.
        var lastday = starttime.AddDays(needshowopendays);
        if (lastday.Day == now.Day)
        {
            m_getluckbtn.SetActive(false);
            m_getluckTenbtn.SetActive(false);
        }
        else
        {
            m_getluckbtn.SetActive(true);
            m_getluckTenbtn.SetActive(true);
        }

        for (int i = 0; i < needshowopendays; ++i)
        {
            // Slot i pairs the object "piggy(i+1)" with piggys[i], so the list order must follow
            // the slot names.
            var fatheritem = this.FindChild("piggy" + (i + 1),false,true);
            var piggyinfo = luckInfo.piggys[i];
            var infoitem = fatheritem.FindChild("info", false, true);
            var opentime = starttime.AddDays(piggyinfo.day);
            var timeitem = infoitem.FindChild("Image", false, true);
            TimeSpan passtotal = opentime - now;
            // Rounds the time left up to whole days, for example 1.2 days remaining shows as 2.
            int countdown = Mathf.CeilToInt((float)passtotal.TotalDays);
            // Compares calendar dates only, so the open text appears from the start of the opening
            // date.
            if (opentime.Date > now.Date)//是否打开金袋判断，否则显示返回金币的时间
            {
                mygui_ext.SetText(timeitem, getTimeString(countdown));
            }
            else
            {
                mygui_ext.SetText(timeitem, Lang.GetString("luckycat_day_open"));
            }
            var finishitem = fatheritem.FindChild("finish", false, true);
            var golditem = infoitem.FindChild("gotGold", false, true);
            // A rewarded slot overrides the time text set above and removes its model from the
            // room.
            if (piggyinfo.is_reward)
            {
                mygui_ext.SetTextByArgs(finishitem.FindChild("Text", false, true), piggyinfo.gold_num);
                _room.ClearAppear("piggy" + (i + 1));
                mygui_ext.SetText(timeitem, Lang.GetString("luckycat_day_rewarded"));
            }
            else
            {
                int resid = 37010020;
                if (BaseApp.isru)
                {
                    resid = 37010031;
                }
                // The closed-bag animation is used when the slot has no gold or fewer whole days
                // have passed than its day. For example, day 3 after 2 days and 20 hours gives
                // Days 2, which is less than 3, so the bag stays closed.
                bool closejindan = piggyinfo.gold_num <= 0 || (now - starttime).Days < piggyinfo.day;
                if (closejindan)
                {
                    addModelToRoom(fatheritem, resid, "piggy" + (i + 1), "yindaibi", new Vector3(5, 40, 0));
                }
                else
                {
                    addModelToRoom(fatheritem, resid, "piggy" + (i + 1), "yindaikai", new Vector3(5, 40, 0));
                }
            }
            //领取金钱判断
            if (piggyinfo.gold_num != 0 && !piggyinfo.is_reward)
            {
                golditem.SetActive(true);
                mygui_ext.SetTextByArgs(golditem, piggyinfo.gold_num);
            }
            else
            {
                golditem.SetActive(false);
            }
            // Stores piggyinfo on the slot so OnClick can read it back through _cur_sender.
            mygui_ext.SetData(fatheritem, piggyinfo);
            finishitem.SetActive(piggyinfo.is_reward);
        }
        mygui_ext.SetTextByArgs(this.FindChild("Image", false, true), luckInfo.price);
        // Shows how many draws the unused coins buy, for example 250 unused at price 100 gives 2.
        mygui_ext.SetTextByArgs(this.FindChild("coingetText", false, true), luckInfo.unuse_cgold / luckInfo.price, luckInfo.total_cgold);
    }
    protected override void OnClick(string id)
    {
        if (id == "getluckbtn")
        {
            var luckInfo = PluginMM.luckycat.model.luckInfo;
            if (luckInfo != null)
            {
                // A single draw needs at least one price's worth of unused coins; otherwise the
                // tip shows the shortfall.
                if (luckInfo.unuse_cgold >= luckInfo.price)
                {
                    PluginMM.luckycat.model.SendGetLuck(1);
                }
                else
                {
                    BaseMM.notice.ShowTip(Lang.GetString("luckycat_need_times", luckInfo.price - luckInfo.unuse_cgold));
                }
            }
        }
        else if (id == "getluckTenbtn")
        {
            var luckInfo = PluginMM.luckycat.model.luckInfo;
            if (luckInfo != null)
            {
                // Needs enough for ten draws: at price 100, 950 unused coins give 9, so the tip
                // shows instead.
                int getluckcount = Mathf.FloorToInt(luckInfo.unuse_cgold / luckInfo.price);
                if (getluckcount >= 10)
                {
                    PluginMM.luckycat.model.SendGetLuck(10);
                }
                else
                {
                    BaseMM.notice.ShowTip(Lang.GetString("luckcat_not_sufficient_condition"));
                }
            }
        }
        else if (id.StartsWith("piggy"))
        {
            var luckInfo = PluginMM.luckycat.model.luckInfo;
            if (luckInfo != null)
            {
                // Reads the piggy that updateview stored on the clicked slot.
                var piggyinfo = mygui_ext.GetData(_cur_sender) as piggy;
                if (piggyinfo.gold_num==0)
                {
                    BaseMM.notice.ShowTip(Lang.GetString("luckycat_click_message"));
                }
                else
                {
                    DateTime luckStarttime = TimeUtils.GetServerTimeAsDateTime_AtMs(luckInfo.start_time * 1000L);
                    DateTime now = TimeUtils.GetServerTimeAsDateTime();
                    // Uses the same elapsed-days test as updateview. For example, day 5 with 3
                    // days passed shows a tip with 2 days remaining.
                    if ((now - luckStarttime).Days < piggyinfo.day)
                    {//返时间
                        BaseMM.notice.ShowTip(Lang.GetString("luckycat_gap_days",piggyinfo.day- (now-luckStarttime).Days));
                    }
                    else
                    {//领取金钱
                        PluginMM.luckycat.model.SendGetReward(piggyinfo.day);
                    }
                }
            }
        }
    }
    protected override void OnDrag(string id)
    {

    }
    /// <summary>
    /// The image the room renders into; it is also the space used to position the models.
    /// </summary>
    RawImage _room_img;
    List m_coinGetList;
    /// <summary>
    /// Holds one appearance per slot, keyed by the slot name.
    /// </summary>
    GuiMultiAppearRoom _room;
    GameObject m_getluckbtn;
    GameObject m_getluckTenbtn;
    GetpetAniconfig m_petAniConfig;
}
