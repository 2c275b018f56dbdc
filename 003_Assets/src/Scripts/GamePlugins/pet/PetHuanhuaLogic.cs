/*
 * Shows the selected pet's huanhua (star-up) state and sends the huanhua request. UpdateUI runs
 * only while the panel is visible, a pet is selected and its base data has add_star above zero. It
 * then fills three parts: the attribute and star box, the huanjing material count, and the count
 * of pets to consume. Event handlers subscribed in OnInit and removed in OnTerm refresh only the
 * parts each event can change. SetParentPanel must run before any refresh, because every path
 * reads the selected pet from _pet_main_panel.
 */
using System.Collections;
using UnityEngine;
using mygui2;
using UI = UnityEngine.UI;

internal class PetHuanhuaLogic : UILogic {
    /// <summary>
    /// Equipment id of the huanjing material: counted in the package for display and checked again
    /// by DoHuanhua before sending.
    /// </summary>
    const int ID_HUANJING = 21010014;

    PetStrongControl _pet_strong_ctrl;
    PetMainPanel _pet_main_panel;

    /// <summary>
    /// btn_huanhuaying always requests huanhua type 0, while but_help opens the talent effect panel
    /// for the current selection.
    /// </summary>
    protected override void OnClick(string id) {
        switch (id) {
        case "but_help":
            _pet_strong_ctrl.ShowTianfuEffectPanel(_pet_main_panel.GetSelectedChPet());
            break;
        case "btn_huanhuaying":
            DoHuanhua(0);
            break;
        }
    }                

    /*
     * Update UI
     */
    void UpdateUI() {
        if (!base.Visible)
            return;

        entity.ChPet ch_pet = this._pet_main_panel.GetSelectedChPet();
        // pingji_none is hidden here and only turned back on below, once a pet exists but cannot
        // gain stars.
        this.FindChild("nopet_tip", false, true).SetActive(ch_pet == null);
        this.FindChild("pingji_none", false, true).SetActive(false);

        GameObject go_content = this.FindChild("tuhuabox", false, true);
        go_content.SetActive(ch_pet != null);

        if (ch_pet == null)
            return;

        entity.PetBase pet_base = DB.PetBaseMap[ch_pet.pet_id];

        // A pet whose base add_star is 0 cannot be raised, so the content box shown just above is
        // hidden again and pingji_none takes its place.
        bool has_add_star = pet_base.add_star > 0;
        this.FindChild("pingji_none", false, true).SetActive(!has_add_star);
        go_content.SetActive(has_add_star);
        if (!has_add_star)
            return;

        PetUIExt.SetPetNick(mygui_ext.FindChild(go_content, "text_name", false, true), pet_base.id, 0, "", ch_pet.jieshu, ch_pet.shenge_id_hm);

        // update attrib ui
        this.UpdateAttribUI(ch_pet, pet_base, go_content);

        // update huanjing box ui
        this.UpdateHuanjingBoxUI(ch_pet, pet_base);
        
        // update huanhua btn box ui
        this.UpdateHuanhuaBtnBoxUI(ch_pet, pet_base, go_content);
    }

    void UpdateAttribUI(entity.ChPet ch_pet, entity.PetBase pet_base, GameObject go_content) {
        GameObject go_attr_box = mygui_ext.FindChild(go_content, "attr_box", false, true);
        entity.Effects ef = _pet_strong_ctrl.GetHuanhuaNextAddEffects(ch_pet);
        // At or above max_star the preview of gains, the arrow label and the add column are
        // hidden, and the star text switches format.
        bool is_star_max = ch_pet.star >= pet_base.max_star;
        string add_prefix = "+";

        string attr_str = Lang.GetString("#{913_5}",
                          ch_pet.max_hp,
                          ch_pet.min_attack + "-" + ch_pet.max_attack,
                          ch_pet.defence_phy,
                          ch_pet.defence_magic,
                          ch_pet.dodge,
                          ch_pet.parry,
                          ch_pet.critical_hit);
        // One "+" line per stat, in the same order as the #{913_5} text, so the two columns line
        // up row by row.
        string add_str = add_prefix + ef.max_hp + "\n" +
                         add_prefix + ef.min_attack + "-" + ef.max_attack + "\n" +
                         add_prefix + ef.defence_phy + "\n" +
                         add_prefix + ef.defence_magic + "\n" +
                         add_prefix + ef.dodge + "\n" +
                         add_prefix + ef.parry + "\n" +
                         add_prefix + ef.critical_hit;

        GameObject go_pingji_box = mygui_ext.FindChild(go_content, "pingji_box");
        // With star 3 and add_star 2 below max, #{913_1} receives 3 and 5, the current and
        // resulting star. At max, #{913_2} receives only the current star.
        string pingji_str = !is_star_max ? Lang.GetString("#{913_1}", ch_pet.star, ch_pet.star+pet_base.add_star) : Lang.GetString("#{913_2}", ch_pet.star) ;
        mygui_ext.SetText(go_pingji_box, pingji_str);

        mygui_ext.SetText(mygui_ext.FindChild(go_attr_box,"text_attr"), attr_str);
        // SetTextAndActive turns text_add on, so it has to be hidden again afterwards when the
        // star is maxed.
        mygui_ext.SetTextAndActive(mygui_ext.FindChild(go_attr_box, "text_add", false, true), HtmlUtils.SetColor(add_str, UI.TextStyleId.Small_U_G));
        mygui_ext.FindChild(go_content, "pinji_tuhua_lable", false, true).SetActive( !is_star_max );
        mygui_ext.FindChild(go_content, "pingji_max", false, true).SetActive( is_star_max );
        mygui_ext.FindChild(go_attr_box, "img_arrow", false, true).SetActive(false);
        mygui_ext.FindChild(go_attr_box, "text_add", false, true).SetActive( !is_star_max );
        mygui_ext.SetText(mygui_ext.FindChild(go_content, "but_help", false, true), ch_pet.star.ToString());

        // The next talent text depends on whether the pet is currently in the troop, so a role
        // change also refreshes this method.
        string next_tianfu_str = PetUtils.GetNextTianfuEffectStr(pet_base.id, ch_pet.star, PluginMM.qishi.model.isPetInTroop(ch_pet.id));
        mygui_ext.SetText(mygui_ext.FindChild(go_content, "text_tianfu", false, true), next_tianfu_str);
    }

    void UpdateHuanjingBoxUI(entity.ChPet ch_pet, entity.PetBase pet_base) {
        GameObject go = base.FindChild("huanjingbox", false, true);
        GameObject go_label = mygui_ext.FindChild(go, "lable_equip", false, true);
        
        UI.TextStyleId text_style_id;
        int have_num = PluginMM.packageControl.model.GetEquipNumberByID(ID_HUANJING, false);
        // The count turns red when short, for example have 3 against need 5 gives a red "3/5";
        // otherwise it stays white.
        int need_num = PetUtils.GetHuanhuaNeedHuanjing(ch_pet.star, pet_base);
        if( have_num >= need_num )
            text_style_id = UI.TextStyleId.Small_U_W;
        else
            text_style_id = UI.TextStyleId.Small_U_R;

        mygui_ext.SetText(
            go_label,
            HtmlUtils.SetColor(have_num.ToString(), text_style_id) + "/" + need_num );
        
        equip_ext.SetEquipBoxUI(
            mygui_ext.FindChild(go_label, "equipbox", false, true),
            ID_HUANJING,
            1, 0, 2, true, false, true );
    }

    void UpdateHuanhuaBtnBoxUI(entity.ChPet ch_pet, entity.PetBase pet_base, GameObject go_content) {

        GameObject go_box = mygui_ext.FindChild(go_content, "huanhuash_btn_box");

        int pet_id = ch_pet.pet_id;
        // Pets with aptitude 11 or more consume a different pet, huanhua_need_pet_id. DoHuanhua
        // uses the same rule when it shows where to get pets.
        if(pet_base.aptitude >= 11) {
            pet_id = pet_base.huanhua_need_pet_id;
        }
        
        UI.Image image = go_box.GetComponent<UI.Image>();
        PetUIExt.SetPetQulityBg( image, pet_id );
        PetUIExt.SetPetIcon(
            mygui_ext.FindChild(go_box, "pet_pic_new").GetComponent<UI.RawImage>(),
            pet_id );
        int need_num = PetUtils.GetHuanhuaNeedPetNum(ch_pet.star, pet_base);
        // The box is hidden when no pets are needed, but its count text is still written below.
        go_box.SetActive( need_num > 0 );

        UI.TextStyleId text_style_id;
        // Compared with need_num the same way as the huanjing count: white when enough, red when
        // short.
        int eat_num = _pet_strong_ctrl.GetEnHuanhuaEatPetNum(ch_pet);
        if( eat_num >= need_num )
            text_style_id = UI.TextStyleId.Small_U_W;
        else
            text_style_id = UI.TextStyleId.Small_U_R;

        mygui_ext.SetText(
            mygui_ext.FindChild(go_box, "hhwt"),
            HtmlUtils.SetColor(eat_num.ToString(), text_style_id ) + "/" + need_num );
    }

    public void OnPetsListUpdate() {
        // Pet list changes are ignored while hidden; OnShow rebuilds the whole view anyway.
        if(!base.Visible) return;
        this.UpdateUI();
    }

    public void OnPetHuanhua() {
        // The effect runs through a named task; the coroutine starts the effect on tuhuabox and
        // ends at once.
        base.StartTask("task_huanhua", this.PlayEffectHuanhuaOK());
        SoundManager.PlayUISound(50057);
    }

    IEnumerator PlayEffectHuanhuaOK(){
        PlayEffect( "effect/fabao/fabao_rongheshibai_xiao.assetbundle", this.FindChild("tuhuabox", false, true), Vector2.zero, 2.8f, -5 );
        yield break;
    }

    public void OnPetUpdate(entity.ChPet ch_pet) {
        // Updates for any pet other than the selected one are ignored.
        if(this._pet_main_panel.GetSelectedCPid() != ch_pet.id) return;
        this.UpdateUI();
    }

    public void OnSelectedCPet(entity.ChPet cpet) {
        this.UpdateUI();
    }

    /// <summary>
    /// Package changes can only alter material and pet counts, so the attribute box is left as it
    /// is.
    /// </summary>
    public void OnPackageUpdate() {
        if(!Visible) 
            return;

        entity.ChPet cpet = _pet_main_panel.GetSelectedChPet();
        bool is_visible = cpet != null;
        if(!is_visible) return;

        entity.PetBase pet_base = DB.PetBaseMap[cpet.pet_id];
        GameObject go_content = this.FindChild("tuhuabox", false, true);
        // update huanjing box ui
        this.UpdateHuanjingBoxUI(cpet, pet_base);
        // update huanhua btn box ui
        this.UpdateHuanhuaBtnBoxUI(cpet, pet_base, go_content);
    }

    // 角色变化也需要更新我们的状态
    public void RoleChangeEvent() {
        if(!Visible)
            return;

        entity.ChPet ch_pet = this._pet_main_panel.GetSelectedChPet();
        bool is_visible = ch_pet != null;

        // Only the attribute box is refreshed on a role change.
        if(is_visible) {
            entity.PetBase pet_base = DB.PetBaseMap[ch_pet.pet_id];
            GameObject go_content = this.FindChild("tuhuabox", false, true);
        
            // update attrib ui
            this.UpdateAttribUI(ch_pet, pet_base, go_content);
        }
    }

    public void SetParentPanel(PetMainPanel pet_mail_panel) {
        this._pet_main_panel = pet_mail_panel;
    }

    protected override void OnInit() {
        // Each subscription here has a matching removal in OnTerm, so handlers do not outlive the
        // panel.
        _pet_strong_ctrl.model.OnPetHuanhua += OnPetHuanhua;
        PluginMM.pet.model.OnPetUpdate += OnPetUpdate;
        PluginMM.packageControl.model.OnPackageUpdate += OnPackageUpdate;
    }

    protected override void OnTerm() {
        _pet_strong_ctrl.model.OnPetHuanhua -= OnPetHuanhua;
        PluginMM.pet.model.OnPetUpdate -= OnPetUpdate;
        PluginMM.packageControl.model.OnPackageUpdate -= OnPackageUpdate;
    }

    protected override void OnShow() {
        this.UpdateUI();
    }

    protected override void OnHide() {
    }

    /*
     * Do Pet Huanhua
     */
    void DoHuanhua(int huanhua_type) {
        // Checks pets to consume first, then huanjing material. The first shortfall shows a hint
        // and stops, and the request is sent only when both checks pass.
        entity.ChPet selPet = _pet_main_panel.GetSelectedChPet();
        entity.EquipBase equip_base = DB.EquipBaseMap[ID_HUANJING];
        entity.PetBase pet_base = DB.PetBaseMap[selPet.pet_id];
        int star = selPet.star;
        bool is_enough = false;
        int need_huanjingCount, need_petCount;
        int current_pet_num;
        // 先看看炼化的宠物是否足够
        current_pet_num = _pet_strong_ctrl.GetEnHuanhuaEatPetNum( selPet );
        need_petCount = PetUtils.GetHuanhuaNeedPetNum( star, pet_base );
        is_enough = need_petCount <= current_pet_num;
        if( !is_enough ) {
            //如果幻形的宠不是本身，则传幻形宠的petbase到提示的界面
            PluginMM.packageControl.ShowPetGet( pet_base.aptitude >= 11 ? pet_base.huanhua_need_pet_id : pet_base.id );
            return;
        }

        // 再看看幻境是否足够
        need_huanjingCount = PetUtils.GetHuanhuaNeedHuanjing(star, pet_base);
        is_enough = PluginMM.packageControl.model.CheckEquipNum(ID_HUANJING, need_huanjingCount, true);
        if( !is_enough ) {
            // The material's title from its EquipBase entry fills the #{913_4} shortage tip.
            BaseMM.notice.ShowTip( Lang.GetString("#{913_4}", equip_base.title), false, false );
            return;
        }

        _pet_strong_ctrl.model.SendPetHuanhua( selPet.id, huanhua_type);
    }

    /// <summary>
    /// Returns the highest "star" threshold in huanhua_addi_effects that the pet's star has
    /// reached, or 0 if none. For thresholds 2, 5 and 8 with star 6, it skips 8 as too high and
    /// returns 5.
    /// </summary>
    int GetReachStar(entity.ChPet ch_pet) {
        int reach_star = 0;
        entity.PetBase pet_base = DB.PetBaseMap[ch_pet.pet_id];

        System.Collections.ArrayList ls = pet_base.huanhua_addi_effects;
        for (int i = 0; i < ls.Count; i++) {
            // Each entry is read as a Hashtable whose "star" value is converted to int.
            System.Collections.Hashtable hh = ls[i] as System.Collections.Hashtable;
            int _row = System.Convert.ToInt32( hh["star"] );
            // Skips thresholds not above the best found so far and thresholds the pet has not
            // reached, so list order does not matter.
            if( reach_star >= _row || ch_pet.star < _row ) {
                continue;
            }

            reach_star = _row;
        }

        return reach_star;
    }
}
