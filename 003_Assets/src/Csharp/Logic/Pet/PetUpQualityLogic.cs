/*
 * Drives a pet quality-upgrade panel for the pet selected in the root PetMainPanel. It shows the
 * pet's current stats, a preview of the stats after the next step, and the items and silver that
 * step needs, then sends the upgrade request. The next step is looked up in DB.PetUpQualityBaseMap
 * by pet_id * 100 + jieshu; when there is no entry, the pet counts as maxed. UpdateUI is the one
 * redraw path, called on show, on pet selection, on package changes and after the upgrade event.
 * DoUpQuality stores _old_pet_id just before sending, so OnPetUpQualityEvent can compare it with
 * the returned id and decide whether to play the transform effect.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using entity;
using mygui2;

class PetUpQualityLogic : UILogic
{
    /// <summary>
    /// Item id appended as the last consume row; SetEquipItemData recognises it and reads the
    /// role's silver instead of a package count.
    /// </summary>
    private const int SILVER_EQUIP_ID = 21011501;

    private PetControl _pet_ctrl;
    private PetStrongControl _pet_strong_ctrl;

    private PetMainPanel _pet_main_panel;
    /// <summary>
    /// Pet id captured by DoUpQuality after its checks pass; 0 means no upgrade was started from
    /// this panel since the last OnShow, and OnPetUpQualityEvent then only redraws.
    /// </summary>
    private int _old_pet_id;

    protected override void OnInit()
    {
        // Both handlers are removed again in OnTerm, so these subscriptions and those removals
        // have to stay paired.
        _pet_strong_ctrl.model.OnPetUpQualityEvent += OnPetUpQualityEvent;
        PluginMM.packageControl.model.OnPackageItemUpdate += OnPackageItemUpdate;
    }

    protected override void OnShow()
    {
        // UpdateUI and DoUpQuality read the selected pet through this reference, so it is
        // refreshed on every show.
        _pet_main_panel = GetRootLogic() as PetMainPanel;
        // Cleared on show so that a completion event arriving before any click here skips the
        // effect and just redraws.
        _old_pet_id = 0;
        UpdateUI();
    }

    protected override void OnHide()
    {
    }

    protected override void OnTerm()
    {
        _pet_strong_ctrl.model.OnPetUpQualityEvent -= OnPetUpQualityEvent;
        PluginMM.packageControl.model.OnPackageItemUpdate -= OnPackageItemUpdate;
    }

    protected override void OnClick(string id)
    {
        switch (id)
        {
            case "btn_up_quality":
                DoUpQuality();
                break;
            case "btn_help":
                PluginMM.qishi.showAssistopenPanel();
                break;
        }
    }

    /// <summary>
    /// UpdateUI reads the selection back from the main panel, so the passed pet is not needed here.
    /// </summary>
    public void OnSelectedCPet(ChPet cpet)
    {
        UpdateUI();
    }

    private void OnPetUpQualityEvent(int pet_id)
    {
        BaseMM.notice.ShowTip(Lang.GetString("L2364"));

        bool is_old_cpet = (_old_pet_id <= 0) ? false : true;
        // When hidden, UpdateUI returns at once, so only the tip is shown; with no recorded pet
        // there is nothing to animate.
        if (Visible == false || is_old_cpet == false)
        {
            UpdateUI();
            return;
        }

        ChPet ch_pet = _pet_main_panel.GetSelectedChPet();
        // The effect plays only when the upgrade changed the pet's id. For example, _old_pet_id
        // 1001 and event id 1002 start the task from 1001 to 1002 with the pet's current star; an
        // event with id 1001 only redraws.
        if (_old_pet_id != pet_id)
        {
            StartTask("task_pet_up_quality", _pet_strong_ctrl.PlayPetUpQualityEffect(_old_pet_id, pet_id, ch_pet.star));
        }
        UpdateUI();
    }

    private void OnPackageItemUpdate()
    {
        UpdateUI();
    }

    private void UpdateUI()
    {
        if (Visible == false)
        {
            return;
        }
        // With no selection the widgets keep whatever was drawn last.
        ChPet ch_pet = _pet_main_panel.GetSelectedChPet();
        if (ch_pet == null)
        {
            return;
        }
        PetBase pet_base = DB.PetBaseMap[ch_pet.pet_id];
        GameObject go_aptitude_tip = FindChild("aptitude_tip", false, true);
        // Pets below aptitude 10 cannot use the panel: every child is hidden and only aptitude_tip
        // is shown.
        if (pet_base.aptitude < 10)
        {
            gameObject.SetChildsActiveIfNeed(false);
            go_aptitude_tip.SetActiveIfNeed(true);
            return;
        }

        PetUpQualityBase pet_up_quality_base_next = null;
        // Example: pet_id 1234 at jieshu 3 gives key 123403, which means jieshu values must stay
        // below 100 for keys of different pets not to overlap.
        int pet_up_quality_base_key = ch_pet.pet_id * 100 + ch_pet.jieshu;
        if (DB.PetUpQualityBaseMap.HasKey(pet_up_quality_base_key))
        {
            pet_up_quality_base_next = DB.PetUpQualityBaseMap[pet_up_quality_base_key];
        }

        bool is_max = pet_up_quality_base_next == null;
        // A step that exists is still treated as maxed when its jieshu is 6 or more and function
        // 145 is not open.
        if (is_max == false && pet_up_quality_base_next.jieshu >= 6 && IsFuncOpen(145) == false)
        {
            is_max = true;
        }

        GameObject go_up_quality_done = FindChild("done_fates", false, true);
        GameObject go_max_flag = FindChild("max_flag", false, true);
        // Maxed state: all children are hidden, and then the done and max markers are shown again;
        // passing null keeps only the current pet card and hides the preview cards.
        if (is_max == true)
        {
            gameObject.SetChildsActiveIfNeed(false);
            go_up_quality_done.SetActiveIfNeed(true);
            go_max_flag.SetActiveIfNeed(true);
            UpdatePetInfosUI(ch_pet, null);
            UpdateAssistIconUI();
            return;
        }

        // A previous draw may have hidden all children, so they are re-enabled first and the three
        // state markers are hidden again.
        gameObject.SetChildsActiveIfNeed(true);
        go_aptitude_tip.SetActiveIfNeed(false);
        go_up_quality_done.SetActiveIfNeed(false);
        go_max_flag.SetActiveIfNeed(false);
        UpdatePetInfosUI(ch_pet, pet_up_quality_base_next);

        string no_free_yuanfens = "";
        bool is_yuanfens_free = true;
        // The warning is added only when the pet is fighting or heti or is in a troop, the next
        // step has jieshu 0, aptitude is exactly 10, and IsLostYuanfens reports true. DoUpQuality
        // checks the same condition to ask for confirmation.
        if (_pet_ctrl.model.IsFightOrHeti(ch_pet.id) == true || PluginMM.qishi.model.isPetInTroop(ch_pet.id) == true)
        {
            if (pet_up_quality_base_next.jieshu == 0 && pet_base.aptitude == 10)
            {
                is_yuanfens_free = !_pet_ctrl.model.IsLostYuanfens(ch_pet);
            }
        }
        if (is_yuanfens_free == false)
        {
            no_free_yuanfens = " " + HtmlUtils.SetColor(Lang.GetString("L2260", new object[] { 10, PetUtils.GetPetSortName(pet_base.sort_id) }), TextStyleId.Warning);
        }
        FindChild("next_fates", false, true).SetText("FATE_INFO_HEAD" + pet_up_quality_base_next.new_fate_info + no_free_yuanfens + "FATE_INFO_TAIL");

        UpdateConsumeUI(ch_pet, pet_up_quality_base_next);
        UpdateAssistIconUI();
    }

    private void UpdateAssistIconUI()
    {
        // The help button is looked up without the strict flag; if it is absent, nothing is drawn.
        GameObject go_level = FindChild("btn_help", false, false);
        if (go_level == null)
        {
            return;
        }
        // Function 148 gates the button; when it is open, the total from GetJieshuTotal is shown
        // in txt_status.
        if(PluginMM.func_open.IsFuncOpen(148) == false)
        {
            go_level.SetActive(false);
            return;
        }
        int total = PluginMM.pet.model.GetJieshuTotal();
        go_level.SetActive(true);
        go_level.FindChild("txt_status", false, true).SetText(total.ToString());
    }

    /// <summary>
    /// The first card always shows the pet as it is now. A null step hides cards two and three.
    /// With is_up_quality == 1 the step turns the pet into next_pet_id, previewed by
    /// GetUpQualityNextEffectsStr; otherwise the same pet is previewed at the new jieshu by
    /// GetUpQualityNextEffectsStr2.
    /// </summary>
    private void UpdatePetInfosUI(ChPet ch_pet, PetUpQualityBase pet_up_quality_base)
    {
        GameObject go_info1 = FindChild("pet_info1", false, true);
        GameObject go_left1 = go_info1.FindChild("left", false, true);
        PetBase pet_base = DB.PetBaseMap[ch_pet.pet_id];
        string nick = PetUtils.GetPetNick(pet_base.nick, ch_pet);

        PetUIExt.SetPetBoxUI(go_info1.FindChild("pet_box", false, true), ch_pet, false, false);
        go_left1.FindChild("title", false, true).SetText(nick);
        go_left1.FindChild("info", false, true).SetText(GetChPetBaseEffectsStr(ch_pet));

        GameObject go_info2 = FindChild("pet_info2", false, true);
        GameObject go_left2 = go_info2.FindChild("left", false, true);
        GameObject go_info3 = FindChild("pet_info3", false, true);
        bool is_old_cpet = (pet_up_quality_base == null) ? false : true;

        if (is_old_cpet == false)
        {
            go_info3.SetActiveIfNeed(false);
            go_info2.SetActiveIfNeed(false);
            return;
        }

        go_info3.SetActiveIfNeed(true);
        go_info2.SetActiveIfNeed(true);
        if (pet_up_quality_base.is_up_quality != 1)
        {
            PetUIExt.SetPetBoxUI(go_info2.FindChild("pet_box", false, true), pet_base.id, ch_pet.star, ch_pet.client_in_bar_id, ch_pet.level);
            go_left2.FindChild("title", false, true).SetText(PetUtils.GetPetNick(pet_base.nick, pet_up_quality_base.jieshu, ch_pet.shenge_id_hm));
            go_left2.FindChild("info", false, true).SetText(GetUpQualityNextEffectsStr2(ch_pet, pet_up_quality_base));
        }
        else
        {
            PetBase pet_base_next = DB.PetBaseMap[pet_up_quality_base.next_pet_id];
            PetUIExt.SetPetBoxUI(go_info2.FindChild("pet_box", false, true), pet_base_next.id, ch_pet.star, ch_pet.client_in_bar_id, ch_pet.level);
            go_left2.FindChild("title", false, true).SetText(PetUtils.GetPetNick(pet_base_next.nick, pet_up_quality_base.jieshu, ch_pet.shenge_id_hm));
            go_left2.FindChild("info", false, true).SetText(GetUpQualityNextEffectsStr(ch_pet, pet_base_next));
        }
    }

    /// <summary>
    /// Ascending comparer on equip_id returning -1, 0 or 1; for example, ids 500 and 300 give 1, so
    /// 300 is listed first.
    /// </summary>
    private int _cmp_equip_items(EquipItem a, EquipItem b)
    {
        int ret = 0;
        if (a.equip_id >= b.equip_id)
        {
            if (a.equip_id <= b.equip_id)
            {
                ret = 0;
            }
            else
            {
                ret = 1;
            }
        }
        else
        {
            ret = -1;
        }
        return ret;
    }

    private void UpdateConsumeUI(ChPet ch_pet, PetUpQualityBase pet_up_quality_base)
    {
        List list = FindChild<List>("consumes", false, true);
        List<EquipItem> equip_items = EquipUtils.EquipsHtArr2EquipItems(pet_up_quality_base.need_equips, null);
        // Sorting is skipped for zero or one item.
        if (equip_items.Count > 1)
        {
            equip_items.Sort(_cmp_equip_items);
        }
        // The silver row is appended after sorting, so it always comes last whatever the ids of
        // the items.
        EquipItem silver_item = new EquipItem();
        silver_item.equip_id = SILVER_EQUIP_ID;
        silver_item.stack_num = pet_up_quality_base.need_silver;
        equip_items.Add(silver_item);
        // UpdateItems hands each item to SetEquipItemData to fill one row.
        list.UpdateItems<EquipItem>(equip_items, SetEquipItemData);
    }

    private void SetEquipItemData(GameObject go_item, EquipItem equip_item)
    {
        go_item.FindChild("equip_item", false, true).SetEquipBoxUI(equip_item.equip_id, 1, 0, 2);
        int need_num = 0;
        int self_num = 0;
        if (equip_item.equip_id == SILVER_EQUIP_ID)
        {
            self_num = PluginMM.role.model.role.silver;
        }
        else
        {
            self_num = PluginMM.packageControl.model.GetEquipNumberByID(equip_item.equip_id, false);
        }
        need_num = equip_item.stack_num;
        // An owned count below the need is coloured NotEnough; for example, owning 3 of 5 shows
        // "3/5" with the 3 in warning colour.
        string item_str_num = (self_num < need_num) ? HtmlUtils.SetColor(self_num.FormatStackNum(0), TextStyleId.NotEnough) : self_num.FormatStackNum(0);
        go_item.FindChild("title", false, true).SetText(item_str_num + "/" + need_num);
    }

    /// <summary>
    /// Builds four coloured stat entries with single spaces between them, the same layout both
    /// preview methods use.
    /// </summary>
    private string GetChPetBaseEffectsStr(ChPet cpet)
    {
        string[] info_strs = new string[7];
        info_strs[0] = HtmlUtils.SetColor(Lang.GetString("L2144") + ":" + cpet.max_hp, TextStyleId.Normal);
        info_strs[1] = " ";
        info_strs[2] = HtmlUtils.SetColor(Lang.GetString("L2272") + ":" + cpet.min_attack + "-" + cpet.max_attack, TextStyleId.Normal);
        info_strs[3] = " ";
        info_strs[4] = HtmlUtils.SetColor(Lang.GetString("L2320") + ":" + cpet.defence_phy, TextStyleId.Normal);
        info_strs[5] = " ";
        info_strs[6] = HtmlUtils.SetColor(Lang.GetString("L2368") + ":" + cpet.defence_magic, TextStyleId.Normal);

        return string.Concat(info_strs);
    }

    /// <summary>
    /// Previews a step that changes the pet into next_pet_base. For each stat it divides out the
    /// current percentage bonus, adds the difference in base value and in growth times level
    /// between the two PetBase rows, then applies the percentages computed for the new base.
    /// </summary>
    private string GetUpQualityNextEffectsStr(ChPet cpet, PetBase next_pet_base)
    {
        PetBase pet_base = DB.PetBaseMap[cpet.pet_id];
        Effects old_percs = PluginMM.pet.GetPetPercEffectValues(cpet, null, 0);
        Effects new_percs = PluginMM.pet.GetPetPercEffectValues(cpet, next_pet_base, 0);
        // Example: max_hp 1100 with old perc 0.1 gives 1000; a base difference of +50 and a growth
        // difference of 2 at level 10 add 70, giving 1070; a new perc of 0.2 gives 1284. The int
        // cast truncates any fraction.
        int max_hp = (int)((cpet.max_hp * 1f / (1.0 + old_percs.max_hp_perc) + (next_pet_base.init_max_hp - pet_base.init_max_hp) + (next_pet_base.init_grow_max_hp - pet_base.init_grow_max_hp) * cpet.level) * (1.0 + new_percs.max_hp_perc));
        int min_attack = (int)((cpet.min_attack * 1f / (1.0 + old_percs.attack_perc) + (next_pet_base.init_min_attack - pet_base.init_min_attack) + (next_pet_base.init_grow_min_attack - pet_base.init_grow_min_attack) * cpet.level) * (1.0 + new_percs.attack_perc));
        int max_attack = (int)((cpet.max_attack * 1f / (1.0 + old_percs.attack_perc) + (next_pet_base.init_max_attack - pet_base.init_max_attack) + (next_pet_base.init_grow_max_attack - pet_base.init_grow_max_attack) * cpet.level) * (1.0 + new_percs.attack_perc));
        int defence_phy = (int)((cpet.defence_phy * 1f / (1.0 + old_percs.defence_phy_perc) + (next_pet_base.init_defence_phy - pet_base.init_defence_phy) + (next_pet_base.init_grow_defence_phy - pet_base.init_grow_defence_phy) * cpet.level) * (1.0 + new_percs.defence_phy_perc));
        int defence_magic = (int)((cpet.defence_magic * 1f / (1.0 + old_percs.defence_magic_perc) + (next_pet_base.init_defence_magic - pet_base.init_defence_magic) + (next_pet_base.init_grow_defence_magic - pet_base.init_grow_defence_magic) * cpet.level) * (1.0 + new_percs.defence_magic_perc));

        string[] info_strs = new string[7];
        info_strs[0] = HtmlUtils.SetColor(Lang.GetString("L2144") + ":" + max_hp, TextStyleId.Normal);
        info_strs[1] = " ";
        info_strs[2] = HtmlUtils.SetColor(Lang.GetString("L2272") + ":" + min_attack + "-" + max_attack, TextStyleId.Normal);
        info_strs[3] = " ";
        info_strs[4] = HtmlUtils.SetColor(Lang.GetString("L2320") + ":" + defence_phy, TextStyleId.Normal);
        info_strs[5] = " ";
        info_strs[6] = HtmlUtils.SetColor(Lang.GetString("L2368") + ":" + defence_magic, TextStyleId.Normal);

        return string.Concat(info_strs);
    }

    /// <summary>
    /// Previews a step that keeps the same pet. Each stat has its old percentage removed, gains
    /// init_grow * 0.056 * level, and is rescaled by percentages computed for the new jieshu. Extra
    /// effects from the step table are added afterwards.
    /// </summary>
    private string GetUpQualityNextEffectsStr2(ChPet cpet, PetUpQualityBase pet_up_quality_base)
    {
        int pet_jieshu = pet_up_quality_base.jieshu;
        PetBase pet_base = DB.PetBaseMap[cpet.pet_id];
        Effects old_percs = PluginMM.pet.GetPetPercEffectValues(cpet, null, 0);
        Effects new_percs = PluginMM.pet.GetPetPercEffectValues(cpet, pet_base, pet_jieshu);
        // Example: min_attack 220 with perc 0.1 gives 200; growth 10 at level 50 adds 10 * 0.056 *
        // 50 = 28, giving 228; a new perc of 0.1 gives 250.8, truncated to 250.
        int max_hp = (int)((cpet.max_hp * 1f / (1.0 + old_percs.max_hp_perc) + pet_base.init_grow_max_hp * 0.056f * cpet.level) * (1.0 + new_percs.max_hp_perc));
        int min_attack = (int)((cpet.min_attack * 1f / (1.0 + old_percs.attack_perc) + pet_base.init_grow_min_attack * 0.056f * cpet.level) * (1.0 + new_percs.attack_perc));
        int max_attack = (int)((cpet.max_attack * 1f / (1.0 + old_percs.attack_perc) + pet_base.init_grow_max_attack * 0.056f * cpet.level) * (1.0 + new_percs.attack_perc));
        int defence_phy = (int)((cpet.defence_phy * 1f / (1.0 + old_percs.defence_phy_perc) + pet_base.init_grow_defence_phy * 0.056f * cpet.level) * (1.0 + new_percs.defence_phy_perc));
        int defence_magic = (int)((cpet.defence_magic * 1f / (1.0 + old_percs.defence_magic_perc) + pet_base.init_grow_defence_magic * 0.056f * cpet.level) * (1.0 + new_percs.defence_magic_perc));

        EffectsForFight effs = new EffectsForFight();
        effs.max_hp = max_hp;
        effs.min_attack = min_attack;
        effs.max_attack = max_attack;
        effs.defence_phy = defence_phy;
        effs.defence_magic = defence_magic;

        // The next step's extra effects are added. When cpet.jieshu is above 1, the extras of the
        // entry at jieshu - 1 are subtracted first, so only the difference between the two entries
        // is added.
        if(pet_up_quality_base.extra_effect_values != null)
        {
            EffectsForFight effs1 = new EffectsForFight();
            ConvertUtils.SetProperty(effs1, pet_up_quality_base.extra_effect_values);
            if (cpet.jieshu > 1)
            {
                int next_pet_base_key = cpet.pet_id * 100 + cpet.jieshu - 1;
                PetUpQualityBase pet_up_quality_base_cur = DB.PetUpQualityBaseMap[next_pet_base_key];
                if (pet_up_quality_base_cur != null)
                {
                    EffectsForFight effs_cur = new EffectsForFight();
                    ConvertUtils.SetProperty(effs_cur, pet_up_quality_base_cur.extra_effect_values);
                    effs1 = EntityUtils.EntityObjDec(effs1, effs_cur);
                }
            }
            EntityUtils.EntityObjSum(ref effs, effs1);
        }
        string info_str = "";
        string[] info_strs = new string[7];
        info_strs[0] = HtmlUtils.SetColor(Lang.GetString("L2144") + ":" + effs.max_hp, TextStyleId.Normal);
        info_strs[1] = " ";
        info_strs[2] = HtmlUtils.SetColor(Lang.GetString("L2272") + ":" + effs.min_attack + "-" + effs.max_attack, TextStyleId.Normal);
        info_strs[3] = " ";
        info_strs[4] = HtmlUtils.SetColor(Lang.GetString("L2320") + ":" + effs.defence_phy, TextStyleId.Normal);
        info_strs[5] = " ";
        info_strs[6] = HtmlUtils.SetColor(Lang.GetString("L2368") + ":" + effs.defence_magic, TextStyleId.Normal);
        info_str = string.Concat(info_strs);

        return info_str;
    }

    /// <summary>
    /// Runs client-side checks before sending: silver first, then each required item. Any failure
    /// shows a tip and returns before _old_pet_id is set.
    /// </summary>
    private void DoUpQuality()
    {
        ChPet ch_pet = _pet_main_panel.GetSelectedChPet();

        int pet_up_quality_base_key = ch_pet.pet_id * 100 + ch_pet.jieshu;
        if (DB.PetUpQualityBaseMap.HasKey(pet_up_quality_base_key) == false)
        {
            return;
        }
        PetUpQualityBase pet_up_quality_base = DB.PetUpQualityBaseMap[pet_up_quality_base_key];

        bool silver_is_enough = PluginMM.role.model.role.silver >= pet_up_quality_base.need_silver;
        if (silver_is_enough == false)
        {
            BaseMM.notice.ShowTip(Lang.GetString("L2369"));
            return;
        }

        PackageModel package_model = PluginMM.packageControl.model;
        // need_equips maps item id to required count, and both are read through Convert.ToInt32;
        // the check stops at the first item that is short.
        foreach (System.Collections.DictionaryEntry entry in pet_up_quality_base.need_equips)
        {
            int equip_id = System.Convert.ToInt32(entry.Key);
            int num = System.Convert.ToInt32(entry.Value);
            if (package_model.GetEquipNumberByID(equip_id, false) < num)
            {
                BaseMM.notice.ShowTip(Lang.GetString("L2373"));
                return;
            }
        }

        // Set before the request is sent, so OnPetUpQualityEvent can compare the old id with the
        // id it receives.
        _old_pet_id = ch_pet.pet_id;

        PetBase pet_base = DB.PetBaseMap[ch_pet.pet_id];
        bool is_yuanfens_free = true;
        if (_pet_ctrl.model.IsFightOrHeti(ch_pet.id) == true || PluginMM.qishi.model.isPetInTroop(ch_pet.id) == true)
        {
            if (pet_up_quality_base.jieshu == 0 && pet_base.aptitude == 10)
            {
                is_yuanfens_free = !_pet_ctrl.model.IsLostYuanfens(ch_pet);
            }
        }

        // When fate bonds would be lost, a yes/no dialog asks first, and the request is sent only
        // on yes. The delegate captures the ch_pet read when the button was clicked.
        if (is_yuanfens_free == true)
        {
            _pet_strong_ctrl.model.SendPetUpQuality(ch_pet);
        }
        else
        {
            string title = "";
            string info = Lang.GetString("L2374", new object[] { 10, PetUtils.GetPetSortName(pet_base.sort_id) });
            CommonMessagePanel.ShowYesNo(title, info, delegate()
            {
                _pet_strong_ctrl.model.SendPetUpQuality(ch_pet);
            });
        }
    }
}
