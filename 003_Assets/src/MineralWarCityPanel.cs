/*
 * Drives the panel for a single mineral-war city: a full-screen scrolling list of mineral pages on
 * the left, a page-number toggle bar on the right, and a header showing the city owner, the active
 * event and the distance. OnShow looks up the city by the static city_id, then renders pages
 * through UpdateMineralPage and UpdateMineralOne. Each mineral slot gets a per-second
 * TimerBehaviour that redraws its occupation bar. OnUpdate polls the server for the pages
 * currently on screen. The static target fields are set before the panel opens, steer a one-time
 * jump and the highlight mark, and are reset in OnHide.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using mygui2;
using entity;
using mineral_war;

class MineralWarCityPanel : MyPanel2
{
	//钱和点券的条
	private MoneyBarLogic _money_bar;

    //奖励的位置
    public static int XUANSHANG_LOCATION = 2;
    public static int ENEMY_LOCATION = 3;
    //当前的界面
    public static int cur_location = 0;
    //单元格大小
    private Vector2 _item_size;

    //页面格子名字的前缀
    private const string PAGE_ITEM_PREFIX = @"ToggleRoom";
    //矿点格子名字的前缀
    private const string MINERAL_ITEM_PREFIX = @"mine_";

    /// <summary>
    /// Drops the highlighted target once that target disappears from its source list. In the bounty
    /// view it looks up target_mcid by target_mcid in the bounty list; in the enemy view it looks
    /// it up by id in the enemy list. A null list also counts as gone. For any other cur_location
    /// the target is kept, and only the bounty widget is refreshed.
    /// </summary>
    private void updateXuanshangEvent()
    {
        if (!Visible)
        {
            return;
        }

        bool needShow = false;//目标是否已经不在列表中
        if (cur_location == XUANSHANG_LOCATION)
        {
            List<PackMineralWar.xuanshanglin> xs_list = PluginMM.minera_war.model.xuanshang_list;
            if (xs_list != null)
            {
                if (xs_list.Find(x => x.target_mcid == target_mcid) == null)
                {
                    needShow = true;
                }
            }
            else
            {
                needShow = true;
            }
        }
        else if (cur_location == ENEMY_LOCATION)
        {
            List<PackMineralWar.enemy> enemy_list = PluginMM.minera_war.model.enemy_list;
            if (enemy_list != null)
            {
                if (enemy_list.Find(x => x.id == target_mcid) == null)
                {
                    needShow = true;
                }
            }
            else
            {
                needShow = true;
            }
        }

        if (needShow)
        {
            // Clearing target_mcid is enough to stop the match in UpdateMineralPage, so the mark
            // falls back to the player's own mineral or hides.
            target_mcid = 0;
            UpdateMineral();
        }

        MineralWarWorldPanel.updateXuanshang(gameObject);
    }

    //要显示的城市
    public static int city_id;
    //目标矿点
    public static int target_minerid = 0;
    //目标页
    public static int target_pageid = 0;
    //目标角色
    public static int target_mcid = 0;

    //矿点的滚动条组件
    private UnityEngine.UI.ScrollRect _ui_room_view;
    //滚动条组件
    private UnityEngine.UI.List _ui_room_list;
    //头部信息
	private UnityEngine.GameObject _ui_info_box;
    //右侧的滚动条
    private UnityEngine.UI.ScrollRect _page_bar_view;
    private UnityEngine.UI.List _page_bar_list;
    //要特别处理group, 因为page_bar_list上挂着ToggleGroup
    private UnityEngine.UI.ToggleGroup _page_bar_group;
    private UnityEngine.UI.Text _ui_times;
    //结束计时
	private UnityEngine.GameObject _ui_time_end;
    //单项的ui数据
    private UnityEngine.Rect _item_uv;

    /// <summary>
    /// Guards the automatic jump (to the target page or to the player's own page) so it happens
    /// once per show; OnShow resets it.
    /// </summary>
    private bool _has_move_to_my_mineral;
    private long _my_gcid;
    private WarInfo _war_info;
    private CityInfo _city;
    /// <summary>
    /// False until the room list has been built with UpdateItems once; later refreshes only repaint
    /// the existing cells.
    /// </summary>
    private bool _has_update_items;

    protected override void OnInit()
    {
		//初始化左侧滚动框
        _ui_room_view = FindChild<UnityEngine.UI.ScrollRect>(@"Scroll View_mineral_room");
        _ui_room_list = _ui_room_view.FindChild<UnityEngine.UI.List>(@"ListView", false);

        //初始化头部信息板
		_ui_info_box = FindChild(@"info");

        //初始化右侧滑动条
        _page_bar_view = FindChild<ScrollRect>(@"Scroll View_mineral_info");
        _page_bar_list = _page_bar_view.FindChild<List>(@"ListView", false);
        _page_bar_group = _page_bar_list.GetComponent<ToggleGroup>();
        _ui_times = FindChild<Text>(@"txt_counter", false);
		_ui_time_end = FindChild(@"endbg", false);

        _ui_room_view.onValueChanged.AddListener(OnRoomScroll);

        //获取每一个单独格子的大小
        Vector2 screen_size = UIManager.GetUnScaledScreenSize();
        //原始尺寸
        Vector2 _item_origin_size = new Vector2(1024, 512);
        // Scales a 1024x512 background to the screen height, then crops it horizontally. For
        // example, on a 1280x720 screen: scale is 720/512 = 1.40625, the full width is 1440, and
        // the difference is 160. The uv rect therefore starts at 80/1440 ≈ 0.056 with a width of
        // 1280/1440 ≈ 0.889, which keeps the centred part.
        float scale = screen_size.y / _item_origin_size.y;
        float origin_full_width = _item_origin_size.x * scale;
        float pos_x_diff = origin_full_width - screen_size.x;
        _item_size = screen_size;
        //设置切片
        _item_uv = new Rect(pos_x_diff / 2f / origin_full_width, 0, screen_size.x / origin_full_width, 1);
        // Sizes the list's first child before any items are built, so the template cell already
        // has the full-screen size.
        RectTransform item_child = _ui_room_list.transform.GetChild(0) as RectTransform;
        item_child.sizeDelta = _item_size;
    }

    /// <summary>
    /// 刷新计数器
    /// </summary>
    private void UpdateCounter()
    {
        if (!Visible)
        {
            return;
        }
        uint remain_time = PluginMM.counter.GetRemainTime(72);
        _ui_times.SetTextByArgs(remain_time);
    }

    /// <summary>
    /// Timer callback for one mineral slot, driven by the TimerBehaviour attached in
    /// UpdateMineralOne. When the slot has no owner (a null owner or gcid 0), the state group is
    /// hidden.
    /// </summary>
    private void UpdateMineralState(TimerBehaviour timer)
    {
        GameObject go = timer.gameObject;
        PackMineralWar.mineral mine = timer.data as PackMineralWar.mineral;
        PackMineralWar.mineral_owner owner = mine.owner;

        //占领归属
        bool has_owner = owner != null && owner.gcid != 0;
        GameObject state_go = mygui_ext.FindChild(go, @"state", false, true);
        if (!has_owner)
        {
            state_go.SetActive(false);
            return;
        }
        state_go.SetActive(true);

        uint end_time = owner.end_time;
        // The bar fill comes from the seconds elapsed since end_time minus 43200, with 43200 as
        // the span. Both are passed to MathUtils.GetRate.
        uint since = end_time - 43200;
        uint protect = owner.protect_expire;
        uint now = (uint)TimeUtils.GetServerTimeSec();
        float rate = MathUtils.GetRate((long)(now - since), 43200L);

        string bar_state = null;
        string member_state = null;
        // The sprite cases are checked in order. A protection expiry equal to end_time always
        // selects the "full" sprites, whatever the current time. Otherwise the time before
        // protect_expire selects the "protect" sprites, and after it the "normal" ones.
        if (protect == end_time)
        {
            bar_state = @"new_icon_mineral_full";
            member_state = @"icon_state_full";
        }
        else if (now < protect)
        {
            //在保护期
            bar_state = @"new_icon_mineral_protect";
            member_state = @"icon_state_protect";
        }
        else
        {
            bar_state = @"new_icon_mineral_normal";
            member_state = @"icon_state_normal";
        }

        UnityEngine.UI.Image bar_power = mygui_ext.FindChild<UnityEngine.UI.Image>(state_go, @"bar_power", false, true);
        mygui_ext.SetSprite(bar_power, @"Mineral_hp//" + bar_state);
        bar_power.fillAmount = rate;

        UnityEngine.UI.Image icon_state = mygui_ext.FindChild<UnityEngine.UI.Image>(state_go, @"container/gang_flag", false, true);
        mygui_ext.SetSprite(icon_state, @"Mineral_hp//" + member_state);
    }

    //格式化剩余时间
    private void UpdateTimeEnd()
    {
        //单位描述的名字
        string small_time;
        //时间差
		int dleta_time;
		int s = 0;
		int event_out = -1;
		bool isSetUnDisplay = false;

		if (!Visible || _war_info == null){
			return;
		}

		event_out = _war_info.city_calc_time;
		s = (int)TimeUtils.GetServerTimeSec();

		dleta_time = (event_out - s);
		// The end banner shows only when the city's calc time lies between 10 seconds in the past
		// and 3600 seconds ahead, inclusive. For example, a calc time 120 s after server time
		// gives 120, so the banner shows a formatted 120 s; at 4000 s it stays hidden.
		isSetUnDisplay = dleta_time >= -10 && dleta_time <= 3600;

		if (isSetUnDisplay == true){
			small_time = TimeUtils.Format_Time_By_Seconds(dleta_time);
            string strDesc = Lang.GetString(@"mineral_city_end_time", small_time);
			_ui_time_end.SetActive(true);
			mygui_ext.SetText(_ui_time_end, "txt_end_time", strDesc);

		}else{
			_ui_time_end.SetActive(false);
		}
    }

    //填充城市的信息
    private void UpdateCityInfo()
    {
        if (!Visible)
        {
            return;
        }
        var cinfo = _city.cbase;
        // A city with quality 1 and no owning gang shows the boss title and leaves the gang intro
        // null. Other ownerless cities show the owner title with the "no owner" text.
        bool is_little_boss = cinfo.quality == 1;
        string bg_spr = null, owner_title = null, owner_gang_intro = null;
        GameObject go;

        //城市名称
        mygui_ext.SetText(_ui_info_box, "text_city_name", cinfo.title);

        // An empty own_gang_uk means the city has no owning gang.
        bool hasOwner = !string.IsNullOrEmpty(_city.city.own_gang_uk);
        if (!hasOwner)
        {
            if (is_little_boss)
            {
                owner_title = Lang.GetString(@"mineral_city_boss");
            }
            else
            {
                owner_title = Lang.GetString(@"mineral_city_owner");
                owner_gang_intro = Lang.GetString(@"mineral_city_no_owner");
            }
        }
        else
        {
            owner_title = Lang.GetString(@"mineral_city_owner");
            //组织徽章
            int? ref_gang_badge = _city.city.own_gang_badge;
            // When the gang has no badge value, 0 is passed to the badge lookup.
            int badgeIcon = ref_gang_badge.HasValue ? ref_gang_badge.GetValueOrDefault() : 0;
            bg_spr = GangUtil.GetBadgeSpriteId_HeadInfo(badgeIcon);
            owner_gang_intro = _city.city.own_gang_title;
            // The gang name is followed by its income text in parentheses, e.g. "Title(income)".
            owner_gang_intro = owner_gang_intro + @"(" + _city.GetOwnerGangIncomeDesc(2) + @")";
        }

        //占领者信息
        go = mygui_ext.FindChild(_ui_info_box, @"owner", false, true);
        mygui_ext.SetTextAndActive(go, "text_homeguild", owner_title);
        mygui_ext.SetSpriteAndActive(go, @"container/gang_flag", bg_spr);
        mygui_ext.SetTextAndActive(go, "text_city_desc", owner_gang_intro);

        //事件层
        string evt_icon = null;
        // An event id of 0, or a missing event id, leaves evt_icon null for the "bff" effect; any
        // other id must exist in DB.MineralWarEventMap.
        int event_id = _city.city.event_id.GetValueOrDefault();
        if (event_id != 0)
        {
            MineralWarEvent evt = DB.MineralWarEventMap[event_id];
            evt_icon = evt.effect_id2;
        }

        //item effect场景，设置图标
        ItemEffectUtils.SetItemEffect(_ui_info_box, "bff", "frame_23", evt_icon, true);

        //距离显示
        int distance = PluginMM.minera_war.CalculateDistance(_city.city.id);
        // The distance label is shown only for a positive distance from CalculateDistance.
        bool hasDistance = distance > 0;
        go = mygui_ext.FindChild(_ui_info_box, "info_helper", false, true);
        go.SetActive(hasDistance);
        if (hasDistance)
        {
            mygui_ext.SetText(go, "txt_fantasy", @"距离: " + distance);
        }
    }

    /// <summary>
    /// Central refresh used by OnShow and by updateXuanshangEvent. It builds or repaints the left
    /// list, rebuilds the right bar from the same page list, performs the one-time jump, and
    /// resyncs the bar selection.
    /// </summary>
    private void UpdateMineral()
    {
        if (!Visible)
        {
            return;
        }

        List<MineralPage> page_list = _city.mineral_page_list;

        //更新左侧的矿点列表
        if (!_has_update_items)
        {
            // The first call per show creates the cells; later calls only repaint, so existing
            // cells and the scroll position are kept.
            _ui_room_list.UpdateItems<MineralPage>(page_list, UpdateMineralPage, 0);
            _has_update_items = true;
        }
        else
        {
            _ui_room_list.RepaintItems();
        }

        //更新右边的滑动条
        _page_bar_list.UpdateItems<MineralPage>(page_list, UpdatePageBar, 0);

        // With no target page, the panel jumps to the player's own page, but only if
        // my_own_page_id is positive. A positive target_pageid takes priority over the player's
        // page. Both paths share the same once-per-show flag.
        if (target_pageid == 0)
        {
            //跳转到我自己的领土位置
            if (!_has_move_to_my_mineral && _war_info.my_own_page_id > 0)
            {
                _has_move_to_my_mineral = true;
                MoveToMyPage();
            }
        }
        else if (!_has_move_to_my_mineral && target_pageid > 0)
        {
            //进入到指定的地方
            _has_move_to_my_mineral = true;
            MoveToPage(target_pageid);
        }

        //同步右侧的选中项
        UpdatePageBarSel();
    }

    private void UpdatePageBar(GameObject go, MineralPage page)
    {
        //名字展示
        go.name = PAGE_ITEM_PREFIX + page.page_id;   // 后面的过程中需要获取该值的意思

        //设置场景名字
        mygui_ext.SetText(go, "text_pager", page.page_id.ToString());
    }

    //根据左侧居中的格子，同步右侧的选中项
    private void UpdatePageBarSel()
    {
        Transform center = mygui_ext.FindCenterItem(_ui_room_view);
        if (center == null || !center.name.StartsWith(PAGE_ITEM_PREFIX))
        {
            return;
        }
        // Cells not named with the prefix were rejected above, so the rest of the name is the page
        // id, e.g. "ToggleRoom12" gives 12.
        int page_id = int.Parse(center.name.Substring(PAGE_ITEM_PREFIX.Length));
        string cur_id = _page_bar_group.GetSelectedItemId();
        string new_id = PAGE_ITEM_PREFIX + page_id;
        if (cur_id == new_id)
        {
            return;
        }
        _page_bar_group.SelectItemById(new_id);
        _page_bar_view.SetContentDirty();
    }

    //更新一页的矿点
    private void UpdateMineralPage(GameObject go, MineralPage page)
    {
        go.name = PAGE_ITEM_PREFIX + page.page_id;
        RectTransform rect = go.transform as RectTransform;
        rect.sizeDelta = _item_size;
        RawImage bg = go.GetComponent<RawImage>();
        bg.uvRect = _item_uv;

        //目标矿点、标记、自己的矿点
        Transform target_item = null;
        Transform mark = null;
        Transform my_item = null;
        Transform container = mygui_ext.FindChild(go, @"minerals", false, true).transform;
        for (int i = 0; i < container.childCount; i++)
        {
            Transform child = container.GetChild(i);
            string child_name = child.name;
            if (child_name.StartsWith(MINERAL_ITEM_PREFIX))
            {
                int index = int.Parse(child_name.Substring(MINERAL_ITEM_PREFIX.Length)) - 1;
                PackMineralWar.mineral mine = ListUtils.SafeGet<PackMineralWar.mineral>(page.mineral_list, index);
                UpdateMineralOne(child.gameObject, mine);
                if (mine == null || mine.owner == null)
                {
                    continue;
                }
                // A mineral counts as the target only when its id matches target_minerid and its
                // owner id matches target_mcid. The else branch means the target slot is never
                // also taken as my_item. If several slots match, the last one checked wins.
                if (target_minerid != 0 && target_minerid == mine.id && target_mcid == mine.owner.id)
                {
                    target_item = child;
                }
                else if (mine.owner.gcid == _my_gcid)
                {
                    my_item = child;
                }
            }
            else if (child_name == @"mark")
            {
                mark = child;
            }
        }

        // Without a "mark" child the page cannot highlight anything, so the matches are ignored.
        if (mark == null)
        {
            return;
        }
        if (target_item == null && my_item == null)
        {
            mark.gameObject.SetActive(false);
            return;
        }

        mark.gameObject.SetActive(true);
        // The target takes precedence over the player's own mineral. Its icon name carries
        // cur_location (e.g. "icon_mark_2"), while the own-mineral icon uses the bare
        // "icon_mark_".
        if (target_item != null)
        {
            mygui_ext.SetSprite(mygui_ext.FindChild(mark.gameObject, @"icon", false, true), @"icon_mark_" + cur_location);
            (mark as RectTransform).anchoredPosition = (target_item as RectTransform).anchoredPosition;
        }
        else
        {
            mygui_ext.SetSprite(mygui_ext.FindChild(mark.gameObject, @"icon", false, true), @"icon_mark_");
            (mark as RectTransform).anchoredPosition = (my_item as RectTransform).anchoredPosition;
        }
    }


    //滚动适应改变
    private void OnRoomScroll(Vector2 pos)
    {
        UpdatePageBarSel();
    }

    // 快速发现
    private void OnQuickFind(QuickFindData data)
    {
        bool need_deal = Visible && _city != null && _city.city.id == data.info.city_id;
        if (!need_deal)
        {
            return;
        }
        PluginMM.minera_war.QuickFindMineral(data);
    }

    /// <summary>
    /// Resetting _time_check_data to 0 lets the next OnUpdate poll at once instead of waiting up to
    /// 0.5 s.
    /// </summary>
    private void OnMineralMaybeChange()
    {
        if (!Visible)
        {
            return;
        }
        _time_check_data = 0;
        _city.SetMineralDirty();
    }

    protected override void OnShow()
    {
        _has_move_to_my_mineral = false;
        _time_check_data = 0;

        _my_gcid = (long)PluginMM.role.model.role.gcid;

        _war_info = PluginMM.minera_war.model.war_info;
        _city = _war_info.FindCityById(city_id);
        // The page list is prepared before UpdateMineral reads _city.mineral_page_list.
        _city.PreparePageList();

        // Forces a fresh UpdateItems, because cells built during an earlier show belong to a
        // different city or state.
        _has_update_items = false;
        UpdateMineral();
        UpdateCityInfo();

        UpdateCounter();
        UpdateTimeEnd();
        MineralWarWorldPanel.updateXuanshang(gameObject);

        // Switches on server notices for this panel; OnHide switches them off with the same
        // reason.
        PluginMM.minera_war.RegisterNotice(NoticeReason.CityPanel, true);
    }

    protected override void OnHide()
    {
        // Clearing the targets makes the next show fall back to the player's own page unless a
        // caller sets them again.
        target_minerid = 0;
        target_pageid = 0;
        target_mcid = 0;

        PluginMM.minera_war.RegisterNotice(NoticeReason.CityPanel, false);
    }

    /// <summary>
    /// Minimum seconds between two polling passes in OnUpdate.
    /// </summary>
    private const float BASE_INTERVAL = 0.5f;
    private float _time_check_data;

    /// <summary>
    /// Runs at most every 0.5 s. On each pass, every visible page is polled at most once per 5 s
    /// through its check_time. For example, a page first polled at t=10 is skipped until t=15.
    /// </summary>
    protected override void OnUpdate()
    {
        float now = UnityEngine.Time.time;
        if (now < _time_check_data)
        {
            return;
        }
        _time_check_data = now + BASE_INTERVAL;

        foreach (var page in GetVisiblePages())
        {
            if (now < page.check_time)
            {
                continue;
            }
            page.check_time = now + 5f;
            PluginMM.minera_war.model.SendGetMineralInfo(page);
        }

        UpdateTimeEnd();
    }

    //取得可视区域内的room的详情（容错）
    private IEnumerable<MineralPage> GetVisiblePages()
    {
        Transform content = _ui_room_list.transform;
        MineralPage check_data;
        for (int j = 0; j < content.childCount; j++)
        {
            GameObject cell = content.GetChild(j).gameObject;
            check_data = mygui_ext.GetData(cell) as MineralPage;
            if (check_data != null && cell.activeSelf)
            {
                yield return check_data;
            }
        }
    }

    /// <summary>
    /// Clicks on a mineral slot are recognised by the data that UpdateMineralOne stored on the
    /// sender. They are handled before, and instead of, the id switch.
    /// </summary>
    protected override void OnClick(string id)
    {
        //点击的是矿点
        PackMineralWar.mineral mine = mygui_ext.GetData(_cur_sender) as PackMineralWar.mineral;
        if (mine != null)
        {
            PluginMM.minera_war.ClickMineral(_city, mine.id);
            return;
        }

        if( id == null)
        {
            return;
        }

        switch (id)
        {
            //城市说明
            case @"btn_help":
                PluginMM.minera_war.ShowCityHelp(_city);
                break;

            //快速发现
            case @"btn_quickfind":
                PluginMM.minera_war.model.SendQuickFind(_city.city.id);
                break;

            //选择城市
            case @"btn_select":
                PluginMM.minera_war.MoveToCity(_city);
                break;

            //事件图标
            case @"bff":
                // Only a positive event id shows the event tip.
                int event_id1 = _city.city.event_id.GetValueOrDefault();
                if (event_id1 > 0)
                {
                    MineralWarEvent evtInfo = DB.MineralWarEventMap[event_id1];
                    BaseMM.notice.ShowTip(evtInfo.intro, false, false);
                }
                break;

            //悬赏
            case @"btn_reward":
                PluginMM.minera_war.showxuanshangListpanel();
                break;

            //敌人列表
            case @"btn_ally_list":
				//进入到敌人名单界面
				PluginMM.minera_war.showEnemyListPanel();
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// Reacts only to changes from the page-bar ToggleGroup. It parses the page id from the
    /// selected toggle's prefixed id and scrolls the room list there.
    /// </summary>
    protected override void OnChange(string id)
    {
        if (_cur_sender != _page_bar_group)
        {
            return;
        }
        id = _page_bar_group.GetSelectedItemId();
        if (id == null || !id.StartsWith(PAGE_ITEM_PREFIX))
        {
            return;
        }
        int page_id = int.Parse(id.Substring(PAGE_ITEM_PREFIX.Length));
        MoveToPage(page_id);
    }

    //通过page_id进入对应的格子位置
	public void GotoPage(int page_id)
	{
		if (!Visible){
			return;
		}

		MineralPage page = _city.mineral_page_list.Find(x => x.page_id == page_id);
        if (page == null)
        {
            return;
        }
        _ui_room_list.MoveToItem(page, true, true);
	}

	//找到page, 并移动到该格子
	private void MoveToPage(int page_id)
	{
		MineralPage page = _city.mineral_page_list.Find(x => x.page_id == page_id);
		if (page == null)
		{
			return;
		}
		_ui_room_list.MoveToItem(page, true, true);
    }

    //找到并移动到我自己占领的格子上
    private void MoveToMyPage()
    {
        PackMineralWar.mineral my_mine = _war_info.my_own_mineral;
        //没有占领矿点
        if (my_mine == null)
        {
            return;
        }

        var mine_base = DB.MineralWarMineralMap[my_mine.id];
        //不在当前城市
        if (mine_base.city_id != _city.city.id)
        {
            return;
        }

        MineralPage my_page = _city.FindPage(_war_info.my_own_page_id);

        if (my_page == null)
        {
            return;
        }
        _ui_room_list.MoveToItem(my_page, true, false);
    }

    //更新某一个格子数据
    private void UpdateMineralOne(GameObject go, PackMineralWar.mineral data)
    {
        if (data == null)
        {
            go.SetActive(false);
            return;
        }

        go.SetActive(true);
        mygui_ext.SetData(go, data);
        //更新icon
        entity.MineralWarMineral mine_base = DB.MineralWarMineralMap[data.id];
        mygui_ext.SetSprite(go, @"bg_resource_level", @"bg_resource_level_" + mine_base.quality);

        //占领者信息
        GameObject owner_go = mygui_ext.FindChild(go, @"owner_info", false, true);
        PackMineralWar.mineral_owner owner = data.owner;
        // An owner counts only with a non-zero gcid; a present owner with gcid 0 is shown as
        // unowned.
        bool has_owner = owner != null && owner.gcid != 0;
        if (has_owner)
        {
            owner_go.SetActive(true);
            mygui_ext.SetText(owner_go, @"text_nick", owner.nick);
            if (string.IsNullOrEmpty(owner.gang_title))
            {
                mygui_ext.SetActive(owner_go, @"gang", false, true);
            }
            else
            {
                string badge = GangUtil.GetBadgeSpriteId_HeadInfo(owner.gang_badge);
                mygui_ext.SetActive(owner_go, @"gang", true, true);
                mygui_ext.SetText(owner_go, @"text_gang_name", owner.gang_title);
                mygui_ext.SetSprite(owner_go, @"gang_flag", badge);
            }
            string fight_desc = Lang.GetString(@"mineral_fight_capacity", owner.fight_capacity);
            mygui_ext.SetText(owner_go, @"text_fight", fight_desc);
        }
        else
        {
            owner_go.SetActive(false);
        }

        //定时刷新状态，并强制更新一次
        TimerBehaviour timer = GameObjectUtils.GetOrCreateComponent<TimerBehaviour>(go);
        timer.data = data;
        timer.cycle = 1f;
        timer.callback = UpdateMineralState;
        timer.InvokeOnce();

        //协助者
        GameObject state_go = mygui_ext.FindChild(go, @"state", false, true);
        // The helper icon needs a helper with a non-zero gcid. The fire effect runs only while
        // is_under_fire is true, and a missing value counts as false.
        bool has_helper = owner != null && owner.helper != null && owner.helper.gcid != 0;
        mygui_ext.SetActive(state_go, @"helper", has_helper, true);

        //交战中的特效
        bool under_fire = owner != null && owner.is_under_fire.GetValueOrDefault();
        ItemEffectUtils.SetItemEffect(go, @"fire", @"frame_23", @"fx_under_fire", under_fire);
    }
}
