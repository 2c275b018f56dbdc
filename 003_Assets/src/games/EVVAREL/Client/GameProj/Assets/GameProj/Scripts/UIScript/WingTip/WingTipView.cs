/*
 * Shows a tooltip panel for a wing item or an equipped wing, either alone or beside the player's
 * own wing for comparison. Each static Show method hides any open "WingTipView", builds a new
 * panel with its public fields set, and calls Show. OnInit caches the two tip roots and the
 * preview button, and OnShow uses them later. OnShow reads the fields to pick which tip roots are
 * visible, then fills each root through updateAttrib and its jewel slots through updateMyJewbox.
 * OnClick acts on the same fields for the forge, share and preview buttons.
 */
using entity;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WingTipView : mygui2.MyPanel2
{
    /// <summary>
    /// Profession passed to updateAttrib as dressProf; for figure-based wings it must equal the
    /// player's profession for the preview button to appear.
    /// </summary>
    public int Prof;

    /// <summary>
    /// canOperate controls whether btnForge is shown; ShowShareFlag is applied to btnShare inside
    /// updateAttrib.
    /// </summary>
    public bool canOperate = false, ShowShareFlag = false;

    /// <summary>
    /// When nonzero, updateAttrib reads the wing from WingFigureMap; when zero, it falls back to
    /// EquipBaseMap[itemid].
    /// </summary>
    public int figureid = 0;
    public int itemid = 0;
    /// <summary>
    /// A value of 0 makes updateAttrib compute fight from level, quality and profession.
    /// </summary>
    public int Fight = 0;
    public int Level = 0;
    public int Quality = 0;
    public bool isotherFlag = false;
    public bool is_role_wing = false;
    /// <summary>
    /// Role whose wing data is looked up for expiry time and jewel info; ShowRoleWing treats 0 as
    /// the player's own wing.
    /// </summary>
    public ulong other_rolegcid = 0;
    /// <summary>
    /// Bag item used by the forge button; only the ChItemPackage overload of ShowBagWing sets it to
    /// a non-null value.
    /// </summary>
    public entity.ChItemPackage chiteminfo = null;
    GameObject m_mytip = null;
    GameObject m_otherTip = null;
    GameObject m_previewBtn = null;
    public bool ismywing = false;

    protected override void OnInit()
    {
        m_mytip = FindChild("mytip", false, true);
        m_otherTip = FindChild("othertip", false, true);
        m_previewBtn = FindChild("previewBtn", false, false);
    }

    /// <summary>
    /// A null jewitems hides the whole box. Otherwise slots 1 to 6 are drawn: a slot listed in
    /// hole_poss shows its jewel and bless level from index boxIndex-1. A slot without a hole shows
    /// as empty (id -1) when it is one of the first three, or when IsEnOpenJewelHideHole allows it.
    /// Any other slot is hidden. For example, with hole_poss [1,4], slot 2 is empty, slot 4 is
    /// filled, and slot 5 is usually hidden.
    /// </summary>
    private void updateMyJewbox(entity.ChItemStrong jewitems, GameObject jewel_boxGo)
    {
        List<int> hole_poss = null;
        if (jewitems != null)
        {
            hole_poss = jewitems.hole_poss;
        }
        else
        {
            jewel_boxGo.SetActive(false);
            return;
        }

        jewel_boxGo.SetActive(true);

        Log.LogInfo("equipBarControl.model.GetItemStrong(chitem) ===> {0},{1}", jewitems, hole_poss);

        // Becomes true if any slot has a bless level above zero, and is passed to every slot.
        var canAttact = false;
        var enJewelLevs = jewitems.jewel_bless_levs;

        if (enJewelLevs != null && enJewelLevs.Count > 0)
        {
            foreach (var val in enJewelLevs)
            {
                bool en_hot_experice = val > 0;
                if (en_hot_experice)
                {
                    canAttact = true;
                    break;
                }
            }
        }

        // Fetched once before the loop because only the hidden-hole check uses it.
        var other_stronginfo = PluginMM.equipBarControl.model.GetItemStrong(30, other_rolegcid);

        for (int boxIndex = 1; boxIndex <= 6; boxIndex++)
        {
            var tmpGo = mygui_ext.FindChild(jewel_boxGo, string.Format("jewel{0}", boxIndex), false, true);
            bool hasHole = hole_poss != null && hole_poss.IndexOf(boxIndex) != -1;

            if (hasHole)
            {
                int jewelLevMultip = 0;

                if (enJewelLevs != null && enJewelLevs.Count > 0)
                {
                    jewelLevMultip = enJewelLevs[boxIndex - 1];
                }

                int jewelId = 0;

                // The bounds check leaves jewelId at 0 when the id list is shorter than the slot
                // number.
                if (jewitems.embed_jewel_ids != null && boxIndex - 1 < jewitems.embed_jewel_ids.Count)
                {
                    jewelId = jewitems.embed_jewel_ids[boxIndex - 1];
                }

                EquipTipsContentUILogic.SetJewelItem(tmpGo, jewelId, jewelLevMultip, jewitems.order_by, canAttact);
            }
            else if (boxIndex <= 3 || PluginMM.equip_jewel_ctrl.IsEnOpenJewelHideHole(other_stronginfo, boxIndex))
            {
                EquipTipsContentUILogic.SetJewelItem(tmpGo, -1, 0, jewitems.order_by, canAttact);
            }
            else
            {
                tmpGo.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Fills one tip root with the wing's picture, name, level, profession, fight and attributes.
    /// The figure branch and the equipment branch differ only in where pic, name, profession and
    /// expiry come from.
    /// </summary>
    void updateAttrib(GameObject tipGo, int figureid, int level, int quality, int fight, int dressProf)
    {

        int pic_id = 0;
        string wingName = "";
        string profName = "";

        GameObject timeGo = mygui_ext.FindChild(tipGo, ("heroName"), false, true);

        if (figureid != 0)
        {

            ChWingFigureBase cfg = DB.WingFigureMap[figureid];

            pic_id = cfg.source_pic;

            wingName = cfg.name;

            profName = Lang.GetString("team_prof" + dressProf);

            int expTime = PluginMM.wing.model.getWingExpTime(figureid, other_rolegcid);

            if (expTime > 0)
            {
                timeGo.SetActive(true);

                // Remaining seconds, e.g. expTime 1000 at server time 400 gives 600.
                int limitTime = expTime - TimeUtils.GetServerTimeSec();

                mygui_ext.SetText(timeGo, Lang.GetString("speedarena_hour_time", PackageUtils.GetTimeString(limitTime, true), false));
            }
        }
        else
        {
            EquipBase equipConf = DB.EquipBaseMap[itemid];

            pic_id = equipConf.pic_id;

            wingName = equipConf.title;

            profName = Lang.GetString("team_prof" + equipConf.prof);

            if (equipConf.wing_useful_time > 0)
            {
                timeGo.SetActive(true);

                // The configured useful time is multiplied by 60 before formatting, e.g. 120
                // becomes 7200, matching the seconds passed in the figure branch.
                mygui_ext.SetText(timeGo, Lang.GetString("speedarena_hour_time", PackageUtils.GetTimeString(equipConf.wing_useful_time * 60, true), false));
            }
        }

        GameObject box = mygui_ext.FindChild(tipGo, ("box"), false, true);
        WingUtils.SetWingBox(box, pic_id, null, level, quality);
        // The "FightVal" label carries the wing name, tinted by quality on the next line.
        mygui_ext.SetText(mygui_ext.FindChild(tipGo, ("FightVal"), false, true), wingName);
        mygui_ext.FindChild<UnityEngine.UI.Text>(tipGo, "FightVal", false, true).color = PackageUtils.GetColorByQuality(quality);

        mygui_ext.SetTextByArgs(mygui_ext.FindChild(tipGo, ("rankName"), false, true), level);

        mygui_ext.SetTextByArgs(mygui_ext.FindChild(tipGo, ("ProfName"), false, true), profName);

        ChWingUpgradeBase wingBase = PluginMM.wing.GetWingUpgrade(quality);

        Hashtable anitrib = new Hashtable();

        foreach (System.Collections.DictionaryEntry key_value in wingBase.grow_effect_values)
        {
            int mul_lev_val;

            // Each attribute is grow × level + base; e.g. grow 5, level 3, base 10 gives 25. Every
            // grow key must also exist in base_effect_values.
            mul_lev_val = System.Convert.ToInt32(key_value.Value) * level + System.Convert.ToInt32(wingBase.base_effect_values[key_value.Key]);

            anitrib.Add(key_value.Key, mul_lev_val);
        }
        Log.LogInfo("Log.LogInfo(fight); ===> {0}", fight);

        if (fight == 0)
        {
            // With no profession given, the player's own profession is used.
            if (dressProf == 0)
            {
                fight = WingUtils.GetFight(level, quality, PluginMM.role.model.role.prof);
            }
            else
            {
                fight = WingUtils.GetFight(level, quality, dressProf);
            }
        }
        Log.LogInfo("Log.LogInfo(fight); ===> {0}", fight);

        mygui_ext.SetTextByArgs(mygui_ext.FindChild(tipGo, "Fight", false, true), fight.ToString());

        int base_physic_att, base_magic_att;

        base_physic_att = Convert.ToInt32(wingBase.base_effect_values["base_physic_att"]);
        base_magic_att = Convert.ToInt32(wingBase.base_effect_values["base_magic_att"]);

        mygui_ext.SetTextByArgs(mygui_ext.FindChild(tipGo, "base_pro", false, true),
            base_physic_att, base_magic_att);

        // Shown as "physical/magic", e.g. "120/80".
        string phyMagicShow = Convert.ToInt32(anitrib["physic_att"]) + "/" + Convert.ToInt32(anitrib["magic_att"]);

        int growValue1 = Convert.ToInt32(anitrib["grow_value_1"]);

        int growValue2 = Convert.ToInt32(anitrib["grow_value_2"]);

        mygui_ext.SetTextByArgs(mygui_ext.FindChild(tipGo, "fightpro", false, true), phyMagicShow, growValue1, growValue2);

        mygui_ext.FindChild(tipGo, "btnShare", false, true).SetActive(ShowShareFlag);

    }

    /// <summary>
    /// Three layouts follow. With no wing of the player's own, only othertip is shown. With
    /// isotherFlag, both tips are shown with jewels. Otherwise only mytip is shown, with jewels
    /// only when ismywing is set.
    /// </summary>
    protected override void OnShow()
    {
        var myJewels = mygui_ext.FindChild(m_mytip, "Jewels", false, true);

        var otherJewels = mygui_ext.FindChild(m_otherTip, "Jewels", false, true);

        // Hidden by default so only the comparison branch shows the other role's jewels.
        otherJewels.SetActive(false);

        if (!PluginMM.wing.model.HasWing())
        {
            mygui_ext.FindChild(m_mytip, "FormName", false, true).SetActive(false);

            m_mytip.SetActive(false);

            m_otherTip.SetActive(true);

            updateAttrib(m_otherTip, figureid, Level, Quality, Fight, Prof);
        }
        else if (isotherFlag)
        {
            m_mytip.SetActive(true);

            m_otherTip.SetActive(true);

            var wingInfo = PluginMM.wing.model.RoleWingInfo;

            int myFigureid = WingUtils.getMyfigure(wingInfo, null).id;

            // The player's own wing uses live role data, while the other tip uses the panel's
            // fields.
            updateAttrib(m_mytip, myFigureid, wingInfo.level, wingInfo.quality, wingInfo.fight_capacity, PluginMM.role.model.role.prof);

            updateAttrib(m_otherTip, figureid, Level, Quality, Fight, Prof);

            var stronginfo = PluginMM.other_role.model.GetOtherChItemStrong(other_rolegcid, 30);

            otherJewels.SetActive(true);

            updateMyJewbox(stronginfo, otherJewels);

            // Index 30 of chItemStrongDic is read directly, so the player's entry must already be
            // present.
            var mystronginfo = PluginMM.equipBarControl.model.chItemStrongDic[30];

            updateMyJewbox(mystronginfo, myJewels);
        }
        else
        {
            mygui_ext.FindChild(m_mytip, "FormName", false, true).SetActive(ismywing);

            m_mytip.SetActive(true);

            m_otherTip.SetActive(false);

            updateAttrib(m_mytip, figureid, Level, Quality, Fight, Prof);

            if (ismywing)
            {
                var stronginfo = PluginMM.equipBarControl.model.chItemStrongDic[30];

                updateMyJewbox(stronginfo, myJewels);
            }
            else
            {
                myJewels.SetActive(false);
            }
        }

        if (m_previewBtn != null)
        {
            // Items with itemid ≤ 0 allow preview only when Prof matches the player's profession;
            // equipment defers to EquipUtils.IsEnPreview.
            bool istry = itemid <= 0 ? Prof == PluginMM.role.model.role.prof : EquipUtils.IsEnPreview(itemid);

            // A role wing opened outside comparison mode never shows the preview button.
            bool showPreview = (is_role_wing && !isotherFlag) ? false : istry;

            m_previewBtn.SetActive(showPreview);
        }

        // Returning here skips setting the forge label, since the button is hidden.
        if (!canOperate)
        {
            FindChild("btnForge", false, true).SetActive(false);
            return;
        }

        // A nonzero quality on the player's wing switches the label from the wear text to the buy
        // text.
        if (PluginMM.wing.model.RoleWingInfo.quality != 0)
        {
            mygui_ext.SetText(FindChild("btnForge", false, true), Lang.GetString("M_BUY_WING"));
        }
        else
        {
            mygui_ext.SetText(FindChild("btnForge", false, true), Lang.GetString("M_WEAR_WING"));
        }
    }

    protected override void OnClick(string id)
    {
        if (id == "btnForge")
        {
            // Mirrors the label choice in OnShow: open the wing panel when a wing is worn,
            // otherwise request wearing this item by its ch_equip_id. The panel then closes.
            if (PluginMM.wing.model.RoleWingInfo.quality != 0)
            {
                PluginMM.role.ShowWingPanel(chiteminfo);
            }
            else
            {
                PluginMM.wing.model.WearWingReq(chiteminfo.ch_equip_id);
            }

            Hide();
        }
        else if (id == "btnShare")
        {
            PluginMM.packageControl.SendWingShare(itemid, figureid, Level, Quality, Prof);
        }
        else if (id == "previewBtn")
        {
            // Figure-based wings preview by figure id; others preview the equipment config for
            // itemid.
            if (figureid != 0)
            {
                EquipPreviewPanel.ShowWingByFigureId(figureid);
            }
            else
            {
                EquipPreviewPanel.Show(DB.EquipBaseMap[itemid]);
            }
        }
    }
    /// <summary>
    /// Shows the bag wing.
    /// </summary>
    /// <param name="iteminfo">Iteminfo.</param>
    public static void ShowBagWing(entity.ChItemPackage iteminfo)
    {

        // Closing the existing panel first keeps a single tooltip open. Storage items cannot be
        // operated on. figureid stays 0, so attributes come from the equipment config.
        mygui2.UIManager.HidePanel("WingTipView");

        var panel = new WingTipView()
        {

            canOperate = !iteminfo.is_storage,
            Prof = PluginMM.role.model.role.prof,
            itemid = iteminfo.equip_id,
            Level = 0,

        };

        panel.Quality = DB.EquipBaseMap[iteminfo.equip_id].quality;

        panel.chiteminfo = iteminfo;

        panel.Show();
    }
    /// <summary>
    /// Shows the bag wing.
    /// </summary>
    /// <param name="iteminfo">Iteminfo.</param>
    public static void ShowBagWing(entity.EquipBase iteminfo, bool showShare = false)
    {

        // Config-only entry: no operation is possible, chiteminfo is null, and the share button is
        // optional.
        mygui2.UIManager.HidePanel("WingTipView");

        var panel = new WingTipView()
        {

            canOperate = false,
            Prof = PluginMM.role.model.role.prof,
            itemid = iteminfo.id,
            Level = 0,

        };

        panel.Quality = iteminfo.quality;

        panel.ShowShareFlag = showShare;

        panel.chiteminfo = null;

        panel.Show();
    }

    /// <summary>
    /// Shows the role wing.
    /// </summary>
    /// <param name="winginfo">Winginfo.</param>
    /// <param name="prof">Profe.</param>
    /// <param name="isother">If set to <c>true</c> isother.</param>
    /// <param name="operate">Operate.</param>
    public static void ShowRoleWing(entity.ChWing winginfo, int prof, bool isother, ulong other_rolegcid, bool operate = true)
    {

        // Level, quality, fight and figure come from the wing itself; ismywing is derived from
        // other_rolegcid being 0.
        mygui2.UIManager.HidePanel("WingTipView");

        var panel = new WingTipView()
        {

            Level = winginfo.level,
            Quality = winginfo.quality,
            Prof = prof,
            isotherFlag = isother,
            figureid = WingUtils.getMyfigure(winginfo,null).id,
            Fight = winginfo.fight_capacity,
            canOperate = operate,
            chiteminfo = null,
            ShowShareFlag = false,
            other_rolegcid = other_rolegcid

        };

        panel.is_role_wing = true;

        panel.ismywing = other_rolegcid == 0;

        panel.Show();
    }

    public static void ShowShareTip(int level,  int figureid, int itemid, int quailty, int prof )
    {

        // Opens a tooltip from shared values with no buttons enabled. Fight stays 0, so
        // updateAttrib computes it.
        mygui2.UIManager.HidePanel("WingTipView");

        var panel = new WingTipView()
        {

            Level = level,
            Quality = quailty,
            Prof = prof,
            isotherFlag = false,
            figureid = figureid,
            itemid = itemid,
            canOperate = false,
            chiteminfo = null,
            ShowShareFlag = false,

        };

        panel.Show();
    }

}
