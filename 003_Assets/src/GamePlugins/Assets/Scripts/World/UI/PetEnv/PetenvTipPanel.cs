/*
 * Shows a tooltip for one pet equipment item. ShowTip and ShowChTip hide any open copy, build a
 * new panel, set its public fields and call Show, which runs updateview through OnShow. updateview
 * decides whether the item belongs to the player's own role by checking gcid, shows or hides the
 * action buttons, fills in the title, star, effect and skill text, and sets or clears the
 * Guideline2 red dot. OnClick uses the chequipinfo saved by the last updateview, so the click
 * handlers depend on a refresh having run first.
 */
using entity;
using mygui2;
using UnityEngine;

public class PetenvTipPanel : MyPanel2
{
    public int equipid;
    public int barid;
    public int posid; 

    public int chequipid; //当前装备的ID
    public ulong gcid; //目标角色的gcid   
    /// <summary>
    /// Set by updateview only when chequipid is not zero; otherwise it stays null, which the
    /// upgrade and replace handlers check for.
    /// </summary>
    private ChEquip chequipinfo; //宠装数据

    private bool m_isself;


    /// <summary>
    /// The info argument is not used; the panel redraws from its own fields, and only while it is
    /// visible.
    /// </summary>
    private void updateEquipInfo(ChEquip info)
    {
        if (Visible)
            updateview();
    }

    protected  override void OnInit()
    {
    }
   
    protected  override void OnShow()
    {
        updateview();
    }

    private  void updateview()
    {
        if (!Visible)
            return;

        m_isself = ObjUtils.IsSelfRole(gcid);

        //功能按钮区域
        FindChild("btn_active", false, true).SetActive(posid > 0 && m_isself); //激活
        // The bar actions need a real bar position (posid > 0) and the player's own role, while
        // sharing needs a nonzero pet equipment id instead.
        FindChild("upgrade", false, true).SetActive(posid > 0 && m_isself);  //升星
        FindChild("tihuan_btn", false, true).SetActive(posid > 0 && m_isself); //替换
        FindChild("share_btn", false, true).SetActive(chequipid != 0 && m_isself); //分享

        //装备信息
        var equipbase = DB.EquipBaseMap[equipid];
        equip_ext.SetEquipTitle(FindChild("title", false, true), equipbase);

        var star_info = FindChild("star_info", false, true);

        //宠装信息
        equip_ext.SetEquipBoxNoTips(FindChild("selectbox", false, true), equipid, 0, 0, 2 , true);

        var chequip_is_used = chequipid != 0; //宠装是否激活
        //宠装区域
        if (chequip_is_used)
        {
            star_info.SetActive(true);

            // Own-role data comes from the equipment model, while another role's data is looked up
            // by gcid in the other-role model.
            if (m_isself)
                chequipinfo = PluginMM.equipControl.model.GetEquipInfo(chequipid, equipid, gcid);
            else
                chequipinfo = PluginMM.other_role.model.GetOtherChEquip(gcid, chequipid, equipid, true);

            //描述信息
            mygui_ext.SetText(FindChild("curstar", false, true),
                Lang.GetString("Entity-petenv-TipsCurStar", chequipinfo.fight_capacity, chequipinfo.pet_evo.score));

            //激活状态
            var effect = PetenvUtils.GetMainEffect(chequipinfo, equipbase);
            mygui_ext.SetText(mygui_ext.FindChild(star_info, "state", false, true),
                qishiUtils.GetEffectString<Effects>(effect, "person_equipshuxing"));

            //技能减免增加信息
            mygui_ext.SetText(mygui_ext.FindChild(star_info, "skill_op", false, true), PetenvUtils.GetSpecialInfo(chequipinfo));

            //升星信息
            if (chequipinfo.pet_evo.star > 0)
                PetenvUtils.SetStartLevel(FindChild("selectbox", false, true), chequipinfo.pet_evo.star);
            // The score level is always set, but the star level only when star is above 0.
            PetenvUtils.SetScoreLevel(FindChild("selectbox", false, true), chequipinfo.pet_evo.score);
        }
        else
        {
            //描述信息
            mygui_ext.SetText(FindChild("curstar", false, true), equipbase.intro);
            star_info.SetActive(false);
        }

        //引导标记
        if (posid <= 0 || !m_isself)
        {
            // Returning early also clears a red dot left over from an earlier showing, for an
            // unworn item or another player's view.
            UILogic.RemoveFlag("Guideline2");
            return;
        }

        var bar = PluginMM.petenv.model.petbarlist.Find(x => x.bar_id == barid);
        var petbarbase = DB.PetEvoBaseMap[bar.used_evo];
        var hasflag = PluginMM.petenv.model.CheckBarPosRedFlag(bar, posid, petbarbase);
        if (hasflag)
            UILogic.AddFlag("Guideline2", FlagType.RedDot, null, false, -8, -19);
        else
            UILogic.RemoveFlag("Guideline2");
    }

    protected override void OnClick(string id)
    {
        if (id == "upgrade")
        {
            if (chequipinfo == null)
                return;
            // The tip closes once the upgrade panel opens.
            PluginMM.petenv.ShowUpgradePanel(chequipinfo.id, equipid, barid);
            this.Hide();
        }
        else if (id == "tihuan_btn")
        {
            var baseinfo = DB.EquipBaseMap[equipid];
            // Passes 0 when there is no saved pet equipment; the callback dresses the chosen id,
            // which is the lambda parameter and not the field, into this bar position and then
            // closes the tip.
            PluginMM.petenv.ShowSelectPanel(
                chequipinfo != null ? chequipinfo.id : 0,
                baseinfo.equip_sort_id,
                (baseid, chequipid) =>
                {
                    PluginMM.petenv.model.SendDress(barid, chequipid, posid);
                    Hide();
                });
        }
        else if (id == "share_btn")
        {
            PluginMM.packageControl.SendPetenvShare(equipid, chequipinfo.id, barid, posid);
        }
    }

    #region 静态函数

    //未穿的宠装
    static public void ShowTip(int equipid)
    {
        UIManager.HidePanel("PetenvTipPanel");

        var p = new PetenvTipPanel();

        // Zero values mean an unworn item, so bar buttons, sharing, star info and the red dot all
        // stay off.
        p.chequipid = 0;
        p.gcid = 0;
        p.posid = 0;
        p.barid = 0;

        p.equipid = equipid;

        p.Show();
    }


    //穿了的宠装 装备
    static public void ShowChTip(int equipid, int chequipid, int barid, int posid, ulong gcid = 0)
    {
        // Each call makes a new panel instance; gcid defaults to 0 when the caller leaves it out.
        UIManager.HidePanel("PetenvTipPanel");

        var p = new PetenvTipPanel();

        p.barid = barid;
        p.posid = posid;
        p.chequipid = chequipid;
        p.gcid = gcid;
        p.equipid = equipid;

        p.Show();
    }

    #endregion
}
