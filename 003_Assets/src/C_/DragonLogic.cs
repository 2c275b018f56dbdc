/*
 * Runs a tabbed dragon panel: a dragon list, a rotatable 3D model, and one right-hand view chosen
 * by the tab type the parent assigns through SetLogicAttrib. That view is base info with skills
 * and an equipment bar, a level upgrade view, or a star upgrade view. OnShow subscribes to dragon,
 * package and equipment-bar events that all lead into UpdateUI, which rebuilds the whole panel
 * from the parent's selected dragon id, and OnHide removes the same seven handlers. UpdateNeedItem
 * records a missing material in m_needitemid and m_neednum, and OnClick reads them to choose
 * between sending an upgrade, asking to buy, or opening an item source. A star increase plays a
 * full-screen coroutine that swaps the old model for the new one, and the model's UpdateDragon
 * call waits for that task's leave callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using mygui2;
using resource;
using entity;
using scenario;
using obj;

public class DragonLogic : UILogic
{
	//设置ui面板
	private DragonMainPanel _parent;
	//ui面板类型
	private DragonMainPanel.TabType _tab_type;
    //属性面板
    private RoleAttribPanel _attrib_panel;
    //角色界面
    private GuiAppearRoom _dragon_room;
    //基础界面
    private GameObject _base_obj;
    //升级界面
    private GameObject _upgrade_obj;
    //神兽界面数据
    private DragonModel _model;
    //神兽列表
    private UnityEngine.UI.List _item_list;
	//List对象选择相关
    private UnityEngine.UI.ToggleGroup _toggle;
	//需要的物品id
	private int m_needitemid = 0;
	//需要的数量
	private int m_neednum = 0;
	//隐藏装备栏
	private bool m_hideequipbox = false;

    /// <summary>
    /// Must run before the logic is shown, because UpdateUI (called from OnShow) reads the selected
    /// id from _parent and branches on _tab_type.
    /// </summary>
    public void SetLogicAttrib(DragonMainPanel parent, DragonMainPanel.TabType type)
    {
        _parent = parent;
		//获取面板类型
        _tab_type = type;
    }

    /// <summary>
    /// The widgets are looked up once here. _item_list and _toggle both come from the
    /// DefineUi.DragonList child, so the selection set in UpdateSelectDragon and the one read in
    /// OnChange belong to the same group. The model room renders into the Appearance RawImage and
    /// takes drag input from the BgTouch area.
    /// </summary>
    protected override void OnInit()
    {
		//神兽界面数据(接口)
		_model = PluginMM.dragon.model;
        //神兽列表
        _item_list = FindChild<UnityEngine.UI.List>(DefineUi.DragonList, false);
		//点击列表界面对象
		_toggle = FindChild<UnityEngine.UI.ToggleGroup>(DefineUi.DragonList, false);
        //神兽首页
        _base_obj = FindChild(DefineUi.Base, false);
		//获取升级面板对象
		_upgrade_obj = FindChild(DefineUi.Upgrade, false);
        //创建角色模型
        _dragon_room = CustomRoom.CreateRoom<GuiAppearRoom>(DefineUi.Appearance);
		//显示显示模型对象获取GuiAppearRoom
		_dragon_room.SetImage(FindChild<UnityEngine.UI.RawImage>(DefineUi.Appearance, false));
		//触摸区域
		_dragon_room.SetTouchArea(FindChild(DefineUi.BgTouch, false));
        // The camera values and the starting RotateY of -45 are set once here. UpdateSelectDragon
        // sets RotateY back to -45 whenever it loads a different model, so every model starts from
        // the same angle.
        _dragon_room.SetCameraAdjust(0.28f, 0.59f, 3.6f);
        _dragon_room.ViewType = AppearViewType.All;
        _dragon_room.RotateY = -45;
    }

    protected override void OnTerm()
    {
		// The guard makes OnTerm do nothing when there is no room, including on a second call
		// after the room was cleared below.
		if (!_dragon_room) {
			return;
		}
		_dragon_room.Destroy();
		_dragon_room = null;
	}
	
    /// <summary>
    /// Each subscription here has a matching removal in OnHide. Adding one without the other would
    /// leave the handler attached after the panel hides. Package, dragon and bar events all trigger
    /// a full UpdateUI rather than a partial refresh.
    /// </summary>
    protected override void OnShow()
    {
		//神兽升星阶动画
        PluginMM.dragon.model.EventStarUpdate += HandleEventStarUpdate;
		//监听背包更新
        PluginMM.packageControl.model.OnPackageUpdate += UpdateUI;
		//神兽升级时间
        PluginMM.dragon.model.EventDragonUpdate += UpdateUI;
		//获取装备栏强化更新
        PluginMM.equipBarControl.model.OnGetEquipBarStrongInfo += UpdateUI;
		//获取装备栏更新
        PluginMM.equipBarControl.model.OnGetEquipBarInfo += UpdateUI;
		//监听装备栏信息
        PluginMM.equipBarControl.model.OnEquipBarItemUpdate += OnEquipBarItemUpdate;
		//监听装备栏强化信息
		PluginMM.equipBarControl.model.OnEquipBarItemStrongUpdate += OnEquipBarItemStrongUpdate;
		
		SetActive(DefineUi.TipsPanel, false);
		
		// The equipment bar hidden by a BgTouch tap is reset on every show. updateEquipBox can
		// still hide the bar for its other reasons.
		m_hideequipbox = false;
		
		//刷新UI
		UpdateUI();
    }

    /// <summary>
    /// Removes exactly the seven handlers added in OnShow. Removal only takes effect when the same
    /// methods are passed, so a renamed handler must change in both places.
    /// </summary>
    protected override void OnHide()
    {
		//remove信息
        PluginMM.dragon.model.EventStarUpdate -= HandleEventStarUpdate;
		//remove背包
        PluginMM.packageControl.model.OnPackageUpdate -= UpdateUI;
		
        PluginMM.dragon.model.EventDragonUpdate -= UpdateUI;
		//获取装备栏强化更新
        PluginMM.equipBarControl.model.OnGetEquipBarStrongInfo -= UpdateUI;
		//获取装备栏更新
        PluginMM.equipBarControl.model.OnGetEquipBarInfo -= UpdateUI;
		//监听装备栏信息
        PluginMM.equipBarControl.model.OnEquipBarItemUpdate -= OnEquipBarItemUpdate;
		//监听装备栏强化信息
		PluginMM.equipBarControl.model.OnEquipBarItemStrongUpdate -= OnEquipBarItemStrongUpdate;
    }

	/// <summary>
	/// Adapter from the typed bar event to the parameterless UpdateUI. The item argument is not
	/// used.
	/// </summary>
	public void OnEquipBarItemUpdate(ChItemBar item_data)
    {
		UpdateUI();
	}
	
	/// <summary>
	/// Same adapter for the strengthen event. The whole panel is redrawn, not just the affected
	/// slot.
	/// </summary>
	public void OnEquipBarItemStrongUpdate(ChItemStrong item_data)
	{
		UpdateUI();
	}
	
	//神兽升星阶动画
	private void HandleEventStarUpdate(PackDragon.ChDragon ch_info)
	{
		// star is nullable. A missing star, or a star of exactly 1, skips the animation and
		// updates the model's data at once.
		bool isupstar = ch_info.star.HasValue && ch_info.star.Value != 1; //升了星阶
		if (!isupstar) {
			_model.UpdateDragon(ch_info, true);
			return;
		}
		// The new look uses the DB.DragonUpStarDict entry for the reported star, and the old look
		// uses the entry for star - 1. Both are keyed by the dragon's effect_type. For example,
		// star 3 swaps the model from entry 2 to entry 3.
		int dragon_id = ch_info.id;
		DragonBase dragonbase = DB.DragonBaseMap[ch_info.id];
		DragonUpStarBase nowdragonupstarinfo = DB.DragonUpStarDict[dragonbase.effect_type][ch_info.star.Value];
		DragonAppearData now_appear_data = new DragonAppearData();
		now_appear_data.SetBaseId(dragon_id);
		now_appear_data.SetDragonStarID(nowdragonupstarinfo.id);
		
		DragonAppearData old_appear_data = new DragonAppearData();
		DragonUpStarBase dragonupstarinfo = DB.DragonUpStarDict[dragonbase.effect_type][ch_info.star.Value - 1];
		old_appear_data.SetBaseId(dragon_id);
		old_appear_data.SetDragonStarID(dragonupstarinfo.id);
		
		// ch_info is passed into the task instead of being applied here. The stored dragon data
		// changes only when the effect task leaves, through the callback set in
		// _AppearChangeEffect.
		StartTask(DefineUi.AppearChangeTask, _AppearChangeEffect(old_appear_data, now_appear_data, ch_info));
	}

    /// <summary>
    /// Order matters here. The missing-material record is cleared, both right-hand roots and the
    /// Attributes/Growth buttons are hidden, and then the list is rebuilt. On level and star tabs,
    /// UpdateDragonList can move the selection to the first activated dragon, so the selected id is
    /// read only after it runs.
    /// </summary>
    public void UpdateUI()
    {
		// These two fields are set again only by UpdateNeedItem. After a refresh where no material
		// is short, OnClick sees 0 and sends the level request directly.
		m_needitemid = 0;
		m_neednum = 0;
		_base_obj.SetActive(false);
		_upgrade_obj.SetActive(false);
		SetActive(DefineUi.Attributes, false);
		SetActive(DefineUi.Growth, false);
		
		UpdateDragonList();
		
		//[获取/设置]选中的神兽id
		int selectedid = _parent.GetSelectDragonBaseID();
		ChDragon ch_dragon = _model.GetChDragon(selectedid);
		// Runs before the null check, because updateEquipBox hides the bar itself when the dragon
		// is not activated.
		updateEquipBox();
		
		// An unactivated dragon always gets the activation view, whatever _tab_type is.
		if (ch_dragon == null) {
			//未激活神兽
			UpdateUnGetDragon();
			return;
		}
		
		switch (_tab_type) {
		case DragonMainPanel.TabType.DRAGON_BASE:
			UpdateBase();
			break;
		case DragonMainPanel.TabType.DRAGON_UPDATE:
			SetActive(DefineUi.Attributes, true);
			SetActive(DefineUi.SkillPanel, false);
			// A reach value of 0 clears the text through a null string. Any other value is
			// formatted into it. The star tab below follows the same rule.
			if (_model.ReachLevel != 0) {
				SetText(DefineUi.ReachLevelText, string.Format(DefineUi.ReachLevelFormat, _model.ReachLevel));
			} else {
				SetText(DefineUi.ReachLevelText, (string)null);
			}
			UpdateLevelUpdate();
			break;
		case DragonMainPanel.TabType.DRAGON_STAR:
			SetActive(DefineUi.Growth, true);
			SetActive(DefineUi.SkillPanel, false);
			if (_model.ReachStar != 0) {
				SetText(DefineUi.ReachStarText, string.Format(DefineUi.ReachStarFormat, _model.ReachStar));
			} else {
				SetText(DefineUi.ReachStarText, (string)null);
			}
			UpdateStar();
			break;
		}
    }
	
	//显示神兽列表
	private void UpdateDragonList()
	{
		// The base tab lists every entry in DB.DragonBaseList, activated or not. The other tabs
		// list only dragons for which the model returns a ChDragon.
		if (_tab_type == DragonMainPanel.TabType.DRAGON_BASE) {
			_item_list.UpdateItems<DragonBase>(DB.DragonBaseList, OnInitDragon, 0);
		} else {
			int selectedid = _parent.GetSelectDragonBaseID();
			bool haveselect = false; //选中的神兽是否已激活
			List<DragonBase> activeDragonBaseList = new List<DragonBase>();
			foreach (DragonBase dragon_base in DB.DragonBaseList)
			{
				if (_model.GetChDragon(dragon_base.id) != null) {
					activeDragonBaseList.Add(dragon_base);
					if (dragon_base.id == selectedid) {
						haveselect = true;
					}
				}
			}
			// When the current selection is not activated, it moves to the first activated dragon
			// in DB.DragonBaseList order. With no activated dragon at all, the selection stays
			// unchanged.
			if (!haveselect && activeDragonBaseList.Count > 0) {
				_parent.SetSelectedDragonID(activeDragonBaseList[0].id);
			}
			_item_list.UpdateItems<DragonBase>(activeDragonBaseList, OnInitDragon, 0);
		}
		
		// Runs after the list rebuild so the toggle named after the selected id exists in the new
		// items.
		UpdateSelectDragon();
	}
	
	/// <summary>
	/// Brings the toggle, nickname, 3D model, skill cells and best-skill icon in line with the
	/// parent's selected id.
	/// </summary>
	private void UpdateSelectDragon()
	{
		int selectid = _parent.GetSelectDragonBaseID();
		// Toggles are named "dobj_{id}", so id 3 selects "dobj_3". OnChange parses the id back out
		// of that name with DefineUi.DobjPrefix, so the two formats must agree.
		_toggle.SelectItemById(string.Format("dobj_{0}", selectid));
		
		int did = _parent.GetSelectDragonBaseID();
		//角色属性信息
        DragonBase dragon_base = DB.DragonBaseMap[did];
		// The nickname and model come from the star entry returned by GetDragonStarInfo, so the
		// displayed look follows the dragon's current star.
		DragonUpStarBase star_info = _model.GetDragonStarInfo(did);
		SetText(DefineUi.DragonNick, star_info.nick);
        //设置形象
        DragonAppearData appear_data = new DragonAppearData();
        appear_data.SetBaseId(did);
		appear_data.SetDragonStarID(star_info.id);
		// The model is replaced, its rotation reset and the roar task restarted only when the
		// resource id differs from what the room shows. A refresh that keeps the same look leaves
		// the running model and roar loop alone.
		if (appear_data.res_id != _dragon_room.GetAppearResID()) {
			_dragon_room.SetAppearData(appear_data);
			_dragon_room.RotateY = -45;
			StartTask(DefineUi.RandomAttackTask, _PlayRandomAttack());
		}
		
        ChDragon chdragon = _model.GetChDragon(did); //完整数据
		// The skill panel appears only on the default TabType value, for an activated dragon with
		// at least one skill. Every other case hides it and returns before the best-skill icon is
		// touched.
		if (_tab_type != default(DragonMainPanel.TabType) || chdragon == null) {
			mygui_ext.FindChild(_base_obj, DefineUi.SkillPanel, false, true).SetActive(false);
			return;
		}
		if (chdragon.skills == null || chdragon.skills.Count <= 0) {
			mygui_ext.FindChild(_base_obj, DefineUi.SkillPanel, false, true).SetActive(false);
			return;
		}
		
		GameObject skill_panel = mygui_ext.FindChild(_base_obj, DefineUi.SkillPanel, false, true);
		skill_panel.SetActive(true);
		// The intro text is chosen by base id 1 to 4. Any other id leaves whatever intro text the
		// panel already had.
		switch (did) {
		case 1:
			mygui_ext.SetText(skill_panel, DefineUi.DragonIntro, Lang.GetString(DefineUi.LangDragonIntro1));
			break;
		case 2:
			mygui_ext.SetText(skill_panel, DefineUi.DragonIntro, Lang.GetString(DefineUi.LangDragonIntro2));
			break;
		case 3:
			mygui_ext.SetText(skill_panel, DefineUi.DragonIntro, Lang.GetString(DefineUi.LangDragonIntro3));
			break;
		case 4:
			mygui_ext.SetText(skill_panel, DefineUi.DragonIntro, Lang.GetString(DefineUi.LangDragonIntro4));
			break;
		}

		// There are four fixed cells, and cell N shows skills[N-1]. For example, with 2 skills,
		// cells 1 and 2 are filled and cells 3 and 4 are hidden.
		for (int startlevel = 1; startlevel <= 4; startlevel++) {
			GameObject skill_item = mygui_ext.FindChild(skill_panel, string.Format(DefineUi.SkillCellFormat, startlevel), false, true);
			if (chdragon.skills.Count < startlevel) {
				//大于技能个数
				skill_item.SetActive(false);
				continue;
			}
				
			skill_item.SetActive(true);
			ChDragonSkill chdragonskill = chdragon.skills[startlevel - 1];
			DragonSkill cur_dragonskill = DB.DragonSkillMap[chdragonskill.id];
			
			mygui_ext.SetRawImage(mygui_ext.FindChild(skill_item, DefineUi.SkillIcon, false, true), cur_dragonskill.pic_id);
			// The level shows as a number until it equals the skill's max_level, and then the
			// SkillMaxLevel text appears instead.
			if (chdragonskill.level != cur_dragonskill.max_level) {
				mygui_ext.SetText(mygui_ext.FindChild(skill_item, DefineUi.SkillLevel, false, true), chdragonskill.level.ToString());
			} else {
				mygui_ext.SetText(mygui_ext.FindChild(skill_item, DefineUi.SkillLevel, false, true), DefineUi.SkillMaxLevel);
			}
			// The skill record is stored on its cell so that OnClick can read it back from
			// _cur_sender when a SkillCell id is clicked.
			mygui_ext.SetData(skill_item, chdragonskill);
		}
		
		//满阶技能
		GameObject best_skill_obj = FindChild(DefineUi.Curskill, false);
		// The best-skill icon is shown only when jihuo equals 1. Its picture comes from
		// dragon_base.full_best_skill_id, the same id OnClick uses for the Curskill tip.
		bool islearn = chdragon.jihuo == 1; //是否已经激活
		best_skill_obj.SetActive(islearn);
		if (!islearn) {
			return;
		}
		DragonSkill best_skill = DB.DragonSkillMap[dragon_base.full_best_skill_id];
		mygui_ext.SetRawImage(mygui_ext.FindChild(best_skill_obj, DefineUi.Icon, false, true), best_skill.pic_id);
	}
	
	//未激活神兽
	private void UpdateUnGetDragon()
	{
		// Reuses the base root for a dragon not yet activated. The fight value, attribute toggle
		// and effect text are hidden, and the activation material, intro text and buy or activate
		// button are shown.
		int dragon_base_id = _parent.GetSelectDragonBaseID();
		DragonBase dragon_base = DB.DragonBaseMap[dragon_base_id];

		_base_obj.SetActive(true);
		_upgrade_obj.SetActive(false);
		
        // 属性列表
        GameObject bg_attrib_obj = mygui_ext.FindChild(_base_obj, DefineUi.AttributionPanel, false, true);
        // 战力
        GameObject fight_obj = mygui_ext.FindChild(_base_obj, DefineUi.FightPanel, false, true);
        GameObject buy_obj = mygui_ext.FindChild(_base_obj, DefineUi.BuyBtn, false, true);
        GameObject active_obj = mygui_ext.FindChild(_base_obj, DefineUi.ActiveBtn, false, true);
        // 激活材料
        GameObject jiephase_need_obj = mygui_ext.FindChild(bg_attrib_obj, DefineUi.UpgradeMaterial, false, true);
        GameObject content_obj = mygui_ext.FindChild(bg_attrib_obj, DefineUi.AttribContent, false, true);

        fight_obj.SetActive(false);
        jiephase_need_obj.SetActive(true);
        mygui_ext.SetActive(content_obj, DefineUi.ToggleAttribBtn, false, true);
        mygui_ext.SetActive(content_obj, DefineUi.EffectText, false, true);
        mygui_ext.SetText(content_obj, DefineUi.BaseAttribute, dragon_base.ji_intro);

        // The buy and activate buttons are mutually exclusive. Holding fewer than
        // jihuo_need_equip_num items shows buy, otherwise activate. For example, holding 3 of 10
        // shows buy, sets the slider to 3/10 = 0.3 and fills MaterialFormat with 3 and 10.
        int cur_num = PluginMM.packageControl.model.GetEquipNumberByID(dragon_base.jihuo_need_equip_id, false);
        int need_num = dragon_base.jihuo_need_equip_num;
        buy_obj.SetActive(cur_num < need_num);
        active_obj.SetActive(cur_num >= need_num);
        {
			//需要材料
            equip_ext.SetEquipBoxUI(mygui_ext.FindChild(jiephase_need_obj, DefineUi.EquipSlot, false, true), 
            	dragon_base.jihuo_need_equip_id, 0, 0, 2, true, false, true);
            Log.LogInfo(DefineUi.NeedItemLog, dragon_base.jihuo_need_equip_id);
            GameObject dragon_material = mygui_ext.FindChild(jiephase_need_obj, DefineUi.Material, false, true);
            // The float cast keeps the ratio fractional. Integer division would give 0 for
            // anything below the full amount.
            mygui_ext.FindChild(dragon_material, DefineUi.JinduNeed, false, true).GetComponent<UnityEngine.UI.ClipSlider>().Value = (float)cur_num / need_num;
            mygui_ext.SetText(mygui_ext.FindChild(dragon_material, DefineUi.Quantity, false, true),
                string.Format(DefineUi.MaterialFormat, cur_num, need_num));
		}
    }
	
	//默认
	private void UpdateBase()
    {
        // Reached only from UpdateUI after its null check, so the assert restates that a ChDragon
        // exists for the selected id.
        int dragon_id = _parent.GetSelectDragonBaseID();
        DragonBase dragon_base = DB.DragonBaseMap[dragon_id];
        ChDragon ch_dragon = _model.GetChDragon(dragon_id);//完整数据
		
        Assert.AssertTrue(ch_dragon != null, null);
        _base_obj.SetActive(true);
        _upgrade_obj.SetActive(false);
        // The activation-only widgets shown by UpdateUnGetDragon are hidden here, because both
        // views share _base_obj.
        mygui_ext.SetActive(_base_obj, DefineUi.UpgradeMaterial, false, true);
        mygui_ext.SetActive(_base_obj, DefineUi.BuyBtn, false, true);
        mygui_ext.SetActive(_base_obj, DefineUi.ActiveBtn, false, true);

        GameObject fight_obj = mygui_ext.FindChild(_base_obj, DefineUi.FightPanel, false, true);
        fight_obj.SetActive(true);
        mygui_ext.FindChild(fight_obj, DefineUi.Value, false, true).GetComponent<UnityEngine.UI.ArtText>().text = ch_dragon.fight_capacity.ToString();

        GameObject bg_attrib_obj = mygui_ext.FindChild(_base_obj, DefineUi.AttributionPanel, false, true);
        mygui_ext.SetActive(bg_attrib_obj, DefineUi.ToggleAttribBtn, true, true);
        // The bonus comes from GetDragonAdd at the current level and star. It is shown as the
        // effect name, then DefineConstVal.C_MINUS, then the number.
        int add = _model.GetDragonAdd(dragon_base, ch_dragon.level, ch_dragon.star);
        GameObject content_obj = mygui_ext.FindChild(bg_attrib_obj, DefineUi.AttribContent, false, true);
        mygui_ext.SetText(bg_attrib_obj, DefineUi.AttribText, DragonUtils.GetDragonEffectstr(dragon_base.effect_type) + DefineConstVal.C_MINUS + add);
        mygui_ext.SetActive(content_obj, DefineUi.EffectText, true, true);

        string effect_string = null;
        // Each effect type scales add into the value passed to its Lang string. For example, add
        // 250 on HP gives 250*100/500 = 50, add 1000 on ATK gives 1000*1000/500000 = 2, add 400 on
        // DEF gives 20, and add 5000 on CRI gives 10. Any other effect type leaves effect_string
        // null.
        if (dragon_base.effect_type == DefineConstEffect.C_DRAGON_EFFECT_HP)
        {
            effect_string = Lang.GetString("14117", add * 100 / 500.0f);
        }
        else if (dragon_base.effect_type == DefineConstEffect.C_DRAGON_EFFECT_ATK)
        {
            effect_string = Lang.GetString("14118", add * 100 * 10 / 500000.0f);
        }
        else if (dragon_base.effect_type == DefineConstEffect.C_DRAGON_EFFECT_DEF)
        {
            effect_string = Lang.GetString("14119", add * 100 / 2000.0f);
        }
        else if (dragon_base.effect_type == DefineConstEffect.C_DRAGON_EFFECT_CRI)
        {
            effect_string = Lang.GetString("14120", add * 100 / 50000.0f);
        }
        mygui_ext.SetText(content_obj, DefineUi.EffectText, effect_string);
    }
	
	//升级
	private void UpdateLevelUpdate() {
		int dragon_id = _parent.GetSelectDragonBaseID();
		DragonBase dragon_base = DB.DragonBaseMap[dragon_id];
		ChDragon ch_dragon = _model.GetChDragon(dragon_id);//完整数据

		// Like UpdateBase, this view is entered only after UpdateUI has found a ChDragon, and it
		// shows the upgrade root instead of the base root.
		Assert.AssertTrue(ch_dragon != null, null);
		_base_obj.SetActive(false);
        _upgrade_obj.SetActive(true);
		
        // The level cap depends only on the dragon's effect_type, so dragons that share a type
        // share a cap.
        int max_level = _model.GetMaxLevel(dragon_base.effect_type);
		GameObject attrib_obj = mygui_ext.FindChild(_upgrade_obj, DefineUi.AttributionPanel, false, true);
		// The current bonus is written in both branches, so it stays visible even at the cap.
		int cur_num = _model.GetDragonAdd(dragon_base, ch_dragon.level, ch_dragon.star);
		//显示升级前属性
		mygui_ext.SetText(attrib_obj, DefineUi.CurAttrib, string.Format(DefineUi.EffectFormat, DragonUtils.GetDragonEffectstr(dragon_base.effect_type), cur_num));
		GameObject next_obj = mygui_ext.FindChild(attrib_obj, DefineUi.PreviewStats, false, true);
		GameObject cost_obj = mygui_ext.FindChild(_upgrade_obj, DefineUi.UpgradeBtn, false, true);
		
        // Below the cap, a preview is shown. For example, at level 5 with cap 10, the description
        // is formatted with 5 and 6, the next value is GetDragonAdd at level 6, and materials and
        // silver come from DB.DragonUpgradeDict[effect_type][6]. At the cap, the arrow, preview
        // and cost button are hidden and the max panel is shown.
        bool reach_next_level = ch_dragon.level < max_level;
		if (reach_next_level)
        {
			mygui_ext.SetActive(attrib_obj, DefineUi.Arrow, true, true);
			cost_obj.SetActive(true);
			next_obj.SetActive(true);
			mygui_ext.SetActive(_upgrade_obj, DefineUi.MaxPanel, false, true);
			mygui_ext.SetText(next_obj, DefineUi.NextTitle, Lang.GetString(DefineUi.LangLevelTitle));
			mygui_ext.SetText(cost_obj, DefineUi.BtnText, Lang.GetString(DefineUi.LangLevelBtn));
			mygui_ext.SetText(mygui_ext.FindChild(_upgrade_obj, DefineUi.UpgradeDescription, false, true), string.Format(DefineUi.LevelUpFormat, ch_dragon.level, ch_dragon.level + 1));
			
			//显示升级后属性
			int next_num = _model.GetDragonAdd(dragon_base, ch_dragon.level + 1, ch_dragon.star);
			mygui_ext.SetText(next_obj, DefineUi.NextAttrib, string.Format(DefineUi.EffectFormat, DragonUtils.GetDragonEffectstr(dragon_base.effect_type), next_num));
			
			DragonUpgradeBase upgrade_need = DB.DragonUpgradeDict[dragon_base.effect_type][ch_dragon.level + 1];
			// This call sets m_needitemid and m_neednum, which the UpgradeBtn branch of OnClick
			// relies on.
			UpdateNeedItem(mygui_ext.FindChild(next_obj, DefineUi.MaterialGrid, false, true), upgrade_need.need_equips);
			mygui_ext.SetText(mygui_ext.FindChild(cost_obj, DefineUi.Price, false, true), DefineConstVal.C_SLIVER + upgrade_need.need_silver);
        }
		else
		{
			//已满级
			mygui_ext.SetText(_upgrade_obj, DefineUi.UpgradeDescription, DefineUi.LevelPrefix + ch_dragon.level);
			cost_obj.SetActive(false);
			next_obj.SetActive(false);
			mygui_ext.SetActive(attrib_obj, DefineUi.Arrow, false, true);
			GameObject max_obj = mygui_ext.FindChild(_upgrade_obj, DefineUi.MaxPanel, false, true);
			max_obj.SetActive(true);
			mygui_ext.SetText(max_obj, DefineUi.MaxText, Lang.GetString(DefineUi.LangMaxLevel));
		}
    }
	
	//升星
	private void UpdateStar()
    {
        // Mirrors UpdateLevelUpdate for stars. The requirements come from
        // DB.DragonUpStarDict[effect_type][star + 1], the same entry OnClick checks for silver
        // before sending.
        int dragon_id = _parent.GetSelectDragonBaseID();
        DragonBase dragon_base = DB.DragonBaseMap[dragon_id];
        ChDragon ch_dragon = _model.GetChDragon(dragon_id);//完整数据
		
		Assert.AssertTrue(ch_dragon != null, null);
		_base_obj.SetActive(false);
		_upgrade_obj.SetActive(true);
		
        int max_star = _model.GetMaxStar(dragon_base.effect_type);
		GameObject attrib_obj = mygui_ext.FindChild(_upgrade_obj, DefineUi.AttributionPanel, false, true);
		int cur_num = _model.GetDragonAdd(dragon_base, ch_dragon.level, ch_dragon.star);
		GameObject next_obj = mygui_ext.FindChild(attrib_obj, DefineUi.PreviewStats, false, true);
		GameObject cost_obj = mygui_ext.FindChild(_upgrade_obj, DefineUi.UpgradeBtn, false, true);
		
        // For example, at star 2 with a cap of 5, the preview uses entry 3 for intro, materials
        // and silver, and GetDragonAdd at star 3 for the next value.
        bool reach_next_star = ch_dragon.star < max_star;
		//升星阶
        if (reach_next_star)
        {
            next_obj.SetActive(true);
            DragonUpStarBase cur_star = DB.DragonUpStarDict[dragon_base.effect_type][ch_dragon.star + 1];
            int next_num = _model.GetDragonAdd(dragon_base, ch_dragon.level, ch_dragon.star + 1);
            mygui_ext.FindChild(_upgrade_obj, DefineUi.MaxPanel, false, true).SetActive(false);
            mygui_ext.FindChild(_upgrade_obj, DefineUi.Arrow, false, true).SetActive(true);
            cost_obj.SetActive(true);
            mygui_ext.SetText(next_obj, DefineUi.NextTitle, Lang.GetString(DefineUi.LangStarTitle));
            mygui_ext.SetText(cost_obj, DefineUi.BtnText, Lang.GetString(DefineUi.LangStarBtn));
            mygui_ext.SetText(mygui_ext.FindChild(_upgrade_obj, DefineUi.UpgradeDescription, false, true), cur_star.intro);
            mygui_ext.SetText(mygui_ext.FindChild(_upgrade_obj, DefineUi.CurAttrib, false, true), string.Format(DefineUi.EffectFormat, DragonUtils.GetDragonEffectstr(dragon_base.effect_type), cur_num));
            mygui_ext.SetText(mygui_ext.FindChild(next_obj, DefineUi.NextAttrib, false, true), string.Format(DefineUi.EffectFormat, DragonUtils.GetDragonEffectstr(dragon_base.effect_type), next_num));
            UpdateNeedItem(mygui_ext.FindChild(next_obj, DefineUi.MaterialGrid, false, true), cur_star.need_equips);
            mygui_ext.SetText(mygui_ext.FindChild(cost_obj, DefineUi.Price, false, true), DefineConstVal.C_SLIVER + cur_star.need_silver);
        }
        else
        {
			//已满星阶
            mygui_ext.SetText(mygui_ext.FindChild(_upgrade_obj, DefineUi.UpgradeDescription, false, true), ch_dragon.star + DefineConstVal.C_STAR);
            mygui_ext.SetText(mygui_ext.FindChild(_upgrade_obj, DefineUi.CurAttrib, false, true), string.Format(DefineUi.EffectFormat, DragonUtils.GetDragonEffectstr(dragon_base.effect_type), cur_num));
            mygui_ext.FindChild(_upgrade_obj, DefineUi.Arrow, false, true).SetActive(false);
            GameObject max_obj = mygui_ext.FindChild(_upgrade_obj, DefineUi.MaxPanel, false, true);
            max_obj.SetActive(true);
            mygui_ext.SetText(max_obj, DefineUi.MaxText, Lang.GetString(DefineUi.LangMaxStar));
            cost_obj.SetActive(false);
            next_obj.SetActive(false);
        }
	}
	
	//显示所需材料
	private void UpdateNeedItem(GameObject itemlistGO, Hashtable items)
    {
        // The list is cleared first, then one row is added for each Hashtable entry. Keys are item
        // ids and values are required counts, both converted with Convert.ToInt32.
        UnityEngine.UI.List item_list = itemlistGO.GetComponent<UnityEngine.UI.List>();
        item_list.RemoveAllItems(false);
        foreach (DictionaryEntry de in items)
        {
            int item_id = Convert.ToInt32(de.Key);
            int need_num = Convert.ToInt32(de.Value);

            UnityEngine.GameObject item = item_list.AddItem();

            equip_ext.SetEquipBoxUI(mygui_ext.FindChild(item, DefineUi.Slot, false, true), item_id, 0, 0, 2, true, false, true);

            int self_num = PluginMM.packageControl.model.GetEquipNumberByID(item_id, false);
            // A short material is recorded in the fields. When several are short, the one
            // enumerated last is kept, because each overwrites the previous. m_neednum holds the
            // full requirement, not the shortfall, so OnClick subtracts the held count itself.
            bool bitem_sec = self_num < need_num;
            if (bitem_sec)
            {
                m_needitemid = item_id;
                m_neednum = need_num;
                Log.LogInfo(DefineUi.NeedItemLog, m_needitemid);
                // Short rows use LackFormat. Rows with enough items show held/needed joined by
                // DefineUi.Slash.
                mygui_ext.SetText(mygui_ext.FindChild(item, DefineUi.Value, false, true), string.Format(DefineUi.LackFormat, self_num, need_num));
            }
            else
            {
                mygui_ext.SetText(mygui_ext.FindChild(item, DefineUi.Value, false, true), self_num + DefineUi.Slash + need_num);
            }
        }
    }
	
	//显示神兽列表
	private void OnInitDragon(UnityEngine.GameObject item, DragonBase dragon_base)
    {
        // Item callback for _item_list.UpdateItems. It decides whether a list entry carries a red
        // dot.
        bool visible = false;

        // Fills the list item for this dragon and returns its ChDragon, or null when it is not
        // activated.
        ChDragon ch_dragon = DragonUtils.UpdateDragonHead(item, dragon_base);

        // An unactivated dragon gets a dot only when enough activation material is held. Because
        // this is an else-if chain, the tab conditions are never checked for it.
        if (ch_dragon == null)
        {
            //材料足够时可激活
            int cur_num = PluginMM.packageControl.model.GetEquipNumberByID(dragon_base.jihuo_need_equip_id, false);
            int need_num = dragon_base.jihuo_need_equip_num;
            if (cur_num >= need_num)
                visible = true;
        }
        else if (_tab_type == DragonMainPanel.TabType.DRAGON_STAR && _model.control.CanUpStar(dragon_base.id))
        {
            visible = true;
        }
        else if (_tab_type == DragonMainPanel.TabType.DRAGON_UPDATE && _model.control.CanUpdateLevel(dragon_base.id))
        {
            visible = true;
        }
        else if (_tab_type == default(DragonMainPanel.TabType) && _model.control.HaveDragonEquipRedFlag(dragon_base.id))
        {
            visible = true;
        }

        if (visible == true)
        {
            // The flag key is DefineUi.Active plus the item's name. The flag is removed in the
            // other case so a reused item does not keep a dot from an earlier dragon.
            AddFlag(DefineUi.Active + item.name, FlagType.RedDot, null, false, -30f, -30f);
            return;
        }
        RemoveFlag(DefineUi.Active + item.name);
    }
	
	protected override void OnChange(string id)
	{
		// Only the dragon list toggle is handled. The selected toggle's name is parsed back into a
		// base id, stored on the parent, and the whole panel is redrawn.
		if (id != DefineUi.DragonToggle) {
			return;
		}
		UnityEngine.UI.Toggle toggle = _item_list.gameObject.GetComponent<UnityEngine.UI.ToggleGroup>().GetSelectedItem();
		_parent.SetSelectedDragonID(StringUtils2.SplitInt(toggle.gameObject.name, DefineUi.DobjPrefix));
		UpdateUI();
	}
	
	protected override void OnClick(string id)
    {
        // The selection is read once for every button. ch_dragon can be null, but only the
        // UpgradeBtn branch reads it, and that button is found under _upgrade_obj, which UpdateUI
        // shows only for an activated dragon.
        int dragon_id = _parent.GetSelectDragonBaseID();
        DragonBase dragon_base = DB.DragonBaseMap[dragon_id];
        ChDragon ch_dragon = _model.GetChDragon(dragon_id);

        if (DefineUi.Curskill == id)
        {
            // 满阶技能
            DragonSkill best_skill = DB.DragonSkillMap[dragon_base.full_best_skill_id];
            // The best-skill tip is built from a fresh record at level 1, not from any skill the
            // dragon owns.
            ChDragonSkill skill = new ChDragonSkill();
            skill.id = best_skill.id;
            skill.level = 1;
            DragonSkillTipsPanel.ShowTips(dragon_id, skill, false);
        }
        else if (id.StartsWith(DefineUi.SkillCell))
        {
            // Reads the skill record UpdateSelectDragon stored on the clicked cell. A cell with no
            // record does nothing.
            ChDragonSkill chDragonskill = mygui_ext.GetData(_cur_sender) as ChDragonSkill;
            if (chDragonskill == null)
                return;
            DragonSkillTipsPanel.ShowTips(dragon_id, chDragonskill, false);
        }
        else if (DefineUi.BuyBtn == id)
        {
            PluginMM.shop.ShowPanel(DefineUi.DragonShop, 0);
        }
        else if (DefineUi.UpgradeBtn == id)
        {
            if (_tab_type == DragonMainPanel.TabType.DRAGON_UPDATE)
            { // 升级
                // Level request flow: silver is checked first, then materials. No short material,
                // or enough held now, sends at once. Otherwise the player is asked to pay for the
                // shortfall.
                DragonUpgradeBase next_upgradebase = DB.DragonUpgradeDict[dragon_base.effect_type][ch_dragon.level + 1];
                if (PluginMM.role.model.role.silver < next_upgradebase.need_silver)
                {
                    BaseMM.notice.ShowTip(Lang.GetString("14113"), false, false);
                    return;
                }
                if (m_needitemid <= 0)
                {
                    PluginMM.dragon.model.SendUpdateLevel(dragon_id);
                    return;
                }
				// The count is taken again here, because the package can change between the last
				// refresh and this click.
				int have = PluginMM.packageControl.model.GetEquipNumberByID(m_needitemid, false);
				if (have >= m_neednum)
				{
					PluginMM.dragon.model.SendUpdateLevel(dragon_id);
					return;
				}
				// The price is the unit price times the shortfall. For example, a unit price of
				// 20, a requirement of 5 and 2 held gives 20 * 3 = 60.
				int price = PluginMM.equipControl.model.GetEquipPrice(m_needitemid) * (m_neednum - have);
				// Confirming sends the same level request. dragon_id is captured by the delegate,
				// so a later selection change does not alter it.
				CommonMessagePanel.ShowYesNo("", Lang.GetString("14114", TipsUtils.GetConsumeTips(price, true)), delegate() { PluginMM.dragon.model.SendUpdateLevel(dragon_id); }, null, "3513", 0);
            }
            else
            { // 升阶
                // On the star tab, any short material opens that item's source instead of offering
                // a purchase, and silver is checked only after materials pass. The request carries
                // the current star, not the target star.
                if (m_needitemid > 0)
                {
                    PluginMM.packageControl.ShowItemGet(m_needitemid);
                    return;
                }
                DragonUpStarBase need = DB.DragonUpStarDict[dragon_base.effect_type][ch_dragon.star + 1];
                if (PluginMM.role.model.role.silver < need.need_silver)
                {
                    BaseMM.notice.ShowTip(Lang.GetString("14113"), false, false);
                    return;
                }
                PluginMM.dragon.model.SendUpdateStar(dragon_base.id, ch_dragon.star);
            }
        }
		else if (DefineUi.ActiveBtn == id)
        {
            PluginMM.dragon.model.SendActive(dragon_id);
        }
		// 属性面板
        else if (DefineUi.ToggleAttribBtn == id)
        {
            // The attribute panel is created on first use and reused on later clicks.
            if (_attrib_panel == null)
                _attrib_panel = new RoleAttribPanel();
            _attrib_panel.ShowCharacter(PluginMM.role.model.role);
        }
        else if (DefineUi.Attributes == id)
        { // 神兽属性
            // DragonExtPanel.ShowAttrib takes 1 for the Attributes button and 2 for the Growth
            // button.
            DragonExtPanel.ShowAttrib(1);
        }
        else if (DefineUi.Growth == id)
        { // 神兽成长
            DragonExtPanel.ShowAttrib(2);
        }
		else if (DefineUi.BgTouch == id)
        {
            // Only the bar is redrawn, and the flag survives until the next OnShow resets it.
            m_hideequipbox = !m_hideequipbox;
            updateEquipBox();
        }
        else if (id.StartsWith(DefineUi.EquipItem))
        {
            int equip_id = ItemBarUtils.DragonEquipId;
            // The slot number is the text after DefineUi.EquipItem in the clicked id, so EquipItem
            // + "3" gives 3. This matches the names updateEquipBox builds for slots 1 to 4.
            int posid = StringUtils2.SplitInt(id, DefineUi.EquipItem);
            ChItemBar chitem = mygui_ext.GetData(_cur_sender) as ChItemBar;
            if (chitem == null)
                return;
            // A slot whose ch_equip_id is non-zero goes straight to OnEquipBarClick. An empty one
            // does so only when DragonUtils.IsHasChangeDressZhBei allows it, and otherwise opens
            // the item source for ItemBarUtils.DragonEquipId.
            if (chitem.ch_equip_id != 0)
            {
                OnEquipBarClick(chitem, posid);
                return;
            }
			//装备栏没有道具
            if (DragonUtils.IsHasChangeDressZhBei(posid, chitem.ch_equip_id))
            {
                OnEquipBarClick(chitem, posid);
            }
            else
            {
                PluginMM.packageControl.ShowItemGet(equip_id);
            }
		}
    }
	
	//装备栏点击
	private void OnEquipBarClick(ChItemBar ch_item, int posid)
	{
		// An empty slot on the player's own role opens the dress panel, filtered by
		// IsItemCanEquip. The chosen item is dressed at the bar's order_by. A filled slot shows
		// its tips. An empty slot viewed on another role does nothing.
		if (ch_item.equip_id == 0 && ObjUtils.IsSelfRole<UILogic>(GetRootLogic()))
		{
			//穿戴装备
			if (!DragonUtils.IsHasChangeDressZhBei(posid, ch_item.ch_equip_id))
			{
				BaseMM.notice.ShowTip(Lang.GetString(DefineUi.NoEquipTip), false, false);
				return;
			}
			EquipDressPanel.Show2(ch_item, IsItemCanEquip, delegate(ChItemPackage packageinfo, ChItemBar barinfo)
			{
				PluginMM.equipBarControl.DressEquip(packageinfo, barinfo, ch_item.order_by);
			});
			return;
		}
		if (ch_item.equip_id <= 0)
			return;
		EquipTipsPanel.ShowZhbei(ch_item, true, ObjUtils.GetGcid(GetRootLogic()), true);
	}

    private System.Collections.IEnumerator _AppearChangeEffect(ObjAppearData old_appear_data, ObjAppearData now_appear_data, PackDragon.ChDragon ch_dragon)
    {
        // The dragon data update is registered as the leave callback before the effect starts, so
        // it runs when this task leaves rather than before the animation.
        Task.SetLeave(delegate() { _model.UpdateDragon(ch_dragon, true); });
        yield return Task.Call(AppearChangeEffect(old_appear_data, now_appear_data, DefineEffect.ChgDragonStar));
    }
	
	//升阶神兽粒子
    public static System.Collections.IEnumerator AppearChangeEffect(ObjAppearData old_appear_data, ObjAppearData now_appear_data, string partical_id = "34072360")
    {
		//粒子
        resource.BundleManager.GetBundle<PrefabBundle>(CommonDefine.CommonEffectFileName + partical_id, true);

        ItemAppear old_appear = new ItemAppear();
        GameObject old_app = new GameObject(DefineUi.OldAppearName);
        old_appear.Init(old_app, true);
        old_appear.SetData(old_appear_data, null);

        ItemAppear now_appear = new ItemAppear();
        GameObject now_app = new GameObject(DefineUi.NowAppearName);
        now_appear.Init(now_app, true);
        now_appear.SetData(now_appear_data, null);

        FilmViewPanel hide_ui_panel = new FilmViewPanel(FilmViewType.Full, 5000);
        hide_ui_panel.Show();
        // This yield waits for the fade-in to finish, so the models and effect below are set up
        // behind a covered screen.
        yield return Task.Call(hide_ui_panel.ChangeAlpha(0, 1, TweenUtils.GetTimeNow(true), 0.6f, true));

        // A RawImage the size of the screen is added to the cover panel, with a screen-sized
        // render texture. It stays inactive until the effect camera is pointed at that texture.
        GameObject go_raw_image = new GameObject("APPearEF RawImage");
        go_raw_image.AddComponent<UnityEngine.UI.RawImage>();
        UnityEngine.UI.RawImage raw_image = go_raw_image.GetComponent<UnityEngine.UI.RawImage>();
        RectTransform rt = go_raw_image.GetComponent<RectTransform>();
        rt.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, Screen.height);
        rt.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, Screen.width);
        GameObjectUtils.SetParent(go_raw_image, hide_ui_panel.gameObject, true);
        raw_image.texture = RenderTextureUtils.Create("RawImage", Screen.width, Screen.height, true, 0.75f, false);
        go_raw_image.SetActive(false);

        Vector3 position = new Vector3(0, 1000, 0);
        SimpleEffect et = BaseApp.simpleEffect.AddEffect(partical_id, position, 0, 7, null, null, null, false, false);
        // This callback is the only place that stops the effect, hides the panel and destroys both
        // models, the render texture and the image object. None of the steps below release them.
        Task.SetLeave(delegate()
        {
            if (!et.IsStopped)
                et.StopNow();
            hide_ui_panel.Hide();
            old_appear.Destroy(true);
            now_appear.Destroy(true);
            UnityEngine.Object.Destroy(raw_image.texture);
            UnityEngine.Object.Destroy(go_raw_image);
        });

        Transform bone = null;
		// Polls for the bone under the effect, trying again after each yield return 100. If it is
		// not found within 5000 ms of server time, the coroutine ends with yield break.
		long start_time = TimeUtils.GetServerTimeMs();
        while (bone == null)
        {
            if (TimeUtils.GetServerTimeMs() > start_time + 5000)
                yield break;
            bone = et.FindEffectChild("exUI/AppearEF");
            if (bone == null)
                yield return 100;
        }

        // The effect's camera renders into the screen texture at depth 200. Its RoomConfig
        // component is disabled, and only then is the image made visible.
        Camera ef_camera = et.FindEffectChild("exUI/CameraTarget").GetComponent<Camera>();
        ef_camera.depth = 200;
        ef_camera.GetComponent<RoomConfig>().enabled = false;
        ef_camera.targetTexture = raw_image.texture as RenderTexture;
        go_raw_image.SetActive(true);

        // The old model is parented to the bone and given a per-resource scale, position and
        // rotation. A res_id not listed gets no adjustment here. The same table is applied to the
        // new model below.
        GameObjectUtils.SetParent(old_app, bone.gameObject, true);
        if (old_appear_data.res_id == 3110001)
        {
            old_app.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
            old_app.transform.localPosition = new Vector3(-0.155f, 0.67f, 0.0f);
            old_app.transform.localEulerAngles = new Vector3(19.0f, 346, 0);
        }
        else if (old_appear_data.res_id == 3110002)
        {
            old_app.transform.localScale = new Vector3(1.8f, 1.8f, 1.8f);
            old_app.transform.localPosition = new Vector3(-0.123f, 1.463f, 0.0f);
            old_app.transform.localEulerAngles = new Vector3(22.5f, 270, 270);
        }
        else if (old_appear_data.res_id == 3110003)
        {
            old_app.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
            old_app.transform.localPosition = new Vector3(0.0f, 0.3f, 0.0f);
            old_app.transform.localEulerAngles = new Vector3(270, 106, 0);
        }
        else if (old_appear_data.res_id == 3110004)
        {
            old_app.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
            old_app.transform.localPosition = new Vector3(0.0f, 0.2f, 0.0f);
            old_app.transform.localEulerAngles = new Vector3(270, 90, 0);
        }
        else if (old_appear_data.res_id == 3110011)
        {
            old_app.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            old_app.transform.localPosition = new Vector3(-0.1f, 0.8f, 0.0f);
            old_app.transform.localEulerAngles = new Vector3(-15, 180, 0);
        }
        else if (old_appear_data.res_id == 3110010)
        {
            old_app.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
            old_app.transform.localPosition = new Vector3(0.0f, 0.7f, 0.0f);
            old_app.transform.localEulerAngles = new Vector3(18.0f, -90, -90);
        }
        else if (old_appear_data.res_id == 3110009)
        {
            old_app.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
            old_app.transform.localPosition = new Vector3(-0.142f, 1.25f, 0.0f);
            old_app.transform.localEulerAngles = new Vector3(0, -180, -112.2f);
        }
        else if (old_appear_data.res_id == 3110012)
        {
            old_app.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            old_app.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
            old_app.transform.localEulerAngles = new Vector3(-90, 90, 0);
        }
        yield return 6000;

        // The old model is hidden rather than destroyed here. The leave callback destroys both
        // models.
        old_app.SetActive(false);
        GameObjectUtils.SetParent(now_app, bone.gameObject, true);
		if (now_appear_data.res_id == 3110001)
		{
			now_app.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
			now_app.transform.localPosition = new Vector3(-0.155f, 0.67f, 0.0f);
			now_app.transform.localEulerAngles = new Vector3(19.0f, 346, 0);
		}
		else if (now_appear_data.res_id == 3110002)
		{
			now_app.transform.localScale = new Vector3(1.8f, 1.8f, 1.8f);
			now_app.transform.localPosition = new Vector3(-0.123f, 1.463f, 0.0f);
			now_app.transform.localEulerAngles = new Vector3(22.5f, 270, 270);
		}
		else if (now_appear_data.res_id == 3110003)
		{
			now_app.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
			now_app.transform.localPosition = new Vector3(0.0f, 0.3f, 0.0f);
			now_app.transform.localEulerAngles = new Vector3(270, 106, 0);
		}
		else if (now_appear_data.res_id == 3110004)
		{
			now_app.transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
			now_app.transform.localPosition = new Vector3(0.0f, 0.2f, 0.0f);
			now_app.transform.localEulerAngles = new Vector3(270, 90, 0);
		}
		else if (now_appear_data.res_id == 3110011)
		{
			now_app.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			now_app.transform.localPosition = new Vector3(-0.1f, 0.8f, 0.0f);
			now_app.transform.localEulerAngles = new Vector3(-15, 180, 0);
		}
		else if (now_appear_data.res_id == 3110010)
		{
			now_app.transform.localScale = new Vector3(1.5f, 1.5f, 1.5f);
			now_app.transform.localPosition = new Vector3(0.0f, 0.7f, 0.0f);
			now_app.transform.localEulerAngles = new Vector3(18.0f, -90, -90);
		}
		else if (now_appear_data.res_id == 3110009)
		{
			now_app.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
			now_app.transform.localPosition = new Vector3(-0.142f, 1.25f, 0.0f);
			now_app.transform.localEulerAngles = new Vector3(0, -180, -112.2f);
		}
		else if (now_appear_data.res_id == 3110012)
		{
			now_app.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
			now_app.transform.localPosition = new Vector3(0.0f, 0.0f, 0.0f);
			now_app.transform.localEulerAngles = new Vector3(-90, 90, 0);
		}
        yield return 1200;

        yield return Task.Call(hide_ui_panel.ChangeAlpha(1, 0, TweenUtils.GetTimeNow(true), 0.5f, true));
    }
	
	//神兽待机时随机播放咆哮效果
    private System.Collections.IEnumerator _PlayRandomAttack()
    {
        // Waits 1000 before the first roar. The leave callback then stops any running effect and
        // sends OnRoarStop to the room.
        yield return 1000;

        SimpleEffect effect = null;
        Task.SetLeave(delegate()
        {
            if (effect != null)
                effect.StopNow();
            _dragon_room.SendNotice(ObjNotice.OnRoarStop, null);
        });

        while (true)
        {
            // The selected dragon's star info is read again on every pass, so a later selection
            // change is picked up by the next roar.
            DragonUpStarBase star_info = PluginMM.dragon.model.GetDragonStarInfo(_parent.GetSelectDragonBaseID());
            int res_id = star_info.res_id;
            // The effect id is the resource id times 10 plus 2, so res_id 7 gives "72". It is
            // attached to the room's RoarBone.
            effect = BaseApp.simpleEffect.AddEffect((res_id * 10 + 2).ToString(), Vector3.zero, 0, 6, null, _dragon_room.GetBone(DefineUi.RoarBone), null, false, false);
            _dragon_room.SendNotice(ObjNotice.OnRoar, null);
            // The integer Random.Range excludes its upper bound, so the pause is between 8000 and
            // 9999.
            yield return UnityEngine.Random.Range(8000, 10000);
            effect.StopNow();
            effect = null;
        }
    }

	//判断该物品是否能使用
    private static bool IsItemCanEquip(object itembase, int orderby)
    {
        // Expects itembase to be an EquipBase, because the cast throws for any other type. orderby
        // is passed through unchanged.
        return DragonUtils.IsItemCanEquip(((EquipBase)itembase).equip_sort_id, orderby);
    }

	private void updateEquipBox()
	{
		// Does nothing while the panel is not visible, because UpdateUI can also run from event
		// handlers.
		if (!Visible)
			return;
		
		GameObject equip_box = FindChild(DefineUi.EquipBar, false);
		// The bar is hidden when function 293 is not open or the player hid it with a BgTouch tap.
		// It is also hidden off the default tab or for an unactivated dragon.
		bool showbox = PluginMM.func_open.IsFuncOpen(293) && !m_hideequipbox;
		if (!showbox)
		{
			equip_box.SetActive(false);
            return;
		}

		//神兽id
		int dragon_id = _parent.GetSelectDragonBaseID();
		ChDragon ch_dragon = _model.GetChDragon(dragon_id);
		if (_tab_type != default(DragonMainPanel.TabType) || ch_dragon == null)
		{
			equip_box.SetActive(false);
			return;
		}
		equip_box.SetActive(true);
		
		//装备
		for (int equipid = 1; equipid <= 4; equipid++) {
			//装备栏key
			string c_objstr = DefineUi.EquipItem + equipid;
			GameObject equipobj = mygui_ext.FindChild(equip_box, c_objstr, false, true);
			//神兽装备栏
			ChItemBar barinfo = PluginMM.equipBarControl.model.GetDragonItemBar(dragon_id, equipid);
			
 			//设置装备
			ItemBarUtils.updateItemBar(equipobj, barinfo, delegate() { return DragonUtils.IsHasEnDressZhBeiByItemBar(barinfo); }, ObjUtils.GetGcid(GetRootLogic()));
			
			//如果装备了装备,则
			if (barinfo.equip_id > 0) {
				EquipBase barequip = DB.EquipBaseMap[barinfo.equip_id];
				DragonUtils.SetEquipSuitFlag(equipobj, barequip, dragon_id);
			} else {
				DragonUtils.SetEquipSuitFlag(equipobj, null, dragon_id);
			}
			
			// The red-dot key is DefineUi.EquipFlag plus the slot name. The dot is removed when
			// the flag is false, so a cleared condition does not leave it behind.
			bool redflag = PluginMM.dragon.DragonEquipBarItemRedFlag(barinfo);
			if (redflag) {
				AddFlag(DefineUi.EquipFlag + c_objstr, FlagType.RedDot, null, false, -10f, -10f);
			} else {
				RemoveFlag(DefineUi.EquipFlag + c_objstr);
			}
		}
	}
}
