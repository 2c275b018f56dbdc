/*
 * Runs the pet upgrade page: the player fills up to five eat slots with equipment, sees a preview
 * of the reachable level, stat gains, exp bar and silver cost, then sends eat, upgrade or
 * break-level requests through the strong-control model. Model events (eat, break level, pet
 * update) and the eat panel's selection event feed back into UpdateUI and UpdateEatEquipItemBar,
 * which redraw from the selected pet given by the parent panel. The shared list
 * _sel_eat_equips_info holds the current selection and is trimmed by formatSelEatEquipsForSilver
 * to what the role's silver can pay for. While the eat effect plays, _player_effect_etime holds a
 * deadline that makes UpdateUI and OnPackageUpdate put off the break-level and full-level views
 * through polling coroutines. OnInit subscribes the handlers and OnTerm removes the same five and
 * destroys the 3D room.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using mygui2;

using entity;

internal partial class PetUpgradeLogic : UILogic
{
	private SafeDictionary<int, EquipBase> _equipBaseMap;
	/// <summary>
	/// Source of the model events, the eligible and selected equipment lists, and the request
	/// senders; it is dereferenced in OnInit without a null check, so it must already be set then.
	/// </summary>
	private PetStrongControl _pet_strong_ctrl;
	/// <summary>
	/// Set through SetParentPanel and used without null checks to get the selected pet, so it must
	/// be set before any show, click or event handler runs.
	/// </summary>
	private PetMainPanel _pet_main_panel;
	/// <summary>
	/// Holds the panel returned by ShowPetEatPanel; OnSelectedCPet clears that panel's selection
	/// only when this is non-null.
	/// </summary>
	private PetExpEatPanel _pet_exp_eat_panel;
    /// <summary>
    /// Runs the alpha fade-in of the gain box started in ShowPetAttribBoxUI; OnHide stops it.
    /// </summary>
    private Task _task = new Task();
    private Boolean _is_first_check_upgrade;
    /// <summary>
    /// The five slot objects obj_item1 to obj_item5 in that order, filled once in OnInit;
    /// PlayEatOKEffect uses index i for slot i+1.
    /// </summary>
    private List<GameObject> eat_equip_items = new List<GameObject>();
    /// <summary>
    /// Count of selected entries at the last send, so PlayEatOKEffect plays fly effects only from
    /// that many slots.
    /// </summary>
    private int _last_eat_item_cnt;
    /// <summary>
    /// Current selection in display order. The order matters: formatSelEatEquipsForSilver treats
    /// the first old_sel_eat_num entries as already accepted and only checks the rest against
    /// silver.
    /// </summary>
    private List<PetEatEquipItemData> _sel_eat_equips_info = new List<PetEatEquipItemData>();
    /// <summary>
    /// Game-time deadline in ms while the eat effect plays; 0 means no effect pending. Any value at
    /// or before the current game time lets break-level and full-level views show at once.
    /// </summary>
    private long _player_effect_etime;
    /// <summary>
    /// Silver cost of the current selection worked out in UpdateEatEquipItemBar and set back to 0
    /// by ResetEatEquipItemBar; DoEatEquips refuses to send when the role has less.
    /// </summary>
    private long _now_need_silver;

    /// <summary>
    /// 3D preview room created in OnInit and destroyed and nulled in OnTerm.
    /// </summary>
    private GuiAppearRoom _pet_room;
    
    // =========================================================================
    // UILogic functions
    // =========================================================================

    [ObfuscationAttribute(Exclude = true)]
    public void OnRestart()
    {

        // Resets per-session state so a restarted page starts with no selection, no eat count and
        // no pending effect.
        _is_first_check_upgrade = true;
        _last_eat_item_cnt = 0;

        _player_effect_etime = 0;
        _sel_eat_equips_info.Clear();
    }

    [ObfuscationAttribute(Exclude = true)]
    protected override void OnInit()
    {
        // 加入所有可吃装备的格子到列表
        eat_equip_items.Clear();
        // The loop adds obj_item1 to obj_item5: is_en turns false right after i = 5 is added, so
        // exactly five slots are collected.
        Boolean is_en = true;
        for(int i = 1; is_en; i++)
        {
            GameObject _obj_equip_item = FindChild("obj_item" + i, false, true);
            eat_equip_items.Add(_obj_equip_item);
            
            is_en = i < 5;
        } 

        // 宠物 3D
		_pet_room = CustomRoom.CreateRoom< GuiAppearRoom >("gui_pet_room");
        _pet_room.ViewType = AppearViewType.All;
		_pet_room.SetImage(FindChild<UnityEngine.UI.RawImage>("rwi_view", false, true));
        _pet_room.RotateY = 0F;

        _pet_room.SetTouchArea(FindChild("page", false, true));
        // Each subscription here has a matching removal in OnTerm; adding or removing a handler
        // must keep both lists in step.
        _pet_strong_ctrl.model.OnPetEat += OnPetEat;
        _pet_strong_ctrl.model.OnPetBreakLevel += OnPetBreakLevel;
        _pet_strong_ctrl.model.OnPetUpgrade += OnPetUpgrade;
        PluginMM.pet.model.OnPetUpdate += OnPetUpdate;
        _pet_strong_ctrl.PetExpEatPanel.OnSelEatEquips += OnSelEatEquips;
    }

    [ObfuscationAttribute(Exclude = true)]
    protected override void OnHide()
    {
        // Stopping the task keeps the gain-box fade from running on a hidden page.
        _task.Stop();
    }

    [ObfuscationAttribute(Exclude = true)]
    protected override void OnShow()
    {
        // Clearing here covers every view, since UpdateUI clears the selection only on the upgrade
        // branch.
        _sel_eat_equips_info.Clear();
        
        UpdateUI();
    }
    
    [ObfuscationAttribute(Exclude = true)]
    protected override void OnTerm()
    {
        _pet_strong_ctrl.PetExpEatPanel.OnSelEatEquips -= OnSelEatEquips;
        _pet_strong_ctrl.model.OnPetEat -= OnPetEat;
        _pet_strong_ctrl.model.OnPetBreakLevel -= OnPetBreakLevel;
        _pet_strong_ctrl.model.OnPetUpgrade -= OnPetUpgrade;
        PluginMM.pet.model.OnPetUpdate -= OnPetUpdate;
        // The room is destroyed only if it still exists, so a second OnTerm after it was nulled
        // just returns after unsubscribing.
        if(!_pet_room)
        {
            return;
        }
        
        _pet_room.Destroy();
        _pet_room = null;
    }    
    

    [ObfuscationAttribute(Exclude = true)]
    protected override void OnClick(string id)
    {
        switch (id)
        {
            // Auto-select: stops if no equipment can be eaten, works out the exp left to the level
            // cap, lets the controller append picks into the list by ref, then compares the counts
            // before and after to pick a message.
            case "btn_auto_sel_exp":        // "全自动" 全选经验丹
                Boolean has_eat_equip = CheckHasEatEquip();
                if(!has_eat_equip)
                {
                    return;
                }
                
                // A value of 0 or less means the pet is already at the lower of its max level and
                // the role level, so nothing can be eaten.
                Int32 max_need_exp = GetUpFullLevNeedExp(_pet_main_panel.GetSelectedChPet());
                if(max_need_exp <= 0)
                {
                    BaseMM.notice.ShowTip(Lang.GetString("[UI_EXP_EQUIP_NO_USE_TIPS]"), false, false);
                    
                    return;
                }
                
                Int32 sel_eat_old_num = _sel_eat_equips_info.Count;
                
                Boolean has_sel_good_equip = _pet_strong_ctrl.OnClickAutoSelEatEquips(max_need_exp, ref _sel_eat_equips_info);
                
                Int32 sel_eat_new_num = _sel_eat_equips_info.Count;
                
                // 没有选中任何装备
                if (sel_eat_new_num == 0)
                {
                    // Empty result after auto-select; the controller's flag is passed on to the
                    // message box call. Otherwise an unchanged count below 5 means nothing new
                    // could be added. A full bar of 5 or a larger count goes on to the silver
                    // trim.
                    ShowNoEquipMsgBox("", has_sel_good_equip);
                }
                else if (sel_eat_old_num == sel_eat_new_num && sel_eat_new_num < 5)
                {
                    // 没有新增可吃的装备
                    BaseMM.notice.ShowTip(Lang.GetString("[UI_PET_EAT_EQUIP_NO_MORE_TIPS]"), false, false);
                }
                else
                {
                    // Auto mode keeps the earlier sel_eat_old_num entries and drops new picks
                    // silver can't cover. Example: 2 before, 4 after, silver pays for one more, so
                    // 3 remain.
                    _sel_eat_equips_info = formatSelEatEquipsForSilver(_sel_eat_equips_info, sel_eat_old_num, true);
                    
                    // 银币不足，未能新增装备
                    if (_sel_eat_equips_info.Count <= sel_eat_old_num && _sel_eat_equips_info.Count < 5)
                    {
                        // The count did not grow past the old one and the bar is not full, so
                        // silver was the limit.
                        BaseMM.notice.ShowTip(Lang.GetString("[UI_PET_EAT_SILVER_NOT_ENOUGH_TIPS]"), false, false);
                    }
                }
                
                // Passing max_need_exp caps the silver cost at the exp the pet can still use.
                UpdateEatEquipItemBar(max_need_exp);
                
                break; 
            
            case "btn_item_head":         //吃装备栏
                // Slot buttons map to indices 1 to 5, matching obj_item1 to obj_item5.
                OnClickEatEquipItem(1);    
                break;
            case "btn_item_body":         //吃装备栏
                OnClickEatEquipItem(2);
                break;
            case "btn_item_leg":          //吃装备栏
                OnClickEatEquipItem(3);
                break;
            case "btn_item_weapon":         //吃装备栏
                OnClickEatEquipItem(4);
                break;
            case "btn_item_horse":         //吃装备栏
                OnClickEatEquipItem(5);
                break;

            case "btn_ok":                  //使用
                // The send only happens when eligible equipment exists; otherwise CheckHasEatEquip
                // has already opened the item-get panel.
                has_eat_equip = CheckHasEatEquip();
                if(has_eat_equip)
                {
                    DoEatEquips();
                }
                
                break;

            case "btn_full_level":  // 进阶
                DoBreakLevel();
                
                break;

            default:
                break;
        }
    }
    
    // =========================================================================
    // external caller
    // =========================================================================
    [ObfuscationAttribute(Exclude = true)]
    public void OnSelectedCPet(ChPet cpet)
    {
        // Redraws for the newly selected pet and clears the open eat panel's picks so they don't
        // carry over to another pet.
        UpdateUI();
        
        if(_pet_exp_eat_panel != null)
        {
            _pet_exp_eat_panel.ClearSelEatEquips();
        }
    }

    [ObfuscationAttribute(Exclude = true)]
    private Int32 _EatEquipCmp(PetEatEquipItemData a, PetEatEquipItemData b)
    {
        // Orders entries by equip_num ascending, returning -1, 0 or 1. Example: counts 3 and 5
        // give -1, 5 and 5 give 0, 5 and 3 give 1.
        Int32 rtn = 0;
        
        // 按装备数量从小到大排序
        if(a.equip_num >= b.equip_num)
        {
            if(a.equip_num <= b.equip_num)
            {
                rtn = 0;
            }
            else
            {
                rtn = 1;
            }
        }
        else
        {
            rtn = -1;
        }
        
        return rtn;
    }
    
    [ObfuscationAttribute(Exclude = true)]
    public void OnSelEatEquips()
    {
        // Called when the eat panel's selection changes; ignored while the page is hidden.
        if(!base.Visible)
        {
            return;
        }
        
        List<PetEatEquipItemData> all_eat_equip_info = _pet_strong_ctrl.GetSelEatEquipsInfo();
        Int32 sel_eat_num = _sel_eat_equips_info.Count;
        List<PetEatEquipItemData> old_sel_eat_equips_info = _sel_eat_equips_info;
        
        // Copies the controller's list, so later trimming and sorting here leave the controller's
        // own list as it was.
        _sel_eat_equips_info = new List<PetEatEquipItemData>(all_eat_equip_info.ToArray());
        
        if(_sel_eat_equips_info.Count > 0)
        {
            // With an earlier selection, an entry at the same index with the same equip_id and
            // ch_equip_id keeps the old object, so entries already shown keep their stored count
            // and exp, including any reduced stack that formatSelEatEquipsForSilver made.
            if(sel_eat_num != 0)
            {
                for(Int32 i = 0; i < _sel_eat_equips_info.Count; ++i)
                {
                    if (old_sel_eat_equips_info.Count <= i)
                    {
                        continue;
                    }
                    
                    //如果是原有的装备，则保留原来的数据
                    if(_sel_eat_equips_info[i].equip_id != old_sel_eat_equips_info[i].equip_id 
                        || _sel_eat_equips_info[i].ch_equip_id != old_sel_eat_equips_info[i].ch_equip_id)
                    {
                        continue;
                    }
                    
                    _sel_eat_equips_info[i] = old_sel_eat_equips_info[i];
                }
            }
            else
            {
                // A fresh selection is sorted by count, smallest stacks first.
                _sel_eat_equips_info.Sort(_EatEquipCmp);
            }
            
            // Manual mode: the first sel_eat_num entries are kept as they are, and single items
            // are kept even past the silver budget.
            _sel_eat_equips_info = this.formatSelEatEquipsForSilver(_sel_eat_equips_info, sel_eat_num, false);
        }
        
        UpdateEatEquipItemBar();
    }
    
    [ObfuscationAttribute(Exclude = true)]
    public void OnPetUpdate(ChPet ch_pet)
    {
        // Updates for pets other than the selected one are ignored.
        Int32 cpid = _pet_main_panel.GetSelectedCPid();
        if (cpid != ch_pet.id)
        {
            return;
        }

        if(!_is_first_check_upgrade)
        {
            _is_first_check_upgrade = true;
        }

        UpdateUI();
    }

    // 吃装备成功，播放特效
    [ObfuscationAttribute(Exclude = true)] 
    private void OnPetEat(object obj)
    {
        if (!base.Visible)
        {
            return;
        }
        
        // Server confirmed the eat: the selection and slots are reset, then the effect coroutine
        // sets _player_effect_etime so views that depend on level wait for it.
        _sel_eat_equips_info.Clear();
        ResetEatEquipItemBar();
        
        base.StartTask("进阶成功特效", PlayEatOKEffect());
        SoundManager.PlayUISound(50058, false, false);
    }
    
    // 破境成功通知要求播放特效
    [ObfuscationAttribute(Exclude = true)]
    public void OnPetBreakLevel(object obj)
    {
        base.StartTask("破境成功特效", PlayEffectBreakLevOK());
    }

    private IEnumerator PlayEffectBreakLevOK()
    {
        GameObject go_play = FindChild("content", false, true);
        // Plays the star effect on the content area for 2.8 time units; the coroutine ends right
        // after.
        PlayEffect("ui_exp_upok_star", go_play, Vector2.zero, 2.8f, RenderQueue.UI4);
        
        yield break;
    }
    [ObfuscationAttribute(Exclude = true)]
    public void OnPetUpgrade(object obj)
    {
    }
    
    [ObfuscationAttribute(Exclude = true)]
    public void OnPackageUpdate()
    {
        if(!base.Visible)
        {
            return;
        }
        
        ChPet ch_pet = _pet_main_panel.GetSelectedChPet();
        
        // Only a pet at its max level, with max_level above 0, shows the break-level view, which
        // displays owned counts of the needed equipment, so only then does a package change need a
        // redraw.
        if(ch_pet == null || ch_pet.max_level <= 0 || ch_pet.level < ch_pet.max_level)
        {
            return;
        }
        
        PetBase pet_base = DB.PetBaseMap[ch_pet.pet_id];
        
        // 数据更新后重新显示, 更新一下界面
        if (_player_effect_etime <= TimeUtils.GetGameTimeMs())
        {
            // Shows the view at once when no eat effect is pending, else waits in a coroutine
            // until the deadline passes.
            ShowBreakLevUI(ch_pet, pet_base);
        }
        else
        {
            base.StartTask("延迟显示突破界面", this.DelayShowBreakLevUI(ch_pet, pet_base));
        }
    }

    [ObfuscationAttribute(Exclude = true)]
    public void SetParentPanel(PetMainPanel pet_mail_panel)
	{
        // Must be called before the page is shown, as every UI path reads the selected pet from
        // this panel.
        _pet_main_panel = pet_mail_panel;
	}

    // =========================================================================
    // ui related functions
    // =========================================================================
    private void UpdateUI()
    {
        // Picks the view. Example with a server cap of 240: level 50 with max 60 shows the upgrade
        // view; level 60 with max 60 shows break level; level 240 shows full level. The last two
        // wait while an eat effect is pending.
        if(!base.Visible)
        {
            return;
        }
        
        // Restores the content area first, so an earlier full-level view does not linger when the
        // pet can still grow.
        HideFullLevShowContentlUI();
        
        ChPet ch_pet = _pet_main_panel.GetSelectedChPet();

        GameObject obj_content = FindChild("content", false, true);
        FindChild("obj_none", false, true).SetActive(ch_pet == null);
        obj_content.SetActive(ch_pet != null);
        if (ch_pet == null)
        {
            return;
        }

        PetBase pet_base = DB.PetBaseMap[ch_pet.pet_id];
        
        PetUIExt.SetPetNick(obj_content.FindChild("obj_pet_nick", false, true), pet_base.id, 0, "", ch_pet.jieshu, ch_pet.shenge_id_hm);

        // Falls back to 240 when the server value is null.
        Int32 server_max_level = PluginMM.server_info.model.server_info_data.charater_max_level ?? 240;
        
        if(ch_pet.level < server_max_level)
        {
            // A max_level of 0 or less is treated as no cap, so the upgrade view is shown.
            Boolean isUpgradeUI = ch_pet.max_level <= 0 || ch_pet.level < ch_pet.max_level;  //升级提升界面
            if(isUpgradeUI)
            {
                ShowUpgradeUI(ch_pet, obj_content);
                
                ShowExpBarUI(ch_pet, pet_base, obj_content);
                
                // Every time the upgrade view is shown the selection and slot bar start empty.
                _sel_eat_equips_info.Clear();
                ResetEatEquipItemBar();
            }
            else if(_player_effect_etime <= TimeUtils.GetGameTimeMs())
            {
                ShowBreakLevUI(ch_pet, pet_base);
            }
            else
            {
                base.StartTask("延迟显示突破界面", DelayShowBreakLevUI(ch_pet, pet_base));
            }
        }
        else
        {
            if(_player_effect_etime <= TimeUtils.GetGameTimeMs())
            {
                ShowFullLevelUI(ch_pet);
            }
            else
            {
                base.StartTask("延迟显示满级界面", DelayFullLevelUI(ch_pet, pet_base));
            }
        }
	}
	
    //等特效播完再显示满级界面
	private IEnumerator DelayFullLevelUI(ChPet ch_pet, PetBase pet_base)
    {
        // Polls the deadline, yielding 500 per pass, the same unit as the ms waits in
        // PlayEatOKEffect.
        while(_player_effect_etime > TimeUtils.GetGameTimeMs())
        {
            yield return 500;
        }
        
        // 检查界面是否还存在
        if(this.Visible && _pet_main_panel.GetSelectedCPid() == ch_pet.id)
        {
            ShowFullLevelUI(ch_pet);
        }
    }

    private IEnumerator DelayShowBreakLevUI(ChPet ch_pet, PetBase pet_base)
    {
        //等特效播完再显示突破界面
        while(_player_effect_etime > TimeUtils.GetGameTimeMs())
        {
            yield return 500;
        }
        
        // 检查界面是否还存在
        if(this.Visible && _pet_main_panel.GetSelectedCPid() == ch_pet.id)
        {
            ShowBreakLevUI(ch_pet, pet_base);
        }
    }
    
    private void ShowBreakLevUI(ChPet ch_pet, PetBase pet_base)
    {
        GameObject obj_content = FindChild("content", false, true);
        
        // 达到最大强化等级，显示突破境界。
        PetBreakLevBase pet_break_lev_base = PetUtils.GetEnBreakLevBase(ch_pet.max_level);
        // With no break config for the current max_level, the pet has no further break, so the
        // full-level view is shown instead.
        if (pet_break_lev_base != null)
        {
            ShowBreakLevelUI(ch_pet, obj_content, pet_break_lev_base);
            
            ShowExpBarUI(ch_pet, pet_base, obj_content);
        }
        else
        {
            ShowFullLevelUI(ch_pet);
        }
    }

    private void ShowFullLevelUI(ChPet ch_pet)
    {
        // 显示满级信息
        GameObject go_max_lev_info = FindChild("star_max", false, true);
        // The full-level view replaces the content area with star_max, resets the model's rotation
        // and shows the pet's appearance with a fixed camera offset.
        go_max_lev_info.SetActive(true);
        
        // 隐藏升级内容
        GameObject obj_cur_exp_bar = FindChild("content", false, true);
        obj_cur_exp_bar.SetActive(false);
        
        // 设置宠物名字框
        PetUIExt.SetPetTitleBoxUI(go_max_lev_info.FindChild("gobm_box", false, true), ch_pet);
        
        // 恢复角色
        _pet_room.RotateY = 0F;

        // 更新宠物模型形象
        PetAppearData app_data = new PetAppearData();
        app_data.SetBaseId(ch_pet.pet_id);
        app_data.star = ch_pet.star;
        _pet_room.SetAppearData(app_data);
        
        _pet_room.SetCameraAdjust(1.33F, -1.85F, 2.46F);
        
        return ;
    }
    
	private void HideFullLevShowContentlUI()
    {
		GameObject go_max_lev_info = FindChild("star_max", false, true);
        // Hides star_max only if it is active and always re-activates content.
        Boolean is_show_contnt = go_max_lev_info.IsActive();
        
        if(is_show_contnt)
        {
            go_max_lev_info.SetActive(false);
        }
        
        FindChild("content", false, true).SetActive(true);
    }

    // 显示宠物进阶界面
    private void ShowBreakLevelUI(ChPet ch_pet, GameObject obj_content, PetBreakLevBase break_lev_base)
	{
		// 界面切换到进阶状态
		obj_content.FindChild("obj_upgrade", false, true).SetActive(false);
		obj_content.FindChild("obj_break_level", false, true).SetActive(true);
		
        // Passes add_level 0 with is_break true, so the gain box shows the break table's bonuses
        // with the new max level rather than a level-up preview.
        ShowPetAttribBoxUI(ch_pet, obj_content, break_lev_base.breaked_level, true, 0);
		
		GameObject obj_need_equip_box = obj_content.FindChild("obj_break_level", false, true);
		
        // The owned count goes into the equipment box and the required count into txt_equip_num,
        // so both are visible side by side.
        Int32 equip_have_num = PluginMM.packageControl.model.GetEquipNumberByID(break_lev_base.need_equip_id);
		// 加载需求装备
		equip_ext.SetEquipBoxUI(obj_need_equip_box.FindChild("gobm_item", false, true), break_lev_base.need_equip_id , equip_have_num);
        
        EquipBase equip_base = DB.EquipBaseMap[break_lev_base.need_equip_id];
        mygui_ext.SetText(obj_need_equip_box.FindChild("txt_equip_name", false, true), equip_base.title);
        // 需求装备数量
        mygui_ext.SetText(obj_need_equip_box.FindChild("txt_equip_num", false, true), break_lev_base.need_equip_num.ToString());
	}

	private void ShowUpgradeUI(ChPet ch_pet, GameObject obj_content)
	{
		// 界面切换到可吃装备状态
		obj_content.FindChild("obj_break_level", false, true).SetActive(false);
		
		obj_content.FindChild("obj_upgrade", false, true).SetActive(true);
		
		// With add_level 0 the gain box shows a greyed one-level preview until equipment is
		// selected.
		ShowPetAttribBoxUI(ch_pet, obj_content, ch_pet.max_level, false, 0);
    }

    // 显示属性框
    private void ShowPetAttribBoxUI(ChPet ch_pet, GameObject obj_content, Int32 max_level, Boolean is_break, Int32 add_level)
    {
        // in_add_level keeps the caller's value to decide highlighting, while add_level is raised
        // to at least 1 for the preview numbers. Example: 0 shows level+1 gains in grey; 3 shows
        // level+3 gains highlighted.
        Int32 in_add_level = add_level;
        if(add_level <= 0)
        {
            add_level = 1;
        }
        
        PetBase pet_base = DB.PetBaseMap[ch_pet.pet_id];
        
        // All four stats use the same style id, applied both to the value text and to the matching
        // _bg label colours below.
        UnityEngine.UI.TextStyleId text_style_atk = (UnityEngine.UI.TextStyleId)(301);
        UnityEngine.UI.TextStyleId text_style_def_phy = (UnityEngine.UI.TextStyleId)(301);
        UnityEngine.UI.TextStyleId text_style_def_magic = (UnityEngine.UI.TextStyleId)(301);
        UnityEngine.UI.TextStyleId text_style_hp = (UnityEngine.UI.TextStyleId)(301);

        // ---------------------- 当前属性框 ----------------------
        GameObject obj_attrib_box = obj_content.FindChild("pnl_attr", false, true);
        
        // 等级
        mygui_ext.SetText(obj_attrib_box.FindChild("txt_attr", false, true), ch_pet.level + "/" + ch_pet.max_level);
        // 气血
        mygui_ext.SetTextAndStyle(obj_attrib_box.FindChild("txt_attr01", false, true), ch_pet.max_hp.ToString(), text_style_hp);
        // 攻击值
        mygui_ext.SetTextAndStyle(obj_attrib_box.FindChild("txt_gjzl", false, true), ch_pet.min_attack + "-" + ch_pet.max_attack, text_style_atk);
        // 物防值
        mygui_ext.SetTextAndStyle(obj_attrib_box.FindChild("txt_fyzl", false, true), ch_pet.defence_phy.ToString(), text_style_def_phy);
        // txt_attr02 is hidden in the current box; the gain box hides its own copy too.
        obj_attrib_box.FindChild("txt_attr02", false, true).SetActive(false);
        // 法防值
        mygui_ext.SetTextAndStyle(obj_attrib_box.FindChild("txt_fyzl2", false, true), ch_pet.defence_magic.ToString(), text_style_def_magic);
        
        obj_attrib_box.FindChild<UnityEngine.UI.Text>("txt_gjzl_bg", false, true).color = UnityEngine.UI.TextStyleUtils.GetColor(text_style_atk);
        obj_attrib_box.FindChild<UnityEngine.UI.Text>("txt_fyzl_bg", false, true).color = UnityEngine.UI.TextStyleUtils.GetColor(text_style_def_phy);
        obj_attrib_box.FindChild<UnityEngine.UI.Text>("txt_fyzl2_bg", false, true).color = UnityEngine.UI.TextStyleUtils.GetColor(text_style_def_magic);
        obj_attrib_box.FindChild<UnityEngine.UI.Text>("txt_attr01_bg", false, true).color = UnityEngine.UI.TextStyleUtils.GetColor(text_style_hp);

        Effects pet_level_effects = new Effects();
        if(!is_break)
        {
            // Level-up gains come from growth formulas; break gains come from the break table at
            // max_level, which for a break is the new breaked_level.
            pet_level_effects = this.GetUpLevAddEffects(ch_pet, add_level);
        }
        else
        {
            pet_level_effects = GetBreakedAddEffects(ch_pet, max_level, pet_base.sort_id);
        }
        
        // ---------------------- 提升属性框 ----------------------
        GameObject obj_add_box = FindChild("pnl_attr2", false, true);
        
        // 等级
        mygui_ext.SetText(obj_add_box.FindChild("txt_lev", false, true), (is_break ? ch_pet.level : ch_pet.level + add_level) + "/" + max_level);
        // 气血增加值
        mygui_ext.SetText(obj_add_box.FindChild("txt_hp", false, true), "+" + pet_level_effects.max_hp);
        // 攻击增加值
        mygui_ext.SetText(obj_add_box.FindChild("txt_atk_add", false, true), "+" + pet_level_effects.min_attack + "-" + pet_level_effects.max_attack);
        // 物防增加值
        mygui_ext.SetText(obj_add_box.FindChild("txt_def_phy_add", false, true), "+" + pet_level_effects.defence_phy);
        obj_add_box.FindChild("txt_attr02", false, true).SetActive(false);
        // 法防增加值
        mygui_ext.SetText(obj_add_box.FindChild("txt_def_magic_add", false, true), "+" + pet_level_effects.defence_magic);
        
        // The gain box's level text shows the current level over the new max for a break, or the
        // current level plus add_level over max_level otherwise.
        CanvasGroup canvas_group = obj_add_box.GetComponent<CanvasGroup>();
        
        // 是否有增加值
        Boolean is_add_value = in_add_level != 0 || is_break;
        // Gains are highlighted with a style and faded in from alpha 0 to 1; each call starts a
        // new fade on _task.
        if(is_add_value)
        {
            mygui_ext.SetChildsStyle(obj_add_box, (UnityEngine.UI.TextStyleId)(501));
            
            // 渐显提升属性
            canvas_group.alpha = 0F;
            _task.Start(UTween.ChangeAlpha(canvas_group, 1F, 1F, false));
        }
        else
        {
            // No selected gain: the preview stays grey.
            mygui_ext.SetChildsColor(obj_add_box, ColorDefs.GRAY_1);
        }
    }

    // 显示经验条区
    private void ShowExpBarUI(ChPet ch_pet, PetBase pet_base, GameObject obj_content, long eat_add_exp = 0)
    {
        GameObject obj_exp_box = obj_content.FindChild("obj_exp", false, true);
        GameObject obj_exp_bar = obj_exp_box.FindChild("pb_exp_cur2", false, true);
        GameObject box_exp_extend_bar = obj_exp_box.FindChild("pb_exp_add2", false, true);
        
        // Percentages use integer division and truncate. Example: exp 300, next level 1000, eat
        // exp 900 gives 30% for the current bar and 120% for the preview, so the text shows MAX.
        long pet_total_up_exp = DBUtils.GetPetUpgradeExp(pet_base.quality, ch_pet.level + 1);
        long need_exp_percent = (ch_pet.exp * 100) / pet_total_up_exp;
        long show_exp_percent = (ch_pet.exp + eat_add_exp) * 100 / pet_total_up_exp;
        
        // 设置进度条
        obj_exp_bar.GetComponent< UnityEngine.UI.ClipSlider >().Value = need_exp_percent / 100f;
        box_exp_extend_bar.GetComponent< UnityEngine.UI.ClipSlider >().Value = show_exp_percent / 100f;
        
        // 界面信息显示设置
        mygui_ext.SetText(obj_exp_box.FindChild("txt_exp2", false, true), (show_exp_percent > 100) ? "MAX" : (show_exp_percent + "%"));
    }

    /// <summary>
    /// Redraws the slot bar from the selection, adds up the selected exp, works out the reachable
    /// level, then updates the exp bar, gain preview and silver hint. max_need_exp 0 means it is
    /// computed here.
    /// </summary>
    public void UpdateEatEquipItemBar(Int32 max_need_exp = 0)
    {
        if(!this.Visible)
        {
            return;
        }
        
        // Clearing all slots first means slots past the selection's length always show as empty.
        ResetEatEquipItemBar();
        
        GameObject obj_equip_item_bar = FindChild("obj_eat_equip_item_bar", false, true);
        long use_exp = 0;
        
        // 显示选中的装备
        for(int i = 0 ; i < _sel_eat_equips_info.Count; ++i)
        {
            PetEatEquipItemData item_data = _sel_eat_equips_info[i];
            GameObject eq_box = obj_equip_item_bar.FindChild("body_" + (i + 1), false, true);
            equip_ext.SetEquipBoxNoTips(eq_box, item_data.equip_id, item_data.equip_num, 0, 2, true);
            eq_box.FindChild("plus", false, true).SetActive(false);
            // Binds the entry to the slot so OnClickEatEquipItem can remove it again with GetData.
            mygui_ext.SetData(eq_box, item_data);
            use_exp += item_data.add_exp;
        }
        
        ChPet ch_pet = _pet_main_panel.GetSelectedChPet();
        // Without a pet, the slots stay filled but the silver hint keeps the reset value of 0.
        if(ch_pet == null)
        {
            return;
        }
        
        PetBase pet_base = DB.PetBaseMap[ch_pet.pet_id];
        
        // 根据总经验量，计算宠物可升到的等级
        long now_exp = ch_pet.exp + use_exp;
        Int32 pet_upgrade_exp = DBUtils.GetPetUpgradeExp(pet_base.quality, ch_pet.level + 1);
        // now_exp comes back as the remaining exp and is not used further; only the reached level
        // matters here.
        Int32 cur_level = this.CalcUpgrade(ref now_exp, pet_upgrade_exp, ch_pet.level, ch_pet.max_level, pet_base.quality);

        GameObject obj_content = FindChild("content", false, true);
        ShowExpBarUI(ch_pet, pet_base, obj_content, use_exp);
        
        Int32 add_level = cur_level - ch_pet.level;
        // add_level 0 still redraws the box, as a grey one-level preview.
        if (add_level >= 0)
        {
            ShowPetAttribBoxUI(ch_pet, obj_content, ch_pet.max_level, false, add_level);
        }
        
        // 经验已经足够，按满级所需经验计算
        long need_exp = use_exp;
        if(max_need_exp == 0)
        {
            max_need_exp = this.GetUpFullLevNeedExp(ch_pet);
        }
        
        // Exp beyond what the pet can use is not charged. Example: selection 8000, need 5000, rate
        // 10, so the cost is 500 silver.
        if (need_exp > max_need_exp)
        {
            need_exp = max_need_exp;
        }
        
        long need_silver = (long)Math.Round(need_exp * 1F / PluginMM.pet.model.x_pet_exp_2_1silver);
        Int32 have_silver = PluginMM.role.model.role.silver;
        _now_need_silver = need_silver;
        
        GameObject obj_txt_hint = FindChild("obj_txt_hint", false, true);
        // Shows the role's silver in style 201 when it is below the cost.
        String have_silver_text = have_silver < need_silver ? HtmlUtils.SetColor(have_silver.ToString(), (UnityEngine.UI.TextStyleId)(201)) : have_silver.ToString();
        mygui_ext.SetText(obj_txt_hint, Lang.GetString("[UI_PET_EAT_NEED_SILVER]", new object[] { need_silver, have_silver_text }));
    }
    
    private void ResetEatEquipItemBar()
    {
        // The plus sign in each slot blinks only when the controller reports eligible equipment.
        Hashtable en_eat_equips = _pet_strong_ctrl.GetEnEatEquips(true);
        
        // 重置所有槽位
        foreach(GameObject obj_equip_item in eat_equip_items)
        {
            ResetEatEquipItem(obj_equip_item);
            
            // 有可吃的装备时，加号闪烁
            obj_equip_item.FindChild<UnityEngine.UI.AlphaChangeAnim>("plus", false, true).enabled = en_eat_equips.Count > 0;
        }
        
        _now_need_silver = 0;
        // The hint is rewritten with cost 0 and the role's current silver.
        mygui_ext.SetText(FindChild("obj_txt_hint", false, true), Lang.GetString("[UI_PET_EAT_NEED_SILVER]", new object[] { 0, PluginMM.role.model.role.silver }));
    }

    private void ResetEatEquipItem(GameObject obj_equip_item)
    {
        // Empty box: no equipment id and no count, plus sign shown and bound data cleared, so a
        // click on the slot finds nothing to remove.
        equip_ext.SetEquipBoxNoTips(obj_equip_item, 0, 0, 0, 2, true);
        
        // 显示加号图片
        obj_equip_item.FindChild("plus", false, true).SetActive(true);
        
        // 重置绑定数据
        mygui_ext.SetData(obj_equip_item, null);
    }
    
    // 计算宠物突破等级给宠物带来的影响
    private Effects GetBreakedAddEffects(ChPet ch_pet, Int32 breaked_level, Int32 pet_sort_id)
    {
        Hashtable effect_values = null;
        
        // Takes the first table entry matching both the break level and the pet's sort id; with no
        // match the bonuses stay at their defaults before scaling.
        for (Int32 i = 0; i < DB.PetBreakLevBaseList.Count; ++i)
        {
            PetBreakLevBase pet_break_levbase = DB.PetBreakLevBaseList[i];
            
            Boolean is_en_break = (pet_break_levbase.breaked_level == breaked_level && pet_break_levbase.pet_sort_id == pet_sort_id);
            if (is_en_break)
            {
                effect_values = pet_break_levbase.effect_values;
                break;
            }
        }
        
        Effects breaked_effects = new Effects();
        
        Boolean is_en_null = (effect_values == null);
        if(!is_en_null)
        {
            ConvertUtils.SetProperty(breaked_effects, effect_values);
        }
        
        Effects p_effect = PluginMM.pet.GetPetPercEffectValues(ch_pet);
        
        // The base break bonuses are scaled by the pet's percentage effects before display.
        EntityUtils.EntityObjPercMulti<Effects>(ref breaked_effects, p_effect);
        
        return breaked_effects;
    }
    
    private Effects GetUpLevAddEffects(ChPet ch_pet, Int32 add_level)
    {
        Int32 cur_level = ch_pet.level;
        Effects up_lev_add_effect = new Effects();
        PetBase pet_base = DB.PetBaseMap[ch_pet.pet_id];
        Effects p_effect = PluginMM.pet.GetPetPercEffectValues(ch_pet);
        Int32 ptimes = ch_pet.jieshu;

        // Each gain is growth × (1 + 0.056 × jieshu) × levels × (1 + percent), truncated. Example:
        // growth 10, jieshu 5, 2 levels, 10% percent gives 10 × 1.28 × 2 × 1.1 = 28.16, shown as
        // 28.
        up_lev_add_effect.max_attack = (Int32)(pet_base.init_grow_max_attack * (1.0F + 0.056 * ptimes) * add_level * (1.0 + p_effect.attack_perc));
        up_lev_add_effect.min_attack = (Int32)(pet_base.init_grow_min_attack * (1.0F + 0.056 * ptimes) * add_level * (1.0 + p_effect.attack_perc));
        up_lev_add_effect.defence_magic = (Int32)(pet_base.init_grow_defence_magic * (1.0F + 0.056 * ptimes) * add_level * (1.0 + p_effect.defence_magic_perc));
        up_lev_add_effect.defence_phy = (Int32)(pet_base.init_grow_defence_phy * (1.0F + 0.056 * ptimes) * add_level * (1.0 + p_effect.defence_phy_perc));
        up_lev_add_effect.max_hp = (Int32)(pet_base.init_grow_max_hp * (1.0F + 0.056 * ptimes) * add_level * (1.0 + p_effect.max_hp_perc));

        return up_lev_add_effect;
    }
    
    // 计算经验可升到的等级，now_exp 返回剩余经验
    private Int32 CalcUpgrade(ref long now_exp, Int32 pet_upgrade_exp, Int32 pet_level, Int32 max_level, Int32 quality)
    {
        // Spends exp level by level up to the lower of max_level and role level. Example: level
        // 10, 250 exp, costs 100, 120 and 150 for levels 11, 12 and 13: 150 left, then 30, then
        // -120 stops; 150 is added back, giving level 12 with 30 left.
        Int32 rtn = pet_level;
        
        now_exp = now_exp - pet_upgrade_exp;
        
        // 不能超过角色等级
        Boolean is_en_max = PluginMM.role.model.role.level >= max_level;
        if(!is_en_max)
        {
            max_level = PluginMM.role.model.role.level;
        }
        
        Boolean is_upgrade = now_exp >= 0 && rtn < max_level;
        while(is_upgrade)
        {
            rtn++;
            pet_upgrade_exp = DBUtils.GetPetUpgradeExp(quality, rtn + 1);
            now_exp = now_exp - pet_upgrade_exp;
            
            is_upgrade = now_exp >= 0 && rtn < max_level;
        }
        
        // Adds back the cost of the level that could not be afforded, so now_exp is the leftover
        // exp toward the next level.
        now_exp = now_exp + pet_upgrade_exp;
        
        return rtn;
    }
    
    //计算距离满阶需要的经验
    private Int32 GetUpFullLevNeedExp(ChPet ch_pet)
    {
        Int32 rtn = 0;
        
        Int32 max_level = ch_pet.max_level;
        
        Int32 pet_now_level = ch_pet.level;
        
        Int32 role_level = PluginMM.role.model.role.level;
        
        // A result above 0 needs the pet below both its max level and the role level; otherwise 0
        // is returned.
        Boolean is_en_special_mode = pet_now_level < max_level;
        
        Boolean is_en_normal_mode = pet_now_level < role_level;
        
        if(is_en_special_mode && is_en_normal_mode)
        {
            PetBase pet_base = DB.PetBaseMap[ch_pet.pet_id];
            
            Int32 need_exp = PetUtils.GetUpToLevNeedExp(pet_base.quality, pet_now_level, max_level < role_level ? max_level : role_level);
            // Exp to reach the lower cap minus current exp plus 1. Example: 5000 needed, 1200
            // owned gives 3801.
            rtn = need_exp - ch_pet.exp + 1;
        }
        else
        {
            rtn = 0;
        }
        
        return rtn;
    }
    
    private void CheckAndUpgrade()
    {
        ChPet ch_pet = _pet_main_panel.GetSelectedChPet();

        Boolean is_en_empty_check = ch_pet != null;
        if (!is_en_empty_check)
        {
            return;
        }
        
        PetBase pet_base = DB.PetBaseMap[ch_pet.pet_id];
        
        bool is_lev_max = ch_pet.level < PluginMM.role.model.role.level;
        // Upgrade is only possible when the pet is below both the role level and its own max
        // level.
        is_lev_max = ch_pet.level < ch_pet.max_level  ? is_lev_max : false;
        if (!is_lev_max)
        {
            return;
        }
        
        int pet_upgrade_exp = DBUtils.GetPetUpgradeExp(pet_base.quality, ch_pet.level + 1);
        
        // Sends an upgrade once stored exp covers the next level's cost.
        Boolean is_upgradable = ch_pet.exp >= pet_upgrade_exp;
        if (is_upgradable)
        {
            _pet_strong_ctrl.model.SendPetUpgrade(ch_pet.id);
        }
    }
    
    // 检查是否有可吃的装备
    private Boolean CheckHasEatEquip()
    {
        Boolean rtn_check = true;
        
        // Returns false and opens the item-get panel when the controller reports no eligible
        // equipment.
        if(_pet_strong_ctrl.GetEnEatEquips(false).Count == 0)
        {
            ShowNoEquipMsgBox();
            
            rtn_check = false;
        }
        
        return rtn_check; 
    }

    // 提示没有装备
    private void ShowNoEquipMsgBox(string no_equips_tips_id = "", bool is_eat_good_equip = false)
    {
        string text = (String.IsNullOrEmpty(no_equips_tips_id)) ?  Lang.GetString("[UI_PET_NO_EAT_EQUIP_TIPS]") : Lang.GetString(no_equips_tips_id);
        string title = Lang.GetString("[UI_PET_NO_EAT_EQUIP_TITLE]");
        string btn1_txt = Lang.GetString("[UI_PET_NO_EAT_EQUIP_BUY]");
        string btn3_txt = is_eat_good_equip ? Lang.GetString("[UI_PET_NO_EAT_EQUIP_BTL]") : "";
        
        // 打开经验装备的获取途径
        PluginMM.packageControl.ShowItemGet(89000003);
    }
    
    private void OnConfirmBuyExpEquip()
    {
        PluginMM.trade.ShowMainPanel(TradeMainPanel.TAB_NAME_DAOJU, 11);
    }
    
    private void OnConfirmRefreshZhbei()
    {
        PluginMM.tollgate_ui_main.CheckAndShowTollgate();
    }
    
    private void OnConfirmAddGoodEquip()
    {
        // Keeps the opened panel so a later pet switch can clear its selection.
        _pet_exp_eat_panel = this._pet_strong_ctrl.ShowPetEatPanel(this._sel_eat_equips_info);
    }
    
    // 播放吃装备的特效
    private IEnumerator PlayEatOKEffect()
    {
        // 播放完特效再刷新界面
        _player_effect_etime = TimeUtils.GetGameTimeMs() + 6000L;

        float light_time = 1f;  // 光出时间
        float fly_time = 1f;    // 粒子飞时间
        Vector3 dst_pos = FindChild("content", false, true).transform.position;

        ChPet ch_pet = _pet_main_panel.GetSelectedChPet();
        // Fly effects are played only while the pet is still below its max level; otherwise just
        // the final effect plays.
        if (ch_pet.level < ch_pet.max_level)
        {
            // 对所有吃掉的装备播放飞行特效
            for (int i = 0; i < eat_equip_items.Count && i < this._last_eat_item_cnt; ++i)
            {
                GameObject go_button_item = eat_equip_items[i];

                // 播放装备吸入宠物的特效
                Task.RunSubTask(PlayItemEffect(go_button_item, light_time, fly_time, dst_pos));
            }

            // Waits 1000 + 1000 - 1200 = 800 ms, so the final effect starts while the fly
            // sub-tasks are still running.
            yield return (int)((light_time + fly_time) * 1000 - 1200);
        }

        PlayEffect("ui_exp_upok", FindChild("content", false, true), Vector2.zero, 5f, RenderQueue.UI4);

        yield return 500;

        // Setting the deadline to 0 lets waiting delay coroutines show their views on the next
        // poll.
        _player_effect_etime = 0;
    }
    
    // 播放装备吸入宠物的特效
    private IEnumerator PlayItemEffect(GameObject go, float light_time, float fly_time, Vector3 dst_pos_in)
    {
        Vector3 dst_pos = dst_pos_in;
        // 装备弹出的光
        PlayEffect("ui_yao2", go, Vector2.zero, light_time, RenderQueue.UI4);
        ParticleSystemUtils.EnableEmission(go, true);

        // 延迟一下，再启动吸入的飞行特效！！
        yield return (int)(light_time * 1000 - 900);

        // 吸入飞行的特效
        SimpleEffect effect = PlayEffect("ui_yao1", go, Vector2.zero, fly_time, RenderQueue.UI4);
        ParticleSystemUtils.EnableEmission(go, true);

        // 记下起始和目标位置
        Vector3 src_pos = go.transform.position;
        // Keeps the effect's own depth and raises the target by 0.08, so the move stays in the
        // effect's plane and ends just above the content centre.
        dst_pos.z = effect.transform.position.z;
        dst_pos.y += 0.08f;

        Task.RunSubTask(TweenUtils.EffectMovePos(effect.transform, src_pos, dst_pos, fly_time - 0.1f));

        yield return (int)(fly_time * 1000 - 100);

        ParticleSystemUtils.EnableEmission(go, false);

        yield return 900;
    }

    private void DoEatEquips()
    {
        // Three checks before sending: the pet must be below the role level, the selection must
        // not be empty, and the role must have at least _now_need_silver.
        ChPet ch_pet = _pet_main_panel.GetSelectedChPet();
        
        // 宠物等级不能超过角色等级
        if(ch_pet.level >= PluginMM.role.model.role.level)
        {
            BaseMM.notice.ShowTip(Lang.GetString("[UI_EXP_EQUIP_NO_USE_TIPS]"), false, false);
            
            return;
        }

        List<PetEatEquipItemData> sel_eat_equips_info = this._sel_eat_equips_info;
        
        if(sel_eat_equips_info.Count == 0)
        {
            // With nothing selected, a tip is shown if the controller says auto-eat could work;
            // otherwise the item-get panel opens.
            if(_pet_strong_ctrl.isEnUpgradeAutoEat(ch_pet))
            {
                BaseMM.notice.ShowTip(Lang.GetString("[UI_PET_CUR_NO_SEL_EQUIP_ERROR]"), false, false);
            }
            else
            {
                PluginMM.packageControl.ShowItemGet(89000003);
            }
            
            return ;
        }
        
        // 银币不足
        if(PluginMM.role.model.role.silver < _now_need_silver)
        {
            PluginMM.packageControl.ShowItemGet(89000002);
            
            return;
        }
        
        // Saved before the list is cleared so the eat effect knows how many slots to animate.
        _last_eat_item_cnt = sel_eat_equips_info.Count;
        
        List<int> sel_ch_eat_item_ids = new List<int>();
        Hashtable eat_items_info = new Hashtable();
        // Items of function type 7 are merged into eat_items_info by equip_id; others go into
        // sel_ch_eat_item_ids by owned id. Example: two type-7 entries of one id with counts 3 and
        // 4 send one entry of 7.
        for(int i= 0 ; i < sel_eat_equips_info.Count; ++i)
        {
            PetEatEquipItemData sel_item = sel_eat_equips_info[i];
            Int32 equip_id = sel_item.equip_id;
            EquipBase equip_base = DB.EquipBaseMap[equip_id];
            Int32 equip_sort_id = equip_base.equip_sort_id;

            // 经验道具按数量合并
            if(equip_base.function_type == 7)
            {
                Int32 item_have_num = eat_items_info.ContainsKey(sel_item.equip_id) ? Convert.ToInt32(eat_items_info[sel_item.equip_id]) : 0;
                eat_items_info[sel_item.equip_id] = item_have_num + sel_item.equip_num;
                
                continue;
            }
            
            Boolean is_error_equip = true;
            if(sel_item.ch_equip_id > 0)
            {
                Boolean is_en_zhbei = EquipUtils.IsPetTStarZhBei(equip_sort_id);
                Boolean is_horse_zb = EquipUtils.IsHorseZhBei(equip_sort_id);
                
                // An owned id above 0 is accepted for sort id 1014, horse or star-equipment sorts,
                // or sort ids 1001 to 1010; any other entry is logged and left out of the request.
                if(equip_sort_id == 1014 || is_horse_zb || is_en_zhbei)
                {
                    is_error_equip = false;
                }
                else
                {
                    is_error_equip = equip_sort_id < 1001 || equip_sort_id > 1010;
                }
            }
            
            if(is_error_equip)
            {
                Log.LogError("装备 ID{0}在服务端数量为{1}, 远大于客户端数量{1}", new object[] { equip_id, sel_item.ch_equip_id });
                
                continue;
            }
            
            sel_ch_eat_item_ids.Add(sel_item.ch_equip_id);
        }
        
        _pet_strong_ctrl.model.SendEatEquips(ch_pet.id, sel_ch_eat_item_ids, eat_items_info);
        
        // The selection is cleared right after sending; OnPetEat later resets the slots and plays
        // the effect.
        _sel_eat_equips_info.Clear();
    }
    
    private void DoBreakLevel()
    {
        ChPet ch_pet = _pet_main_panel.GetSelectedChPet();
        
        // The break config is looked up by the pet's current max_level; without one, an error is
        // logged and nothing is sent.
        PetBreakLevBase pet_break_lev_base = PetUtils.GetEnBreakLevBase(ch_pet.max_level);
        if (pet_break_lev_base == null)
        {
            Log.LogError("未找到宠物进阶配置", new object[0]);
            
            return;
        }
        
        Int32 equip_have_num = PluginMM.packageControl.model.GetEquipNumberByID(pet_break_lev_base.need_equip_id);

        // With too little of the needed equipment, the item-get panel for it opens instead of
        // sending the break request.
        Boolean isEnoughEquip = equip_have_num >= pet_break_lev_base.need_equip_num;
        if (!isEnoughEquip)
        {
            PluginMM.packageControl.ShowItemGet(pet_break_lev_base.need_equip_id);

            return;
        }
        
        // 提交进阶需求
        _pet_strong_ctrl.model.SendBreakLevel(ch_pet.id);
    }
    
    private void OnClickEatEquipItem(int item_id)
    {
        Boolean has_eat_equip = CheckHasEatEquip();
        if(!has_eat_equip)
        {
            return;
        }
        
        GameObject obj_equip_item = FindChild("obj_item" + item_id, false, true);
        // An empty slot, with its icon inactive, opens the selection panel; a filled slot removes
        // the entry bound to it and redraws the bar.
        if(!obj_equip_item.FindChild("img_icon", false, true).IsActive())
        {
            // 空格子，打开选择装备面板
            _pet_exp_eat_panel = _pet_strong_ctrl.ShowPetEatPanel(_sel_eat_equips_info);
            
            return;
        }
        
        _sel_eat_equips_info.Remove(mygui_ext.GetData(obj_equip_item) as PetEatEquipItemData);
        
        UpdateEatEquipItemBar();
    }
    
    private int GetEatExpTotal()
    {
        Int32 result = 0;

        for(Int32 i = 0; i < _sel_eat_equips_info.Count; ++i)
        {
            PetEatEquipItemData item_data = _sel_eat_equips_info[i];
            // Adds up add_exp over all selected entries.
            result += item_data.add_exp;
        }

        return result;
    }
    
    public Boolean IsEmptyCailiaoBox()
    {
        // True when nothing is selected.
        return _sel_eat_equips_info.Count == 0;
    }
    
    // 按银币使用限制，格式化所选择的装备列表
    private List<PetEatEquipItemData> formatSelEatEquipsForSilver(List<PetEatEquipItemData> sel_eat_equips_info, Int32 old_sel_eat_num, Boolean is_auto_sel = true)
    {
        // The budget starts at the role's silver; each entry costs ceil(add_exp /
        // x_pet_exp_2_1silver).
        Int32 rest_use_silver = PluginMM.role.model.role.silver;
        Int32 max_exp = rest_use_silver;
        Int32 x_exp_2_1silver = PluginMM.pet.model.x_pet_exp_2_1silver;

        List<PetEatEquipItemData> rtn_items = new List<PetEatEquipItemData>();
        
        // 把已有的放到其中
        Boolean is_empty_old = old_sel_eat_num <= 0;
        if(!is_empty_old)
        {
            // Keeps the first old entries, capped at the list length, and charges their total
            // cost. Example: silver 100, rate 10, old exp 950 costs 95, leaving 5.
            rtn_items.AddRange(sel_eat_equips_info.GetRange(0, Math.Min(old_sel_eat_num, sel_eat_equips_info.Count)));
            
            Int32 old_exp_total = 0;
            foreach(PetEatEquipItemData item in rtn_items)
            {
                old_exp_total += item.add_exp;
            }
            
            rest_use_silver -= (Int32)Mathf.Ceil(old_exp_total * 1F / x_exp_2_1silver);
        }
        
        // Once the budget is negative, auto mode returns only the kept prefix, while manual mode
        // returns the input list as it was.
        Boolean is_en_max = rest_use_silver < 0; 
        if(is_en_max)
        {
            // 银币已不足，返回旧列表
            return is_auto_sel ? rtn_items : sel_eat_equips_info;
        }
        
        // Only entries after the old prefix are checked against the budget, in list order, so
        // earlier entries get silver first.
        for(Int32 i = old_sel_eat_num; i < sel_eat_equips_info.Count; ++i)  //循环选择的装备
        {
            PetEatEquipItemData item = sel_eat_equips_info[i];
            Int32 eat_exp_need = (Int32)Mathf.Ceil(item.add_exp * 1F / x_exp_2_1silver);
            
            // 银币足够，直接加入
            if(rest_use_silver >= eat_exp_need) 
            {
                rtn_items.Add(item);
                rest_use_silver -= eat_exp_need;
            }
            else if (rest_use_silver < eat_exp_need && item.equip_num > 1 && item.is_en_stack)  //银币不足，试试叠加着吃会不会足
            {
                Int32 silver_exp = _pet_strong_ctrl.model.GetAddExpByEquip(item.equip_id, 1);  //每个装备提高的经验
                Single silver_per_equip = silver_exp * 1F / x_exp_2_1silver;                        //每个装备需要的银币
                
                // Floor division; fewer than one affordable unit adds nothing for this entry.
                Int32 will_eat_num = (Int32)Mathf.Floor(rest_use_silver / silver_per_equip);

                if(will_eat_num >= 1) 
                {
                    //只吃掉其中一部分装备
                    PetEatEquipItemData will_eat_item = new PetEatEquipItemData();
                    will_eat_item.ch_equip_id = item.ch_equip_id;
                    will_eat_item.equip_id = item.equip_id;
                    will_eat_item.add_exp = will_eat_num * silver_exp;
                    will_eat_item.equip_num = will_eat_num;
                    will_eat_item.is_en_stack = item.is_en_stack;
                    will_eat_item.order_by = item.order_by;
                    will_eat_item.quality = item.quality;
        
                    rtn_items.Add(will_eat_item);
                    rest_use_silver -= (Int32)(silver_per_equip * will_eat_num);
                }
            }
            else     // 银币不足且不能拆分着吃：非自动选择时保留单个装备
            {
                // Reached for single or non-stackable entries that cost too much: auto mode drops
                // them, while manual mode keeps a single item and lets the budget go negative.
                Boolean is_add = !is_auto_sel && item.equip_num == 1;
                if(is_add)
                {
                    rtn_items.Add(item);
                    rest_use_silver -= eat_exp_need;
                }
            }
        }
        
        return rtn_items;
    }
}
