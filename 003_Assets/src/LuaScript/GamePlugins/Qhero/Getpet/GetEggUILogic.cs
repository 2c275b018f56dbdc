/*
 * Drives the egg-smashing screen and ties a background scene room to the pet model's smash data.
 * OnInit finds the three egg panels, subscribes to three model events and loads the scene. When
 * the scene finishes loading, initAllSceenObject attaches an EggStateManager to each eggbox and
 * then calls updateUI. updateUI redraws the panel for egg 1 through updateGreenEgg and eggs 2 and
 * 3 through updateAdvanceEgg, and both use ShowNeedEquipOrMoney for the cost display. A click in
 * the scene is hit-tested to find an egg and a click area, SendPetReq sends a request for 1 or 10,
 * and OnGetPetOk then runs playZadanEffect as a named task that also blocks further requests while
 * it runs.
 */
using System.Collections;
using System.Collections.Generic;
using mygui2;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class GetEggUILogic : UILogic
{
    /// <summary>
    /// Indexed by egg type minus one and filled in OnInit from nodes eggLabelInfo1..3;
    /// m_eggLabelTimerArr uses the same index for the LabelTimer on each panel's "zadan" child.
    /// </summary>
    private GameObject[] m_egglabelInfoArr = new GameObject[3];
    private LabelTimer[] m_eggLabelTimerArr = new LabelTimer[3];
    /// <summary>
    /// Null until initAllSceenObject runs and null again after OnTerm; every use checks for a count
    /// of 3 before indexing by egg type minus one.
    /// </summary>
    private List<global::EggStateManager> m_eggMgr;
    private GuiSceneRoom m_backsceen;
    private ToggleGroup m_group;
    private Text _tip;
    private GetpetAniconfig m_petAniConfig;
    /// <summary>
    /// Set in OnClick from the hit collider's name and read later by playZadanEffect, so the effect
    /// and the opening animation use the area clicked for that request.
    /// </summary>
    private int m_click_pos;//砸蛋点击区域的下标

    protected override void OnInit()
    {
        FindChild("getEggTitleLabel", false, true).SetActive(PluginMM.func_open.IsFuncOpen(276));
        FindChild("EffectClickArea", false, true).SetActive(true);
        FindChild("GetRewardBtn", false, true).SetActive(true);
        for (int index = 0; index < 3; index++)
        {
            m_egglabelInfoArr[index] = FindChild("eggLabelInfo" + (index + 1), false, true);
            m_eggLabelTimerArr[index] = GameObjectUtils.GetOrCreateComponent<LabelTimer>(mygui_ext.FindChild(m_egglabelInfoArr[index], "zadan", false, true));
        }
        // The count toggle starts on "zadan_num_one"; updateZadanNum may move it to
        // "zadan_num_ten" when the panel is shown.
        FindChild<ToggleGroup>("ToggleRootGroup", false, true).SelectItemById("zadan_num_one");

        m_petAniConfig = GameObjectUtils.GetOrCreateComponent<GetpetAniconfig>(gameObject);

        m_backsceen = CustomRoom.CreateRoom<GuiSceneRoom>("bg");
        m_backsceen.SetImage(FindChild("getbg", false, true).GetComponent<RawImage>());
        // The load handler is attached before LoadScene is called, so a completion raised during
        // that call still reaches OnSecneLoadComplete.
        m_backsceen.OnRoomLoadEvent += OnSecneLoadComplete;
        m_backsceen.LoadScene("planets/qiudao/qiudao.scene");

        m_group = FindChild<ToggleGroup>("ToggleRootGroup", false, true);
        // These three subscriptions are undone in OnTerm, so any event added here needs a matching
        // removal there.
        PluginMM.getPet.model.PetRefreshInfoUpdateEvent += updateUI;
        PluginMM.getPet.model.OnGetPetOkEvent += OnGetPetOk;
        PluginMM.getPet.model.updateZadanNumEvent += updateZadanNum;

        // The rest of setup runs only when local_version is "renhe": it builds the tip Text at
        // runtime, and updateUI later rewrites that text.
        if (BuilderConfig.local_version != "renhe")
        {
            return;
        }

        //砸蛋tip
        GameObject tipGO = new GameObject("tipText", typeof(RectTransform));
        RectTransform node = tipGO.transform as RectTransform;
        node.SetParent(cachedRectTransform, false);
        node.anchorMin = new Vector2(0.5f, 0);
        node.anchorMax = new Vector2(0.5f, 0);
        node.pivot = new Vector2(0.5f, 0.5f);
        // Both anchors sit at the bottom centre, so the tip is placed 29 units left of and 49
        // units above that point.
        node.anchoredPosition = new Vector2(-29, 49);

        _tip = tipGO.AddComponent<Text>();
        _tip.font = App.skin.font;
        _tip.color = TextStyleUtils.GetColor(TextStyleId.W_HIGH_LIGHT);
        _tip.fontSize = 22;
        _tip.text = "活动期间单次最高暴率 100 ％";
        tipGO.AddComponent<Shadow>();
        UIState tipState = tipGO.GetComponent<UIState>();
        tipState.useContentSize = UseContentSize.Both;
    }

    /// <summary>
    /// The three prefab ids listed here match the names initAllSceenObject builds as 3407305 +
    /// index for index 0..2, so each egg model is preloaded.
    /// </summary>
    public override void OnCollectDepends(ResPack pack)
    {
        pack.AddItems(new string[] { "pet/model/" + 3407305 + ".prefab" });
        pack.AddItems(new string[] { "pet/model/" + 3407306 + ".prefab" });
        pack.AddItems(new string[] { "pet/model/" + 3407307 + ".prefab" });
        pack.AddItems(new string[] { "getpet/zadan_res_1" });
        pack.AddItems(new string[] { "getpet/zadan_res_2" });
        pack.AddItems(new string[] { "getpet/zadan_res_3" });
        pack.AddItems(new string[] { "getpet/zadan_res_4" });
        pack.AddItems(new string[] { "planets/qiudao/qiudao.scene" });
    }

    protected override void OnShow()
    {
        // The toggle is synced first because updateUI reaches ShowNeedEquipOrMoney, which reads
        // the count from getSelectNum.
        updateZadanNum();
        updateUI();
    }

    protected override void OnHide()
    {
        // The flag is cleared and updateNotify is called only when the flag was set, so hiding the
        // panel does not refresh notices needlessly.
        if (PluginMM.getPet.model.ShowChuiziNotify)
        {
            PluginMM.getPet.model.ShowChuiziNotify = false;
            PluginMM.getPet.model.updateNotify();
        }
    }

    protected override void OnTerm()
    {
        PluginMM.getPet.model.PetRefreshInfoUpdateEvent -= updateUI;
        PluginMM.getPet.model.OnGetPetOkEvent -= OnGetPetOk;
        PluginMM.getPet.model.updateZadanNumEvent -= updateZadanNum;
        // The room is destroyed here, and nulling m_eggMgr makes any later click or shake check
        // treat the eggs as not loaded.
        if (m_backsceen)
        {
            m_backsceen.Destroy();
        }
        m_backsceen = null;
        m_eggMgr = null;
    }

    protected override void OnUpdate()
    {
    }

    protected override void OnCountDownEnd(string id)
    {
        // Only countdowns with id "zadan" trigger SendGetZadan; other ids are ignored.
        if (id != "zadan")
        {
            return;
        }
        PluginMM.getPet.model.SendGetZadan();
    }

    /**
     * parentgo 需要显示砸蛋信息的节点
     * egginfo服务器发过来的砸蛋信息
     * chuiziid--槌子的id
     * eggtype--为1绿蛋，为2,3高级蛋
     * 高级蛋 蛋的状态有几种(1)可免费砸蛋状态(2)免费次数未到时间，需要槌子
     */
    public void updateAdvanceEgg(GameObject parentgo, PackPetRefresh.HitLog egginfo, int chuiziid, int eggtype, LabelTimer timer)
    {
        GameObject costGO = mygui_ext.FindChild(parentgo, "CostItemButton", false, true);
        GameObject buyGO = mygui_ext.FindChild(parentgo, "kejidanbg", false, true);
        GameObject timerGO = mygui_ext.FindChild(parentgo, "zadan", false, true);
        GameObject freeGO = mygui_ext.FindChild(parentgo, "has_free_num", false, true);
        // Both values are in seconds. For example, next_free_hit_date 5000 with a server time of
        // 4,940,000 ms gives 5000 - 4940 = 60, so the timer branch shows a 60-second countdown.
        int countDowntime = (int)egginfo.next_free_hit_date - (int)(TimeUtils.GetServerTimeMs() / 1000L);
        // Only egg type 3 has a reward counter, and it stays hidden until total_hit_num is at
        // least 1.
        if (eggtype == 3)
        {
            GameObject counterGO = mygui_ext.FindChild(parentgo, "reward_counter", false, true);
            if (egginfo.total_hit_num < 1)
            {
                counterGO.SetActive(false);
            }
            else
            {
                counterGO.SetActive(true);
                // For example, counter 6 gives leftnum 3 and the "baodi_left" text with 3; a
                // counter of 9 or more shows "baodi_now".
                int leftnum = 9 - egginfo.counter;
                if (leftnum <= 0)
                {
                    mygui_ext.SetText(counterGO, Lang.GetString("mabi_getpet_baodi_now"));
                }
                else
                {
                    mygui_ext.SetText(counterGO, Lang.GetString("mabi_getpet_baodi_left", leftnum));
                }
            }
        }
        // In the free state the timer, cost and buy nodes are hidden, and the matching egg shakes
        // once all three managers are present.
        if (countDowntime <= 0)//可免费砸蛋
        {
            timerGO.SetActive(false);
            freeGO.SetActive(true);
            costGO.SetActive(false);
            buyGO.SetActive(false);
            string freestr = string.Format(Lang.GetString("mabi_getpet_mianfei"));
            mygui_ext.SetText(freeGO.GetComponent<Text>(), freestr);
            if (m_eggMgr != null && m_eggMgr.Count == 3)
            {
                m_eggMgr[eggtype - 1].setEggShake(true);
            }
        }
        else  //不可免费砸蛋
        {
            // Otherwise the countdown runs on the panel's timer, and the cost is drawn for the
            // current count of 1 or 9.
            timerGO.SetActive(true);
            freeGO.SetActive(false);
            timer.countDownTime = countDowntime;
            timer.replaceText = Lang.GetString("mabi_getpet_zhushaner");
            ShowNeedEquipOrMoney(parentgo, chuiziid, eggtype, getSelectNum());
            if (m_eggMgr != null && m_eggMgr.Count == 3)
            {
                m_eggMgr[eggtype - 1].setEggShake(false);
            }
        }
    }

    //更新绿蛋信息
    private void updateGreenEgg()
    {
        // Egg 1 uses panel 0, ZaDanInfo key 1 and its own fixed item id, and it follows the same
        // rules as updateAdvanceEgg except for the extra check below.
        int index = 1;
        GameObject parentGO = m_egglabelInfoArr[index - 1];
        GameObject costGO = mygui_ext.FindChild(parentGO, "CostItemButton", false, true);
        GameObject buyGO = mygui_ext.FindChild(parentGO, "kejidanbg", false, true);
        GameObject timerGO = mygui_ext.FindChild(parentGO, "zadan", false, true);
        GameObject freeGO = mygui_ext.FindChild(parentGO, "has_free_num", false, true);
        int chuiziid = 21011101;

        PackPetRefresh.HitLog hitGreenEgginfo = PluginMM.getPet.model.ZaDanInfo[1];

        // When remain_free_hit_num is 0 or less, the countdown is skipped: the timer is hidden,
        // the label shows the remaining count, the cost comes from ShowNeedEquipOrMoney, and the
        // egg does not shake.
        if (hitGreenEgginfo.remain_free_hit_num <= 0)
        {
            timerGO.SetActive(false);
            freeGO.SetActive(true);

            string needcountstr = string.Format(Lang.GetString("mabi_getpet_haiyougejitiancihuode5fencongmingbi"), hitGreenEgginfo.remain_free_hit_num);
            mygui_ext.SetText(freeGO.GetComponent<Text>(), needcountstr);
            ShowNeedEquipOrMoney(parentGO, chuiziid, index, getSelectNum());
            if (m_eggMgr != null && m_eggMgr.Count == 3)
            {
                m_eggMgr[index - 1].setEggShake(false);
            }
            return;
        }

        // With free hits left, the same countdown rule applies: 0 or less means the egg can be
        // smashed now and shakes, and above 0 shows the timer and the cost.
        int countDowntime = (int)hitGreenEgginfo.next_free_hit_date - (int)(TimeUtils.GetServerTimeMs() / 1000L);
        if (countDowntime <= 0) //可砸蛋
        {
            timerGO.SetActive(false);
            freeGO.SetActive(true);
            costGO.SetActive(false);
            buyGO.SetActive(false);

            string needcountstr = string.Format(Lang.GetString("mabi_getpet_haiyougejitiancihuode5fencongmingbi"), hitGreenEgginfo.remain_free_hit_num);
            mygui_ext.SetText(freeGO.GetComponent<Text>(), needcountstr);
            if (m_eggMgr != null && m_eggMgr.Count == 3)
            {
                m_eggMgr[index - 1].setEggShake(true);
            }
        }
        else
        {
            //不可砸蛋
            timerGO.SetActive(true);
            freeGO.SetActive(false);
            m_eggLabelTimerArr[index - 1].countDownTime = countDowntime;
            m_eggLabelTimerArr[index - 1].replaceText = Lang.GetString("mabi_getpet_zhushaner");
            ShowNeedEquipOrMoney(parentGO, chuiziid, index, getSelectNum());

            if (m_eggMgr != null && m_eggMgr.Count == 3)
            {
                m_eggMgr[index - 1].setEggShake(false);
            }
        }
    }

    private void updateUI()
    {
        // updateUI is called from model events, OnShow, OnChange, scene init and the effect task's
        // leave action, so it returns early when hidden or when no smash data has arrived.
        if (!Visible)
        {
            return;
        }
        if (PluginMM.getPet.model.ZaDanInfo.Count == 0)
        {
            return;
        }

        GameObject go = FindChild("currItemAndBuy", false, false);
        // The currItemAndBuy node is only ever switched on here and never hidden.
        if (go != null && (PluginMM.shop.model.is_active_shopOpen() || BaseApp.IsJP))
        {
            go.SetActive(true);
        }

        updateGreenEgg();

        int index;
        int chuiziid;
        PackPetRefresh.HitLog hitegginfo;
        // Eggs 2 and 3 use the same key into ZaDanInfo as their type, each with its own item id,
        // and the panel and timer at type minus one.
        index = 2;
        chuiziid = 21011102;
        hitegginfo = PluginMM.getPet.model.ZaDanInfo[2];
        updateAdvanceEgg(m_egglabelInfoArr[index - 1], hitegginfo, chuiziid, index, m_eggLabelTimerArr[index - 1]);

        index = 3;
        chuiziid = 21011103;
        hitegginfo = PluginMM.getPet.model.ZaDanInfo[3];
        updateAdvanceEgg(m_egglabelInfoArr[index - 1], hitegginfo, chuiziid, index, m_eggLabelTimerArr[index - 1]);

        // Only for "renhe": after the loop, hitegginfo holds egg 3's data, so the tip shows egg
        // 3's today_hit_num.
        if (BuilderConfig.local_version != "renhe")
        {
            return;
        }

        Log.LogInfo("today_hit_num:{0}", hitegginfo.today_hit_num);
        mygui_ext.SetText(_tip, string.Format("{0}", hitegginfo.today_hit_num));
    }

    private int getSelectNum()
    {
        // Any selection other than "zadan_num_one" counts as 9; for example, the ten toggle makes
        // cost displays use 9.
        string selectedID = m_group.GetSelectedItemId();
        if (selectedID != "zadan_num_one")
        {
            return 9;
        }
        return 1;
    }

    public static void ShowNeedEquipOrMoney(GameObject parent, int equip_id, int eggtype, int neednum)
    {
        // bvalide is true only when none of the item is owned, the shop is inactive and is_shenhe
        // is not 1.
        int num = PluginMM.packageControl.model.GetEquipNumberByID(equip_id, false);
        int price = PluginMM.equipControl.model.GetEquipPrice(equip_id);
        GameObject costGO = mygui_ext.FindChild(parent, "CostItemButton", false, true);
        GameObject buyGO = mygui_ext.FindChild(parent, "kejidanbg", false, true);
        buyGO.SetActive(false);

        bool bvalide = num <= 0 && !PluginMM.shop.model.is_active_shopOpen() && BuilderConfig.is_shenhe != 1;
        if (bvalide)
        {
            costGO.SetActive(false);
            // In that case egg types other than 3 and 4 show neither cost nor buy. Types 3 and 4
            // show price * neednum; for example, price 50 and neednum 9 give 450.
            if (eggtype != 3 && eggtype != 4)
            {
                return;
            }
            buyGO.SetActive(true);
            Text text = mygui_ext.FindChild(parent, "numLabel", false, true).GetComponent<Text>();
            int a = price * neednum;
            mygui_ext.SetText(text, a.ToString());
            return;
        }

        // Otherwise the owned count is coloured W_BLESS when above 0 and W_INDEX when 0, and both
        // the condition text key and the icon sprite are chosen by the egg type suffix.
        costGO.SetActive(true);
        buyGO.SetActive(false);
        string colorStr = HtmlUtils.SetColor(Lang.GetString("mabi_getpet_yuanjidanshuliang", num), num > 0 ? TextStyleId.W_BLESS : TextStyleId.W_INDEX);
        string textentity = string.Format(Lang.GetString("mabi_getpet_zadantiaojian_" + eggtype), neednum, colorStr);
        mygui_ext.SetText(mygui_ext.FindChild(parent, "need_chuizi_num", false, true).GetComponent<Text>(), textentity);
        mygui_ext.SetSprite(mygui_ext.FindChild<Image>(costGO, "icon", false, true), "getpet_chuizi_" + eggtype);
    }

    protected override void OnClick(string id)
    {
        if (id == null)
        {
            return;
        }

        if (id == "SetXianjiBtn")
        {
            PluginMM.getPet.ShowSetXianji();
            return;
        }
        if (id == "GoToMapBtn") //跳去星宠
        {
            PluginMM.getPet.showPetMapPanel();
            return;
        }
        if (id == "BuyChuiBtn") // 购买槌子
        {
            BaseMM.notice.ShowTip(Lang.GetString("mabi_getpet_jianziyetiannabao"), true, false);
            return;
        }
        if (id == "EffectClickArea" || id == "GetRewardBtn")//"EffectClickArea"是挂载碰撞器的对象,判断是否有碰撞
        {
            // Clicks on the egg area are dropped whenever TimeUtils.CheckFreq for key "checkzadan"
            // with 1000 returns false.
            bool isFreq = TimeUtils.CheckFreq("checkzadan", 1000);
            if (!isFreq)
            {
                return;
            }
            if (m_eggMgr == null || m_eggMgr.Count != 3)//蛋还没有加载完成
            {
                BaseMM.notice.ShowTip(Lang.GetString("mabi_getpet_egg_loading"), false, false);
                return;
            }
            // The hit test only considers objects on the "eggTestCollider" layer, and uses the
            // pointer data of the current click.
            GameObject tmpGameObject = m_backsceen.HitTest(_cur_event_data.pointerEventData, 1 << LayerMask.NameToLayer("eggTestCollider"));
            if (!tmpGameObject)
            {
                Log.LogInfo("hit nothing");
                return;
            }
            Log.LogInfo("hit object:{0}", tmpGameObject.name);
            if (!tmpGameObject.name.StartsWith("clicktest"))
            {
                return;
            }

            //点击砸蛋效果
            m_click_pos = StringUtils2.SplitInt(tmpGameObject.name, "clicktest");
            // The egg box is found four parents above the collider, so changing the scene
            // hierarchy would break the egg type lookup.
            string eggboxName = tmpGameObject.transform.parent.parent.parent.parent.name;
            int eggtype = StringUtils2.SplitInt(eggboxName, "eggbox");
            Log.LogInfo("m_click_pos:{0},chuiziid:{1},zadannum:{2}", m_click_pos, eggboxName, eggtype);
            SendPetReq(eggtype);
            return;
        }
        if (id == "cxtz")
        {
            PluginMM.reward_ctrl.ShowRewardLog(1);
        }
    }

    private void updateZadanNum()
    {
        if (!Visible)
        {
            return;
        }
        // Only onetype and tentype move the toggle; any other value leaves the current selection.
        GetPetModel.zadanNumType numType = PluginMM.getPet.model.ZadanNum;
        if (numType == GetPetModel.zadanNumType.onetype)
        {
            FindChild<ToggleGroup>("ToggleRootGroup", false, true).SelectItemById("zadan_num_one");
        }
        else if (numType == GetPetModel.zadanNumType.tentype)
        {
            FindChild<ToggleGroup>("ToggleRootGroup", false, true).SelectItemById("zadan_num_ten");
        }
    }

    //请求宠物
    private void SendPetReq(int eggtype)
    {
        // While the effect task from OnGetPetOk is running, new requests are ignored so effects do
        // not overlap.
        if (base.IsTaskRuning("getOnePetMoveTask"))
        {
            return;
        }
        string selectedID = m_group.GetSelectedItemId();
        if (selectedID == "zadan_num_one")
        {
            PluginMM.getPet.SendZadan(eggtype, 1);//请求一次
            return;
        }
        // For egg type 3 the ten request is sent without checking how many items are owned.
        if (eggtype == 3)
        {
            PluginMM.getPet.SendZadan(eggtype, 10);
            return;
        }

        int chuiziid = PluginMM.getPet.GetChuiziId(eggtype);
        int chuizinum = PluginMM.packageControl.model.GetEquipNumberByID(chuiziid, false);
        PackPetRefresh.HitLog egginfo = PluginMM.getPet.model.ZaDanInfo[eggtype];
        // Nine items are needed, or 8 when a free hit is ready now. For example, owning 8 with a
        // free hit ready sends 10, while owning 8 without one opens the dialog.
        int neednum = 9;
        if (egginfo.remain_free_hit_num > 0)
        {
            int countDowntime = (int)egginfo.next_free_hit_date - (int)(TimeUtils.GetServerTimeMs() / 1000L);
            if (countDowntime <= 0)//有免费次数
            {
                neednum = 8;
            }
        }

        if (chuizinum >= neednum)
        {
            PluginMM.getPet.SendZadan(eggtype, 10);//发送请求砸蛋的
            return;
        }
        // Choosing yes switches the toggle to one and sends a single request; no callback is
        // passed for the other choice.
        CommonMessagePanel.ShowYesNo("", Lang.GetString("mabi_getpet_jiujiushuliangxiaoyu"),
            () =>
            {
                m_group.SelectItemById("zadan_num_one");
                PluginMM.getPet.SendZadan(eggtype, 1);
            }
            , null, "", 0);
    }

    private void OnGetPetOk(PackPetRefresh.M2C_CH_PET_REFRESH_PET data)
    {
        if (!Visible)
        {
            return;
        }
        // Runs under the name that SendPetReq checks, which keeps clicks blocked until the task
        // ends.
        base.StartTask("getOnePetMoveTask", playZadanEffect(data));//播放砸蛋的效果
    }

    private IEnumerator playZadanEffect(PackPetRefresh.M2C_CH_PET_REFRESH_PET data)
    {
        // egg_type is 1-based, so it maps to manager index egg_type - 1 and needs m_eggMgr to be
        // loaded.
        EggStateManager eggmgr = m_eggMgr[data.egg_type - 1];
        // The leave action resets the egg with PlayOpenAni(0), turns its effects back on and
        // refreshes the panels.
        Task.SetLeave(() =>
        {
            eggmgr.PlayOpenAni(0);
            eggmgr.setAllEffectOn();
            updateUI();
        });

        GameObject clickGO = eggmgr.GetClickAreaGO(m_click_pos);

        // The click area's world position is converted into the background image's local space so
        // the effect appears on top of the clicked egg.
        Vector2 clickPos = m_backsceen.WorldToImageLocalPos(clickGO.transform.position);

        // The counter is read before the result view opens and then passed to ShowGetOnePetView.
        int zhandouli = PluginMM.getPet.model.ZaDanInfo[data.egg_type].counter;

        SimpleEffect cur_world_effect = null;
        //设置所有特效关闭，目前是背景光、前景光，聚光灯,砸蛋特效
        eggmgr.setAllEffectoff();

        // One pet plays the single effect and sound; any other count plays the ten versions.
        if (data.arr_pet.Count == 1)
        {
            cur_world_effect = PlayEffect("effect/ui_effect/zadan/zadan_one.prefab", FindChild("getbg", false, true), clickPos, 5f, -5);
            SoundManager.PlayUISound(SoundDefs.ID_ZADAN_ONE, false, false);
        }
        else
        {
            cur_world_effect = PlayEffect("effect/ui_effect/zadan/zadan_ten.prefab", FindChild("getbg", false, true), clickPos, 5f, -5);
            SoundManager.PlayUISound(SoundDefs.ID_ZADAN_TEN, false, false);
        }
        // The waits between the hit, the opening and the result view come from GetpetAniconfig.
        yield return GetpetAniconfig.ChuiziToDanopen;

        eggmgr.PlayOpenAni(m_click_pos);
        yield return GetpetAniconfig.DanopenToLizieffect;

        PluginMM.getPet.ShowGetOnePetView(data.egg_type, data.arr_pet, zhandouli);
        yield return null;
    }

    private IEnumerator initAllSceenObject()
    {
        // Each manager is added before its resource loads, so the count reaches 3 as soon as the
        // third is added, while its LoadRes may still be running.
        m_eggMgr = new List<EggStateManager>();
        int index;
        for (index = 0; index < 3; index++)
        {
            GameObject eggbox = m_backsceen.FindObject("eggbox" + (index + 1));
            EggStateManager temp = GameObjectUtils.GetOrCreateComponent<global::EggStateManager>(eggbox);
            m_eggMgr.Add(temp);
            // Index 0..2 gives names 3407305.prefab to 3407307.prefab, and Eggtype is set to index
            // + 1 only after the load finishes.
            string resName = (3407305 + index) + ".prefab";
            yield return Task.Call(temp.LoadRes(eggbox, resName));
            temp.Eggtype = index + 1;
        }
        updateUI();
        yield return null;
    }

    private void OnSecneLoadComplete()
    {
        // The room is checked because OnTerm may already have cleared it by the time the load
        // completes.
        if (m_backsceen)
        {
            base.StartTask("initSceenObject", initAllSceenObject());
        }
    }

    protected override void OnChange(string id)
    {
        // Only changes to the count toggle group trigger a refresh, because the displayed costs
        // depend on getSelectNum.
        if (id != "ToggleRootGroup")
        {
            return;
        }
        updateUI();
    }
}
