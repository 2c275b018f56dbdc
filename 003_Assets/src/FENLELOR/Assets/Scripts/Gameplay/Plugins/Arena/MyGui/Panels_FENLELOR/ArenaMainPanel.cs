/*
 * Shows the arena ranking list around the player's rank, a 3D preview of the selected opponent
 * with that opponent's pets, and buttons to challenge the opponent. HandleEventOtherArenaUpdate
 * rebuilds the list: it picks a window of up to seven entries, or five in top-five mode or when
 * the player is in the top five, fills slots through ShowArena, animates them in and then selects
 * one through OnSelect. OnSelect draws the opponent's detail from the model's cache or requests
 * it, and the reply comes back through HandleEventOnGetArenaChInfo. _current_show_info lines up
 * with the visible slots, and _current_select is a 1-based index into it. OnInit subscribes to
 * model events that OnTerm removes.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using PackArena;
using System.Text;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using entity;
using mygui2;

public class ArenaMainPanel : MyPanel2
{
    private MoneyBarLogic _moneybar;

    private ArenaModel _model;
    private ArenaControl _ctrl;

    private Image _btn_top_five;
    private ToggleGroup _toggle;

    private GuiSceneRoom m_backani;
    private GuiAppearRoom _room;

    /// <summary>
    /// Seven slot objects found in OnInit; list index i is slot i+1 and matches
    /// _current_show_info[i].
    /// </summary>
    List<GameObject> _item_list;
    /// <summary>
    /// Flipped by the top-five button; when true the window starts at rank list index 0 and holds
    /// five entries.
    /// </summary>
    bool _show_top_five = false;

    /// <summary>
    /// 1-based slot number of the selected entry; values above _item_number are reset to 1 before
    /// use.
    /// </summary>
    int _current_select;
    /// <summary>
    /// HandleEventOnGetArenaChInfo redraws the selected detail only while this is zero.
    /// </summary>
    int _current_show_cid;
    RoleAppearData _role_appear;
    List<PackArena.ArenaChRank> _current_show_info = new List<PackArena.ArenaChRank>();
    /// <summary>
    /// Number of slots filled by the last list rebuild; bounds the selection and the reveal
    /// animation.
    /// </summary>
    int _item_number;

    protected override void OnShow()
    {
        _show_top_five = false;

        _toggle.SelectItemByIndex(3);

        // Defaults to the fourth slot; the rebuild below falls back to slot 1 when fewer than four
        // entries get filled.
        _current_select = 4;

        // Runs after _show_top_five is reset, so the list opens on the window around the player's
        // own rank.
        HandleEventOtherArenaUpdate();

        base.PlayEffect(ArenaConst.ARENA_MAIN_PANEL_EFF_NAME, FindChild(ArenaConst.ARENA_MAIN_PANEL_RADIO1), Vector2.zero, float.MaxValue, -5);
    }

    protected override void OnHide()
    {
        _role_appear = null;
    }

    public override void OnCollectDepends(ResPack pack)
    {
        pack.AddItems(Asset.MainEffect);
    }

    /// <summary>
    /// Restores the same selection defaults as OnShow and also forgets the shown entries, so the
    /// next rebuild starts from nothing.
    /// </summary>
    public void ClearCacheData()
    {
        _show_top_five = false;
        _current_show_cid = 0;

        _current_show_info.Clear();

        _current_select = 4;

        _role_appear = null;
    }

    protected override void OnInit()
    {
        base.OnInit();

        _model = PluginMM.arena.model;
        _ctrl = PluginMM.arena;

        _item_list = new List<GameObject>();
        _item_list.Clear();

        // Slot names are the constant plus suffixes 1 to 7; seven is also the largest window
        // HandleEventOtherArenaUpdate fills.
        for (var i = 1; i <= 7; i++)
        {
            _item_list.Add(FindChild(ArenaConst.ARENA_MAIN_PANEL_ITEM + i.ToString()));
        }

        _moneybar = new MoneyBarLogic(this);
        _moneybar.MoneyMask = MoneyMask.Silver | MoneyMask.Gold | MoneyMask.Coupon;

        _toggle = FindChild<ToggleGroup>(ArenaConst.TOGGLE);

        // Each subscription here has a matching removal in OnTerm; keep the two lists in step.
        _model.EventOnGetArenaChInfo += HandleEventOnGetArenaChInfo;

        _model.EventOtherArenaUpdate += HandleEventOtherArenaUpdate;

        _model.EventLuckPosUpdate += HandleEventLuckPosUpdate;

        _room = CustomRoom.CreateRoom<GuiAppearRoom>(ArenaConst.ARENA_ROOM_KEY);

        _room.SetImage(FindChild<RawImage>(ArenaConst.ARENA_MAIN_PANEL_APPEAR_BACKGROUND));

        InitScene();

        _room.SetTouchArea(FindChild(ArenaConst.ARENA_MAIN_PANEL_APPEAR_TOUCH));

        _btn_top_five = FindChild<Image>(ArenaConst.ARENA_MAIN_PANEL_TOP_FIVE_BTN);
    }

    /// <summary>
    /// Updates only the lucky-rank highlight on the filled slots, without rebuilding the list or
    /// restarting the animation.
    /// </summary>
    void HandleEventLuckPosUpdate()
    {
        if (!Visible)
            return;

        // Leaves if there are more shown entries than slots, so _item_list[i] below stays in
        // range.
        if (_current_show_info == null || _item_list == null || _current_show_info.Count > _item_list.Count)
            return;

        for (var i = 0; i < _current_show_info.Count; i++)
        {
            var item = _current_show_info[i];

            var item_bg = _item_list[i];

            if (_model.IsLuckRank(item.rank))
                mygui_ext.SetActive(item_bg, ArenaConst.ARENA_MAIN_PANEL_BACKGROUND_1, true, true);
            else
                mygui_ext.SetActive(item_bg, ArenaConst.ARENA_MAIN_PANEL_BACKGROUND_1, false, true);
        }
    }

    void InitScene()
    {
        
    }

    protected override void OnTerm()
    {
        if (_room)
        {
            _room.Destroy();
            _room = null;
        }

        _model.EventOnGetArenaChInfo -= HandleEventOnGetArenaChInfo;

        _model.EventOtherArenaUpdate -= HandleEventOtherArenaUpdate;

        _model.EventLuckPosUpdate -= HandleEventLuckPosUpdate;
    }

    /// <summary>
    /// Example: player rank 20 at list index 10 gives start_pos 6 and shows indices 6 to 12, with
    /// the player in slot 5. Rank 3, or top-five mode, gives start 0 and five entries.
    /// </summary>
    void HandleEventOtherArenaUpdate()
    {
        if (!Visible)
            return;

        var other_rank = _model.OtherAneraRanks;

        var my_rank = _model.rank;

        // The top-five toggle is offered only to players ranked below fifth.
        if (my_rank > 5)
            SetActive(ArenaConst.ARENA_MAIN_PANEL_TOP_FIVE_BTN, true);
        else
            SetActive(ArenaConst.ARENA_MAIN_PANEL_TOP_FIVE_BTN, false);

        if (_show_top_five)
        {
            mygui_ext.SetSprite(_btn_top_five, ArenaConst.ARENA_MAIN_PANEL_TOP_FIVE_OPEN_TOGGLE);
            mygui_ext.SetText(_btn_top_five, ArenaConst.ARENA_MAIN_PANEL_TOP_FIVE_BTN_NAME, Lang.GetString(ArenaConst.ARENA_MAIN_PANEL_TOP_FIVE_BACK));
        }
        else
        {
            mygui_ext.SetSprite(_btn_top_five, ArenaConst.ARENA_MAIN_PANEL_TOP_FIVE_CLOSE_TOGGLE);
            mygui_ext.SetText(_btn_top_five, ArenaConst.ARENA_MAIN_PANEL_TOP_FIVE_BTN_NAME, Lang.GetString(ArenaConst.ARENA_MAIN_PANEL_TOP_FIVE_ALL));
        }

        // Keeps the last matching index; if the player's rank is absent, my_pos stays 0 and the
        // window starts at the top.
        var my_pos = 0;

        for (var i = 0; i < other_rank.Count; i++)
        {
            if (other_rank[i].rank == my_rank)
                my_pos = i;
        }

        // Puts four entries above the player, so the player's own entry lands in the fifth slot.
        var start_pos = my_pos - 4;

        if (start_pos < 0)
            start_pos = 0;

        if (my_rank <= 5 || _show_top_five)
            start_pos = 0;

        _current_show_info.Clear();

        foreach (var item in _item_list)
        {
            item.SetActive(false);
        }

        _item_number = 0;

        var isMaxShowNuber = 7;

        if (_show_top_five || my_rank <= 5)
            isMaxShowNuber = 5;

        var pos = 1;

        // Indices past the list end are skipped while pos still advances. Because the window is
        // contiguous, the skipped ones are all at the end, so the filled slots run from 1 without
        // gaps.
        for (var i = start_pos; i < start_pos + isMaxShowNuber; i++, pos++)
        {
            if (i >= other_rank.Count)
                continue;

            ShowArena(other_rank[i], pos);

            _current_show_info.Add(other_rank[i]);

            _item_number++;
        }

        // Falls back to slot 1 and moves the toggle group to match, so the visible selection
        // agrees with _current_select.
        if (_current_select > _item_number)
        {
            _current_select = 1;

            _toggle.SelectItemById(string.Format(ArenaConst.ARENA_MAIN_PANEL_SELECT_TOGGLE, _current_select));
        }

        if (my_rank <= 5 || !_show_top_five)
        {
            SetActive(ArenaConst.ARENA_MAIN_PANEL_BATTLE_BTN, true);
            SetActive(ArenaConst.ARENA_MAIN_PANEL_BATTLE_TOP_FIVE_BTN, false);
        }
        else
        {
            SetActive(ArenaConst.ARENA_MAIN_PANEL_BATTLE_BTN, false);
            SetActive(ArenaConst.ARENA_MAIN_PANEL_BATTLE_TOP_FIVE_BTN, true);
        }

        // OnSelect sets the two battle buttons again from the selected entry, overriding the
        // choice made just above.
        OnSelect(_current_select);

        StartTask(ArenaConst.ARENA_MAIN_PANEL_SHOW_EFFECT_TASK, _ShowUIEffect());
    }

    /// <summary>
    /// Hides the filled slots and then reveals them one at a time, each scaling from 1.3 to 1 over
    /// 0.1. Slots past _item_number are left hidden.
    /// </summary>
    IEnumerator _ShowUIEffect()
    {
        // Registers ResetItemScale with the task's leave hook; that method sets every slot's scale
        // back to one.
        Task.SetLeave(ResetItemScale);

        var index = 1;

        foreach (var go in _item_list)
        {
            if (index <= _item_number)
                go.SetActive(false);

            index++;
        }

        index = 1;

        foreach (var go in _item_list)
        {
            if (index <= _item_number)
            {
                go.SetActive(true);

                Task.RunSubTask(TweenUtils.Scale(go.transform as RectTransform, new Vector2(1.3f, 1.3f), new Vector2(1f, 1f), 0.1f, false, null));

                yield return 100;
            }

            index++;
        }
    }

    /// <summary>
    /// pos is 1-based. The top-five battle button replaces the normal one only when the opponent is
    /// in the top five, the player is not, and the gap is at least five.
    /// </summary>
    void OnSelect(int pos)
    {
        var show_info = _current_show_info[pos - 1];

        // Example: player 20 against opponent 3 gives false, because 17 is not under 5. Player 8
        // against opponent 4 gives true, because 8 - 4 = 4.
        bool isHigh = _model.rank <= 5 || show_info.rank > 5 || _model.rank - show_info.rank < 5;

        if (isHigh)
        {
            SetActive(ArenaConst.ARENA_MAIN_PANEL_BATTLE_BTN, true);
            SetActive(ArenaConst.ARENA_MAIN_PANEL_BATTLE_TOP_FIVE_BTN, false);
        }
        else
        {
            SetActive(ArenaConst.ARENA_MAIN_PANEL_BATTLE_BTN, false);
            SetActive(ArenaConst.ARENA_MAIN_PANEL_BATTLE_TOP_FIVE_BTN, true);
        }

        ShowArenaDetail(show_info.cid);
    }

    /// <summary>
    /// Runs when opponent detail arrives and redraws whichever entry is selected now, if its detail
    /// is cached.
    /// </summary>
    void HandleEventOnGetArenaChInfo()
    {
        if (!Visible)
            return;

        if (_current_show_cid == 0)
        {
            var show_info = _current_show_info[_current_select - 1];

            if (_model.ArenaAttribDict.ContainsKey(show_info.cid))
                ShowArenaDetail(_model.ArenaAttribDict[show_info.cid]);
        }

        PluginMM.rating.CheckRateEvent(13);
    }

    /// <summary>
    /// A cache hit draws at once; a miss asks the model, and the drawing happens later in
    /// HandleEventOnGetArenaChInfo.
    /// </summary>
    void ShowArenaDetail(int cid)
    {
        if(_model.ArenaAttribDict.ContainsKey(cid))
        {
            ShowArenaDetail(_model.ArenaAttribDict[cid]);
        }
        else
        {
            _model.GetAreaChInfo(cid);
            _current_show_cid = 0;
        }
    }

    /// <summary>
    /// Builds fresh appearance data for the preview room, resets the camera and fills three pet
    /// boxes: the fighting pet and up to two heti pets.
    /// </summary>
    void ShowArenaDetail(ChArenaDetail arena)
    {
        GameObject play_chip, pet_chip4, pet_chip5;
        int luck_id, luck_star;

        _role_appear = new RoleAppearData();

        _role_appear.gender = arena.gender;
        _role_appear.prof = arena.prof;
        _role_appear.weaponid = arena.wuqi_eid;
        _role_appear.avatar_id = arena.yifu_avatar_eid;
        _role_appear.partical_expire = (int)arena.qihun_yifu;
        _role_appear.weapon_expire = (int)arena.qihun_wuqi;

        // Missing hair style, hair colour and cloth colour values default to 1.
        _role_appear.hairstyle = arena.hairstyle ?? 1;
        _role_appear.hair_color = arena.hair_color ?? 1;
        _role_appear.cloth_color = arena.cloth_color ?? 1;

        _role_appear.wing_equip_id = arena.wing_base_id;

        _room.SetAppearData(_role_appear);

        UpdateCamera();

        play_chip = FindChild(ArenaConst.ARENA_MAIN_PANEL_LUCK_PET1);
        pet_chip4 = FindChild(ArenaConst.ARENA_MAIN_PANEL_LUCK_PET2);
        pet_chip5 = FindChild(ArenaConst.ARENA_MAIN_PANEL_LUCK_PET3);

        luck_id = 0;
        luck_star = 0;

        // With no fighting pet, luck_id stays 0 and that box is hidden.
        if (arena.arena_fight_ch_pet != null)
        {
            luck_id = arena.arena_fight_ch_pet.pet_id;
            luck_star = arena.arena_fight_ch_pet.star;
        }

        PetUIExt.SetPetBoxUI(play_chip, luck_id, luck_star, 0, 0, true);
        play_chip.SetActive(luck_id != 0);

        // Both heti boxes are cleared and hidden first, so pets from the previously shown opponent
        // do not stay on screen. Only the first two heti entries are used after that.
        PetUIExt.SetPetBoxUI(pet_chip4, 0, 0, 1, 0, true);
        pet_chip4.SetActive(false);

        PetUIExt.SetPetBoxUI(pet_chip5, 0, 0, 2, 0, true);
        pet_chip5.SetActive(false);

        if (arena.heti_ch_pets != null)
        {
            for (var i = 0; i < arena.heti_ch_pets.Count; i++)
            {
                int pet_id = arena.heti_ch_pets[i].pet_id;
                int star = (int)arena.heti_ch_pets[i].star;

                if (i == 0)
                {
                    PetUIExt.SetPetBoxUI(pet_chip4, pet_id, star, 1, 0, true);

                    if (pet_id > 0)
                        pet_chip4.SetActive(true);
                }
                else if (i == 1)
                {
                    PetUIExt.SetPetBoxUI(pet_chip5, pet_id, star, 2, 0, true);

                    if (pet_id > 0)
                        pet_chip5.SetActive(true);
                }
            }
        }

        // All three boxes are made non-interactive after every fill.
        PetUIExt.SetPetBoxUnInteractive(play_chip);
        PetUIExt.SetPetBoxUnInteractive(pet_chip4);
        PetUIExt.SetPetBoxUnInteractive(pet_chip5);
    }

    /// <summary>
    /// Resets the preview to the full view facing front each time an opponent's detail is drawn.
    /// </summary>
    void UpdateCamera()
    {
        Camera cam = _room.RoomCamera;
        _room.ViewType = AppearViewType.All;
        _room.RotateY = 0f;
    }

    /// <summary>
    /// pos is the 1-based slot. Slots are reused between rebuilds, so every visible part is set
    /// explicitly in both branches.
    /// </summary>
    void ShowArena(PackArena.ArenaChRank rank_info, int pos)
    {
        var item_toggle = _item_list[pos - 1];

        item_toggle.SetActive(true);

        mygui_ext.SetText(item_toggle, ArenaConst.ARENA_MAIN_PANEL_NICKNAME_LEVEL, string.Format(ArenaConst.ARENA_MAIN_PANEL_NICKNAME_INFO, rank_info.nick, rank_info.level));

        // Cleared first because ranks 1 to 3 show a special background and no number.
        mygui_ext.SetText(item_toggle, ArenaConst.ARENA_MAIN_PANEL_TOP_FIVE_RANK_NUMBER, "");

        if (rank_info.rank == 1)
        {
            mygui_ext.SetSprite(mygui_ext.FindChild(item_toggle, ArenaConst.ARENA_MAIN_PANEL_RADIO_BG, false, true), ArenaConst.ARENA_MAIN_PANEL_RANK_FIRST_BG);
        }
        else if (rank_info.rank == 2)
        {
            mygui_ext.SetSprite(mygui_ext.FindChild(item_toggle, ArenaConst.ARENA_MAIN_PANEL_RADIO_BG, false, true), ArenaConst.ARENA_MAIN_PANEL_RANK_SECOND_BG);
        }
        else if (rank_info.rank == 3)
        {
            mygui_ext.SetSprite(mygui_ext.FindChild(item_toggle, ArenaConst.ARENA_MAIN_PANEL_RADIO_BG, false, true), ArenaConst.ARENA_MAIN_PANEL_RANK_THIRD_BG);
        }
        else
        {
            mygui_ext.SetText(item_toggle, ArenaConst.ARENA_MAIN_PANEL_TOP_FIVE_RANK_NUMBER, rank_info.rank.ToString());

            mygui_ext.SetSprite(mygui_ext.FindChild(item_toggle, ArenaConst.ARENA_MAIN_PANEL_RADIO_BG, false, true), ArenaConst.ARENA_MAIN_PANEL_RADIO_DEFAULT_BG);
        }

        mygui_ext.SetSprite(mygui_ext.FindChild(item_toggle, ArenaConst.ARENA_MAIN_PANEL_PROF, false, true), EntityUtils.GetProfIconName(rank_info.prof));

        if (_model.IsLuckRank(rank_info.rank))
            mygui_ext.SetActive(item_toggle, ArenaConst.ARENA_MAIN_PANEL_BACKGROUND_1, true, true);
        else
            mygui_ext.SetActive(item_toggle, ArenaConst.ARENA_MAIN_PANEL_BACKGROUND_1, false, true);

        // The player's own row shows the rank reward in place of profession, name and fight
        // ability, and returns early.
        if (rank_info.rank == _model.rank)
        {
            mygui_ext.SetActive(item_toggle, ArenaConst.ARENA_MAIN_PANEL_PROF, false, true);
            mygui_ext.SetActive(item_toggle, ArenaConst.ARENA_MAIN_PANEL_NICKNAME_LEVEL, false, true);
            mygui_ext.SetActive(item_toggle, ArenaConst.ARENA_MAIN_PANEL_SELF_BACKGROUND, true, true);
            mygui_ext.SetActive(item_toggle, ArenaConst.ARENA_MAIN_PANEL_FIGHT_ABILITY, false, true);
            mygui_ext.SetActive(item_toggle, ArenaConst.ARENA_MAIN_PANEL_REWARD, true, true);

            // Rewards above 100000 are shown in ten-thousands, for example 250000 becomes 25 plus
            // the ten-thousand word. 100000 itself is printed in full.
            if (_model.rank_reward_exp <= 100000)
                mygui_ext.SetText(item_toggle, ArenaConst.ARENA_MAIN_PANEL_REWARD_TEXT, Lang.GetString(ArenaConst.ARENA_MAIN_PANEL_REWARD_PREFIX) + _model.rank_reward_exp.ToString() + Lang.GetString(ArenaConst.ARENA_MAIN_PANEL_REWARD_SUFFIX));
            else
                mygui_ext.SetText(item_toggle, ArenaConst.ARENA_MAIN_PANEL_REWARD_TEXT, Lang.GetString(ArenaConst.ARENA_MAIN_PANEL_REWARD_PREFIX) + (_model.rank_reward_exp / 10000).ToString() + Lang.GetString(ArenaConst.ARENA_MAIN_PANEL_REWARD_TEN_THOUSAND) + Lang.GetString(ArenaConst.ARENA_MAIN_PANEL_REWARD_SUFFIX));

            return;
        }

        mygui_ext.SetActive(item_toggle, ArenaConst.ARENA_MAIN_PANEL_PROF, true, true);
        mygui_ext.SetActive(item_toggle, ArenaConst.ARENA_MAIN_PANEL_NICKNAME_LEVEL, true, true);
        mygui_ext.SetActive(item_toggle, ArenaConst.ARENA_MAIN_PANEL_SELF_BACKGROUND, false, true);
        mygui_ext.SetActive(item_toggle, ArenaConst.ARENA_MAIN_PANEL_FIGHT_ABILITY, true, true);
        mygui_ext.SetActive(item_toggle, ArenaConst.ARENA_MAIN_PANEL_REWARD, false, true);

        mygui_ext.SetText(item_toggle, ArenaConst.ARENA_MAIN_PANEL_FIGHT_ABILITY_NUMBER, Lang.GetString(ArenaConst.ARENA_MAIN_PANEL_ABILITY_VALUE, rank_info.fight_capacity));
    }

    /// <summary>
    /// The return id does not go through the base default handling; OnClick handles it by leaving
    /// the mode.
    /// </summary>
    protected override bool ProcessDefaultClick(string id)
    {
        bool ret;

        if (id == ArenaConst.ARENA_MAIN_PANEL_RETURN_CLICK)
        {
            ret = false;
        }
        else
        {
            ret = base.ProcessDefaultClick(id);
        }

        return ret;
    }

    public override bool OnPressBack()
    {
        PluginMM.wanfa.ExitWanfa();

        return true;
    }

    /// <summary>
    /// Dispatches the panel's button ids; both battle buttons end in OnPkClick.
    /// </summary>
    protected override void OnClick(string id)
    {
        VipBase vb, vb_next;
        ObjBehaviour oBehav;
        PackArena.ArenaChRank passive;
        RoleAppearData data;
        ulong other_id;
        Action cb = null;

        if (id == ArenaConst.ARENA_MAIN_PANEL_LOG_BTN)
        {
            _ctrl.ShowLogPanel();
        }
        else if (id == ArenaConst.ARENA_MAIN_PANEL_LUCK_BTN)
        {
            _ctrl.ShowLuckPanel();
        }
        else if (id == ArenaConst.ARENA_MAIN_PANEL_TOP_FIVE_BTN)
        {
            _show_top_five = !_show_top_five;
            // Rebuilding flips between the window around the player and the top five.
            HandleEventOtherArenaUpdate();
        }
        else if (id == ArenaConst.ARENA_MAIN_PANEL_BATTLE_BTN)
        {
            // Presses closer together than the given interval are ignored.
            if (!TimeUtils.CheckFreq(ArenaConst.ARENA_PK_FREQ_KEY, 1000))
                return;

            OnPkClick();
        }
        else if (id == ArenaConst.ARENA_MAIN_PANEL_BATTLE_TOP_FIVE_BTN)
        {
            if (!TimeUtils.CheckFreq(ArenaConst.ARENA_PK_TOP_FIVE_FREQ_KEY, 1000))
                return;

            vb = PluginMM.vip.GetVipBase(12);

            // When the VIP feature is closed, the tip shows the gold still needed, which is the
            // next better level's voucher gold minus the player's total paid gold.
            if (vb.is_open == 0)
            {
                vb_next = PluginMM.vip.GetVipBase(vb.next_better_vip, 12);

                BaseMM.notice.ShowTip(Lang.GetString(ArenaConst.ARENA_MAIN_PANEL_VIP_LIMIT, PluginMM.vip.GetVipVoucherGold(vb_next.level) - PluginMM.role.model.role.pay_gold_total, vb_next.level), false, false);

                return;
            }

            string des = "";
            string content = Lang.GetString(ArenaConst.ARENA_MAIN_PANEL_BUY_ENERGY_CONFIRM, TipsUtils.GetConsumeTips(PluginMM.equipControl.model.GetEquipPrice(ArenaConst.ARENA_MAIN_PANEL_CONSUME_KEY, 99999), true));

            if(cb == null)
                cb = () =>
                {
                    OnPkClick();
                };

            // Only the yes answer challenges the opponent, after the cost shown in content has
            // been confirmed.
            CommonMessagePanel.ShowYesNo(des, content, cb, null, "", 0);
        }
        else if (id == ArenaConst.ARENA_MAIN_PANEL_RETURN_CLICK)
        {
            PluginMM.wanfa.ExitWanfa();
        }
        else if(id == ArenaConst.ARENA_MAIN_PANEL_HELP_BTN)
        {
            string text;

            text = Lang.GetString(ArenaConst.ARENA_MAIN_PANEL_HELP_CONTENT);

            CommonHelpPanel.ShowHelp(text, TextAnchor.UpperLeft);
        }
        else if (id == ArenaConst.ARENA_MAIN_PANEL_APPEAR_TOUCH)
        {
            // Opens the profile of the selected opponent, whose id is built from the main role's
            // area id and the opponent's cid. Returns silently if the main role or its appearance
            // is missing.
            passive = _current_show_info[_current_select - 1];

            oBehav = PluginMM.mainRole.GetMainRole();

            if (oBehav == null) return;

            if (oBehav.Data.appear == null) return;

            data = (RoleAppearData)oBehav.Data.appear;

            other_id = ObjUtils.GetGcid(data.area_id, passive.cid);

            PluginMM.other_role.ShowRole(other_id, passive.nick, passive.rank, "");
        }
    }

    /// <summary>
    /// Challenges the selected entry. The player's own entry is refused, and fewer than 2 endurance
    /// opens the buy panel for the shortfall, for example 2 when endurance is 0.
    /// </summary>
    void OnPkClick()
    {
        PackArena.ArenaChRank arena;

        arena = _current_show_info[_current_select - 1];

        if (arena.rank == _model.rank)
        {
            BaseMM.notice.ShowTip(Lang.GetString(ArenaConst.ARENA_MAIN_PANEL_NOTICE_SELF), false, false);
            return;
        }

        if (PluginMM.role.model.role.endurance >= 2)
        {
            _model.RequestPK(arena.cid, arena.rank);
        }
        else
        {
            PluginMM.shop.ShowBuyNailiEnterPanel((int)(2 - PluginMM.role.model.role.endurance));
        }
    }

    protected override void OnChange(string id)
    {
        base.OnChange(id);

        if (id != ArenaConst.TOGGLE)
            return;

        // A three-part id gives the slot number in its last part; numbers past the filled slots
        // fall back to 1.
        var value = _toggle.GetSelectedItemId();

        var vs = value.Split('_');

        var toggle_number = 0;

        if (vs.Length == 3)
            toggle_number = ConvertUtils.ToInt(vs[2]);

        if (toggle_number > _item_number)
            toggle_number = 1;

        _current_select = toggle_number;

        OnSelect(_current_select);
    }

    void ResetItemScale()
    {
        foreach (var go in _item_list)
        {
            go.transform.localScale = Vector3.one;
        }
    }
}
