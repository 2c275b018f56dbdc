/*
 * Runs a pet attribute reroll panel: button clicks go through OnClick to DoChaos or
 * DoChaosReplace, which check item stock or compare the pending result and then send requests
 * through _pet_strong_ctrl.model, sometimes after a yes/no dialog. Server results come back
 * through the OnPetChaos and OnPetChaosConfirm events, and pet and package updates arrive the same
 * way; most paths end in UpdateUI, which redraws only while the panel is visible. _last_chaos_num
 * and _last_is_replace hold the latest request, so the dialog callbacks can resend it and the
 * repeat button can show its label. SetParentPanel must run before these handlers, because most of
 * them read the selected pet from _pet_main_panel.
 */
using System;
using UnityEngine;
using entity;
using mygui2;
using UnityEngine.UI;

class PetChaosLogic : UILogic
{

    /// <summary>
    /// Source of the model that both sends the chaos and replace requests and raises the OnPetChaos
    /// and OnPetChaosConfirm events this logic subscribes to.
    /// </summary>
    private PetStrongControl _pet_strong_ctrl;
    /// <summary>
    /// Assigned only through SetParentPanel; every pet lookup in this class goes through its
    /// selected-pet accessors.
    /// </summary>
    private PetMainPanel _pet_main_panel;

    //第一次 1;第二次 50;第三次 1.
    private Int32 _last_chaos_num;

    //第一种按钮 false;第二种按钮 true.
    private bool _last_is_replace;

    /// <summary>
    /// Starting at 1 and false makes the repeat button's first label the single-reroll text and its
    /// stored count 1.
    /// </summary>
    protected override void OnInit()
    {
        _last_chaos_num = 1;
        _last_is_replace = false;
        // Four handlers are attached here, and OnTerm detaches exactly the same four, so the pairs
        // must be edited together.
        _pet_strong_ctrl.model.OnPetChaos += OnPetChaos;
        _pet_strong_ctrl.model.OnPetChaosConfirm += OnPetChaosConfirm;
        PluginMM.pet.model.OnPetUpdate += OnPetUpdate;
        PluginMM.packageControl.model.OnPackageUpdate += OnPackageUpdate;
    }

    /// <summary>
    /// Removing each handler added in OnInit keeps the events from calling into this logic after it
    /// is terminated.
    /// </summary>
    protected override void OnTerm()
    {
        _pet_strong_ctrl.model.OnPetChaos -= OnPetChaos;
        _pet_strong_ctrl.model.OnPetChaosConfirm -= OnPetChaosConfirm;
        PluginMM.pet.model.OnPetUpdate -= OnPetUpdate;
        PluginMM.packageControl.model.OnPackageUpdate -= OnPackageUpdate;
    }

    protected override void OnShow()
    {
        this.UpdateUI();
    }

    protected override void OnHide()
    {
    }

    /// <summary>
    /// "btn_chaos_fifty" has no fixed count; it rerolls with the number ChaosBtnShowOrHide stored
    /// on the button: 10 in one button layout, otherwise the last count used, so after a 50 click
    /// it repeats 50.
    /// </summary>
    protected override void OnClick(string id)
    {
        switch (id)
        {
            case "btn_chaos_1"://洗练一次
                this.DoChaos(1);
                break;
            case "btn_chaos_50":    // 洗练50次
                this.DoChaos(50);
                break;
            case "btn_chaos_fifty":    // 一键洗练
                // The stored data is converted with Convert.ToInt32, so the value written by
                // mygui_ext.SetData decides the reroll count.
                int chaos_num = System.Convert.ToInt32(mygui_ext.GetData(_cur_sender.gameObject));
                this.DoChaos(chaos_num);
                break;
            case "btn_chaos_replace":   // 洗练替换
                this.DoChaosReplace(true);
                break;
            case "btn_chaos_replace_cancel":    // 取消替换
                this.DoChaosReplace(false);
                break;
            case "btn_cost":    // 消耗
                BaseMM.notice.ShowTip(Lang.GetString("PetChaosCostTip"), false, false);
                break;
        }
    }

    /// <summary>
    /// Reacts only while visible, and only when the response names the pet currently selected in
    /// the parent panel; results for any other pet are dropped.
    /// </summary>
    private void OnPetChaos(System.Object obj)
    {
        if (!base.Visible)
        {
            return;
        }

        PackChPet.M2C_CH_PET_CHAOS m2c_ch_pet_chaos = obj as PackChPet.M2C_CH_PET_CHAOS;

        // 获得结果前端面板上的属性.
        ChPet ch_pet = _pet_main_panel.GetSelectedChPet();
        // The selected pet can be null when nothing is selected, and then the result is ignored.
        bool is_same_pet = ch_pet != null && (ch_pet.id == m2c_ch_pet_chaos.ch_pet_id);       
        if (is_same_pet)
        {
            // 隐藏按钮.
            this.ChaosBtnShowOrHide(false);

            // Passing false switches to the layout that shows obj_btns_1 and obj_btns_2 and
            // relabels the repeat button. The result column is then redrawn from the selected pet
            // object, not from fields of the message.
            GameObject obj_left = base.FindChild("obj_attrib_chaos", false, true);
            this.ChaosResultShow(obj_left, ch_pet);
        }
    }

    // 洗炼结果确认后刷新界面.
    public void OnPetChaosConfirm(System.Object obj)
    {
        // 刷新界面.
        this.UpdateUI();
    }

    /// <summary>
    /// 更新界面.
    /// </summary>
    /// <param name="ch_pet"></param>
    public void OnPetUpdate(ChPet ch_pet)
    {
        // Hidden panels skip the refresh; UpdateUI also checks visibility, but this check also
        // avoids the id comparison.
        if (!base.Visible)
        {
            return;
        }

        // 如果显示的不是这个宠则返回.
        if (_pet_main_panel.GetSelectedCPid() != ch_pet.id)
        {
            // Updates for pets other than the one shown are ignored, so a background pet change
            // does not redraw this panel.
            return;
        }

        // 刷新界面.
        this.UpdateUI();
    }

    // 当选择那个宠物改变的时候调用
    public void OnSelectedCPet(ChPet cpet)
    {
        // 刷新界面.
        this.UpdateUI();
    }

    /// <summary>
    /// 当背包的物品数量变了
    /// </summary>
    public void OnPackageUpdate()
    {
        // Only the owned-count label is refreshed here, not the whole panel; the item id is the
        // same one DoChaos checks and UpdateUI shows.
        if (!base.Visible)
            return;

        // 更新银元宝物品数量
        int num = PluginMM.packageControl.model.GetEquipNumberByID(21010002, false);
        mygui_ext.SetText(base.FindChild("lbl_num_have", false, true), num.ToString());
    }

    // 为了让父面板去调用.
    public void SetParentPanel(PetMainPanel pet_mail_panel)
    {
        // The parent panel passes itself in, and selection lookups in the other methods depend on
        // it.
        _pet_main_panel = pet_mail_panel;
    }

    /// <summary>
    /// 执行洗涤.
    /// </summary>
    /// <param name="chaos_num"></param>
    private void DoChaos(Int32 chaos_num)
    {
        // The count is stored before the stock check, so OnConfirmChaos can resend the same count
        // later and ChaosBtnShowOrHide labels the repeat button with it, even when no request goes
        // out now.
        _last_chaos_num = chaos_num;

        // 获取宠物ID.
        Int32 cpid = _pet_main_panel.GetSelectedCPid();

        // 获取洗炼石的ID.
        Int32 chaos_yin_yuan_equip_id = 21010002;
       
        // 检查物品的数量.
        Int32 yin_yuan_have_num = PluginMM.packageControl.model.GetEquipNumberByID(chaos_yin_yuan_equip_id, false);
        Int32 yin_yuan_need_num = 0;

        // Enough stock sends at once; for example, owning 60 with a count of 50 sends the request
        // without any dialog.
        if (yin_yuan_have_num >= chaos_num)
        {
            _pet_strong_ctrl.model.SendPetChaos(cpid, chaos_num);
            return;
        }

        // 功能未开放时提示花费购买.
        if (!PluginMM.func_open.IsFuncOpen(178))
        {
            // 计算需要的物品的金额.
            yin_yuan_need_num = (chaos_num - yin_yuan_have_num) * PluginMM.equipControl.model.GetEquipPrice(chaos_yin_yuan_equip_id);
            // The cost covers only the shortfall times the item price: owning 20 with a count of
            // 50 at price p costs 30·p. Answering yes runs OnConfirmChaos, which sends the
            // remembered count.
            CommonMessagePanel.ShowYesItemdropNo("", Lang.GetString("PetChaosBuyTip", new object[] { TipsUtils.GetConsumeTips(yin_yuan_need_num, true) }), chaos_yin_yuan_equip_id, () => this.OnConfirmChaos(), null, "PetChaosBuy");
            return;
        }

        // When function 178 is open, no purchase dialog appears and the shop tip for this item is
        // shown instead.
        EquipBase equip = DB.EquipBaseMap[chaos_yin_yuan_equip_id];
        PluginMM.shop.model.GoActiveShopTip(equip);
    }


    /// <summary>
    /// 执行替换.
    /// </summary>
    /// <param name="is_replace"></param>
    private void DoChaosReplace(bool is_replace)
    {
        // Remembered so OnConfirmReplaceChaos resends the same choice. Replacing asks first when
        // every attribute would drop; cancelling asks first when every attribute would rise. Any
        // other case sends the request at once.
        _last_is_replace = is_replace;

        ChPet ch_pet = _pet_main_panel.GetSelectedChPet();
        bool is_chaos_result_down;

        // Only the replace choice checks for an all-down result; isChaosResultAllDown returns
        // false when the pet's chaos_is_replace is 1 or when all values are equal, so no dialog
        // appears then.
        if (is_replace)
        {
            is_chaos_result_down = !this.isChaosResultAllDown(ch_pet);
        }
        else
        {
            is_chaos_result_down = true;
        }

        // For example, new values all lower than or equal to the current ones, with at least one
        // different, lead here and the replace waits for a yes.
        if (!is_chaos_result_down)
        {
            CommonMessagePanel.ShowYesNo("", Lang.GetString("PetChaosReplace"), () => this.OnConfirmReplaceChaos(), null, "", 0);
            return;
        }

        bool is_chaos_result_up;

        // A replace has already passed the down check, so only the cancel choice is tested for an
        // all-up result.
        if (is_replace)
        {
            is_chaos_result_up = true;
        }
        else
        {
            is_chaos_result_up = !this.isChaosResultAllUp(ch_pet);
        }

        // Cancelling a result where every value is at least as high and not all equal needs
        // confirmation, because it discards those gains.
        if (!is_chaos_result_up)
        {
            CommonMessagePanel.ShowYesNo("", Lang.GetString("PetChaosNotCancelTip"), () => this.OnConfirmReplaceChaos(), null, "", 0);
            return;
        }

        // Reached only when neither dialog applies, so this is the path that sends without asking.
        _pet_strong_ctrl.model.SendPetChaosReplace(ch_pet.id, is_replace);
        
    }

    // 确认洗练.
    private void OnConfirmChaos()
    {
        // Reads the pet selected when the user confirms, not when the dialog opened, together with
        // the count stored by DoChaos.
        _pet_strong_ctrl.model.SendPetChaos(_pet_main_panel.GetSelectedCPid(), _last_chaos_num);
    }

    // 确认替换.
    private void OnConfirmReplaceChaos()
    {
        // Sends the choice stored by DoChaosReplace for the pet selected at confirmation time.
        _pet_strong_ctrl.model.SendPetChaosReplace(_pet_main_panel.GetSelectedCPid(), _last_is_replace);
    }

    // 通用方法一览.
    private void UpdateUI()
    {
        // Every caller relies on this guard, so hidden panels never touch their children.
        if (!this.Visible)
        {
            return ;
        }

        ChPet ch_pet = _pet_main_panel.GetSelectedChPet();

        // With no pet selected, all children are hidden and then only img_cond is shown; the order
        // matters, because the blanket hide would otherwise switch img_cond off.
        if (ch_pet == null)
        {
            mygui_ext.SetChildsActive(this.gameObject, false);
            this.FindChild("img_cond", false, true).SetActive(true);
            return ;
        }

        // 面板信息.
        bool is_get_pet_detail = PluginMM.pet.model.IsPetGetDetail(ch_pet.id);
        // Before the pet's detail data is present, the panel stays fully hidden, img_cond
        // included, until a later refresh.
        if (!is_get_pet_detail)
        {
            mygui_ext.SetChildsActive(this.gameObject, false);
            return ;
        }

        // All children are turned on first, then img_cond is turned off again, so this explicit
        // state wins over the blanket call.
        mygui_ext.SetChildsActive(this.gameObject, true);
        this.FindChild("img_cond", false, true).SetActive(false);

        // Only pet_base.id is read from this lookup, for the name display.
        PetBase pet_base = DB.PetBaseMap[ch_pet.pet_id];

        // 是否是洗练替换.
        Boolean is_chaos_replace;
        // chaos_is_replace equal to 1 selects the three-button layout and makes ChaosResultShow
        // show limits instead of differences.
        is_chaos_replace = ch_pet.chaos_is_replace == 1;

        GameObject obj_attrib_all = this.FindChild("obj_attrib_all", false, true);

        {

            // 绿色宠物名称.
            PetUIExt.SetPetNick(base.FindChild("obj_green_pet_name", false, true), pet_base.id, 0, "", ch_pet.jieshu, ch_pet.shenge_id_hm);

            // 显示固定的文字范围血麻.
            mygui_ext.SetText(mygui_ext.FindChild(obj_attrib_all, "lbl_attack_range_showname", false, true), Lang.GetString("PetLbl_fix_1"));

            // 显示固定的附加伤害.
            mygui_ext.SetText(mygui_ext.FindChild(obj_attrib_all, "lbl_addi_harm_showname", false, true), Lang.GetString("PetLbl_fix_2"));

            // 显示固定的抖擞.
            mygui_ext.SetText(mygui_ext.FindChild(obj_attrib_all, "lbl_douzhi_showname", false, true), Lang.GetString("PetLbl_fix_3"));

            // 洗炼前物理致命率.
            mygui_ext.SetText(mygui_ext.FindChild(obj_attrib_all, "lbl_kf_num", false, true), ch_pet.kill_force.ToString());

            // 洗前附加伤害.
            mygui_ext.SetText(mygui_ext.FindChild(obj_attrib_all, "lbl_addi_harm_num", false, true), ch_pet.addi_harm.ToString());

            // 洗前范围血麻.
            mygui_ext.SetText(mygui_ext.FindChild(obj_attrib_all, "lbl_attack_range", false, true), ch_pet.min_attack + "-" + ch_pet.max_attack);

            // 洗前幸运.
            mygui_ext.SetText(mygui_ext.FindChild(obj_attrib_all, "lbl_luck_num", false, true), ch_pet.luck.ToString());

            // 洗前抖擞.
            mygui_ext.SetText(mygui_ext.FindChild(obj_attrib_all, "lbl_douzhi_num", false, true), ch_pet.douzhi.ToString());
        }

        // The right column shows the chaos_* values with a leading plus, so chaos_luck 12 appears
        // as "+12".
        GameObject obj_attrib_chaos = base.FindChild("obj_attrib_chaos", false, true);

        {

            // 洗后物理致命率.
            mygui_ext.SetText(mygui_ext.FindChild(obj_attrib_chaos, "lbl_kf", false, true), "+" + ch_pet.chaos_kill_force.ToString());

            // 洗后附加伤害.
            mygui_ext.SetText(mygui_ext.FindChild(obj_attrib_chaos, "lbl_addi_harm", false, true), "+" + ch_pet.chaos_addi_harm.ToString());

            // 洗后范围血麻.
            mygui_ext.SetText(mygui_ext.FindChild(obj_attrib_chaos, "lbl_attack", false, true), "+" + ch_pet.chaos_attack.ToString());

            // 洗后幸运.
            mygui_ext.SetText(mygui_ext.FindChild(obj_attrib_chaos, "lbl_luck", false, true), "+" + ch_pet.chaos_luck.ToString());

            // 洗后抖擞.
            mygui_ext.SetText(mygui_ext.FindChild(obj_attrib_chaos, "lbl_douzhi", false, true), "+" + ch_pet.chaos_douzhi.ToString());
        }

        // Draws the *_new labels and the arrow or full markers in the same column, on top of the
        // plain values set above.
        this.ChaosResultShow(obj_attrib_chaos, ch_pet);

        // 物品.
        Int32 equip_id = 21010002;
        EquipBase equip = DB.EquipBaseMap[equip_id];
        Int32 equip_num = PluginMM.packageControl.model.GetEquipNumberByID(equip_id, false);

        // 旧装备.
        UnityEngine.GameObject cur_equip_view = base.FindChild("hoder_cur_equip_box", false, true);
        // The box shows how many of the item the player owns, while lbl_num_need below is fixed at
        // "1".
        equip_ext.SetEquipBoxUI(cur_equip_view, equip_id, equip_num, 0, 0, true, false, true, -1);
        mygui_ext.SetText(base.FindChild("lbl_equip_name", false, true), equip.title);
        mygui_ext.SetText(base.FindChild("lbl_num_need", false, true), "1");

        // The kill_force row is filled above but hidden here; ChaosResultShow hides the same row
        // in the result column.
        mygui_ext.FindChild(obj_attrib_all, "kill_force", false, true).SetActive(false);

        this.ChaosBtnShowOrHide(is_chaos_replace);
    }

    /// <summary>
    /// 按钮的显示(一键,多次,1次,)
    /// </summary>
    /// <param name="is_chaos_replace"></param>
    private void ChaosBtnShowOrHide(bool is_chaos_replace)
    {
        // The layout depends only on the flag and on _last_chaos_num. The stored data set here is
        // what OnClick reads back for "btn_chaos_fifty".
        GameObject btn_chaos_one = this.FindChild("btn_chaos_one", false, true);

        // 多次显示.
        GameObject btn_chaos_fifty = this.FindChild("btn_chaos_fifty", false, true);

        GameObject btn_chaos_frame = this.FindChild("btn_chaos_frame", false, true);

        // In this layout the three reroll buttons are labeled, the repeat button is set to 10, and
        // both obj_btns groups are hidden.
        if (is_chaos_replace)
        {
            mygui_ext.SetTextAndActive(btn_chaos_one, Lang.GetString("PetChaosOnce"));
            mygui_ext.SetTextAndActive(btn_chaos_fifty, Lang.GetString("PetChaosTenleft"));
            mygui_ext.SetTextAndActive(btn_chaos_frame, Lang.GetString("PetChaosFifty"));
            mygui_ext.SetData(btn_chaos_fifty, 10);
            this.FindChild("obj_btns_1", false, true).SetActive(false);
            this.FindChild("obj_btns_2", false, true).SetActive(false);
        }
        else
        {
            // In the other layout only the repeat button stays among the three, alongside both
            // obj_btns groups.
            btn_chaos_one.SetActive(false);
            btn_chaos_frame.SetActive(false);
            this.FindChild("obj_btns_1", false, true).SetActive(true);
            this.FindChild("obj_btns_2", false, true).SetActive(true);
            btn_chaos_fifty.SetActive(true);

            // A count of 1 or 50 picks its own label, and any other count, such as the 10 stored
            // in the first layout, uses the PetChaosTenleft label.
            if (_last_chaos_num == 1)
            {
                mygui_ext.SetText(btn_chaos_fifty, Lang.GetString("PetChaosOnce"));
            }
            else if(_last_chaos_num == 50)
            {
                mygui_ext.SetText(btn_chaos_fifty, Lang.GetString("PetChaosFifty"));
            }
            else
            {
                mygui_ext.SetText(btn_chaos_fifty, Lang.GetString("PetChaosTenleft"));
            }

            // 多次次数.
            mygui_ext.SetData(btn_chaos_fifty, _last_chaos_num);
        }
    }



    /// <summary>
    /// 洗练完成后面板上属性的展示.
    /// </summary>
    /// 
    /// <param name="obj_attrib_chaos"></param>
    /// <param name="ch_pet"></param>
    private void ChaosResultShow(GameObject obj_attrib_chaos, ChPet ch_pet)
    {
        // 先隐藏箭头和已满标记.
        mygui_ext.FindChild(obj_attrib_chaos, "spr_kf_up", false, true).SetActive(false);
        // Every arrow and full marker is switched off first, so none stays from an earlier pet or
        // state. The branch below then turns some of them back on.
        mygui_ext.FindChild(obj_attrib_chaos, "spr_addi_harm_up", false, true).SetActive(false);
        mygui_ext.FindChild(obj_attrib_chaos, "spr_attack_range_up", false, true).SetActive(false);
        mygui_ext.FindChild(obj_attrib_chaos, "spr_luck_up", false, true).SetActive(false);
        mygui_ext.FindChild(obj_attrib_chaos, "spr_douzhi_up", false, true).SetActive(false);
        mygui_ext.FindChild(obj_attrib_chaos, "obj_kf_max", false, true).SetActive(false);
        mygui_ext.FindChild(obj_attrib_chaos, "obj_addi_harm_max", false, true).SetActive(false);
        mygui_ext.FindChild(obj_attrib_chaos, "obj_attack_range_max", false, true).SetActive(false);
        mygui_ext.FindChild(obj_attrib_chaos, "obj_luck_max", false, true).SetActive(false);
        mygui_ext.FindChild(obj_attrib_chaos, "obj_douzhi_max", false, true).SetActive(false);

        // 洗练后可以获得的属性上限.
        Int32 huanhua_num = ch_pet.huanhua_num;
        // The limit for each attribute depends only on its key, the pet's huanhua_num and its
        // level.
        Int32 max_kill_force = PetUtils.GetChaosMaxValue("kill_force", huanhua_num, ch_pet.level);
        Int32 max_addi_harm = PetUtils.GetChaosMaxValue("addi_harm", huanhua_num, ch_pet.level);
        Int32 max_attack = PetUtils.GetChaosMaxValue("attack", huanhua_num, ch_pet.level);
        Int32 max_luck = PetUtils.GetChaosMaxValue("luck", huanhua_num, ch_pet.level);
        Int32 max_douzhi = PetUtils.GetChaosMaxValue("douzhi", huanhua_num, ch_pet.level);

        // When the flag is 1, no before/after comparison is shown; each label shows its limit
        // instead.
        if (ch_pet.chaos_is_replace == 1)
        {
            // 可洗练出来的上限.
            String max_title = BuilderConfig.lang_id == "cn" ? "上限" : "Max";
            // With lang_id "cn" the title is the Chinese word; otherwise it is "Max". A limit of
            // 120 becomes "(Max)120".
            this.SetMaxText(obj_attrib_chaos, "lbl_kf_new", max_title, max_kill_force);
            this.SetMaxText(obj_attrib_chaos, "lbl_addi_harm_new", max_title, max_addi_harm);
            this.SetMaxText(obj_attrib_chaos, "lbl_attack_range_new", max_title, max_attack);
            this.SetMaxText(obj_attrib_chaos, "lbl_luck_num_new", max_title, max_luck);
            this.SetMaxText(obj_attrib_chaos, "lbl_douzhi_num_new", max_title, max_douzhi);
        }
        else
        {
            // 增减箭头.
            String spr_kf = this.GetArrowSprite(ch_pet.tchaos_kill_force, ch_pet.chaos_kill_force);
            // Example: tchaos 15 against chaos 10 gives an up arrow, text "+5" and style 501;
            // tchaos 8 gives a down arrow, "-2" and style 201; tchaos 0 gives no arrow, and the
            // text still shows the full difference.
            String spr_addi_harm = this.GetArrowSprite(ch_pet.tchaos_addi_harm, ch_pet.chaos_addi_harm);
            String spr_attack = this.GetArrowSprite(ch_pet.tchaos_attack, ch_pet.chaos_attack);
            String spr_luck = this.GetArrowSprite(ch_pet.tchaos_luck, ch_pet.chaos_luck);
            String spr_douzhi = this.GetArrowSprite(ch_pet.tchaos_douzhi, ch_pet.chaos_douzhi);

            // 洗练出来的结果.
            mygui_ext.SetTextAndStyle(mygui_ext.FindChild(obj_attrib_chaos, "lbl_kf_new", false, true), this.GetDiffString(ch_pet.tchaos_kill_force, ch_pet.chaos_kill_force), this.GetArrowStyle(spr_kf));
            // Each label gets the difference text and a style picked from its arrow, so only
            // falling values get the other style.
            mygui_ext.SetTextAndStyle(mygui_ext.FindChild(obj_attrib_chaos, "lbl_addi_harm_new", false, true), this.GetDiffString(ch_pet.tchaos_addi_harm, ch_pet.chaos_addi_harm), this.GetArrowStyle(spr_addi_harm));
            mygui_ext.SetTextAndStyle(mygui_ext.FindChild(obj_attrib_chaos, "lbl_attack_range_new", false, true), this.GetDiffString(ch_pet.tchaos_attack, ch_pet.chaos_attack), this.GetArrowStyle(spr_attack));
            mygui_ext.SetTextAndStyle(mygui_ext.FindChild(obj_attrib_chaos, "lbl_luck_num_new", false, true), this.GetDiffString(ch_pet.tchaos_luck, ch_pet.chaos_luck), this.GetArrowStyle(spr_luck));
            mygui_ext.SetTextAndStyle(mygui_ext.FindChild(obj_attrib_chaos, "lbl_douzhi_num_new", false, true), this.GetDiffString(ch_pet.tchaos_douzhi, ch_pet.chaos_douzhi), this.GetArrowStyle(spr_douzhi));

            // 未到上限显示箭头,已到上限显示已满.
            this.ShowArrowOrMax(obj_attrib_chaos, "spr_kf_up", "obj_kf_max", spr_kf, max_kill_force, ch_pet.tchaos_kill_force, ch_pet.chaos_kill_force);
            // Each attribute shows either its arrow or its full marker, depending on how both
            // values compare with its limit.
            this.ShowArrowOrMax(obj_attrib_chaos, "spr_addi_harm_up", "obj_addi_harm_max", spr_addi_harm, max_addi_harm, ch_pet.tchaos_addi_harm, ch_pet.chaos_addi_harm);
            this.ShowArrowOrMax(obj_attrib_chaos, "spr_attack_range_up", "obj_attack_range_max", spr_attack, max_attack, ch_pet.tchaos_attack, ch_pet.chaos_attack);
            this.ShowArrowOrMax(obj_attrib_chaos, "spr_luck_up", "obj_luck_max", spr_luck, max_luck, ch_pet.tchaos_luck, ch_pet.chaos_luck);
            this.ShowArrowOrMax(obj_attrib_chaos, "spr_douzhi_up", "obj_douzhi_max", spr_douzhi, max_douzhi, ch_pet.tchaos_douzhi, ch_pet.chaos_douzhi);
        }

        // Matches the hidden kill_force row in the current column set in UpdateUI.
        mygui_ext.FindChild(obj_attrib_chaos, "kill_force", false, true).SetActive(false);
    }

    // 显示可洗练出来的上限.
    private void SetMaxText(GameObject obj_attrib_chaos, String lbl_name, String max_title, Int32 max_value)
    {
        // The label is looked up by name under the given column, so the name must match a child of
        // obj_attrib_chaos.
        GameObject obj = mygui_ext.FindChild(obj_attrib_chaos, lbl_name, false, true);
        // Uses the fixed style 701 for every limit label.
        mygui_ext.SetTextAndStyle(obj, "(" + max_title + ")" + max_value, (TextStyleId)701);
    }

    // 洗前洗后属性差值对应的箭头.
    private String GetArrowSprite(Int32 tchaos_value, Int32 chaos_value)
    {
        // A tchaos of 0 counts as no result, and an equal pair as no change; both give an empty
        // name, meaning no arrow.
        if (tchaos_value == 0 || tchaos_value == chaos_value)
        {
            return "";
        }
        // The arrow points up when tchaos is greater than chaos and down when it is lower.
        return tchaos_value > chaos_value ? "icon_arrow_up" : "icon_arrow_down";
    }

    // 箭头对应的文字样式.
    private TextStyleId GetArrowStyle(String sprite)
    {
        // Only the down arrow gets style 201; an up arrow and an empty name both get 501.
        return sprite == "icon_arrow_down" ? (TextStyleId)201 : (TextStyleId)501;
    }

    // 洗前洗后属性差值文字.
    private String GetDiffString(Int32 tchaos_value, Int32 chaos_value)
    {
        // Equal values give "+0", because the plus sign covers greater-or-equal; (7, 10) gives
        // "-3".
        String sign = tchaos_value >= chaos_value ? "+" : "-";
        return sign + System.Math.Abs(tchaos_value - chaos_value);
    }

    // 未到上限显示箭头,否则显示已满.
    private void ShowArrowOrMax(GameObject obj_attrib_chaos, String spr_name, String max_name, String sprite, Int32 max_value, Int32 tchaos_value, Int32 chaos_value)
    {
        // The arrow shows if the limit exceeds either value. The full marker shows only when both
        // reach or pass it, so max 100 with tchaos 100 and chaos 90 still shows the arrow.
        if (max_value > tchaos_value || max_value > chaos_value)
        {
            mygui_ext.SetSpriteAndActive(mygui_ext.FindChild(obj_attrib_chaos, spr_name, false, true), sprite);
        }
        else
        {
            // The marker was switched off in ChaosResultShow before this call, so turning it on
            // here is the only way it becomes visible.
            mygui_ext.FindChild(obj_attrib_chaos, max_name, false, true).SetActive(true);
        }
    }

    /// <summary>
    /// 是否属性都提升.
    /// </summary>
    /// <param name="ch_pet"></param>
    /// <returns></returns>
    private Boolean isChaosResultAllUp(ChPet ch_pet)
    {
        // True only when the flag is not 1, at least one attribute differs, and every tchaos value
        // is at least its chaos value. The checks run in the order addi_harm, attack, luck,
        // douzhi, kill_force and stop at the first failure.
        Boolean is_result_all_up = true;

        // 待替换时不算提升.
        Boolean is_chaos_replace = ch_pet.chaos_is_replace == 1;
        // With the flag at 1, there is nothing to compare, so the method reports not-all-up.
        if (is_chaos_replace)
        {
            is_result_all_up = false;
            return is_result_all_up;
        }

        // 洗前洗后都一样时不算提升.
        if (this.isChaosResultAllEqual(ch_pet))
        {
            is_result_all_up = false;
            return is_result_all_up;
        }

        // 是否增加.
        Boolean is_up;

        //显示固定添加伤害.
        is_up = ch_pet.tchaos_addi_harm >= ch_pet.chaos_addi_harm ? true : false;

        // Example: tchaos_luck 5 against chaos_luck 6 stops here with false, and douzhi and
        // kill_force are not checked.
        if (is_result_all_up && !is_up)
        {
            is_result_all_up = false;
            return is_result_all_up;
        }

        // 显示固定范围血麻.
        is_up = ch_pet.tchaos_attack >= ch_pet.chaos_attack ? true : false;

        if (is_result_all_up && !is_up)
        {
            is_result_all_up = false;
            return is_result_all_up;
        }

        // 显示固定幸运.
        is_up = ch_pet.tchaos_luck >= ch_pet.chaos_luck ? true : false;

        if (is_result_all_up && !is_up)
        {
            is_result_all_up = false;
            return is_result_all_up;
        }

        // 显示固定抖擞.
        is_up = ch_pet.tchaos_douzhi >= ch_pet.chaos_douzhi ? true : false;

        if (is_result_all_up && !is_up)
        {
            is_result_all_up = false;
            return is_result_all_up;
        }

        // 显示物理致命.
        is_up = ch_pet.tchaos_kill_force >= ch_pet.chaos_kill_force ? true : false;

        if (is_result_all_up && !is_up)
        {
            is_result_all_up = false;
            return is_result_all_up;
        }

        // Reaching here means all five passed, so four equal values and one higher value still
        // count as all up.
        return is_result_all_up;
    }


    /// <summary>
    /// 是否属性都下降.
    /// </summary>
    /// <param name="ch_pet"></param>
    /// <returns></returns>
    private Boolean isChaosResultAllDown(ChPet ch_pet)
    {
        // The mirror of isChaosResultAllUp, using less-or-equal: true only when the flag is not 1,
        // not all values are equal, and every tchaos value is at most its chaos value.
        Boolean is_result_all_down = true;

        // 待替换时不算下降.
        Boolean is_chaos_replace = ch_pet.chaos_is_replace == 1;
        // Like the up check, the flag value 1 short-circuits to false, so DoChaosReplace never
        // asks for confirmation in that state.
        if (is_chaos_replace)
        {
            is_result_all_down = false;
            return is_result_all_down;
        }

        // 洗前洗后都一样时不算下降.
        if (this.isChaosResultAllEqual(ch_pet))
        {
            is_result_all_down = false;
            return is_result_all_down;
        }

        // 是否下降.
        Boolean is_down;

        //显示固定添加伤害.
        is_down = ch_pet.tchaos_addi_harm <= ch_pet.chaos_addi_harm ? true : false;

        // The first attribute whose tchaos is above chaos ends the check with false.
        if (is_result_all_down && !is_down)
        {
            is_result_all_down = false;
            return is_result_all_down;
        }

        // 显示固定范围血麻.
        is_down = ch_pet.tchaos_attack <= ch_pet.chaos_attack ? true : false;
        if (is_result_all_down && !is_down)
        {
            is_result_all_down = false;
            return is_result_all_down;
        }

        // 显示固定幸运.
        is_down = ch_pet.tchaos_luck <= ch_pet.chaos_luck ? true : false;

        if (is_result_all_down && !is_down)
        {
            is_result_all_down = false;
            return is_result_all_down;
        }

        // 显示固定抖擞.
        is_down = ch_pet.tchaos_douzhi <= ch_pet.chaos_douzhi ? true : false;

        if (is_result_all_down && !is_down)
        {
            is_result_all_down = false;
            return is_result_all_down;
        }

        // 显示物理致命.
        is_down = ch_pet.tchaos_kill_force <= ch_pet.chaos_kill_force ? true : false;

        if (is_result_all_down && !is_down)
        {
            is_result_all_down = false;
            return is_result_all_down;
        }

        // Four equal values and one lower value count as all down here, while the up check returns
        // false for the same pet.
        return is_result_all_down;
    }

    /// <summary>
    /// 是否洗前洗后都一样.
    /// </summary>
    /// <param name="ch_pet"></param>
    /// <returns></returns>
    private Boolean isChaosResultAllEqual(ChPet ch_pet)
    {
        // Used by both directional checks to exclude the case where nothing changed, so an
        // unchanged result is neither all up nor all down.
        Boolean is_result_all_equal = true;

        // 待替换时不算一样.
        if (ch_pet.chaos_is_replace == 1)
        {
            is_result_all_equal = false;
            return is_result_all_equal;
        }

        // 是否相等.
        Boolean is_equal;

        //显示固定添加伤害.
        is_equal = ch_pet.tchaos_addi_harm == ch_pet.chaos_addi_harm ? true : false;

        // The first attribute pair that differs ends the check with false; the order is the same
        // as in the other two checks.
        if (is_result_all_equal && !is_equal)
        {
            is_result_all_equal = false;
            return is_result_all_equal;
        }

        // 显示固定范围血麻.
        is_equal = ch_pet.tchaos_attack == ch_pet.chaos_attack ? true : false;

        if (is_result_all_equal && !is_equal)
        {
            is_result_all_equal = false;
            return is_result_all_equal;
        }

        // 显示固定幸运.
        is_equal = ch_pet.tchaos_luck == ch_pet.chaos_luck ? true : false;

        if (is_result_all_equal && !is_equal)
        {
            is_result_all_equal = false;
            return is_result_all_equal;
        }

        // 显示固定抖擞.
        is_equal = ch_pet.tchaos_douzhi == ch_pet.chaos_douzhi ? true : false;

        if (is_result_all_equal && !is_equal)
        {
            is_result_all_equal = false;
            return is_result_all_equal;
        }

        // 显示物理致命.
        is_equal = ch_pet.tchaos_kill_force == ch_pet.chaos_kill_force ? true : false;

        if (is_result_all_equal && !is_equal)
        {
            is_result_all_equal = false;
            return is_result_all_equal;
        }

        // True only when the flag is not 1 and all five tchaos values equal their chaos values.
        return is_result_all_equal;
    }
}
