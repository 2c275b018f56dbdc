/*
 * Drives the gold-egg pet draw panel: it shows a 3D egg to click, a card view of the last pet won,
 * a countdown to the next free hit, the player's score and rank, and a top-ten list with a claim
 * button once the event window has closed. OnInit builds three render rooms and starts an async
 * egg load. OnShow asks the model for fresh rank and egg data and then calls updateview, which
 * re-reads the activity record into m_opeactinfo before the four update methods use it. Clicking
 * an egg records its position in m_click_pos, and OnGetPetOk later plays the hit and open
 * animation at that position. Countdown texts that reach zero call updateview again, so the panel
 * switches layout when the window closes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using mygui2;
using entity;
using UnityEngine.Events;

public partial class opeGetPetLogic : UILogic
{
	private GuiAppearRoom m_petcardRoom;
	private GuiAppearRoom m_eggRoom;
	private GuiSceneRoom m_backani;
	private GameObject m_bgGo;
	private GameObject m_eggbox;
	/// <summary>
	/// Stays null until initEgg finishes loading, so every user of it checks for null first.
	/// </summary>
	private EggStateManager m_eggMgr;
	private GameObject m_bottombgGo;
    private GameObject m_reward_boxGo;
    /// <summary>
    /// The activity record is fetched again on each updateview. Null means no matching activity,
    /// and the egg, bottom and reward boxes then hide.
    /// </summary>
    private entity.OpeActivityItem m_opeactinfo;
    public OpeActivityMenu ope_menuinfo;
    private UnityEngine.UI.List m_toplistGo;
    private UnityEngine.UI.Text m_countdownText;
    private GameObject m_petbogGo;
    /// <summary>
    /// Filled by updateRewardBtn with the rewards of every claimable activity item, and shown by
    /// the OBTAIN_AWARD click before the join request is sent.
    /// </summary>
    private List<EquipItem> m_rewardlist = new List<EquipItem>();
    /// <summary>
    /// Egg index taken from the clicked egg object's name. playZadanEffect uses it to pick which
    /// egg plays the open animation.
    /// </summary>
    private int m_click_pos = 0;

	/// <summary>
	/// Declares the egg prefab and the sub-panels this panel opens, so they load together with it.
	/// </summary>
	public override void OnCollectDepends(ResPack pack)
	{
        pack.AddItems(new string[] { UI.EGG_RES_PATH + 3407308 + "_ui" });
        pack.AddItems(new string[] { AssetPathDef.ItemEqiupView });
		pack.AddItems(new string[]{AssetPathDef.MoneyExchangeItemTips});
        pack.AddItems(new string[]{UI.PET_GOLD_SUB_PANEL});
        pack.AddItems(new string[]{UI.PET_GOLD_COMM_PANEL});
	}

	protected override void OnInit()
	{
		m_bgGo = FindChild(UI.PET_BG_1);
        m_bottombgGo = m_bgGo.FindChild(UI.ROOT);
        m_reward_boxGo = m_bgGo.FindChild(UI.TOP_MESSAGE);
        m_countdownText = m_bottombgGo.FindChild(UI.COUNT_TEXT).GetComponent<UnityEngine.UI.Text>();
        m_eggbox = m_bgGo.FindChild(UI.EGG_BOX);
        m_toplistGo = m_reward_boxGo.FindChild(UI.PET_LIST).GetComponent<UnityEngine.UI.List>();
        m_petbogGo = m_bgGo.FindChild(UI.PET_BOX);
        m_petcardRoom = CustomRoom.CreateRoom<GuiAppearRoom>(StageType.Card);
        m_petcardRoom.SetImage(m_petbogGo.FindChild<UnityEngine.UI.RawImage>(UI.PET_PET_MODE));
        m_petcardRoom.SetTouchArea(m_petbogGo.FindChild(UI.PET_MODE_TOUCH));
        m_petcardRoom.ViewType = AppearViewType.All;
        m_petcardRoom.RotateY = 0;
        m_petcardRoom.SetCameraAdjust(0f, 0.59f, 3.84f);
        m_eggRoom = CustomRoom.CreateRoom<GuiAppearRoom>(StageType.Picture);
        m_eggRoom.SetImage(m_eggbox.FindChild<UnityEngine.UI.RawImage>(UI.EGG_MODE));
        m_eggRoom.ViewType = AppearViewType.Custom;
        // The camera's culling mask restricts which layers the egg room renders.
        m_eggRoom.RoomCamera.cullingMask = -268959746;
        m_eggRoom.RoomCamera.gameObject.transform.localPosition = new Vector3 (-2.19f, 0.21f  ,-4.52f);
        // The egg loads asynchronously, so m_eggMgr can still be null when updateview first runs
        // in OnShow.
        StartTask("initEgg", initEgg()); 
		m_backani = CustomRoom.CreateRoom<GuiSceneRoom> (StageType.Border);
        m_backani.SetImage(FindChild(UI.PET_BG_1).GetComponent<UnityEngine.UI.RawImage>());
		// The background room renders a separate reward scene behind the whole panel.
		string path = resource.PrefabBundle.GetResName (UI.SCENE_UI_STATE_SCENE_ETC_REWARD);
        m_backani.LoadScene(path);
	}

	private IEnumerator initEgg()
	{
		GameObject fatherRoot = m_eggRoom.GetAppearRoot ();
		m_eggMgr = GameObjectUtils.GetOrCreateComponent<EggStateManager> (fatherRoot);
		// Waits for the egg resources before setting the type and state. Otherwise updateEggInfo
		// would have no manager on which to set the shake.
		yield return Task.Call(m_eggMgr.LoadRes(fatherRoot, 3407308 + "_ui"));
		m_eggMgr.Eggtype = 4;
		// Calling this again after the load applies the free-hit shake state that the earlier
		// updateview could not set while m_eggMgr was null.
		updateEggInfo();
		m_eggRoom.SetAppearChanged ();
		yield return null;
	}

	/// <summary>
	/// Destroys each of the three rooms only if it exists and clears the references, so a second
	/// OnTerm does nothing.
	/// </summary>
	protected override void OnTerm()
	{
		if (m_petcardRoom)
		{
			m_petcardRoom.Destroy();
			m_petcardRoom = null;
		}
		if (m_eggRoom)
		{
			m_eggRoom.Destroy();
			m_eggRoom = null;
		}
		if (m_backani)
		{
			m_backani.Destroy();
			m_backani = null;
		}
		m_eggMgr = null;
	}

	protected override void OnShow ()
	{
        // The requests go out before updateview, which draws with whatever data the model holds at
        // that moment.
        PluginMM.getPet.model.SendGettoplistinfo();
        PluginMM.getPet.model.SendGetGoldpetInfo ();
		updateview ();
	}

	private void updateview()
	{
        // Also guards the calls from countdown callbacks and animation completion that can arrive
        // while the panel is hidden.
        if (Visible == false) { return; }
        m_opeactinfo = PluginMM.ope_act_comm.GetOpeActItemBySortId(2, 14, null);
		updatePetInfo ();
		updateEggInfo ();
		updateBottomBox ();
		updateRewardBox();
	}

	private void updatePetInfo()
	{
        GetPetModel model = PluginMM.getPet.model;
		GameObject tmpPetInfogo = m_petbogGo.FindChild(UI.PET_INFO_TEXT);
        // A pet id of 0 means no gold pet has been won yet, so the whole pet box stays hidden.
        bool is_happend = model.gold_get_petid != 0;
        m_petbogGo.SetActive(is_happend);
        if (!is_happend){return;}
		PetBase info = DB.PetBaseMap [model.gold_get_petid];
		m_petcardRoom.SetAppearData(info.res_id);
		m_petcardRoom.RotateY = 0;
		tmpPetInfogo.SetActive(true);
		tmpPetInfogo.FindChild (UI.PET_NAME).SetText(Lang.GetString (UI.PET_GET_NAME, info.nick));
		tmpPetInfogo.FindChild (UI.PET_NATURE).SetText (info.aptitude.ToString());
		tmpPetInfogo.FindChild (UI.PET_PINZHI).SetText(PetUtils.GetPetSortName(info.sort_id));
		tmpPetInfogo.FindChild (UI.PET_QUALITY).SetSprite (UI.PET_EVA + info.quality);
	}

	/// <summary>
	/// A dynamic-text callback that returns the seconds left until the next free hit, formatted.
	/// For example, next_free_hit_date 5000 and a server time of 4,700,000 ms give 300 seconds.
	/// </summary>
	private string updatetimerstring(UnityEngine.UI.Text text,object data)
	{
		string str_out = "";
        GetPetModel model = PluginMM.getPet.model;
        int now_time = (int)(TimeUtils.GetServerTimeMs()/ 1000); 
        int ens_time =  (int)model.GoldEggInfo.next_free_hit_date - now_time;
		str_out = Lang.GetString (UI.TOWNED_PETANDREPAIR_TIP, TimeUtils.Format_Time_By_Seconds(ens_time,true));
		return str_out;
	}

	private void updateEggInfo()
	{
        GetPetModel model = PluginMM.getPet.model;
        // Both the activity record and the model's egg info are needed. Without either one the egg
        // box hides.
        if (m_opeactinfo == null || model.GoldEggInfo == null) 
        {
            Log.LogInfo("m_opeactinfo:{0}, model.GoldEggInfo:{1}", m_opeactinfo, model.GoldEggInfo);
            m_eggbox.SetActive(false);
            return;
        }
        m_eggbox.SetActive(true);
        int crtime_sec = (int)(TimeUtils.GetServerTimeMs() / 1000);
        // The window counts as open only when stime < now < etime. With stime 1000 and etime 2000,
        // now = 1500 is open, while now = 1000 or 2000 counts as over.
        bool is_actover_b = m_opeactinfo.c__voucher_stime >= crtime_sec || crtime_sec >= m_opeactinfo.c__voucher_etime;
        if (is_actover_b)
        {
            m_eggbox.SetActive(false);
            return;
        }
        m_eggbox.SetActive(true);
        GameObject m_eggright = m_bgGo.FindChild(UI.EGG_COST);      //右边砸蛋信息
		GameObject timercol = m_eggright.FindChild(UI.TIMER_COL);
        GameObject tiliGo = m_eggright.FindChild(UI.TILI);
		GameObject timerstring = m_eggright.FindChild(UI.PET_TIME); 
        GameObject freeGo = m_eggright.FindChild(UI.FREE);
        m_eggright.FindChild(UI.GOLD_COUNT_TEXT).SetActive(false);
		int ens_time =  (int)model.GoldEggInfo.next_free_hit_date - (int)(TimeUtils.GetServerTimeMs()/ 1000);
        // When no time is left the free hit is available: the free label replaces the timer and
        // cost, and the egg shakes to invite a click.
        if (ens_time <= 0)
        {
            timerstring.SetActive(false);
            freeGo.SetActive(true);
            timercol.SetActive(false);
            tiliGo.SetActive(false);
            string goldcountstr = string.Format(Lang.GetString(UI.PET_COUNT_FORMAT));
            mygui_ext.SetText(freeGo.GetComponent<UnityEngine.UI.Text>(), goldcountstr);
            if (m_eggMgr != null)
            {
                m_eggMgr.setEggShake(true);
            }
        }
        else
        {
            timerstring.SetActive(true);
            freeGo.SetActive(false);
            // The timer text refreshes through updatetimerstring, while the cost display shows
            // what a paid hit needs.
            mygui_ext.SetDynText(timerstring.GetComponent<UnityEngine.UI.Text>(), updatetimerstring, null);
            GetEggUILogic.ShowNeedEquipOrMoney(m_eggright, 21010293, 4, 1);
            if (m_eggMgr != null)
            {
                m_eggMgr.setEggShake(false);
            }
        }
	}

    /// <summary>
    /// A countdown to the end of the voucher window. Once it reaches zero it calls updateview, and
    /// updateBottomBox then rebinds the countdown to updateopeTime, so the refresh does not repeat
    /// on each tick.
    /// </summary>
    private string updateChargeActTime(UnityEngine.UI.Text text, object data)
    {
        int act_time_sec =  m_opeactinfo.c__voucher_etime - (int)(TimeUtils.GetServerTimeMs()/ 1000);
        string str_out = TimeUtils.Format_Time_By_Seconds(act_time_sec, true);
        bool visible_b = act_time_sec >0;
        if (visible_b == false) //充值活动结束
        {
            updateview();
        }
        return str_out;
    }

    /// <summary>
    /// After the voucher window ends, the countdown runs to the activity's overall end time
    /// instead.
    /// </summary>
    private string updateopeTime(UnityEngine.UI.Text text, object data)
    {
        int act_time_sec =  m_opeactinfo.c__etime_sec - (int)(TimeUtils.GetServerTimeMs()/ 1000);       
        return TimeUtils.Format_Time_By_Seconds(act_time_sec, true);
    }

	private void updateBottomBox()
	{
        if (base.Visible == false) { return; }
        GetPetModel model_getpet = PluginMM.getPet.model;
        if (m_opeactinfo == null)
        {
			m_bottombgGo.SetActive (false);
			return;
        }
        m_bottombgGo.SetActive(true);
        int crtime_sec = (int)(TimeUtils.GetServerTimeMs() / 1000);
        string str_des = "";
        // A rank of 0 means the player is not ranked, so the "none" string takes the rank's place
        // in the score line.
        if (model_getpet.goldegg_myrank != 0) 
        {
            str_des = Lang.GetString(UI.PET_SHOW_MY_SCORE_RANK, model_getpet.goldegg_myscore, model_getpet.goldegg_myrank);
        }
        else 
        {
            str_des = Lang.GetString(UI.PET_SHOW_MY_SCORE_RANK, model_getpet.goldegg_myscore, Lang.GetString(UI.NONE));
        }
        // This lookup may return null, hence the null checks below.
        GameObject go_shop = m_bottombgGo.FindChild(UI.BOTTOM, false, false);
        bool is_actover_b = m_opeactinfo.c__voucher_stime >= crtime_sec || crtime_sec >= m_opeactinfo.c__voucher_etime;

        // Outside the window, the rank and rank-award buttons and the shop entry are hidden, and
        // the text says the event is over.
        if (is_actover_b)
        {
            m_bottombgGo.FindChild(UI.GOLD_COUNT_TEXT).SetText(Lang.GetString(UI.GOLD_EGG_OVER) + UI.NEWLINE + str_des);
			mygui_ext.SetDynText(m_countdownText, updateopeTime, null);
            m_bottombgGo.FindChild(UI.BTN_MME).SetActive(false);
            m_bottombgGo.FindChild(UI.RANK_AWARD).SetActive(false);
            if (go_shop != null)
            {
                go_shop.SetActive(false);
            }
            return;
        }

        m_bottombgGo.FindChild(UI.GOLD_COUNT_TEXT).SetText(Lang.GetString(UI.RANK_DESC) + UI.NEWLINE + str_des);
		mygui_ext.SetDynText(m_countdownText, updateChargeActTime, null);
        m_bottombgGo.FindChild(UI.BTN_MME).SetActive(true);
        m_bottombgGo.FindChild(UI.RANK_AWARD).SetActive(true);
        if (go_shop != null)
        {
            // Inside the window the shop entry appears only while the shop reports itself open.
            // Otherwise it keeps its current active state.
            if (PluginMM.shop.model.is_active_shopOpen() == true)
            {
                go_shop.SetActive(true);
            }
        }
	}

    public static void updateToplistMember(GameObject go_item, PackOpeActivity.EggGoldTopMember top)
    {
        byte toprank_id = top.rank;
        GameObject toplistrank_Go = go_item.FindChild(UI.PET_RANK);
        // Only ranks 1 to 3 get a medal sprite. For example, rank 2 uses UI.PET_ICON followed by
        // "2", while rank 7 hides the image and shows only the number.
        bool is_notbigertop3_b = toprank_id > 0 && toprank_id <= 3;
        mygui_ext.SetActive(toplistrank_Go, UI.RANK_IMG, is_notbigertop3_b, true);
        if (is_notbigertop3_b)
        {
            toplistrank_Go.FindChild(UI.RANK_IMG).SetSprite(UI.PET_ICON + toprank_id);
        }
        toplistrank_Go.SetText(toprank_id.ToString());

        GameObject name_go = go_item.FindChild(UI.NAME);
        if (top.id == 0)// id 为0表示没上榜 显示尚未上榜
        {
            name_go.SetTextAndStyle(Lang.GetString(UI.TOP20_NONE), UnityEngine.UI.TextStyleId.PET_BIANHUANG);
            return;
        }

        GetPetModel model_getpet = PluginMM.getPet.model;
        // The row whose rank equals the player's own rank gets the default style, and every other
        // row gets CUSTOMTEXT_3.
        UnityEngine.UI.TextStyleId   tmpstyleid = (model_getpet.goldegg_myrank == top.rank) ?  UnityEngine.UI.TextStyleId.DEFAULT : UnityEngine.UI.TextStyleId.CUSTOMTEXT_3;
        name_go.SetTextAndStyle(top.nick, tmpstyleid);
    }

    /// <summary>
    /// Orders members by ascending rank. The bytes are widened to int before subtracting, so rank 3
    /// against rank 1 gives 2 and rank 1 sorts first.
    /// </summary>
    public static int sorteToplistitem(PackOpeActivity.EggGoldTopMember itema, PackOpeActivity.EggGoldTopMember itemb)
    {
        return (int)itema.rank - (int)itemb.rank;
    }

    private void updateRewardBox()
    {
        GetPetModel model_getpet = PluginMM.getPet.model;
        bool is_havetopinfo_b = m_opeactinfo != null && model_getpet.goldegg_toplist_arr != null;
        if (is_havetopinfo_b == false)
        {
            Log.LogInfo("m_opeactinfo:{0}, model_getpet.goldegg_toplist_arr:{1}", m_opeactinfo, model_getpet.goldegg_toplist_arr);
            m_reward_boxGo.SetActive(false);
            return;
        }

        int crtime_sec = (int)(TimeUtils.GetServerTimeMs() / 1000);        
        // This is the reverse of the open test used elsewhere. The top list and claim area show
        // only outside the voucher window, and hide while it runs.
        bool  is_openb = m_opeactinfo.c__voucher_stime < crtime_sec;
        is_openb &= (m_opeactinfo.c__voucher_etime > crtime_sec);
        if (is_openb)
        {
            m_reward_boxGo.SetActive(false);
            return;
        }
        m_reward_boxGo.SetActive(true);

        List<PackOpeActivity.EggGoldTopMember> tmplist = model_getpet.goldegg_toplist_arr;
        List<PackOpeActivity.EggGoldTopMember> logic_data_arr = null;
        // At most the first ten entries are shown. With ten or fewer, the model's own list is
        // sorted in place. With more, the first ten are copied and then sorted, so entries past
        // index 9 never show even if they rank higher.
        if (tmplist.Count <= 10)
        {
            logic_data_arr = tmplist;
        }
        else
        {
            logic_data_arr = tmplist.GetRange(0, 10);
        }
        logic_data_arr.Sort(new System.Comparison<PackOpeActivity.EggGoldTopMember>(sorteToplistitem)); 
        m_toplistGo.UpdateItems(logic_data_arr, updateToplistMember, 0);
        
        GameObject  btn_go_reward = m_reward_boxGo.FindChild(UI.OBTAIN_AWARD);
        updateRewardBtn(m_opeactinfo, btn_go_reward, m_rewardlist, m_reward_boxGo.FindChild(UI.HAVE_GIVE));
    }
   
    /// <summary>
    /// Claimable items are those where GetEnJoinTimes is above zero. Their rewards are merged into
    /// rewardlist, and the first one found is attached to the button so the OBTAIN_AWARD click can
    /// read it back.
    /// </summary>
    public static void updateRewardBtn(entity.OpeActivityItem opeiteminfo,GameObject btn_get_rewardGO, List<EquipItem> rewardlist, GameObject haveGetGo)
    {
        bool is_unenjoin_b = false;
        entity.OpeActivityItem baseinfo = null;
        rewardlist.Clear();
        List<entity.OpeActivityItem> chargeact_levelarrlist = PluginMM.ope_act_comm.model.GetOpeActivityItems(opeiteminfo.activity_id);
        foreach (entity.OpeActivityItem item in chargeact_levelarrlist)
        {
            int jion_times = PluginMM.ope_act_comm.GetEnJoinTimes(item.id);
            if (jion_times > 0)
            {
                is_unenjoin_b = true;
                rewardlist.AddRange(item.c__reward_equips);
                if (baseinfo == null)
                {                 
                    baseinfo = item;
                }
            }
        }
        if (is_unenjoin_b)  {//有奖励没有领取
            Log.LogInfo("有奖励没有领取");
            btn_get_rewardGO.SetActive(true);
            btn_get_rewardGO.SetData(baseinfo);
            haveGetGo.SetActive(false);
        }
        else //没有奖励
        {
            bool is_get_b = false;
            // With nothing claimable, any item with join_times above zero means the rewards were
            // already taken, so the "already received" mark appears. The dictionary indexer throws
            // if an item id has no entry.
            foreach (entity.OpeActivityItem item in chargeact_levelarrlist)
            {
                PackOpeActivity.ChOpeActivityItem tmpitem = PluginMM.ope_act_comm.model.ch_act_items_dic[item.id];
                if (tmpitem.join_times > 0) {//已经领取过 
                    Log.LogInfo("只隐藏奖励按钮");
                    is_get_b = true;
                    break;
                }
            }
            if (is_get_b) { //只隐藏奖励按钮
                Log.LogInfo("只隐藏奖励按钮");
                btn_get_rewardGO.SetActive(false);
                haveGetGo.SetActive(true);
            } else {
                Log.LogInfo("隐藏奖励栏");
                btn_get_rewardGO.SetActive(false);
                haveGetGo.SetActive(false);
            }
        }

    }

    void OnGetPetOk(PackPetRefresh.M2C_CH_PET_REFRESH_HIT_GOLD_EGG data)
    {
        if (base.Visible==false) { return; }
        // The animation runs as a named task so that it can wait between stages.
        StartTask("playZadanEffect", playZadanEffect(data));
	}

    IEnumerator playZadanEffect(PackPetRefresh.M2C_CH_PET_REFRESH_HIT_GOLD_EGG data)
    {
        // The leave callback resets the eggs to their closed state, turns the effects back on and
        // refreshes the panel after the sequence ends.
        Task.SetLeave(() =>
        {
            m_eggMgr.PlayOpenAni(0);
            m_eggMgr.setAllEffectOn();
            updateview();
        });
		var vec = m_eggRoom.WorldToImageLocalPos (m_eggMgr.Fatherobj.transform.position);
		// Any result count other than one, including zero, plays the ten-draw effect and sound.
		if (data.arr_pet.Count != 1)
		{
            PlayEffect(UI.FA_TEN_EFFECT, FindChild(UI.EGG_MODE), vec, 5f, -5);
            SoundManager.PlayUISound(SoundDefs.ID_ZADAN_TEN, false);
		}
        else
        {
            PlayEffect(UI.FA_FIVE_EFFECT, FindChild(UI.EGG_MODE), vec, 5f, -5);
            SoundManager.PlayUISound(SoundDefs.ID_ZADAN_ONE, false);
        }

        // These waits pace the stages: hammer to open egg, then open egg to particle effect, then
        // the result view.
        yield return GetpetAniconfig.ChuiziToDanopen;
        m_eggMgr.PlayOpenAni(m_click_pos);
        m_eggMgr.setAllEffectoff();
        yield return GetpetAniconfig.DanopenToLizieffect;
        yield return GetpetAniconfig.Opengetpetview;
        PluginMM.getPet.ShowGetOnePetView(data.egg_type, data.arr_pet, data.gold_egg_log.counter);
        yield return null;
    }

    protected override void OnClick(string id)
    {
        if (id == UI.BTN_MME)                                                     //我的排名
        {
            PluginMM.getPet.model.SendGettoplistinfo();
            PluginMM.toplist.ShowToplistCommonPanel(32);
        }
        else if (id == UI.RANK_AWARD)                                            //前20奖励
        {
            PluginMM.ope_act_comm.ShowOpeRewardList(m_opeactinfo);
        }
        else if (id == UI.SHOW_BTN)
        {
            PluginMM.toplist.ShowToplistCommonPanel(32);
        }
        else if (id == UI.OBTAIN_AWARD)
        {
            // The activity item was attached to this button by updateRewardBtn. The join is sent
            // only when the reward panel's confirm callback runs.
            OpeActivityItem opeiteminfo = mygui_ext.GetData(_cur_sender) as OpeActivityItem;
			CommonRewardPanel.ShowSimplePanel("", m_rewardlist, () =>
	            {
				PluginMM.ope_act_comm.model.SendJoin(opeiteminfo.activity_id, opeiteminfo.id);
				}, true);
        }
        else if (id == UI.EGG_TOUCH_PICTURE)
        {
            // Rapid repeat clicks are dropped when CheckFreq returns false for this key.
            bool isfree_get_b = TimeUtils.CheckFreq(UI.EGG_TOUCH_PICTURE, 1000);
            if (isfree_get_b == false) { return; }
            if (m_eggMgr == null)
            {
                BaseMM.notice.ShowTip(Lang.GetString(UI.EGG_LOADING_TIP), false, false);
                return;
            }
            // The hit test only considers objects on the "overlay" layer, so clicks on the rest of
            // the egg scene return null.
            GameObject clickgo = m_eggRoom.HitTest(_cur_event_data.pointerEventData, 1 << LayerMask.NameToLayer("overlay"));
            if (clickgo == null)
            {
                Log.LogInfo("未点中金蛋");
                return;
            }
            Log.LogInfo("点击金蛋 name:{0}", clickgo.name);
            if (clickgo.name.StartsWith("gold_egg_"))
            {
                // The index is taken from the part of the name after the "gold_egg_" prefix and
                // kept for the open animation that follows the draw.
                m_click_pos = StringUtils2.SplitInt(clickgo.name, "gold_egg_");
                PluginMM.getPet.ShowSelectGoldPetPanel(); //显示金蛋宠物抽取列表
            }
        }
        else if (id == UI.PET_MODE_TOUCH)
        {
            GetPetModel model = PluginMM.getPet.model;
            // The pet model and the box both open the same detail view for the last gold pet won.
            SingePetInfoPanel.ShowPetInfo(model.gold_get_petid);
        }
        else if (id == UI.PET_BOX)
        {
            GetPetModel model = PluginMM.getPet.model;
            SingePetInfoPanel.ShowPetInfo(model.gold_get_petid);
        }
        else if (id == UI.BOTTOM)
        {
            PluginMM.reward_ctrl.ShowRewardLog(2);
        }
    }

}
