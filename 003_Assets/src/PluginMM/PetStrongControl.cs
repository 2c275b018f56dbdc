/*
 * Drives the pet-strengthening features. It listens to events from the pet, package, troop and
 * function-open controllers, recomputes four red-dot flags (huanhua, upgrade, chaos and quality)
 * through UILogic.AddFlag/RemoveFlag, and opens the related panels. OnAppInit has to run before
 * the rest, because it caches the PluginMM controllers and DB maps and wires every handler. State
 * shared across calls is the set of pets whose huanhua dot was dismissed, the id of the pet
 * currently suggested for inheritance in the notify panel, and a sort key that the inheritance
 * comparer reads. It also filters and sorts inheritance candidates, computes their cost, and plays
 * the quality-upgrade effect as a coroutine.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using mygui2;
using resource;
using UIPanelManager = mygui2.UIManager;
using IForm = mygui2.IPanelEx;
using scenario;

/// <summary>
/// Panels are kept in fields and reused. Most Show* methods create their panel only when the field
/// is null, then set its inputs before calling base.ShowPanel.
/// </summary>
internal class PetStrongControl : Control
{
    /// <summary>
    /// Must be assigned before OnAppInit, which subscribes to its OnPetUpQualityEvent without a
    /// null check.
    /// </summary>
    public PetStrongModel model;
    // ==================== view ====================

    // 宠物幻化返还面板
    PetHuanhuaFanhuanPanel _huanhua_fanhua_panel;

    // 宠物吃经验面板
    PetExpEatPanel _pet_exp_eat_panel;

    // 不要幻化的红点标记
    Dictionary<int, int> _canceled_huanhua_flags = new Dictionary<int, int>();

    // 宠物突破效果提示面板
    PetStarEffectPanel _star_effect_panel;

    // 宠物天赋效果面板
    PetTianfuEffectPanel _tianfu_effect_panel;

    // 宠物升级自动吃设置面板
    PetUpAutoSelSetPanel _upgrade_autosel_set_panel;

    // 宠物传承面板
    PetChchengPanel _pet_chcheng_panel;

    // 背包控制器
    PackageControl _packate_ctrl;

    // 资料片数据缓存
    SafeDictionary<int, entity.EquipBase> _equip_base_map;
    /// <summary>
    /// Filled from DB.PetBaseMap in OnAppInit. ChchengPetsCmp and JichengPetsCmp read it, so
    /// sorting before initialisation would dereference null.
    /// </summary>
    SafeDictionary<int, entity.PetBase> _pet_base_map;


    // 宠物系统
    PetControl _pet_ctrl;

    // 更适合传承的宠物ID
    int _pet_chcheng_better_cpid;

    // 宠物传承 的提醒面板
    PetNotifyPanel _pet_notify_panel;


    // 根据基础资质和吉承子分进行排序时的排序依据参考的吉承子分宠物的吉承子分
    int _gjc_chcheng_pet_sort_id;

    /// <summary>
    /// Non-null once OnAppInit has run, because the panel is created there eagerly.
    /// </summary>
    public PetExpEatPanel PetExpEatPanel
    {
        get { return this._pet_exp_eat_panel; }
    }

    /// <summary>
    /// Caches controllers and maps and subscribes handlers. None of these subscriptions is removed
    /// in the code shown, so calling this twice would register each handler twice.
    /// </summary>
    public override void OnAppInit()
    {
        PluginMM.pet.model.OnPetHuanhuaEatPets += this.OnPetHuanhuaEatPets;

        this._packate_ctrl = PluginMM.packageControl;
        this._equip_base_map = DB.EquipBaseMap;
        // Created here rather than lazily because OnClickAutoSelEatEquips and GetSelEatEquipsInfo
        // use the panel without a null check.
        this._pet_exp_eat_panel = new PetExpEatPanel();
        this._pet_base_map = DB.PetBaseMap;
        this._pet_ctrl = PluginMM.pet;

        PluginMM.pet.model.OnAddNewPet += this.OnAddNewPet;
        PluginMM.pet.model.OnAddNewPets += this.OnAddNewPets;
        PluginMM.pet.model.OnGetAllPets += this.OnGetAllPets;
        PluginMM.pet.model.OnPetFightInfoUpdate += this.OnPetFightInfoUpdate;
        PluginMM.qishi.model.PetTroopUpdataEnvent += this.PetTroopUpdataEvent;
        PluginMM.packageControl.model.OnPackageItemUpdate += this.OnPackageItemUpdate;
        PluginMM.func_open.model.OpenChangeEvent += this.OpenChangeEvent;
        PluginMM.pet.model.OnPetUpdate += this.OnPetUpdate;
        PluginMM.pet.model.OnPetXianjiFinish += this.OnPetXianjiFinish;
        PluginMM.pet_strong_ctrl.model.OnUpAutoselSet += this.OnUpAutoselSet;
        // Raising quality only needs the quality dot recomputed, so this handler calls just
        // AddDelUpQualityRedFlag.
        this.model.OnPetUpQualityEvent += this.OnPetUpQualityEvent;

        // Created once and reused. ShowBetterPetChchengNotify and OnZadanUIClose use it without a
        // null check, and its close event clears the suggested pet id.
        this._pet_notify_panel = new PetNotifyPanel();
        this._pet_notify_panel.PetNotifyUICloseEvent += this.PetNotifyUICloseEvent;
    }

    /// <summary>
    /// Does nothing unless the pet main panel exists as a PetMainPanel. The inheritance panel is
    /// restarted only if it was ever created.
    /// </summary>
    public override void OnRestart()
    {
        PetMainPanel pmp = PluginMM.pet.MainPanel as PetMainPanel;

        bool is_strong_open = pmp != null;
        if (!is_strong_open)
            return;

        if (this._pet_chcheng_panel != null)
            this._pet_chcheng_panel.OnRestart();

        pmp.pet_upgrade_logic.OnRestart();
    }

    /// <summary>
    /// The model is updated first, so the pets eaten in the huanhua are handled before anything
    /// reads pet state.
    /// </summary>
    public void OnPetHuanhuaEatPets(List<int> arr_ch_pet_id, System.Collections.Hashtable fanhuan_equips)
    {
        this.model.OnPetHuanhuaEatPets(arr_ch_pet_id, fanhuan_equips);

        bool is_add_fanhuan_equips = fanhuan_equips != null && fanhuan_equips.Count > 0;

        // The return panel is shown only when the server returned at least one equip, so a null or
        // empty table shows nothing.
        if (is_add_fanhuan_equips)
            base.ShowPanel(ref this._huanhua_fanhua_panel);

        // Reuses the xianji handler to drop the inheritance suggestion if the suggested pet was
        // among those consumed.
        this.OnPetXianjiFinish(arr_ch_pet_id);
    }

    /// <summary>
    /// A change in fight pets affects the huanhua, upgrade and quality checks, which all look at
    /// strengthenable pets, so those three flags are recomputed. Chaos is left alone.
    /// </summary>
    public void OnPetFightInfoUpdate()
    {
        this.AddDelHuanhuaRedFlag();
        this.AddDelUpgradeRedFlag();

        this.AddDelUpQualityRedFlag();
    }

    /// <summary>
    /// Opening a function can enable the huanhua, upgrade and chaos checks, each of which is gated
    /// by IsFuncOpen. Quality is not recomputed here.
    /// </summary>
    void OpenChangeEvent()
    {
        this.AddDelHuanhuaRedFlag();
        this.AddDelUpgradeRedFlag();
        this.AddDelChaosRedFlag();
    }

    void OnUpAutoselSet()
    {
        this.AddDelUpgradeRedFlag();
    }

    void OnPetUpQualityEvent(int pet_id)
    {
        this.AddDelUpQualityRedFlag();
    }

    /// <summary>
    /// Thin pass-through to the exp-eat panel. The selection is returned through the ref list.
    /// </summary>
    public bool OnClickAutoSelEatEquips(int en_eat_exp, ref List<PetEatEquipItemData> sel_eat_equips_info)
    {
        return this._pet_exp_eat_panel.OnClickAutoSelEatEquips(en_eat_exp, ref sel_eat_equips_info);
    }

    /// <summary>
    /// 弹出更适配传承的提示
    /// </summary>
    /// <param name="cpid"></param>
    public void BetterCPetNotify(int cpid)
    {
        // Indexes PetsDict directly, so cpid is expected to be a pet that was just added.
        entity.ChPet ch_pet = this._pet_ctrl.model.PetsDict[cpid];
        entity.PetBase pet_base = this._pet_base_map[ch_pet.pet_id];
        // Pets with quality below 2 never trigger the suggestion.
        if (pet_base.quality < 2)
            return;
        // Skipped when the pet model reports, through IsOwnCPetByPetId with these arguments, that
        // this base id is already owned.
        if (this._pet_ctrl.model.IsOwnCPetByPetId(ch_pet.pet_id, 2, true))
            return;
        entity.ChPet better_ch_pet = this.GetChchengForBetterCPet(ch_pet);
        if (better_ch_pet == null)
            return;
        // Passes the new pet itself. ShowBetterPetChchengNotify then decides whether it replaces
        // the pet currently suggested.
        this.ShowBetterPetChchengNotify(ch_pet);
    }

    public void OnAddNewPet(int cpid)
    {
        // A new pet id must not inherit an earlier dismissal, so its entry is removed before the
        // flag is recomputed.
        this._canceled_huanhua_flags.Remove(cpid);
        this.AddDelHuanhuaRedFlag();
        this.BetterCPetNotify(cpid);
    }

    public void OnAddNewPets(List<int> cpids)
    {
        // All dismissals are cleared first, so the single recompute below sees every new pet. This
        // avoids one recompute per pet.
        foreach (int cpid in cpids)
            this._canceled_huanhua_flags.Remove(cpid);

        this.AddDelHuanhuaRedFlag();

        foreach (int cpid in cpids)
            this.BetterCPetNotify(cpid);
    }

    /// <summary>
    /// 提示宠物传承
    /// </summary>
    /// <param name="ch_pet"></param>
    void OnClickBetterPetChcheng(entity.ChPet ch_pet)
    {
        // The candidate is recomputed at click time instead of being stored, because the fight and
        // heti team may have changed since the notify was shown.
        entity.ChPet better_ch_pet = this.GetChchengForBetterCPet(ch_pet);
        if (better_ch_pet == null)
        {
            Log.LogError("OnClickBetterPetChcheng error :: better_ch_pet == null");
            return;
        }
        // The suggestion is cleared before the inheritance panel opens, so OnZadanUIClose will not
        // reopen the notify for it.
        this._pet_chcheng_better_cpid = 0;
        // The selection string is "newId|candidateId". For example, pet 15 with candidate 7 gives
        // "15|7".
        this.ShowChchengPanel(ch_pet.id + "|" + better_ch_pet.id);
    }

    /// <summary>
    /// 显示宠物传承面板
    /// </summary>
    /// <param name="sel_cpids"></param>
    public void ShowChchengPanel(string sel_cpids = "")
    {
        if (this._pet_chcheng_panel == null)
            this._pet_chcheng_panel = new PetChchengPanel();
        // Assigned on every call, so a selection from an earlier opening does not carry over.
        this._pet_chcheng_panel.sel_cpids = sel_cpids;
        base.ShowPanel(ref this._pet_chcheng_panel);
    }

    /// <summary>
    /// 收到所有宠物的推送时
    /// </summary>
    public void OnGetAllPets()
    {
        // 计算幻化
        this.AddDelHuanhuaRedFlag();

        // 计算升级
        this.AddDelUpgradeRedFlag();

        // 计算混沌
        this.AddDelChaosRedFlag();

        // 计算提升品质
        this.AddDelUpQualityRedFlag();
    }

    /// <summary>
    /// Troop membership affects which pets GetEnHuanhuaEatPetNum may count, so only the huanhua dot
    /// depends on it.
    /// </summary>
    void PetTroopUpdataEvent()
    {
        // 计算幻化
        this.AddDelHuanhuaRedFlag();
    }

    /// <summary>
    /// Item counts feed every red-dot check, so all four flags are recomputed.
    /// </summary>
    void OnPackageItemUpdate()
    {
        // 计算幻化
        this.AddDelHuanhuaRedFlag();

        // 计算升级
        this.AddDelUpgradeRedFlag();

        // 计算混沌
        this.AddDelChaosRedFlag();

        // 计算提升品质
        this.AddDelUpQualityRedFlag();
    }

    void OnPetUpdate(entity.ChPet cpet)
    {
        // 计算幻化
        this.AddDelHuanhuaRedFlag();

        // 计算升级
        this.AddDelUpgradeRedFlag();
    }

    /// <summary>
    /// The list of consumed ids is not inspected. The method only checks whether the suggested pet
    /// still exists in PetsDict.
    /// </summary>
    void OnPetXianjiFinish(List<int> arr_ch_pet_id)
    {
        if (this._pet_chcheng_better_cpid > 0)
        {
            bool is_has = this._pet_ctrl.model.PetsDict.ContainsKey(this._pet_chcheng_better_cpid);
            if (!is_has)
            {
                // If the suggested pet is gone, a visible notify panel is hidden and the id is
                // reset, so stale pet info is not shown.
                IForm form = UIPanelManager.FindPanel("PetNotifyPanel") as IForm;
                bool is_show = form != null && form.IsShow;
                if (is_show)
                {
                    (form as PetNotifyPanel).Hide();
                }
                this._pet_chcheng_better_cpid = 0;
            }
        }
    }

    /// <summary>
    /// 宠物自动吃经验面板
    /// </summary>
    /// <returns></returns>
    public PetExpEatPanel ShowPetEatPanel(List<PetEatEquipItemData> sel_eat_equips_info)
    {
        if (this._pet_exp_eat_panel == null)
            this._pet_exp_eat_panel = new PetExpEatPanel();
        // The caller's list is copied, so edits in the panel do not change the caller's list. The
        // item objects are still shared.
        this._pet_exp_eat_panel.sel_eat_equips_info = new List<PetEatEquipItemData>(sel_eat_equips_info.ToArray());
        base.ShowPanel(ref this._pet_exp_eat_panel);
        return this._pet_exp_eat_panel;
    }

    public void ShowStarEffectPanel(entity.ChPet ch_pet)
    {
        // Only tests whether the panel object exists. The same instance is reused and its pet is
        // replaced before each show.
        bool is_star_effect_ui_open = this._star_effect_panel != null;
        if (!is_star_effect_ui_open)
        {
            this._star_effect_panel = new PetStarEffectPanel();
        }

        this._star_effect_panel.cur_ch_pet = ch_pet;

        base.ShowPanel(ref this._star_effect_panel);
    }

    public void ShowTianfuEffectPanel(entity.ChPet ch_pet)
    {
        bool is_star_effect_ui_open = this._tianfu_effect_panel != null;
        if (!is_star_effect_ui_open)
        {
            this._tianfu_effect_panel = new PetTianfuEffectPanel();
        }

        this._tianfu_effect_panel.cur_ch_pet = ch_pet;

        base.ShowPanel(ref this._tianfu_effect_panel);
    }

    /// <summary>
    /// 宠物升级选项面板
    /// </summary>
    /// <param name="tab_name"></param>
    public void ShowUpAutoSelSetPanel(string tab_name)
    {
        if (this._upgrade_autosel_set_panel == null)
            this._upgrade_autosel_set_panel = new PetUpAutoSelSetPanel();

        // Maps the tab to a config. For example, "tab_rune" gives PET_RUNE_UPGRADE_SET, and any
        // other name first gives PET_BW_UPGRADE_SET.
        this._upgrade_autosel_set_panel.config_type = tab_name == "tab_rune" ? PetUpAutoSelSetPanel.ConfigType.PET_RUNE_UPGRADE_SET : PetUpAutoSelSetPanel.ConfigType.PET_BW_UPGRADE_SET;
        // Adds a second tab name that also maps to the rune config. Because this override runs
        // after the ternary, both rune tabs end up on the same config.
        if (tab_name == "tab_rune_upgrade")
            this._upgrade_autosel_set_panel.config_type = PetUpAutoSelSetPanel.ConfigType.PET_RUNE_UPGRADE_SET;

        base.ShowPanel(ref this._upgrade_autosel_set_panel);
    }

    public void ShowUpAutoSelSetPanelByType(PetUpAutoSelSetPanel.ConfigType configtype)
    {
        if (this._upgrade_autosel_set_panel == null)
            this._upgrade_autosel_set_panel = new PetUpAutoSelSetPanel();
        this._upgrade_autosel_set_panel.config_type = configtype;
        base.ShowPanel(ref this._upgrade_autosel_set_panel);
    }

    /// <summary>
    /// 显示更适合继承的弹窗
    /// </summary>
    /// <param name="better_ch_pet"></param>
    public void ShowBetterPetChchengNotify(entity.ChPet better_ch_pet)
    {
        // The callback is reassigned on every show, so the click always routes to
        // OnClickBetterPetChcheng.
        this._pet_notify_panel.CallBackFun = new Action<entity.ChPet>(this.OnClickBetterPetChcheng);

        entity.ChPet old_better_ch_pet = null;
        // A positive id means a suggestion is already pending. Its pet is looked up so the new pet
        // can be compared with it.
        if (_pet_chcheng_better_cpid > 0)
        {
            old_better_ch_pet = this._pet_ctrl.model.PetsDict[this._pet_chcheng_better_cpid];
        }

        if (old_better_ch_pet != null)
        {
            entity.PetBase old_pet_base = DB.PetBaseMap[old_better_ch_pet.pet_id];
            entity.PetBase cur_pet_base = DB.PetBaseMap[better_ch_pet.pet_id];
            // The stored id is replaced only when the new pet's aptitude is strictly higher. For
            // example, old 8 and new 9 replaces, while equal aptitudes keep the old pet.
            bool is_bool = cur_pet_base.aptitude <= old_pet_base.aptitude;

            // 新宠物比原设置宠物资质要大
            if (!is_bool)
                this._pet_chcheng_better_cpid = better_ch_pet.id;
        }
        else // 之前没有设置过适合传承的宠物
        {
            this._pet_chcheng_better_cpid = better_ch_pet.id;
        }

        // 任务界面
        IForm activity_main_panel = UIPanelManager.FindPanel("ActivityMainPanel") as IForm;

        // Reads whichever pet won the comparison above, not necessarily the one passed in. A null
        // result is only logged, and that null is still passed to the panel.
        entity.ChPet notify_ch_pet = this._pet_ctrl.model.PetsDict[this._pet_chcheng_better_cpid];
        if (notify_ch_pet == null)
        {
            Log.LogError("ShowBetterPetChchengNotify error :: ch_pet == null, cpid: {0}, better cpid: {1}, pet_id: {2}", this._pet_chcheng_better_cpid, better_ch_pet.id, better_ch_pet.pet_id);
        }

        // 任务界面打开时不弹出提示
        bool is_show = activity_main_panel != null && activity_main_panel.IsShow;
        // While ActivityMainPanel is showing, the suggestion id is still updated but the notify is
        // not shown. OnZadanUIClose can show it later.
        if (is_show)
            return;

        base.ShowPanel(ref this._pet_notify_panel);
        // Petinfo is set after ShowPanel, so the panel's show logic runs before it receives the
        // pet.
        this._pet_notify_panel.Petinfo = notify_ch_pet;
    }

    /// <summary>
    /// 提示面板关闭回调
    /// </summary>
    public void OnZadanUIClose()
    {
        // 适合宠物传承的宠物存在
        bool is_con = !(this._pet_chcheng_better_cpid <= 0 || !this._pet_ctrl.model.PetsDict.ContainsKey(this._pet_chcheng_better_cpid));
        // True only when a suggestion id is positive and that pet still exists, so a dismissed or
        // consumed suggestion is not reopened.
        if (is_con)
        {
            entity.ChPet old_better_ch_pet = this._pet_ctrl.model.PetsDict[this._pet_chcheng_better_cpid];
            if (old_better_ch_pet == null)
                return;
            // 再次弹出提示面板
            this._pet_notify_panel.CallBackFun = new Action<entity.ChPet>(this.OnClickBetterPetChcheng);
            // The callback is set again here because this path can run without
            // ShowBetterPetChchengNotify having been called in the same session.
            base.ShowPanel(ref this._pet_notify_panel);
            this._pet_notify_panel.Petinfo = old_better_ch_pet;
        }
    }

    public void PetNotifyUICloseEvent()
    {
        // Closing the notify panel forgets the suggestion, so neither OnZadanUIClose nor
        // OnPetXianjiFinish acts on it afterwards.
        this._pet_chcheng_better_cpid = 0;
    }

    /// <summary>
    /// 吃的经验道具 { ch_equip_id: 数量 or arr_ch_equip_id }
    /// </summary>
    /// <returns></returns>
    public List<PetEatEquipItemData> GetSelEatEquipsInfo()
    {
        // Returns the panel's own list, which is the copy made in ShowPetEatPanel.
        return this._pet_exp_eat_panel.sel_eat_equips_info;
    }

    /// <summary>
    /// 可以吃的幻化宠物数量
    /// </summary>
    /// <param name="ch_pet"></param>
    /// <returns></returns>
    public int GetEnHuanhuaEatPetNum(entity.ChPet ch_pet)
    {
        // Counts the pets that could be eaten by ch_pet's huanhua. These are pets with the
        // required base id, excluding ch_pet itself, the fight pet, heti pets, troop pets and any
        // pet with a higher star.
        int num = 0;
        PetModel pet_model = PluginMM.pet.model;
        List<entity.ChPet> eat_cpets = pet_model.PetsList;
        qishiModel qishi_model = PluginMM.qishi.model;
        entity.PetBase self_pet_base = DB.PetBaseMap[ch_pet.pet_id];

        int huanhua_need_en_pet_id;
        // At aptitude 11 or above, the required food is the base id set in huanhua_need_pet_id.
        // Below that, it is another pet with the same base id.
        if (self_pet_base.aptitude >= 11)
        {
            huanhua_need_en_pet_id = self_pet_base.huanhua_need_pet_id;
        }
        else
        {
            huanhua_need_en_pet_id = ch_pet.pet_id;
        }

        List<int> heti_cpids = pet_model.HeTiCPids;
        for (int i = 0; i < eat_cpets.Count; i++)
        {
            entity.ChPet tmp_ch_pet = eat_cpets[i];
            bool is_before_ch_pet = tmp_ch_pet.id == ch_pet.id;
            bool is_in_fight = pet_model.FightCPid == tmp_ch_pet.id;
            bool is_heti = heti_cpids.IndexOf(tmp_ch_pet.id) != -1;
            bool is_in_qishi = qishi_model.isPetInTroop(tmp_ch_pet.id);
            // Equal star is allowed. For example, for a star-3 pet, another star-3 pet of the
            // required base id counts, but a star-4 one does not.
            if (is_before_ch_pet || is_in_fight || is_heti || is_in_qishi || tmp_ch_pet.star > ch_pet.star)
                continue;

            if (tmp_ch_pet.pet_id != huanhua_need_en_pet_id)
                continue;

            ++num;
        }
        return num;
    }

    /// <summary>
    /// 可以进行幻化的装备返还/经验道具，返回Hashtable: { equip_base_id: 数量, ch_equip_id[], ... }
    /// </summary>
    /// <param name="is_get_one">是否只返回一个就终止</param>
    public System.Collections.Hashtable GetEnEatEquips(bool is_get_one = false)
    {
        // The table's values are mixed: a base id with stack_num 1 maps to a List of individual
        // ch_equip_ids, and any other base id maps to an int total. For example, two stacks of 5
        // and 3 give 8.
        System.Collections.Hashtable eat_equips = new System.Collections.Hashtable();

        Dictionary<int, entity.ChItemPackage> packageDic = PluginMM.packageControl.model.packageDic;
        // The is_get_one test runs at the start of each iteration. The loop therefore stops after
        // the first matching base id is stored, leaving exactly one entry.
        foreach (int equip_id in packageDic.Keys)
        {
            // 可以获取一个吃的道具时结束
            if (eat_equips.Count > 0 && is_get_one)
                break;
            entity.ChItemPackage cipkg = packageDic[equip_id];
            int base_equip_id = cipkg.equip_id;
            entity.EquipBase equip_base = _equip_base_map[base_equip_id];

            if (this.isEnEatEquip(equip_base))
            {
                // Under the same base id, the first package entry creates the value and later
                // entries append an id or add to the count.
                if (!eat_equips.ContainsKey(base_equip_id))
                {
                    if (equip_base.stack_num == 1)
                    {
                        List<int> ch_equip_ids = new List<int>();
                        ch_equip_ids.Add(cipkg.ch_equip_id);
                        eat_equips[base_equip_id] = ch_equip_ids;
                    }
                    else
                    {
                        eat_equips[base_equip_id] = cipkg.stack_num;
                    }
                }
                else
                {
                    if (equip_base.stack_num == 1)
                    {
                        List<int> ch_equip_ids = eat_equips[base_equip_id] as List<int>;
                        ch_equip_ids.Add(cipkg.ch_equip_id);
                    }
                    else
                    {
                        // 增加数量
                        eat_equips[base_equip_id] = Convert.ToInt32(eat_equips[base_equip_id]) + cipkg.stack_num;
                    }
                }
            }
        }

        return eat_equips;
    }

    /// <summary>
    /// The do/while(false) block is used only so that each accepted case can break out early. The
    /// first check that matches decides the result.
    /// </summary>
    public bool isEnEatEquip(entity.EquipBase equip_base)
    {
        bool is_ok = false;
        int order_link_type = equip_base.equip_sort_id;
        bool is_can;
        do
        {
            if (equip_base.function_type == 7)
            {
                is_ok = true;
                break;
            }

            // These sort ids are accepted outright. Other ids fall through to the next range
            // check.
            is_can = order_link_type != 1014 && !EquipUtils.IsHorseZhBei(order_link_type);
            if (!is_can)
            {
                is_ok = true;
                break;
            }

            // Sort ids in the range 1001–1010 inclusive are accepted. Everything else is decided
            // by EquipUtils.IsPetTStarZhBei.
            is_can = order_link_type < 1001 || order_link_type > 1010;
            if (!is_can)
            {
                is_ok = true;
                break;
            }

            is_ok = EquipUtils.IsPetTStarZhBei(order_link_type);
        }
        while (false);
        return is_ok;
    }
    /// <summary>
    /// 是否为可自动吃的经验装备
    /// </summary>
    /// <param name="equip_base"></param>
    /// <returns></returns>
    public bool isEnAutoEatEquip(entity.EquipBase equip_base)
    {
        // Whether an item counts for auto-eat comes from the model's auto-select settings. It is
        // stricter than isEnEatEquip, and isEnUpgradeAutoEat applies both.
        return this.model.IsAutoSelSetEquip(equip_base);
    }

    /// <summary>
    /// 是否能开启宠物品质提升
    /// </summary>
    /// <returns></returns>
    public bool IsOpenPetUpQuality()
    {
        // Returns true when function 121 is open and the player either owns any item of DJ
        // function type 53 or has a pet with aptitude 11 or more. If the function is closed, it
        // returns false.
        bool is_bool = false;
        bool is_open = PluginMM.func_open.IsFuncOpen(121);
        if (is_open)
        {
            // 拥有品质提升道具
            if (DB.EquipDJFuncTypeMapList.ContainsKey(53))
            {
                PackageModel pm = PluginMM.packageControl.model;
                foreach (entity.EquipBase eb in DB.EquipDJFuncTypeMapList[53])
                {
                    // Returns on the first owned item, so the pet scan below is skipped.
                    if (pm.IsOwnByEquipId(eb.id))
                        return true;
                }
            }

            // 拥有高资质宠物
            SafeDictionary<int, entity.PetBase> pet_base_map = DB.PetBaseMap;
            foreach (entity.ChPet cpet in PluginMM.pet.model.PetsList)
            {
                entity.PetBase pet_base = pet_base_map[cpet.pet_id];
                if (pet_base.aptitude >= 11)
                    return true;
            }
        }
        return is_bool;
    }
    /// <summary>
    /// 是否能开启宠物命格技能仙力注入功能
    /// </summary>
    /// <returns></returns>
    public bool IsOpenPetShenge()
    {
        // Both the function gate and the model's shenge-pet check must hold.
        return PluginMM.func_open.IsFuncOpen(186) && PluginMM.pet.model.IsHasShengeChPet();
    }

    // ==================== 幻化
    /// <summary>
    /// 取消宠物幻化红点
    /// </summary>
    public void CancelHuanhuaRedFlag(entity.ChPet ch_pet)
    {
        // Idempotent. A pet already dismissed triggers no recompute, and the first dismissal hides
        // its contribution to the dot at once.
        bool is_con = this._canceled_huanhua_flags.ContainsKey(ch_pet.id);
        if (is_con)
            return;
        this._canceled_huanhua_flags.Add(ch_pet.id, 1);
        this.AddDelHuanhuaRedFlag();
    }

    // 添加或去除宠物幻化标志
    public void AddDelHuanhuaRedFlag()
    {
        // The flag is raised as soon as any strengthenable pet passes the base check. It is
        // removed when function 13 is closed or no pet passes.
        bool is_ok = false;
        bool is_continue = PluginMM.func_open.IsFuncOpen(13);

        if (is_continue)
        {
            List<entity.ChPet> cpets = PluginMM.pet.model.GetEnStrongChPets(false);
            for (int i = 0; i < cpets.Count && !is_ok; i++)
            {
                entity.ChPet en_huanhua_cpet = cpets[i];
                is_ok = this.isAddHuanhuaRedFlagBase(en_huanhua_cpet);
            }
        }
        if (is_ok)
        {
            UILogic.AddFlag("PetStrongControlDelHuanhuaRedFlag");
        }
        else
        {
            UILogic.RemoveFlag("PetStrongControlDelHuanhuaRedFlag");
        }
    }

    /// <summary>
    /// 是否能幻化红点(只检测出战、合体或骑士队伍中的宠物)
    /// </summary>
    /// <param name="ch_pet"></param>
    /// <returns></returns>
    public bool isAddHuanhuaRedFlag(entity.ChPet ch_pet)
    {
        // Returns false for free pets. Only pets that are fighting, in heti or in the troop reach
        // the full huanhua check.
        bool is_ok = false;
        PetModel pm = PluginMM.pet.model;
        bool is_free = !pm.IsFightOrHeti(ch_pet.id) && !PluginMM.qishi.model.isPetInTroop(ch_pet.id);
        if (!is_free)
            is_ok = this.isAddHuanhuaRedFlagBase(ch_pet);
        return is_ok;
    }

    /// <summary>
    /// 是否能幻化(基于参数没有检测出战宠物,合体宠物)
    /// </summary>
    /// <param name="ch_pet"></param>
    /// <returns></returns>
    bool isAddHuanhuaRedFlagBase(entity.ChPet ch_pet)
    {
        // Each test below breaks out with false. The result becomes true only if every condition
        // passes, in the order shown.
        bool is_ok = false;
        do
        {
            // 已取消红点
            if (this._canceled_huanhua_flags.ContainsKey(ch_pet.id))
                break;

            entity.PetBase base_pet = DB.PetBaseMap[ch_pet.pet_id];

            // 无突破资质
            if (base_pet.add_star <= 0)
                break;

            // 已达最大星级
            if (ch_pet.star >= base_pet.max_star)
                break;

            int en_num = this.GetEnHuanhuaEatPetNum(ch_pet);
            // Compares the available food pets against the count needed at the current star, as
            // given by PetUtils.
            int huanhua_need_pet_num = PetUtils.GetHuanhuaNeedPetNum(ch_pet.star, base_pet);

            // 可以幻化的宠物不足
            if (en_num < huanhua_need_pet_num)
                break;

            // 幻璟不足
            if (!this.IsHuanjiEnough(ch_pet, base_pet))
                break;

            int need_qishi_star_sum = PetUtils.GetHuanhuaNeedQishiStarSum(ch_pet.star);
            int qishi_en_pets_want_star_sum = PluginMM.pet.GetQishiPetsStarSum();

            // A requirement of zero skips the troop check. For example, a requirement of 10
            // against a troop star sum of 8 fails.
            if (need_qishi_star_sum != 0 && need_qishi_star_sum > qishi_en_pets_want_star_sum)
                break;

            is_ok = true;
        }
        while (false);

        return is_ok;
    }

    bool IsHuanjiEnough(entity.ChPet ch_pet, entity.PetBase pet_base)
    {
        bool bol = true;

        // Compares the owned count of this item id, taken from the package model, with the
        // quantity PetUtils requires for the pet's current star and base.
        int own_huanjing_num = PluginMM.packageControl.model.GetEquipNumberByID(21010014, false);
        int huanhua_need_huanjing = PetUtils.GetHuanhuaNeedHuanjing(ch_pet.star, pet_base);
        bol = own_huanjing_num >= huanhua_need_huanjing;

        return bol;
    }
    // ==================== 升级
    /// <summary>
    /// 添加/去除宠物升级红点
    /// </summary>
    public void AddDelUpgradeRedFlag()
    {
        // The dot is raised when any strengthenable pet can either auto-eat exp or break its level
        // cap. The loop stops at the first such pet.
        bool is_ok = false;
        List<entity.ChPet> cpets = PluginMM.pet.model.GetEnStrongChPets(false);

        bool is_continue = PluginMM.func_open.IsFuncOpen(12);

        entity.ChPet en_upgrade_cpet;
        for (int i = 0; !is_ok && is_continue && i < cpets.Count; i++)
        {
            en_upgrade_cpet = cpets[i];

            is_ok = this.isEnUpgradeAutoEat(en_upgrade_cpet);
            is_ok = is_ok || this.isEnUpgradeBreakLev(en_upgrade_cpet);
        }

        if (is_ok)
        {
            UILogic.AddFlag("PetStrongControlAddDelUpgradeRedFlag");
        }
        else
        {
            UILogic.RemoveFlag("PetStrongControlAddDelUpgradeRedFlag");
        }
    }

    public bool isEnUpgradeBreakLev(entity.ChPet ch_pet)
    {
        bool is_ok = false;

        // The break-level config is looked up by the current cap. A missing config, or a cap of
        // zero, means no breakthrough dot.
        entity.PetBreakLevBase pet_break_lev_base = PetUtils.GetEnBreakLevBase(ch_pet.max_level);
        PackageModel pm = PluginMM.packageControl.model;

        if (ch_pet.max_level > 0)
        {
            // Requires the pet to sit exactly at or above its cap, and enough of the breakthrough
            // item as listed by the config.
            if ((ch_pet.level >= ch_pet.max_level) && (pet_break_lev_base != null))
            {
                entity.PetBase base_data = DB.PetBaseMap[ch_pet.pet_id];
                int own_num = pm.GetEquipNumberByID(pet_break_lev_base.need_equip_id, false);
                // 当需要的突破道具足够时
                if (pet_break_lev_base.need_equip_num <= own_num)
                    is_ok = true;
            }
        }
        return is_ok;
    }

    public bool isEnUpgradeAutoEat(entity.ChPet ch_pet)
    {
        // 未达最大等级，且未达角色等级
        bool is_ok = false;

        // A pet at its level cap or at the role's level cannot gain levels, so no eat dot is
        // raised for it.
        bool is_cur_break_lev = ch_pet.level >= ch_pet.max_level || ch_pet.level >= PluginMM.role.model.role.level;
        if (!is_cur_break_lev)
        {
            // Builds the full table of edible items. Only the keys are used below, each tested for
            // auto-eat and affordability.
            System.Collections.Hashtable en_eats = this.GetEnEatEquips(false);

            if (en_eats.Count > 0)
            {
                int own_silver = PluginMM.role.model.role.silver;
                int exp_1silver = PluginMM.pet.model.x_pet_exp_2_1silver;

                foreach (System.Collections.DictionaryEntry de in en_eats)
                {
                    int equip_base_id = Convert.ToInt32(de.Key);

                    entity.EquipBase equip_base = DB.EquipBaseMap[equip_base_id];

                    bool is_can_auto_eat = this.isEnAutoEatEquip(equip_base);
                    if (!is_can_auto_eat)
                        continue;

                    int en_eat_equip_exp = this.model.GetAddExpByEquip(equip_base_id, 1);
                    // The silver cost to eat one unit is rounded up. For example, 250 exp at 100
                    // exp per silver gives ceil(2.5) = 3 silver.
                    int use_silver_num = (int)UnityEngine.Mathf.Ceil(en_eat_equip_exp * 1F / exp_1silver);

                    // The first auto-eat item whose single unit is affordable sets the result to
                    // true and ends the loop.
                    is_ok = own_silver >= use_silver_num;
                    if (is_ok)
                    {
                        break;
                    }
                }
            }
        }
        return is_ok;
    }
    // ==================== 混沌
    // 加/去除混沌碎片红点
    public void AddDelChaosRedFlag()
    {
        // The dot is raised when function 16 is open, at least one strengthenable pet has a chaos
        // stat below its cap, and at least 10 of the material item are owned.
        bool is_ok = false;
        bool is_bool = PluginMM.func_open.IsFuncOpen(16);

        if (is_bool)
        {
            List<entity.ChPet> cpets = PluginMM.pet.model.GetEnStrongChPets(false);

            if (cpets.Count > 0)
            {
                bool is_not_max = false;
                // Stops at the first pet that has not reached its caps. If every pet is maxed, the
                // material is never counted.
                foreach (entity.ChPet cpet in cpets)
                {
                    is_not_max = !this.isChaosAllReachMaxValue(cpet);
                    if (is_not_max)
                        break;
                }

                if (is_not_max)
                {
                    int all_sui_num = PluginMM.packageControl.model.GetEquipNumberByID(21010002, false);
                    is_ok = all_sui_num >= 10; // 材料足够时
                }
            }
        }

        if (is_ok)
        {
            UILogic.AddFlag("PetStrongControlAddDelChaosRedFlag");
        }
        else
        {
            UILogic.RemoveFlag("PetStrongControlAddDelChaosRedFlag");
        }
    }

    /// <summary>
    /// 混沌属性是否达到现在能分配的最大值
    /// </summary>
    /// <param name="ch_pet"></param>
    /// <returns></returns>
    public bool isChaosAllReachMaxValue(entity.ChPet ch_pet)
    {
        // Checks four chaos fields against the caps from PetUtils.GetChaosMaxValue, one after
        // another. It stops at the first field that is still below its cap.
        bool is_ok = true;

        int star_num = 0;

        entity.PetBase pet_base = DB.PetBaseMap[ch_pet.pet_id];

        // The step count is star divided by add_star. For example, star 6 with add_star 3 gives 2.
        // Pets with add_star of zero or less use 0, which avoids dividing by zero.
        if (pet_base.add_star > 0)
            star_num = ch_pet.star / pet_base.add_star;

        int max_star_val = PetUtils.GetChaosMaxValue("PetStrongControlIsChaosAllReachMaxValue", star_num, ch_pet.level);

        is_ok = max_star_val <= ch_pet.chaos_douzhi;

        if (is_ok)
        {
            int max_attack_val = PetUtils.GetChaosMaxValue("PetStrongControlIsChaosAllReachMaxValue", star_num, ch_pet.level);

            is_ok = max_attack_val <= ch_pet.chaos_addi_harm;

            if (is_ok)
            {
                int max_wu_xing_val = PetUtils.GetChaosMaxValue("PetStrongControlIsChaosAllReachMaxValue", star_num, ch_pet.level);

                is_ok = max_wu_xing_val <= ch_pet.chaos_attack;

                if (is_ok)
                {
                    int max_aoyi_val = PetUtils.GetChaosMaxValue("PetStrongControlIsChaosAllReachMaxValue", star_num, ch_pet.level);

                    is_ok = max_aoyi_val <= ch_pet.chaos_luck;
                }
            }

        }

        return is_ok;
    }

    /// <summary>
    /// A per-pet version of the chaos check: this pet is below its caps and at least 10 of the
    /// material are owned.
    /// </summary>
    public bool isHasRedFlag(entity.ChPet ch_pet)
    {
        bool is_ok = false;

        bool is_bool = this.isChaosAllReachMaxValue(ch_pet);
        if (!is_bool)
        {
            int sui_num = PluginMM.packageControl.model.GetEquipNumberByID(21010002, false);
            is_ok = sui_num >= 10;
        }

        return is_ok;
    }

    // ==================== 升级品质
    // 增加一个宠物升级品质的红点
    public void AddDelUpQualityRedFlag()
    {
        // Raised when function 121 is open and any strengthenable pet passes isEnUpQuality.
        bool is_ok = false;
        List<entity.ChPet> cpets = PluginMM.pet.model.GetEnStrongChPets(false);

        bool is_continue = PluginMM.func_open.IsFuncOpen(121);
        entity.ChPet cpet;
        for (int i = 0; !is_ok && is_continue && cpets.Count > 0 && i < cpets.Count; i++)
        {
            cpet = cpets[i];
            is_ok = this.isEnUpQuality(cpet);
        }

        if (is_ok)
        {
            UILogic.AddFlag("PetStrongControlAddDelUpQualityRedFlag");
        }
        else
        {
            UILogic.RemoveFlag("PetStrongControlAddDelUpQualityRedFlag");
        }
    }

    /// <summary>
    /// 判断是否能达到宠物提升品质基本条件
    /// </summary>
    /// <param name="ch_pet"></param>
    /// <returns></returns>
    public bool isEnUpQuality(entity.ChPet ch_pet)
    {
        // The do/while(false) block allows early exits. Any failed requirement leaves the result
        // false, and a pet that passes them all is finally gated by aptitude.
        bool is_ok = false;
        bool is_bool;
        entity.PetBase pet_base;
        entity.PetUpQualityBase upq_base;
        CsvDataCache<int, entity.PetUpQualityBase> all_upqs = DB.PetUpQualityBaseMap;
        do
        {
            // Only pets whose client_in_bar_id is in the range 3–12 inclusive must have aptitude
            // above 10. Other pets skip this check.
            is_bool = ch_pet.client_in_bar_id < 3 || ch_pet.client_in_bar_id > 12;
            if (!is_bool)
            {
                pet_base = DB.PetBaseMap[ch_pet.pet_id];
                is_bool = pet_base.aptitude > 10;
                if (!is_bool)
                    break;
            }

            // The config key is built from the base id and the current jieshu. For example, base
            // 2035 at jieshu 2 gives 203502.
            int next_pet_id = ch_pet.pet_id * 100 + ch_pet.jieshu;

            is_bool = all_upqs.HasKey(next_pet_id);
            if (!is_bool)
                break;

            upq_base = all_upqs[next_pet_id];

            is_bool = upq_base != null;
            if (!is_bool)
                break;

            // 高阶时需要功能开启
            is_bool = upq_base.jieshu < 6 || PluginMM.func_open.IsFuncOpen(145);
            // At jieshu 6 and above, function 145 must also be open.
            if (!is_bool)
                break;

            // 银两足够
            bool is_silver = PluginMM.role.model.role.silver >= upq_base.need_silver;

            is_bool = is_silver;
            if (!is_bool)
                break;

            // 装备材料足够
            if (upq_base.need_equips != null)
            {
                PackageModel pm = PluginMM.packageControl.model;
                bool is_enough = true;
                // Every listed material must be owned in the required amount. The first shortfall
                // fails the whole check.
                foreach (DictionaryEntry de in upq_base.need_equips)
                {
                    int equip_id = Convert.ToInt32(de.Key);
                    int need_num = Convert.ToInt32(de.Value);

                    int own_num = pm.GetEquipNumberByID(equip_id, false);
                    if (own_num < need_num)
                    {
                        is_enough = false;
                        break;
                    }
                }
                if (!is_enough)
                    break;
            }

            pet_base = DB.PetBaseMap[ch_pet.pet_id];
            // The final requirement is aptitude 10 or more, even when every earlier requirement
            // passed.
            is_ok = pet_base.aptitude >= 10;
        }
        while (false);
        return is_ok;
    }

    // ==================== 吉承子分
    public int GetChchengNeedShouhun(entity.ChPet chcheng_cpet, entity.ChPet jicheng_cpet)
    {
        // Returns the shouhun cost: the source pet's eaten-pet count times (twice the target's
        // base shouhun minus an offset). The offset is the source's base shouhun, doubled when
        // both aptitudes are equal.
        entity.PetBase chcheng_pet_base = DB.PetBaseMap[chcheng_cpet.pet_id];
        entity.PetBase jicheng_pet_base = DB.PetBaseMap[jicheng_cpet.pet_id];
        int shouhun_num;
        if (jicheng_pet_base.aptitude == chcheng_pet_base.aptitude)
        {
            shouhun_num = chcheng_pet_base.shouhun_num * 2;
        }
        else
        {
            shouhun_num = chcheng_pet_base.shouhun_num;
        }
        int jcc_num = shouhun_num;

        // Different aptitudes, for example: source shouhun 5, target 8, eat_pet_num 3 gives 3 ×
        // (16 − 5) = 33. With equal aptitudes the offset becomes 10, giving 3 × 6 = 18.
        int need_hunsh = chcheng_cpet.eat_pet_num * (jicheng_pet_base.shouhun_num * 2 - jcc_num);
        return need_hunsh;
    }

    /// <summary>
    /// Checks the cost on the client before sending the request. If the player is short, it shows a
    /// tip and the item-get view for the currency item instead.
    /// </summary>
    public void Chcheng(entity.ChPet chcheng_cpet, entity.ChPet jicheng_cpet)
    {
        entity.PetBase chcheng_pet_base = DB.PetBaseMap[chcheng_cpet.pet_id];
        entity.PetBase jicheng_pet_base = DB.PetBaseMap[jicheng_cpet.pet_id];

        int need_shouhun_num = this.GetChchengNeedShouhun(chcheng_cpet, jicheng_cpet);

        int curr_shouhun = PluginMM.role.model.role.shouhun;

        bool is_enough = curr_shouhun >= need_shouhun_num;

        if (!is_enough)
        {
            BaseMM.notice.ShowTip(Lang.GetString("pet_chcheng/pet_chcheng_shouhun_not_enough"), false, false);
            PluginMM.packageControl.ShowItemGet(21010007);
            return;
        }

        this.model.SendPetChcheng(chcheng_cpet.id, jicheng_cpet.id);
    }

    /// <summary>
    /// 吉承子分可进行传承的宠物
    /// </summary>
    /// <returns></returns>
    public List<entity.ChPet> GetEnChchengChPets()
    {
        // Returns the pets that can pass on their growth. A pet is kept if it has a positive star
        // or a level above 15.
        List<entity.ChPet> return_chpets = new List<entity.ChPet>();

        List<entity.ChPet> all_chpets = PluginMM.pet.model.PetsList;

        SafeDictionary<int, entity.PetBase> pet_base_map = DB.PetBaseMap;
        for (int i = 0; i < all_chpets.Count; i++)
        {
            entity.ChPet chpet = all_chpets[i];
            entity.PetBase petbase = pet_base_map[chpet.pet_id];

            if (chpet.star <= 0 && chpet.level <= 15)
                continue;
            return_chpets.Add(chpet);
        }

        // Sorted with ChchengPetsCmp, so higher-star pets come first.
        SortUtils.InsertionSort(return_chpets, ChchengPetsCmp);

        return return_chpets;
    }

    /// <summary>
    /// The order is star descending, then aptitude ascending, then level descending. Pets tying on
    /// all three compare equal.
    /// </summary>
    int ChchengPetsCmp(entity.ChPet a, entity.ChPet b)
    {
        int result = 0;
        do
        {
            // 星级高的排在前面
            if (a.star < b.star)
            {
                result = 1;
                break;
            }
            if (a.star > b.star)
            {
                result = -1;
                break;
            }

            // 资质低的排在前面
            entity.PetBase petbase_a = _pet_base_map[a.pet_id];
            entity.PetBase petbase_b = _pet_base_map[b.pet_id];
            if (petbase_a.aptitude < petbase_b.aptitude)
            {
                result = -1;
                break;
            }
            if (petbase_a.aptitude > petbase_b.aptitude)
            {
                result = 1;
                break;
            }

            // 等级高的排在前面
            if (a.level < b.level)
            {
                result = 1;
                break;
            }
            if (a.level > b.level)
            {
                result = -1;
                break;
            }
        }
        while (false);
        return result;
    }

    /// <summary>
    /// 得到吉承子分的可进行被传承的宠物
    /// </summary>
    /// <param name="chcheng_pet"></param>
    /// <returns></returns>
    public List<entity.ChPet> GetEnJichengChPets(entity.ChPet chcheng_pet)
    {
        // Returns the pets that can receive inheritance from chcheng_pet. They must have no star,
        // be a different pet, and have aptitude at least equal to the source's.
        List<entity.ChPet> return_chpets = new List<entity.ChPet>();

        PetModel model = PluginMM.pet.model;
        qishiModel qshmodel = PluginMM.qishi.model;
        List<entity.ChPet> all_chpets = model.PetsList;

        SafeDictionary<int, entity.PetBase> pet_base_map = DB.PetBaseMap;
        entity.PetBase chcheng_pet_base = pet_base_map[chcheng_pet.pet_id];

        // Computed once for the source. If the source is fighting, in heti or in the troop,
        // candidates in those same groups are excluded.
        bool chcheng_pet_in_fanhats = model.IsFightOrHeti(chcheng_pet.id) || qshmodel.isPetInTroop(chcheng_pet.id);
        for (int i = 0; i < all_chpets.Count; i++)
        {
            entity.ChPet chpet = all_chpets[i];
            entity.PetBase petbase = pet_base_map[chpet.pet_id];
            if (chpet.star > 0) continue;

            // 不能和自已
            if (chcheng_pet.id == chpet.id) continue;

            // 资质只能小于等吉承子分的宠物传承
            if (chcheng_pet_base.aptitude > petbase.aptitude) continue;
            
            // 如果传承吉宠在反悔宠物里需要反悔宠物中其它宠物不能传承
            if (chcheng_pet_in_fanhats && (model.IsFightOrHeti(chpet.id) || qshmodel.isPetInTroop(chpet.id))) continue;

            return_chpets.Add(chpet);
        }

        // Must be set before the sort, because JichengPetsCmp reads this field instead of taking
        // the source as an argument.
        _gjc_chcheng_pet_sort_id = chcheng_pet_base.sort_id;

        SortUtils.InsertionSort(return_chpets, JichengPetsCmp);

        return return_chpets;
    }

    /// <summary>
    /// The order is aptitude descending, then pets sharing the source's sort_id first, then sort_id
    /// ascending.
    /// </summary>
    int JichengPetsCmp(entity.ChPet a, entity.ChPet b)
    {
        int result = 0;
        do
        {
            entity.PetBase petbase_a = _pet_base_map[a.pet_id];
            entity.PetBase petbase_b = _pet_base_map[b.pet_id];

            // 资质高的排在前面
            if (petbase_a.aptitude > petbase_b.aptitude)
            {
                result = -1;
                break;
            }
            if (petbase_a.aptitude < petbase_b.aptitude)
            {
                result = 1;
                break;
            }

            // 与传承宠物同类的排在前面
            bool is_same_a = petbase_a.sort_id == _gjc_chcheng_pet_sort_id;
            bool is_same_b = petbase_b.sort_id == _gjc_chcheng_pet_sort_id;
            if (is_same_a && !is_same_b)
            {
                result = -1;
                break;
            }
            if (!is_same_a && is_same_b)
            {
                result = 1;
                break;
            }

            if (petbase_a.sort_id > petbase_b.sort_id)
            {
                result = 1;
                break;
            }
            if (petbase_a.sort_id < petbase_b.sort_id)
            {
                result = -1;
                break;
            }
        }
        while (false);
        return result;
    }

    /// <summary>
    /// 宠物幻化的增加属性
    /// </summary>
    /// <param name="ch_pet"></param>
    /// <returns></returns>
    public entity.Effects GetHuanhuaNextAddEffects(entity.ChPet ch_pet)
    {
        // The current star is used to pick the next huanhua tier. If no tier matches or add_star
        // is zero or less, an empty Effects is returned.
        int next_star = ch_pet.star;
        entity.PetBase petbase = DB.PetBaseMap[ch_pet.pet_id];

        entity.Effects all_add_efc = new entity.Effects();

        bool is_bool = petbase.add_star <= 0;
        if (!is_bool)
        {
            // The tier is found by dividing star by add_star and looking for the entry with one
            // more. For example, star 4 with add_star 2 gives 2, so the entry with huanhua_num 3
            // is used.
            int next_huanhua_num = next_star / petbase.add_star;

            all_add_efc = new entity.Effects();

            // 所有幻化技能的增加属性
            List<entity.PetHuanhuaBase> huanhua_list = DB.PetHuanhuaBaseList;
            for (int i = 0; i < huanhua_list.Count; i++)
            {
                entity.PetHuanhuaBase huanhua_base = huanhua_list[i];
                if (huanhua_base.pet_sort_id == petbase.sort_id && huanhua_base.huanhua_num == next_huanhua_num + 1)
                {
                    entity.Effects effects = new entity.Effects();
                    ConvertUtils.CopyProbufFields(huanhua_base, effects);
                    // The raw tier values are copied, then scaled by the pet's percentage effects
                    // through EntityObjPercMulti before being returned.
                    entity.Effects add_efc = PluginMM.pet.GetPetPercEffectValues(ch_pet, null);
                    EntityUtils.EntityObjPercMulti(ref effects, add_efc);
                    all_add_efc = effects;
                    break;
                }
            }

        }

        return all_add_efc;
    }

    /// <summary>
    /// 出战和合体宠物中更适合进行传承的宠物
    /// </summary>
    /// <param name="ch_pet"></param>
    /// <returns></returns>
    public entity.ChPet GetChchengForBetterCPet(entity.ChPet ch_pet)
    {
        // Looks among the fight and heti pets that have a positive star. It returns the first one
        // of quality 2 or more with the same sort_id and lower aptitude than ch_pet.
        if (ch_pet == null)
        {
            Log.LogError("GetChchengForBetterCPet error :: ch_pet == null");
            return null;
        }

        entity.PetBase pet_base = DB.PetBaseMap[ch_pet.pet_id];
        if (pet_base == null)
        {
            Log.LogError("GetChchengForBetterCPet error :: pet_base == null, pet_id: {0}", ch_pet.pet_id);
            return null;
        }

        int min_quality = 2;
        List<entity.ChPet> cpets = this._pet_ctrl.model.GetHetiAndFightCPet(0ul, false);
        List<entity.ChPet> low_cpets = new List<entity.ChPet>();
        if (cpets != null)
        {
            foreach (entity.ChPet cpet in cpets)
            {
                if (cpet.star <= 0)
                    continue;

                entity.PetBase cpet_base = DB.PetBaseMap[cpet.pet_id];

                // 同类且资质更低的宠物
                bool is_same_low = cpet_base.quality >= min_quality && pet_base.sort_id == cpet_base.sort_id && cpet_base.aptitude < pet_base.aptitude;
                if (is_same_low)
                    return cpet;

                // When there is no same-sort match, candidates are kept only if ch_pet has
                // aptitude 7 or more and they have 6 or less. For example, a new aptitude-9 pet
                // against team pets with aptitude 5 and 6 selects the 5.
                if (cpet_base.aptitude <= 6 && pet_base.aptitude >= 7)
                    low_cpets.Add(cpet);
            }
        }

        if (low_cpets.Count <= 0)
            return null;

        // Sorted by aptitude ascending. On a tie, a pet with client_in_bar_id 2 comes first.
        low_cpets.Sort((pet_a, pet_b) =>
        {
            entity.PetBase base_a = DB.PetBaseMap[pet_a.pet_id];
            entity.PetBase base_b = DB.PetBaseMap[pet_b.pet_id];
            if (base_a.aptitude < base_b.aptitude)
                return -1;
            if (base_a.aptitude > base_b.aptitude)
                return 1;

            bool is_a_in_bar = pet_a.client_in_bar_id == 2;
            bool is_b_in_bar = pet_b.client_in_bar_id == 2;
            if (is_a_in_bar && !is_b_in_bar)
                return -1;
            if (!is_a_in_bar && is_b_in_bar)
                return 1;
            return 0;
        });

        return low_cpets[0];
    }


    /// <summary>
    /// 出战和合体宠物中幻化所需的最低幻璟数量
    /// </summary>
    /// <returns></returns>
    public int GetNeedMinHuanjingNum()
    {
        // Returns the smallest huanjing cost among fight and heti pets not yet at max star. A
        // result of 0 means no pet qualifies, which also happens when the list is null.
        int rjingNum = 0;
        List<entity.ChPet> cpets = this._pet_ctrl.model.GetHetiAndFightCPet(0ul);
        if (cpets == null)
        {
            return 0;
        }

        SafeDictionary<int, entity.PetBase> petbases = DB.PetBaseMap;
        foreach (entity.ChPet chPet in cpets)
        {
            entity.PetBase petBase = petbases[chPet.pet_id];
            if (petBase.max_star <= chPet.star)
                continue;

            int rjingval = PetUtils.GetHuanhuaNeedHuanjing(chPet.star, petBase);
            // Zero doubles as "not set yet". For example, costs of 30 then 20 end at 20.
            if ((rjingNum == 0) || (rjingNum > rjingval))
            {
                rjingNum = rjingval;
            }
        }
        return rjingNum;
    }
    /// <summary>
    /// 播放品质提升效果
    /// </summary>
    /// <returns></returns>
    public IEnumerator PlayPetUpQualityEffect(int old_pet_id, int now_pet_id, int star, PetShengeResIds old_shenge_res_ids = null, PetShengeResIds new_shenge_res_ids = null)
    {
        // Fades in a full-screen film panel and plays the effect. It renders the old model and
        // then the new one into a RawImage through the effect's camera, and fades out at the end.
        var et_name = "ui_chongwutisheng";
        float et_duration = 7f;
        int et_height_offset = 1000;

        // Fetches the effect's bundle before it is spawned.
        resource.BundleManager.GetBundle<resource.PrefabBundle>(et_name, true);

        // 模型数据
        var app_data1 = new PetAppearData();
        app_data1.SetBaseId(old_pet_id);
        if (old_shenge_res_ids != null)
        {
            app_data1.SetShenGeInfo(old_shenge_res_ids.shenwu_res_id, old_shenge_res_ids.shengyi_res_id, old_shenge_res_ids.yushi_res_id);
        }
        app_data1.star = star;

        var app_data2 = new PetAppearData();
        app_data2.SetBaseId(now_pet_id);
        if (new_shenge_res_ids != null)
        {
            app_data2.SetShenGeInfo(new_shenge_res_ids.shenwu_res_id, new_shenge_res_ids.shengyi_res_id, new_shenge_res_ids.yushi_res_id);
        }
        app_data2.star = star;

        // Each model gets its own holder GameObject. Each holder is later parented under the
        // effect node, so the two models can be switched by reparenting and deactivating.
        var old_appear = new obj.FighterAppear();
        GameObject go_raw_image_trans1 = new GameObject("RawImageTrans0");
        old_appear.Init(go_raw_image_trans1, true);
        old_appear.SetData(app_data1);

        var now_appear = new obj.FighterAppear();
        GameObject go_raw_image_trans2 = new GameObject("RawImageTrans1");
        now_appear.Init(go_raw_image_trans2, true);
        now_appear.SetData(app_data2);

        // 隐藏UI面板
        var hide_ui_panel = new FilmViewPanel(FilmViewType.Full, 5000);
        hide_ui_panel.Show();
        // Waits for the 0.6-second fade-in of the cover panel before building the image.
        yield return Task.Call(hide_ui_panel.ChangeAlpha(0f, 1f, TweenUtils.GetTimeNow(true), 0.6f, true));

        // 模型显示的RawImage
        var go_raw_image = new GameObject("CrawRawImage");
        go_raw_image.AddComponent<RawImage>();
        var raw_image = go_raw_image.GetComponent<RawImage>();
        var raw_image_trans = go_raw_image.GetComponent<RectTransform>();

        raw_image_trans.anchorMin = new Vector2(0, 0);
        raw_image_trans.anchorMax = new Vector2(1, 1);
        raw_image_trans.offsetMin = new Vector2(20f, 20f);
        raw_image_trans.offsetMax = new Vector2(20f, 20f);

        GameObjectUtils.SetParent(go_raw_image, hide_ui_panel.gameObject, true);

        // The render texture matches the screen size. The RawImage stays inactive until the camera
        // writes into it, so an empty texture is never shown.
        raw_image.texture = RenderTextureUtils.Create("RawImageTrans", Screen.width, Screen.height, true, 0.75f, false);
        go_raw_image.SetActive(false);

        // 添加特效
        Vector3 et_pos = new Vector3(0, et_height_offset, 0);
        var et = BaseApp.simpleEffect.AddEffect(et_name, et_pos, duration: et_duration);

        // Registers the teardown before the wait for the effect node below. It stops the effect,
        // hides the panel and destroys both models, the texture and the image object.
        Task.SetLeave(() =>
        {
            if (!et.IsStopped)
                et.StopNow();
            hide_ui_panel.Hide();
            old_appear.Destroy(true);
            now_appear.Destroy(true);
            UnityEngine.Object.Destroy(raw_image.texture);
            UnityEngine.Object.Destroy(go_raw_image);
        });

        // 等待特效节点加载，最多等待5秒
        Transform et_tra_ch1c = null;
        long start_ms = TimeUtils.GetServerTimeMs();
        // Polls for the "ch1c" node with a 100 pause between tries. It gives up once more than
        // 5000 ms of server time has passed since the start.
        while (et_tra_ch1c == null)
        {
            if (TimeUtils.GetServerTimeMs() > start_ms + 5000)
                yield break;

            et_tra_ch1c = et.FindEffectChild("ch1c");
            if (et_tra_ch1c == null)
                yield return 100;
        }

        // 模型摄像机渲染到RawImage的纹理上
        var app_camera = et.FindEffectChild("mh_chongwutisheng").GetComponent<Camera>();
        // The camera is pushed above others, its RoomConfig is disabled, and it is pointed at the
        // RawImage texture.
        app_camera.depth = 200f;
        app_camera.GetComponent<RoomConfig>().enabled = false;
        app_camera.targetTexture = raw_image.texture as RenderTexture;

        go_raw_image.SetActive(true);

        // 先显示提升前的模型
        GameObjectUtils.SetParent(go_raw_image_trans1, et_tra_ch1c.gameObject, true);
        // Shows the old model for 6000, then the new model for 1200, then waits for the 0.5-second
        // fade-out.
        yield return 6000;

        // 再显示提升后的模型
        go_raw_image_trans1.SetActive(false);
        GameObjectUtils.SetParent(go_raw_image_trans2, et_tra_ch1c.gameObject, true);
        yield return 1200;

        yield return Task.Call(hide_ui_panel.ChangeAlpha(1f, 0f, TweenUtils.GetTimeNow(true), 0.5f, true));
    }
}
