/*
 * Builds a detail panel of attributes for either a character or a pet, with each row cloned from a
 * hidden template. ShowCharacter and ShowPet are the entry points: each assigns the data fields
 * before calling Show, and OnInit reads those fields to choose what to build. On init, OnInit
 * finds the template rows and section containers and hides them. It then fills the rows from
 * ShowCharacterInfo or ShowPetInfo through the AddStyle helpers, which all clone through Dupicate.
 * For a character, the total kill force is shown first and then broken into parts, with whatever
 * is left after the known parts shown as the base value.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using entity;
using mygui2;

/// <summary>
/// Answers IMPanelGetGcid with the gcid field, which ShowCharacter copies from the character and
/// ShowPet takes as an argument.
/// </summary>
internal class RoleAttribPanel : mygui2.MyPanel2, IMPanelGetGcid
{
    /// <summary>
    /// The data to display; OnInit checks character first, so if both are set only the character
    /// view is built.
    /// </summary>
    public entity.Character character;
    public entity.ChPet pet;
    public ulong gcid;

    /// <summary>
    /// Gets the shown pet as a one-item list and supplies the first caption object when scrolling
    /// to the go_pet_yuangfen section.
    /// </summary>
    PetYuanfenLogic _pet_yuanfen_logic;
    /// <summary>
    /// Holds the character rows and is the default parent used by Dupicate when no parent is given.
    /// </summary>
    GameObject _go_detail_attribs;

    /// <summary>
    /// Pet sections start hidden and are turned on only when ShowPetInfo has content for them.
    /// </summary>
    GameObject _go_pet_tianfu;
    GameObject _go_pet_up_quality;
    GameObject _go_pet_yuanfen;

    /// <summary>
    /// Template rows that are cloned for each displayed line and are never shown themselves.
    /// </summary>
    GameObject _style_one;
    GameObject _style_two;
    GameObject _style_three;
    GameObject _blank_line;

    /// <summary>
    /// Name of a child under the pet content to scroll to after the pet rows are built; empty means
    /// no scrolling.
    /// </summary>
    public string sel_go_name;
    
    public ulong GetGcid()
    {
        return gcid;
    }
    
    /// <summary>
    /// Layout lookups must run before any Add* call, because the templates and parents are found
    /// here.
    /// </summary>
    protected override void OnInit()
    {
        _go_detail_attribs = FindChild("panel_detal/scrollrect_atrrib/go_content", false, true);
        _style_one = mygui_ext.FindChild(_go_detail_attribs, "style_one", false, true);
        _style_two = mygui_ext.FindChild(_go_detail_attribs, "style_two", false, true);
        _style_three = FindChild("panel_pet_detal/scrollrect_attrib/go_cotent/style_three", false, true);
        _blank_line = mygui_ext.FindChild(_go_detail_attribs, "blank_line", false, true);
        // Hiding every child also hides the templates that live in the container, so only clones
        // become visible; the title is switched back on right after.
        mygui_ext.SetChildsActive(_go_detail_attribs, false);
        mygui_ext.FindChild(_go_detail_attribs, "title_disp", false, true).SetActive(true);

        _go_pet_yuanfen = FindChild("panel_pet_detal/scrollrect_attrib/go_content/go_pet_yuangfen" ,false, true);
        _go_pet_yuanfen.SetActive(false);
        _go_pet_tianfu = FindChild("panel_pet_detal/scrollrect_attrib/go_content/go_pet_tianfu", false, true);
        // Each pet section is reset the same way: children hidden, title kept, then the whole
        // section hidden until content is added.
        mygui_ext.SetChildsActive(_go_pet_tianfu, false);
        mygui_ext.FindChild(_go_pet_tianfu, "title_disp", false, true).SetActive(true);
        _go_pet_tianfu.SetActive(false);
        _go_pet_up_quality = FindChild("panel_pet_detal/scrollrect_attrib/go_content/go_pet_up_quality", false, true);
        mygui_ext.SetChildsActive(_go_pet_up_quality, false);
        mygui_ext.FindChild(_go_pet_up_quality, "title_disp", false, true).SetActive(true);
        _go_pet_up_quality.SetActive(false);

        // A character takes precedence; if neither character nor pet is set, the panel keeps only
        // its titles.
        bool is_hide = character == null;
        if (!is_hide)
        {
            ShowCharacterInfo();
            return;
        }

        is_hide = pet == null;
        if (is_hide)
        {
            return;
        }

        ShowPetInfo();
    }

    /// <summary>
    /// Callers pass the attribute name as str1, the value as str2 and the explanation as str3; str1
    /// lands in debug_text wrapped in parentheses, for example "(Parry)".
    /// </summary>
    void AddStyleOneContent(
        string str1,
        string str2 ,
        string str3,
        GameObject go_parent = null)
    {
        GameObject obj = Dupicate(_style_one, go_parent);
        mygui_ext.SetText(obj, "value_name", str2);
        mygui_ext.SetText(obj, "title_disp", str3);

        mygui_ext.SetText(obj, "debug_text", string.Format("({0})", str1));
    }

    /// <summary>
    /// Two-text row used for the kill force breakdown: label in value_name, amount text in
    /// title_disp.
    /// </summary>
    void AddStyleTwoContent(
        string str1,
        string str2,
        GameObject go_parent = null)
    {
        GameObject obj = Dupicate(_style_two, go_parent);
        mygui_ext.SetText(obj, "value_name", str1);
        mygui_ext.SetText(obj, "title_disp", str2);
    }

    /// <summary>
    /// Single-text row used inside the pet tianfu and up-quality sections.
    /// </summary>
    void AddStyleThreeContent(
        string str,
        GameObject go_parent = null)
    {
        GameObject obj = Dupicate(_style_three, go_parent);
        mygui_ext.SetText(obj, "disp_text", str);
    }

    /// <summary>
    /// Spacer clone that separates groups of attribute rows.
    /// </summary>
    void AddBlankLine(
        GameObject go_parent = null)
    {
        Dupicate(_blank_line, go_parent);
    }

    /// <summary>
    /// Clones a template, parents it without keeping world position so the layout's local placement
    /// applies, and activates it because templates are inactive.
    /// </summary>
    GameObject Dupicate(GameObject copy_from ,GameObject go_parent = null)
    {
        GameObject result;
        result = UnityEngine.Object.Instantiate(copy_from) as GameObject;
        if (go_parent == null)
        {
            go_parent = _go_detail_attribs;
        }
        result.transform.SetParent(go_parent.transform, false);
        result.SetActive(true);
        return result;
    }

    /// <summary>
    /// Row order matters for layout: kill force breakdown, blank line, combat stats, blank line,
    /// damage and speed stats, then optional extra stats.
    /// </summary>
    void ShowCharacterInfo()
    {
        Assert.AssertTrue(character != null);
        AddStyleOneContent(
            Lang.GetString("IDS_KILL_FORCE"),
            character.kill_force.ToString(),
            Lang.GetString("IDS_KILL_FORCE_EXPLAIN"),
            null);

        // Each pet row returns the kill force it contributes, so that amount can be removed from
        // the running total; missing pets contribute 0.
        int kill_force = character.kill_force;
        int chuzhan_li = AddPetZhanshaliInfo(PluginMM.other_role.model.GetFightPet(character.gcid), true);
        kill_force -= chuzhan_li;
        int ling_li = AddPetZhanshaliInfo(PluginMM.other_role.model.GetHtPet(character.gcid, 1), false);
        kill_force -= ling_li;
        int ding_li = AddPetZhanshaliInfo(PluginMM.other_role.model.GetHtPet(character.gcid, 2), false);
        kill_force -= ding_li;

        // Chooses data sources: the local role reads its own models, while other roles read the
        // cached other_role data.
        bool is_other = character.gcid != PluginMM.role.model.role.gcid;
        EquipBarModel equip_bar_model = null;

        int faguang_lev = 0;

        if (is_other)
        {
            do
            {
                // A missing dictionary entry for another role leaves the level at 0, which is then
                // passed to GetStrongAddiEffectValue like any other level.
                if (!PluginMM.other_role.model._full_strong_lev_dict.ContainsKey(gcid))
                {
                    faguang_lev = 0;
                    break;
                }

                faguang_lev = PluginMM.other_role.model._full_strong_lev_dict[gcid];
            }while(false);
        }
        else
        {
            // equip_bar_model is set only in this branch and is read again only in the matching
            // branch below, so it is never read while still null.
            equip_bar_model = PluginMM.equipBarControl.model;
            faguang_lev = equip_bar_model.ChItemStrongInfo.reach_strong_lev;
        }

		int fg_effect_value = EquipUtils.GetStrongAddiEffectValue(faguang_lev);
		AddStyleTwoContent(
			Lang.GetString("IDS_FAGUANG_LEV", faguang_lev),
			Lang.GetString("IDS_MORE", fg_effect_value),
            null);
        // Each shown amount is subtracted so that the final base row is what remains of the total.
        kill_force -= fg_effect_value;

        int jewel_lev = 0;

        if (is_other)
        {
            do
            {
                if (!PluginMM.other_role.model._full_jewel_lev_dict.ContainsKey(gcid))
                {
                    break;
                }

                jewel_lev = PluginMM.other_role.model._full_jewel_lev_dict[gcid];
            }while(false);
        }
        else
        {
            jewel_lev = equip_bar_model.ChItemStrongInfo.reach_jewel_lev;
        }

        int jewel_effect_value = EquipUtils.GetJewelAddiEffectValue(jewel_lev);
        AddStyleTwoContent(
            Lang.GetString("IDS_JEWEL_LEV", jewel_lev),
            Lang.GetString("IDS_MORE", jewel_effect_value),
            null);
        kill_force -= jewel_effect_value;

        // This level and the xingzuo value come from other_role for both the local and other
        // roles.
        int full_jinlian_lev = PluginMM.other_role.model.GetCharacterFullJinglianLev(character.gcid);
		int jl_effect_value = EquipUtils.GetJinglianAddiEffects(full_jinlian_lev).kill_force;
		AddStyleTwoContent(
			Lang.GetString("IDS_JINGLIAN_LEV", full_jinlian_lev),
			Lang.GetString("IDS_MORE", jl_effect_value),
            null);
        kill_force -= jl_effect_value;

        int xingzuo_value = PluginMM.other_role.model.GetXingzuoZhanshali(character.gcid);
        AddStyleTwoContent(
            Lang.GetString("IDS_XINGZUO_ZHANSHALI"),
            Lang.GetString("IDS_MORE", xingzuo_value),
            null);
        kill_force -= xingzuo_value;

        // Shows the remainder, for example total 1000 minus pets 100, 50 and 0, minus 30, 20, 40
        // and 60 from the other rows, giving a base of 700.
        AddStyleTwoContent(
            Lang.GetString("IDS_BASE_ZHANSHALI"),
            Lang.GetString("IDS_MORE", kill_force),
            null);

        AddBlankLine(null);

        int critical_hit = character.critical_hit;
        AddStyleOneContent(
            Lang.GetString("IDS_CRITICAL_HIT"),
            critical_hit.ToString(),
            Lang.GetString("IDS_CRITICAL_HIT_EXPLAIN"),
            null);

        int parry = character.parry;
        AddStyleOneContent(
            Lang.GetString("IDS_PARRY"), 
            parry.ToString(),
            Lang.GetString("IDS_PARRY_EXPLAIN"),
            null);

        int dodge = character.dodge;
        AddStyleOneContent(
            Lang.GetString("IDS_DODGE"),
            dodge.ToString(),
            Lang.GetString("IDS_DODGE_EXPLAIN"),
            null);

        int luck = character.luck;
        AddStyleOneContent(
            Lang.GetString("IDS_LUCK"),
            luck.ToString(),
            Lang.GetString("IDS_LUCK_EXPLAIN"),
            null);

        int douzhi = character.douzhi;
        AddStyleOneContent(
            Lang.GetString("IDS_DOU_ZHI"),
            douzhi.ToString(),
            Lang.GetString("IDS_DOUZHI_EXPLAIN"),
            null);

        AddBlankLine(null);

        int addi_harm = character.addi_harm;
        AddStyleOneContent(
            Lang.GetString("IDS_DAMAGE_PLUS"),
            addi_harm.ToString(),
            Lang.GetString("IDS_DAMAGE_PLUS_EXPLAIN"),
            null);

        int reduce_harm = character.reduce_harm;
        AddStyleOneContent(
            Lang.GetString("IDS_HARM_RELEASE"),
            reduce_harm.ToString(),
            Lang.GetString("IDS_HARM_RELEASE_EXPLAIN"),
            null);

        // Speed stays 0 when the local role has no ch_info or the other role has no horse.
        int speed = 0;

        if (!is_other)
        {
            ZuoqiModel zuoqi_model = PluginMM.zuoqi.model;
            do
            {
                if (zuoqi_model.ch_info == null)
                {
                    break;
                }

                speed = zuoqi_model.ch_info.now_speed;
            }while(false);
        }
        else
        {
            ChHorse ch_horse = PluginMM.other_role.model.GetHorse(character.gcid);
            do
            {
                if (ch_horse == null)
                {
                    break;
                }

                speed = ch_horse.add_speed;
            }while(false);
        }

        AddStyleOneContent(
            Lang.GetString("IDS_SPEED"),
            speed.ToString(),
            Lang.GetString("IDS_SPEED_EXPLAIN"),
            null);

        // The percent fields are stored in hundredths, so 1250 displays as "12.5%"; for characters
        // these rows appear even when the value is 0.
        AddStyleOneContent(
            Lang.GetString("IDS_DAMAGE_PLUS_PER"),
            character.addi_harm_perc / 100f + "%",
            Lang.GetString("IDS_DAMAGE_PLUS_PER_EXPLAIN"),
            null);

        AddStyleOneContent(
            Lang.GetString("IDS_HARM_RELEASE_PER"),
            character.reduce_harm_perc / 100f + "%",
            Lang.GetString("IDS_HARM_RELEASE_PER_EXPLAIN"),
            null);

        // The remaining rows are added only when function 159 is open; otherwise the list ends at
        // the percent rows.
        if (!PluginMM.func_open.IsFuncOpen(159))
        {
            return;
        }

        // A null effects_ex shows all four extra rows as 0.
        int ex_addi_harm = character.effects_ex != null ? character.effects_ex.dragon_kai : 0;
        AddStyleOneContent(
            Lang.GetString("IDS_DRAGON_KAI"),
            ex_addi_harm.ToString(),
            Lang.GetString("IDS_DRAGON_KAI_EXPLAIN"),
            null);

        int ex_reduce_harm = character.effects_ex != null ? character.effects_ex.dragon_xi : 0;
        AddStyleOneContent(
            Lang.GetString("IDS_DRAGON_XI"),
            ex_reduce_harm.ToString(),
            Lang.GetString("IDS_DRAGON_XI_EXPLAIN"),
            null);

        int ex_speed = character.effects_ex != null ? character.effects_ex.dragon_nilin : 0;
        AddStyleOneContent(
            Lang.GetString("IDS_DRAGON_NILIN"),
            ex_speed.ToString(),
            Lang.GetString("IDS_DRAGON_NILIN_EXPLAIN"),
            null);

        int ex_effect_value = character.effects_ex != null ? character.effects_ex.dragon_xue : 0;
        AddStyleOneContent(
            Lang.GetString("IDS_DRAGON_XUE"),
            ex_effect_value.ToString(),
            Lang.GetString("IDS_DRAGON_XUE_EXPLAIN"),
            null);
    }

    /// <summary>
    /// Adds one breakdown row per pet slot and returns the kill force that pet adds. A present pet
    /// is labelled with its nick and star, for example "Nick (3)". An empty slot gets a placeholder
    /// title with an amount of 0, and the placeholder differs for the fight slot and the other
    /// slots.
    /// </summary>
    int AddPetZhanshaliInfo(entity.ChPet pet, bool is_chuzhan)
    {
        int speed = 0;
        string title;
        if (pet != null)
        {
            PetBase pet_base = DB.PetBaseMap[pet.pet_id];
            string nick = PetUtils.GetPetNick(pet_base.nick, pet);
            title = string.Format("{0} ({1})", nick, pet.star);
            speed = PetUtils.GetHuanhuaAddChKillForce(pet);
        }
        else if (is_chuzhan)
        {
            title = Lang.GetString("IDS_CHUZHAN_1");
        }
        else
        {
            title = Lang.GetString("IDS_NO_HT_PET");
        }
        AddStyleTwoContent(title, Lang.GetString("IDS_MORE", speed));
        return speed;
    }

    /// <summary>
    /// Pet view has no kill force breakdown; it lists combat and damage stats and then turns on
    /// extra sections only when they have content.
    /// </summary>
    void ShowPetInfo()
    {
        Assert.AssertTrue(pet != null);

        int critical_hit = pet.critical_hit;
        AddStyleOneContent(
            Lang.GetString("IDS_CRITICAL_HIT"),
            critical_hit.ToString(),
            Lang.GetString("IDS_CRITICAL_HIT_EXPLAIN"),
            null);

        int parry = pet.parry;
        AddStyleOneContent(
            Lang.GetString("IDS_PARRY"),
            parry.ToString(),
            Lang.GetString("IDS_PARRY_EXPLAIN"),
            null);

        int dodge = pet.dodge;
        AddStyleOneContent(
            Lang.GetString("IDS_DODGE"), 
            dodge.ToString(), 
            Lang.GetString("IDS_DODGE_EXPLAIN"),
            null);

        int luck = pet.luck;
        AddStyleOneContent(
            Lang.GetString("IDS_LUCK"), 
            luck.ToString(),
            Lang.GetString("IDS_LUCK_EXPLAIN"),
            null);

        int douzhi = pet.douzhi;
        AddStyleOneContent(
            Lang.GetString("IDS_DOU_ZHI"),
            douzhi.ToString(),
            Lang.GetString("IDS_DOUZHI_EXPLAIN"),
            null);

        AddBlankLine(null);

        int addi_harm = pet.addi_harm;
        AddStyleOneContent(
            Lang.GetString("IDS_DAMAGE_PLUS"),
            addi_harm.ToString(),
            Lang.GetString("IDS_DAMAGE_PLUS_EXPLAIN"),
            null);

        int reduce_harm = pet.reduce_harm;
        AddStyleOneContent(
            Lang.GetString("IDS_HARM_RELEASE"),
            reduce_harm.ToString(),
            Lang.GetString("IDS_HARM_RELEASE_EXPLAIN"),
            null);

        do
        {
            // Unlike the character view, a percent row is added only when the value is positive.
            if (pet.addi_harm_perc <= 0)
            {
                break;
            }
            AddStyleOneContent(
                Lang.GetString("IDS_DAMAGE_PLUS_PER"),
                pet.addi_harm_perc / 100f + "%",
                Lang.GetString("IDS_DAMAGE_PLUS_PER_EXPLAIN"),
                null);
        } while (false);

        do
        {
            if (pet.reduce_harm_perc <= 0)
            {
                break;
            }
            AddStyleOneContent(
                Lang.GetString("IDS_HARM_RELEASE_PER"),
                pet.reduce_harm_perc / 100f + "%",
                Lang.GetString("IDS_HARM_RELEASE_PER_EXPLAIN"),
                null);          
        }while(false);

        // The yuanfen section is shown only when the pet's base data has yuanfen, and its list is
        // filled before it is activated.
        entity.PetBase pet_base = DB.PetBaseMap[pet.pet_id];
        do
        {
            if (!PetUtils.IsHasYuanfen(pet_base))
            {
                break;
            }

            _pet_yuanfen_logic.ch_pet_list = new List<entity.ChPet>() { pet };

            _go_pet_yuanfen.SetActive(true);
        }while (false);

        // The tianfu text depends on the pet's id, its star and whether isPetInTroop reports it as
        // in a troop.
        string str = PetUtils.GetTianfusEffectStr
            (pet.pet_id, pet.star, false, PluginMM.qishi.model.isPetInTroop(pet.id));

        do
        {
            // An empty string keeps the section hidden, which also hides its upgrade tip.
            if (string.IsNullOrEmpty(str))
            {
                break;
            }
            _go_pet_tianfu.SetActive(true);
            AddStyleThreeContent(str, _go_pet_tianfu);
            mygui_ext.FindChild(_go_pet_tianfu, "upgrade_tip", false, true).SetActive(true);
        } while (false);

        // Up-quality text is derived from the pet id and jieshu; empty text leaves that section
        // hidden.
        str = PetUtils.GetUpQualityEffectStr(pet.pet_id, pet.jieshu);
        do
        {
            if (string.IsNullOrEmpty(str))
            {
                break;
            }
            _go_pet_up_quality.SetActive(true);
            AddStyleThreeContent(str, _go_pet_up_quality);
        } while (false);

        // Scrolling happens last, after all sections have been activated and filled.
        if (string.IsNullOrEmpty(sel_go_name))
        {
            return;
        }

        GameObject go = base.FindChild("panel_pet_detal/scrollrect_attrib/go_content/" + sel_go_name, false, true);
        do
        {
            // For the yuanfen section, the scroll target is the first caption from the yuanfen
            // logic rather than the section object found above.
            if (sel_go_name != "go_pet_yuangfen")
            {
                break;
            }
            go = _pet_yuanfen_logic.GetFirstCaptionGO();
        } while (false);

        base.FindChild<ScrollRect>("panel_pet_detal/scrollrect_attrib", false, true).MoveToTarget(go, true, false);
    }

    /// <summary>
    /// Null data shows an error tip and leaves the panel hidden; otherwise gcid is taken from the
    /// character so GetGcid matches it.
    /// </summary>
    public void ShowCharacter(entity.Character data)
    {
        if (data == null)
        {
            BaseMM.notice.ShowTip("IDS_DATA_ERROR", false, false);
            return;
        }

        character = data;
        gcid = character.gcid;

        base.Show();
    }

    /// <summary>
    /// Hides any open panel with this name and then shows a fresh instance. The object must be an
    /// entity.ChPet, or the cast throws InvalidCastException. The default gcid of 0 and the empty
    /// sel_go_name mean no owner id and no scrolling.
    /// </summary>
    public static void ShowPet(object pet, ulong gcid = 0, string sel_go_name = "")
    {        
        RoleAttribPanel role_attrib_panel;
        mygui2.UIManager.HidePanel("RoleAttribPanel");

        Assert.AssertTrue(pet != null);

        role_attrib_panel = new RoleAttribPanel();
        role_attrib_panel.pet = (entity.ChPet)pet;
        role_attrib_panel.gcid = gcid;
        role_attrib_panel.sel_go_name = sel_go_name;
        role_attrib_panel.Show();        
    }
}
