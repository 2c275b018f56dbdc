/*
 * Extension methods that fill pet-related UI widgets from a pet base id, a quality value or a
 * ChPet record: icons, card textures, quality backgrounds and badges, name text and color,
 * fight-state markers and whole pet slots. Several methods read a PetBase row from DB.PetBaseMap
 * and build a sprite or texture path from its pic_id or quality. The GameObject overloads fetch a
 * component and forward to the Image, Text or PetCardSwitcher versions. SetPetBoxUI and
 * SetPetTitleBoxUI combine the smaller setters with state read from the PluginMM pet, other_role
 * and qishi models. The class keeps no state of its own.
 */
using entity;
using UnityEngine;
using UnityEngine.UI;
using System.Runtime.CompilerServices;

public static class PetUIExt
{
    /// <summary>
    /// Only a positive pet_id looks up the row; 0 or a negative id leaves the image unchanged. The
    /// texture name is the pic_id as text, so pic_id 1203 gives "1203".
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetPetIcon(this RawImage img ,int pet_id)
    {
        if (pet_id > 0)
        {
            PetBase pet_base = DB.PetBaseMap[pet_id];
            mygui_ext.SetRawImage(img, pet_base.pic_id.ToString());
        }
    }

    /// <summary>
    /// Unlike SetPetIcon there is no id check, so the id is looked up as given. The path is the
    /// card folder plus pic_id, e.g. pic_id 1203 gives "ui/textures/pet/pet_card/1203".
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetPetCard(this PetCardSwitcher img, int pet_id)
    {
        PetBase pet_base = DB.PetBaseMap[pet_id];
        img.SetDynTexture(new DynTexture("ui/textures/pet/pet_card/" + pet_base.pic_id));
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetPetCard(this GameObject obj_img, int pet_id)
    {
        PetUIExt.SetPetCard(obj_img.GetComponent<PetCardSwitcher>(), pet_id);
    }

    /// <summary>
    /// An id of 0 selects the empty-slot sprite ima_46. Any other id uses quality + 1 in the name,
    /// e.g. quality 2 gives pet_bg3_3.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetPetQulityBg(this Image img, int pet_id)
    {
        string icoPath = "";
        if (pet_id != 0)
        {
            PetBase petBase = DB.PetBaseMap[pet_id];
            icoPath = string.Format("ui/prefabs/common/common_pet/common_pet/pet_bg{0}_3", petBase.quality + 1);
        }
        else
        {
            icoPath = "ui/prefabs/common/common_pet/common_pet/ima_46";
        }
        mygui_ext.SetSprite(img, icoPath);
    }

    /// <summary>
    /// Same naming rule as SetPetQulityBg, but it takes the quality directly and needs no DB
    /// lookup.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetPetBorderByQuality(this Image img, int quality)
    {
        string icoPath = string.Format("ui/prefabs/common/common_pet/common_pet/pet_bg{0}_3", quality + 1);
        mygui_ext.SetSprite(img, icoPath);
    }

    /// <summary>
    /// Only qualities 1 to 3 map to bg_12, bg_13 and bg_14. Any other value leaves the current
    /// sprite in place.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetPetTitleBoxQulityBg(this GameObject obj_img, int quality)
    {
        switch (quality)
        {
            case 3:
                mygui_ext.SetSprite(obj_img, "ui/prefabs/common/common_bg/bg_14");
                break;
            case 2:
                mygui_ext.SetSprite(obj_img, "ui/prefabs/common/common_bg/bg_13");
                break;
            case 1:
                mygui_ext.SetSprite(obj_img, "ui/prefabs/common/common_bg/bg_12");
                break;

        }
    }

    /// <summary>
    /// Fills a title box from the pet's base row: name and its color, the sort name with an
    /// aptitude line, an optional troop-post label, and the quality badge. The gcid is passed
    /// through to the troop lookup.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetPetTitleBoxUI(this GameObject go_pet_title_box, ChPet ch_pet,ulong gcid = 0)
    {
        PetBase pet_base = DB.PetBaseMap[ch_pet.pet_id];
        GameObject txt_pet_name = go_pet_title_box.FindChild("txt_pet_name");
        txt_pet_name.SetText(PetUtils.GetPetNick(pet_base.nick, ch_pet));
        // This call writes the name again from jieshu and shenge_id_hm, with no level suffix and
        // no custom text, and it also sets the color by quality.
        SetPetNick(txt_pet_name, pet_base.id, 0,"",ch_pet.jieshu,ch_pet.shenge_id_hm);
        GameObject txt_pet_sort = go_pet_title_box.FindChild("txt_pet_sort");
        txt_pet_sort.SetText(PetUtils.GetPetSortName(pet_base.sort_id) + " " + Lang.GetString("ui_aptitude_level", pet_base.aptitude));
        GameObject go_pet_posttroop = go_pet_title_box.FindChild("go_pet_posttroop");
        int troop_post = 0;
        // The ref argument receives the troop post. A value above 0 shows the label and selects
        // the PetTroopBase whose title it displays. A value of 0 hides the label.
        PluginMM.other_role.model.isChPetInQishi(ch_pet.id, gcid, ref troop_post);
        go_pet_posttroop.SetActive(troop_post > 0);
        if (troop_post > 0)
        {
            PetTroopBase ptb = PluginMM.qishi.model.GetTroopInfo(troop_post);
            go_pet_posttroop.SetText(ptb.title);
        }
        GameObject go_pet_sort = go_pet_title_box.FindChild("go_pet_sort");
        // The GameObject overload reads an Image from go_pet_sort, so that child must carry one.
        go_pet_sort.SetPetQualityIcon(pet_base.quality);
    }

    /// <summary>
    /// GetBarId's result 0, 1 or 2 shows one of three icons. Any other value hides the image.
    /// SetPetBoxUI's bar_id overload repeats the same mapping.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetPetFightStateIcon(this Image img,int cpid,ulong gcid = 0)
    {
        int bar = PluginMM.pet.GetBarId(cpid, gcid);
        if (bar == 0)
        {
            img.gameObject.SetActive(true);
            img.SetSprite("ui/prefabs/common/common_pet/pet_list_new/icon_ydz_hfz");
        }
        else if (bar == 1)
        {
            img.gameObject.SetActive(true);
            img.SetSprite("ui/prefabs/common/common_pet/pet_list_new/icon_ydz_yfz");
        }
        else if (bar == 2)
        {
            img.gameObject.SetActive(true);
            img.SetSprite("ui/prefabs/common/common_pet/pet_list_new/icon_ydz_cz");
        }
        else
        {
            img.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// The image is hidden first and shown again only on a match. The fighting pet's base id gives
    /// the hfz icon. Otherwise the first merged pet with that base id gives an icon numbered by its
    /// list position plus one, e.g. a match at index 1 gives icon_ydz_hh2. The size is set to 34x34
    /// whether or not the image ends up visible.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetPetFightStateIconByPid(this Image img,int pet_base_id)
    {
        GameObject go = img.gameObject;
        go.SetActive(false);
        PetModel model = PluginMM.pet.model;
        // A FightCPid of 0 or less means no pet is fighting, so chpet stays null and the merged
        // list is checked.
        ChPet chpet = model.FightCPid > 0 ? model.PetsDict[model.FightCPid] : null;
        bool isNoFight = chpet == null || chpet.pet_id != pet_base_id;
        if (!isNoFight)
        {
            img.gameObject.SetActive(true);
            img.SetSprite("ui/prefabs/common/common_pet/pet_list_new/icon_ydz_hfz");
        }
        else if (model.HeTiCPids != null && model.HeTiCPids.Count > 0)
        {
            int HeTiCPid = 0;
            for (int i = 0; i < model.HeTiCPids.Count; i++)
            {
                HeTiCPid = model.HeTiCPids[i];
                // Entries of 0 or less become null and never match.
                ChPet HeTiFight = HeTiCPid > 0 ? model.PetsDict[HeTiCPid] : null;
                bool isNoHeTi = HeTiFight == null || HeTiFight.pet_id != pet_base_id;
                if (!isNoHeTi)
                {
                    img.gameObject.SetActive(true);
                    // The break keeps the first match, so a later matching entry cannot replace
                    // its number.
                    img.SetSprite("ui/prefabs/common/common_pet/pet_list_new/icon_ydz_hh" + (i + 1));
                    break;
                }
            }
        }
        RectTransform rt = go.GetComponent<RectTransform>();
        rt.SetSizeWithCurrentAnchors(RectTransform.Axis.Horizontal, 34);
        rt.SetSizeWithCurrentAnchors(RectTransform.Axis.Vertical, 34);
    }

    /// <summary>
    /// Qualities 1 to 5 each select one small badge sprite. Any other value returns without
    /// changing the image.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetPetQualityIcon(this Image obj , int quality)
    {
        switch (quality)
        {
            case 1:
                {
                    obj.SetSprite("ui/prefabs/common/common_pet/pet_list_new/ybz_pzjy_bai");
                    return;
                }
            case 2:
                {
                    obj.SetSprite("ui/prefabs/common/common_pet/pet_list_new/ybz_pzjy_lv");
                    return;
                }
            case 3:
                {
                    obj.SetSprite("ui/prefabs/common/common_pet/pet_list_new/ybz_pzjy_lan");
                    return;
                }
            case 4:
                {
                    obj.SetSprite("ui/prefabs/common/common_pet/pet_list_new/ybz_pzjy_zi");
                    return;
                }
            case 5:
                {
                    obj.SetSprite("ui/prefabs/common/common_pet/pet_list_new/ybz_pzjy_cheng");
                    return;
                }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetPetQualityIcon(this GameObject obj, int quality)
    {
        obj.GetComponent<Image>().SetPetQualityIcon(quality);
    }


    /// <summary>
    /// Only qualities 1 to 3 have a large badge. Other values, including 4 and 5, leave the sprite
    /// unchanged.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetPetQualityBigIcon(this GameObject obj, int quality)
    {
        switch (quality)
        {
            case 1:
                {
                    obj.SetSprite("ui/prefabs/common/common_pet/pet_list_new/ybz_pzdt_bai");
                    return;
                }
            case 2:
                {
                    obj.SetSprite("ui/prefabs/common/common_pet/pet_list_new/ybz_pzdt_lv");
                    return;
                }
            case 3:
                {
                    obj.SetSprite("ui/prefabs/common/common_pet/pet_list_new/ybz_pzdt_lan");
                    return;
                }
        }
    }

    /// <summary>
    /// An id missing from PetBaseMap returns before the text or color is touched. With no custom
    /// text, the computed nick is followed by "(Lv." and the level when the level is above 0, e.g.
    /// level 12 gives the nick then "(Lv.12". Custom text replaces the whole string. The quality
    /// color is applied in both cases.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetPetNick(this Text text, int pet_id, int show_pet_level = 0,string diy_nick_txt = "", int jieshu = 0 ,int shenge_id_hm = 0)
    {
        if (!DB.PetBaseMap.HasKey(pet_id))
        {
            return;
        }
        PetBase petBase = DB.PetBaseMap[pet_id];
        string diy_nick = PetUtils.GetPetNick(petBase.nick,jieshu,shenge_id_hm);
        if (string.IsNullOrEmpty(diy_nick_txt))
        {
            string show_pet_levle_txt = show_pet_level > 0 ? "(Lv." + show_pet_level : "";
            text.text = diy_nick + show_pet_levle_txt;
        }
        else
        {
            text.text = diy_nick_txt;
        }
        SetPetNickByQuality(text, petBase.quality);
    }




    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetPetNick(this GameObject go, int pet_id, int show_pet_level = 0, string diy_nick_txt = "",int jieshu = 0, int shenge_id_hm = 0)
    {
        // The object found by FindTextOwner is cast to Text before the call is forwarded.
        Text text = (Text)go.FindTextOwner();
        SetPetNick(text, pet_id,show_pet_level,diy_nick_txt,jieshu,shenge_id_hm);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetPetNickByQuality(this Text text , int quality)
    {
        text.color = PetUIExt.GetPetnameColor(quality);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static Color GetPetnameColor(int quality)
    {
        return TextStyleUtils.GetColor(PetUIExt.GetPetnameTextStyleColor(quality));
    }

    /// <summary>
    /// Qualities 1 to 5 pick their own style. Any other value keeps ts_202_default_16.
    /// GetPetnameColor turns the style into a Color through TextStyleUtils.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static TextStyleId GetPetnameTextStyleColor(int quality)
    {
        TextStyleId textStyle = TextStyleId.ts_202_default_16;
        switch (quality)
        {
            case 1:
                textStyle = TextStyleId.ts_202_ffffffff_16;
                break;
            case 2:
                textStyle = TextStyleId.ts_202_2e97a6na_16;
                break;
            case 3:
                textStyle = TextStyleId.ts_202_ba1da2na_16;
                break;
            case 4:
                textStyle = TextStyleId.ts_202_ab8b21na_16;
                break;
            case 5:
                textStyle = TextStyleId.ts_202_510606na_16;
                break;
        }

        return textStyle;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetPetNickByQuality(this GameObject obj_text, int quality)
    {
        Text text = obj_text.GetComponent<Text>();
        text.SetPetNickByQuality(quality);
    }

    /// <summary>
    /// Resets and fills one pet slot from an owned pet: icon, quality background, star count, fight
    /// state, level, troop marker and toggle. It also clears the mark and red-point children. The
    /// gcid selects whose pets the state lookups use.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetPetBoxUI(this GameObject go_item,ChPet cpet,bool is_show_0star = false, bool is_hide_toggle = false,ulong gcid = 0)
    {
        // img_battle is cleared here and then set again from the troop check further down.
        go_item.SetActive("img_battle", false, true);
        GameObject go_img_icon = go_item.FindChild("img_icon");
        go_img_icon.SetActive(cpet.pet_id > 0);
        go_item.FindChild<RawImage>("img_icon").SetPetIcon(cpet.pet_id);
        // A pet_id of 0 falls back to the empty-slot background, and the icon above is hidden.
        go_item.FindChild<Image>("img_bg").SetPetQulityBg(cpet.pet_id);
        go_item.SetActive("img_select", true, false);

        // The star shows for a non-zero star count, or for zero when is_show_0star is set.
        if (cpet.star != 0 || is_show_0star)
        {
            go_item.SetActive("img_star", true, true);
            mygui_ext.SetActiveIfNeed(go_item.FindChild("img_star_bg"), true);
            go_item.SetText("txt_value", cpet.star.ToString());
        }
        else
        {
            go_item.SetActive("img_star", false, true);
        }

        Image img_fightstate = go_item.FindChild<Image>("img_fightstate");
        img_fightstate.SetPetFightStateIcon(cpet.id, gcid);
        GameObject go_txt_lv = go_item.FindChild("txt_lv");
        // Level text is written only for levels above 1, e.g. level 1 passes an empty string.
        go_txt_lv.SetTextAndActive(cpet.level > 1 ? ("Lv." + cpet.level) : "");
        go_item.FindChild("img_battle").SetActive(PluginMM.other_role.model.isChPetInQishi(cpet.id, gcid));

        // The Toggle is optional. When it is present, is_hide_toggle both hides img_select and
        // disables the toggle component.
        Toggle toggle = go_item.GetComponent<Toggle>();
        if (toggle != null)
        {
            go_item.SetActive("img_select", !is_hide_toggle, false);
            toggle.enabled = !is_hide_toggle;
        }
        go_item.SetActive("img_mark", false, false);
        go_item.SetActive("img_red_point", false, false);
    }

    /// <summary>
    /// Unchecks the slot and makes it non-interactable. A slot without a Toggle is left as it is.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetPetBoxUnInteractive(this GameObject go_item)
    {
        Toggle toggle = go_item.GetComponent<Toggle>();
        if (toggle != null)
        {
            toggle.isOn = false;
            toggle.interactable = false;
        }
    }

    /// <summary>
    /// Fills a slot from plain values instead of a ChPet. The default bar_id of -1 hides the fight
    /// icon. A false has_select_effect leaves img_select in its current state. Unlike the ChPet
    /// overload, it does not touch img_star_bg, and it also hides img_time.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void SetPetBoxUI(this GameObject go_item, int pet_id, int star , int bar_id = -1, int cpet_lev = 0,bool has_select_effect = true)
    {
        go_item.SetActive("img_battle", false, true);
        go_item.FindChild<Image>("img_bg").SetPetQulityBg(pet_id);
        go_item.FindChild("img_icon").SetActive(pet_id > 0);
        go_item.FindChild<RawImage>("img_icon").SetPetIcon(pet_id);
        if (has_select_effect)
        {
            go_item.SetActive("img_select", true, false);
        }

        if(star != 0)
        {
            go_item.SetActive("img_star", true, true);
            go_item.SetText("txt_value", star.ToString());
        }
        else
        {
            go_item.SetActive("img_star", false, true);
        }

        Image img_fightstate = go_item.FindChild<Image>("img_fightstate");
        if (bar_id == 0)
        {
            img_fightstate.gameObject.SetActive(true);
            img_fightstate.SetSprite("ui/prefabs/common/common_pet/pet_list_new/icon_ydz_hfz");
        }
        else if (bar_id == 1)
        {
            img_fightstate.gameObject.SetActive(true);
            img_fightstate.SetSprite("ui/prefabs/common/common_pet/pet_list_new/icon_ydz_yfz");
        }
        else if (bar_id == 2)
        {
            img_fightstate.gameObject.SetActive(true);
            img_fightstate.SetSprite("ui/prefabs/common/common_pet/pet_list_new/icon_ydz_cz");
        }
        else
        {
            img_fightstate.gameObject.SetActive(false);
        }
        // Uses SetText instead of SetTextAndActive, so the level object's active state is not
        // changed here.
        go_item.FindChild("txt_lv").SetText(cpet_lev > 1 ? ("Lv." + cpet_lev) : "");
        go_item.SetActive("img_mark", false, false);
        go_item.SetActive("img_time", false, false);
        go_item.SetActive("img_red_point", false, false);
        Toggle toggle = go_item.GetComponent<Toggle>();
        // The toggle component is always enabled again, which undoes a disable done by the ChPet
        // overload's is_hide_toggle.
        if (toggle != null)
        {
            toggle.enabled = true;
        }
    }
}
