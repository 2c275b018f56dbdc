/*
 * Drives a temple panel for one ChTempInfo. The panel shows the temple's goddess seats and
 * sacred-item slots, a hidden-seat box, and an upgrade box in which up to five other temples are
 * fed in as experience. updateview is the central refresh: it stores the temple in m_curtempinfo,
 * sets RoleGcid, and then calls updateShengQiInfo, updateTemple and updateHideBox. All three read
 * m_curtempinfo, so a refresh with a non-null temple must come before they run. The static
 * putinlist holds the temples chosen for feeding and is shared by the upgrade view, the upgrade
 * request and the eat animation. Red-dot flags are removed and re-added on each refresh, and
 * OnClick turns button ids into view switches, server requests or selection dialogs.
 */
using System.Collections;

using System;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using mygui2;

public class GoddessTempleLogic : UILogic {
    /// <summary>
    /// Id of the temple on display, reset to 0 when updateview gets null; passed to the seat
    /// selector and to SendOpenHide.
    /// </summary>
    private int m_cur_tempid = 0;
    /// <summary>
    /// Temples picked to be consumed by the upgrade. It is static, so every instance shares it; it
    /// is cleared on show, hide, head change and every updateview. The auto-fill stops at five, and
    /// updateTemple draws only five slots.
    /// </summary>
    public static List<ChTempInfo> putinlist = new List<ChTempInfo>();
    /// <summary>
    /// Picks the hidden-seat box over the normal box in updateHideBox; forced back to false there
    /// when function 294 is closed or another role is being viewed.
    /// </summary>
    private bool m_showHideBoxFlag = false;

    /// <summary>
    /// "temple" child that holds both the normal and the hidden box; hidden when no temple is
    /// shown.
    /// </summary>
    private GameObject m_tempbackGo;

    /// <summary>
    /// Property area inside the normal box holding the seat layouts, title and bonus text.
    /// </summary>
    private GameObject m_propertyBox;
    /// gameobject 圣殿重新设计  
    private GameObject m_shengdianBox;
    /// <summary>
    /// Upgrade view; updateTemple returns at once while it is inactive, so it must be activated
    /// first (see UpdateBtn).
    /// </summary>
    private GameObject m_updateBox;
    /// gameobject 收容所界面  普通界面
    private GameObject m_normalBoxGo;
    /// gameobject 收容所界面  秘洞界面
    private GameObject m_hideboxGo;

    /// <summary>
    /// Gcid of the role whose temple is shown, re-read from the root logic on each updateview.
    /// Comparing it with mr_gcid decides whether owner-only buttons, add icons and red dots appear.
    /// </summary>
    public ulong RoleGcid;

    /// <summary>
    /// Source of the upgrade red-dot switch (tempuplevelRedFlag) and of cur_sortid, which is passed
    /// to the temple and sacred-item requests.
    /// </summary>
    private GoddessTempHeadLogic m_temphead;

    /// <summary>
    /// Temple on display; OnOpenHoleResp, updateTemple, updateHideBox and most click branches
    /// dereference it.
    /// </summary>
    private ChTempInfo m_curtempinfo = null;

    string m_hidebtnId = null;
    string m_normalbtnId = null;

    /// <summary>
    /// Game time in ms until which the eat animation runs: set to now plus 6000 when it starts and
    /// back to 0 when it ends.
    /// </summary>
    long _player_effect_etime;

    /// <summary>
    /// True when the silver cost of the chosen feed is below the role's silver; reset to false at
    /// the top of updateTemple.
    /// </summary>
    bool silver_full;

    /// <summary>
    /// Set by updateHideBox when enough temples are held to unlock the next hidden seat; the unlock
    /// click is refused while it is false.
    /// </summary>
    bool m_needtempok = false;

    /// <summary>
    /// Temples usable for opening a hidden seat, filled by updateHideBox and indexed by the unlock
    /// click.
    /// </summary>
    List<ChTempInfo> havetemplist;

    /// <summary>
    /// Plays a smoke effect on the highest opened hidden seat. Example: goddess_num 4 and seat_num
    /// 6 give num 2, so the path is "/TempUpBox04/TempUpBox04/god02" under m_hideboxGo.
    /// </summary>
    void OnOpenHoleResp()
    {
        if (base.Visible)
        {
            var num = m_curtempinfo.seat_num - m_curtempinfo.baseinfo.goddess_num;
            string addpath = "/TempUpBox0" + m_curtempinfo.baseinfo.goddess_num +  "/TempUpBox04/god0" + num;

            PlayEffect("UI/effects/UI_full/Effect_smoke_blast_01", mygui_ext.FindChild(m_hideboxGo, addpath, false, true), Vector2.zero, 1f, -5);
        }
    }



    /// <summary>
    /// Starts the eat animation as the task "playeat"; that task's leave callback refreshes the
    /// view with tempinfo.
    /// </summary>
    void templeUpdateLevel(ChTempInfo tempinfo, bool levelup)
    {
        if (!Visible) return;
        base.StartTask("playeat", PlayEatOKEffect(tempinfo, levelup));
    }

    /// <summary>
    /// With no temple shown, returns to the main box and closes the upgrade and hidden boxes; the
    /// feed selection is always dropped.
    /// </summary>
    void headchange()
    {
        if (!base.Visible) return;

        if (m_curtempinfo == null)
        {
            m_shengdianBox.SetActive(true);
            m_updateBox.SetActive(false);
            m_hideboxGo.SetActive(false);
        }
        putinlist.Clear();
    }

    /// <summary>
    /// Each lookup is relative to the object found before it, so the order matters. The panel
    /// starts on the main box with the normal seat box and with the hidden and upgrade boxes
    /// closed.
    /// </summary>
    protected override void OnInit()
    {
        m_shengdianBox = base.FindChild("ShengDianBox", false, true);
        m_updateBox = base.FindChild("up_box", false, true);
        m_tempbackGo = mygui_ext.FindChild(m_shengdianBox, "temple", false, true);
        m_hideboxGo = mygui_ext.FindChild(m_tempbackGo, "TempUpBox0", false, true);
        m_normalBoxGo = mygui_ext.FindChild(m_tempbackGo, "insTempUpBox0", false, true);
        m_propertyBox = mygui_ext.FindChild(m_normalBoxGo, "TempSetBox1/TempSetBox", false, true);
        m_shengdianBox.SetActive(true);
        m_hideboxGo.SetActive(false);
        m_updateBox.SetActive(false);
        m_normalBoxGo.SetActive(true);
    }

    /// <summary>
    /// Opening the panel drops any leftover feed selection and closes the hidden box.
    /// </summary>
    protected override void OnShow()
    {
        putinlist.Clear();
        m_hideboxGo.SetActive(false);
    }
    protected override void OnHide()
    {
        putinlist.Clear();
    }

    /// <summary>
    /// Rebuilds the whole panel for tempinfo, which may be null to show an empty temple.
    /// </summary>
    void updateview(ChTempInfo tempinfo)
    {
        GoddessModel model = PluginMM.goddess.model;

        putinlist.Clear();

        m_curtempinfo = tempinfo;

        RoleGcid = ObjUtils.GetGcid(base.GetRootLogic());

        // Every seat layout is hidden here; only the one matching goddess_num is turned back on
        // below.
        GameObject posBox = mygui_ext.FindChild(m_normalBoxGo, "TempSetBox1/TempSetBox/TempSetPosBox", false, true);
        mygui_ext.SetChildsActive(posBox, false);

        // The upgrade button needs a temple and an open function 229.
        mygui_ext.FindChild(m_shengdianBox, "UpdateBtn", false, true).SetActive(m_curtempinfo != null && PluginMM.func_open.IsFuncOpen(229));
        // The flag is removed first so it reappears only if the check below passes again.
        UILogic.RemoveFlag("temple_uplevel_flag");

        // With no temple, only the ShengZi button (for the owner) stays usable, and the method
        // returns before the sacred-item, upgrade and hidden refreshes.
        if (tempinfo == null)
        {
            m_cur_tempid = 0;
            m_tempbackGo.SetActive(false);
            m_propertyBox.SetActive(false);
            mygui_ext.FindChild(m_shengdianBox, "ShengZiBtn", false, true).SetActive(RoleGcid == PluginMM.role.model.mr_gcid);
            return;
        }

        m_tempbackGo.SetActive(true);
        m_cur_tempid = tempinfo.id;
        mygui_ext.SetRawImage(m_tempbackGo, "Texture/GoddessTemple/temple_" + tempinfo.baseinfo.id);

        m_propertyBox.SetActive(true);

        // The upgrade level and experience live in the Believe entry whose sort_id equals the
        // temple's placeid.
        PackGoddess.Believe believe = model.BelieveList.Find(x => x.sort_id == m_curtempinfo.placeid);

        // The upgrade red dot needs the head flag, the owner's view, a known level and that level
        // to be below max_level.
        if (m_temphead.tempuplevelRedFlag && RoleGcid == PluginMM.role.model.mr_gcid
            && believe != null && believe.level.HasValue && believe.level.Value < model.tempup_conf.max_level)
        {
            UILogic.AddFlag("temple_uplevel_flag", FlagType.RedDot, null, false, -3, -17);
        }

        entity.GoddessTemple baseinfo = tempinfo.baseinfo;
        int godcount = tempinfo.AllGod.Count;

        // The layout is picked by seat count; for example, goddess_num 3 selects
        // "TempSetPosBox03".
        GameObject temp_pos_go = mygui_ext.FindChild(posBox, "TempSetPosBox0" + baseinfo.goddess_num, false, true);
        temp_pos_go.SetActive(true);

        if (RoleGcid == PluginMM.role.model.mr_gcid)
        {
            base.FindChild("ShengZiBtn", false, true).SetActive(PluginMM.goddess.model.haveGoodTemp());

            if (PluginMM.goddess.model.haveBetterTemp(tempinfo))
            {
                UILogic.AddFlag("temple_better_flag", FlagType.RedDot, null, false, -3, -17);
            }
            else
            {
                UILogic.RemoveFlag("temple_better_flag");
            }
        }
        else
        {
            base.FindChild("ShengZiBtn", false, true).SetActive(false);
            UILogic.RemoveFlag("temple_better_flag");
        }

        // Collects goddesses from both normal and hidden seats for the bonus text built by
        // GetTempleAddString.
        List<ChGoddessInfo> godlist = new List<ChGoddessInfo>();
        List<ChGoddessInfo> allgodlist = PluginMM.goddess.model.getFreeGodList();
        bool needflagshow = false;

        // AllGod holds the normal seats in positions 1..goddess_num, then the hidden seats. A seat
        // is empty when its position is beyond AllGod's count or holds 0.
        for (int index = 1; index <= baseinfo.goddess_num; index++)
        {
            GameObject iconGO = mygui_ext.FindChild(temp_pos_go, "God_" + index, false, true);
            string flagId = "temple_god_flag_" + baseinfo.goddess_num + "_" + index;
            UILogic.RemoveFlag(flagId);

            if (index > godcount || tempinfo.AllGod[index - 1] == 0)
            {
                mygui_ext.FindChild(iconGO, "TempOpenIconIMG", false, true).SetActive(false);
                mygui_ext.SetText(mygui_ext.FindChild(iconGO, "TempGoddess01Name", false, true), "");
                mygui_ext.SetText(mygui_ext.FindChild(iconGO, "TempGoddessLevel", false, true), "");
                mygui_ext.FindChild(iconGO, "TempAddIcon", false, true).SetActive(true);

                // An empty seat gets a dot only for the owner, when the temple's redflag is set
                // and at least one free goddess exists.
                if (RoleGcid == PluginMM.role.model.mr_gcid && tempinfo.redflag && allgodlist.Count > 0)
                {
                    UILogic.AddFlag(flagId, FlagType.RedDot, null, false, -30, -25);
                    needflagshow = true;
                }
            }
            else
            {
                int goddessid = tempinfo.AllGod[index - 1];
                mygui_ext.FindChild(iconGO, "TempOpenIconIMG", false, true).SetActive(true);

                ChGoddessInfo godinfo = PluginMM.goddess.model.GetRoleGodInfo(goddessid, RoleGcid);
                // Marks the goddess as sitting in a normal seat on the object returned by
                // GetRoleGodInfo.
                godinfo.is_hidehole = false;
                mygui_ext.SetData(iconGO, godinfo);
                GoddessUtils.SetGodIconLevel(iconGO, godinfo.goddess_id, godinfo.level);

                string godName = GoddessUtils.GetGoddessName(godinfo);
                mygui_ext.SetText(mygui_ext.FindChild(iconGO, "TempGoddess01Name", false, true), godName);
                mygui_ext.FindChild(iconGO, "TempAddIcon", false, true).SetActive(false);

                godlist.Add(godinfo);

                // A filled seat gets a dot when the owner has a better free goddess for it.
                if (RoleGcid == PluginMM.role.model.mr_gcid && tempinfo.redflag && PluginMM.goddess.model.haveBetterGod(godinfo, allgodlist))
                {
                    UILogic.AddFlag(flagId, FlagType.RedDot, null, false, -30, -25);
                    needflagshow = true;
                }
            }

            // Viewers of another role never see the add icon, even on empty seats.
            if (RoleGcid != PluginMM.role.model.mr_gcid)
            {
                mygui_ext.FindChild(iconGO, "TempAddIcon", false, true).SetActive(false);
            }
        }

        // Positions after goddess_num are hidden seats, and zeros are skipped. Example:
        // goddess_num 4 and AllGod [a,b,c,d,0,f] add only f, marked is_hidehole.
        for (int index = baseinfo.goddess_num + 1; index <= godcount; index++)
        {
            if (tempinfo.AllGod[index - 1] == 0)
                continue;

            ChGoddessInfo cgod = PluginMM.goddess.model.GetRoleGodInfo(tempinfo.AllGod[index - 1], RoleGcid);
            cgod.is_hidehole = true;
            godlist.Add(cgod);
        }

        // The normal tab button shows a dot if any seat above got one.
        if (needflagshow)
        {
            UILogic.AddFlag(m_normalbtnId, FlagType.RedDot, null, false, -30, -25);
        }
        else
        {
            UILogic.RemoveFlag(m_normalbtnId);
        }

        GameObject titleGo = mygui_ext.FindChild(m_propertyBox, "TempTitleBox", false, true);
        mygui_ext.SetText(mygui_ext.FindChild(titleGo, "TempGoddess01Name", false, true), GoddessUtils.GetTempName(tempinfo));

        var addEffectStr = GoddessUtils.GetTempleAddEffectString(m_curtempinfo);
        mygui_ext.SetText(mygui_ext.FindChild(titleGo, "EatShuXing", false, true), addEffectStr);

        // The bonus preview is for the owner only; its title hides when the text comes back empty.
        GameObject addBox = mygui_ext.FindChild(m_propertyBox, "TempAddBox", false, true);
        if (RoleGcid == PluginMM.role.model.mr_gcid)
        {
            addBox.SetActive(true);

            int cur_level = 0;
            if (believe != null && believe.level.HasValue)
                cur_level = believe.level.Value;

            string nexttemp = GoddessUtils.GetTempleAddString(tempinfo, godlist, cur_level);
            mygui_ext.FindChild(addBox, "TempAddTitle", false, true).SetActive(nexttemp != "");
            mygui_ext.SetText(mygui_ext.FindChild(addBox, "TempAddText", false, true), nexttemp);
        }
        else
        {
            addBox.SetActive(false);
        }

        // These three run after m_curtempinfo has been set above, which they rely on.
        updateShengQiInfo(tempinfo, temp_pos_go);
        updateTemple();
        updateHideBox();
    }

    /// <summary>
    /// Fills the sacred-item slot for each normal seat of the chosen layout.
    /// </summary>
    void updateShengQiInfo(ChTempInfo tempinfo, GameObject temp_pos_go)
    {
        entity.GoddessTemple baseinfo = tempinfo.baseinfo;
        GameObject shengqiBox = mygui_ext.FindChild(temp_pos_go, "ShengQi_", false, true);

        // The whole row is hidden when function 174 is closed or the temple has no sacred-item
        // list.
        if (!PluginMM.func_open.IsFuncOpen(174) || tempinfo.shengqi_list == null)
        {
            Log.LogInfo("GoddessTempleLogic   updateShengQiInfo ", tempinfo.shengqi_list, PluginMM.func_open.IsFuncOpen(174));
            shengqiBox.SetActive(false);
            return;
        }

        // Looked up with a null check, so a layout without this button is tolerated.
        GameObject mapGo = base.FindChild("shengqiOpenMap", false, false);
        if (mapGo != null)
        {
            mapGo.SetActive(false);
        }
        shengqiBox.SetActive(true);

        for (int index = 0; index < baseinfo.goddess_num; index++)
        {
            var curposid = index + 1;
            // Slot data is matched by pos_id, which runs from 1 to goddess_num.
            Shengqi_data ssd = tempinfo.shengqi_list.Find(x => x.pos_id == curposid);

            GameObject tempShengiGO = mygui_ext.FindChild(shengqiBox, "ShengQi_" + curposid, false, true);
            var iconEquip = mygui_ext.FindChild(tempShengiGO, "TempOpenIconIMG", false, true);
            var iconRed = mygui_ext.FindChild(tempShengiGO, "TempEquip01RedIcon", false, true);
            var icondGO = mygui_ext.FindChild(tempShengiGO, "TempEquip01NullIcon", false, true);

            // Example: layout "TempSetPosBox04" and slot "ShengQi_2" give
            // "temple_shengqi_flag_TempSetPosBox04_ShengQi_2".
            string flagId = "temple_shengqi_flag_" + temp_pos_go.name + "_" + tempShengiGO.name;
            UILogic.RemoveFlag(flagId);

            // The stored object, null included, is what the ShengQi_ click uses to tell locked,
            // empty and equipped slots apart.
            mygui_ext.SetData(tempShengiGO, ssd);

            // Three states: with equipment it shows the equipment icon; opened but empty it shows
            // the red icon to the owner; with no data it shows the null icon.
            if (ssd != null)
            {
                if (ssd.equip_base != null)
                {
                    iconEquip.SetActive(true);
                    mygui_ext.SetRawImage(iconEquip, "Atlas/EquipIcon/" + ssd.equip_base.pic_id);
                    iconRed.SetActive(false);
                    icondGO.SetActive(false);
                }
                else
                {
                    iconEquip.SetActive(false);
                    icondGO.SetActive(false);

                    if (RoleGcid == PluginMM.role.model.mr_gcid)
                    {
                        iconRed.SetActive(true);
                        if (tempinfo.shengqi_redflag)
                        {
                            UILogic.AddFlag(flagId, FlagType.RedDot, null, false, -30, -25);
                        }
                    }
                    else
                    {
                        iconRed.SetActive(false);
                    }
                }
            }
            else
            {
                iconEquip.SetActive(false);
                iconRed.SetActive(false);
                icondGO.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Eat animation: it resets the upgrade slider, starts one flying item per chosen temple, then
    /// plays a blast on the upgrade box. The yielded integers are waits computed in milliseconds.
    /// </summary>
    IEnumerator PlayEatOKEffect(ChTempInfo tempinfo, bool levelup)
    {
        _player_effect_etime = TimeUtils.GetGameTimeMs() + 6000;

        float light_time = 1f;
        float fly_time = 1f;
        Vector3 dst_pos = m_updateBox.transform.position;

        var m_sliderObj = mygui_ext.FindChild(m_updateBox, "slider", false, true);
        m_sliderObj.GetComponent<ClipSlider>().Value = 0f;

        // When the task leaves, the selection is dropped and the view rebuilt for tempinfo, so the
        // panel shows the state after the upgrade.
        Task.SetLeave(() =>
        {
            putinlist.Clear();
            updateview(tempinfo);
        });

        GameObject effectsGo = mygui_ext.FindChild(m_updateBox, "EatEffects", false, true);

        // Item i animates from the slot "EatItem(i+1)", matching the slot order used by
        // updateTemple.
        for (int i = 0; i < putinlist.Count; i++)
        {
            GameObject curitemgo = mygui_ext.FindChild(effectsGo, "EatItem" + (i + 1), false, true);
            Task.RunSubTask(PlayItemEffect(curitemgo, light_time, fly_time, dst_pos));
        }

        // With both times at 1 s this waits 2000 - 1200 = 800 ms, so the blast lands while the
        // items are still flying.
        yield return (int)((light_time + fly_time) * 1000f - 1200f);

        PlayEffect("UI/effects/UI_full/Effect_zengjia_01", m_updateBox, Vector2.zero, 5f, -5);

        yield return 500;

        _player_effect_etime = 0;
    }

    /// <summary>
    /// Per-item animation: a glow on the slot, then a second effect that flies from the slot to
    /// dst_pos_in.
    /// </summary>
    IEnumerator PlayItemEffect(GameObject go, float light_time, float fly_time, Vector3 dst_pos_in)
    {
        var dst_pos_in2 = new Vector3(dst_pos_in.x, dst_pos_in.y, dst_pos_in.z);

        PlayEffect("UI/effects/UI_full/Effect_eattemple", go, Vector2.zero, light_time, -5);

        ParticleSystemUtils.EnableEmission(go, true);

        // With light_time 1 this waits 100 ms before the fly effect starts.
        yield return (int)(light_time * 1000f - 900f);

        var dex = PlayEffect("UI/effects/UI_full/Effect_eattemplerank", go, Vector2.zero, fly_time, -5);

        ParticleSystemUtils.EnableEmission(go, true);

        var dst_pos = go.transform.position;

        // The target takes the effect's own z so the tween stays on its depth plane, and is raised
        // by 0.08 on y.
        dst_pos_in2.z = dex.transform.position.z;

        dst_pos_in2.y += 0.08f;

        // The move runs for fly_time - 0.1 s, which is 0.9 s with the default of 1.
        Task.RunSubTask(TweenUtils.EffectMovePos(dex.transform, dst_pos, dst_pos_in2, fly_time - 0.1f, false, null));

        // Emission is turned off only after the flight wait (900 ms by default), then another 900
        // ms passes before the sub-task ends.
        yield return (int)(fly_time * 1000f - 100f);

        ParticleSystemUtils.EnableEmission(go, false);

        yield return 900;
    }

    /// <summary>
    /// Climbs levels while the remaining experience covers the next level's need_exp, subtracting
    /// each cost. With at least one step it returns the highest reachable level and sets canupdate.
    /// Otherwise it returns now_level + 1 as a preview. Example: level 2, exp 150, needs of 100 for
    /// level 3 and 80 for level 4. Level 3 is reached with 50 left, 50 &lt; 80 stops the climb, and
    /// it returns 3 with canupdate true. With exp 50 it returns 3 with canupdate false.
    /// </summary>
    int getnextLevel(int now_level, float haveexp, out bool canupdate)
    {
        PackGoddess.goddess_conf conf = PluginMM.goddess.model.tempup_conf;

        canupdate = false;

        while (now_level < conf.max_level)
        {
            entity.GoddessTempleUpgrade upgrade = GoddessUtils.getTempLevelEffect(m_curtempinfo, now_level + 1);
            if (haveexp < upgrade.need_exp)
                break;

            haveexp -= upgrade.need_exp;
            now_level++;
            canupdate = true;
        }

        if (canupdate)
            return now_level;

        return now_level + 1;
    }

    /// <summary>
    /// Refreshes the upgrade view from the Believe level and experience plus the experience of
    /// putinlist. It returns early while the box is closed, the config is missing or no Believe
    /// entry matches.
    /// </summary>
    void updateTemple()
    {
        silver_full = false;

        if (!ugui_ext.IsActive(m_updateBox))
            return;

        GoddessModel model = PluginMM.goddess.model;
        PackGoddess.goddess_conf conf = model.tempup_conf;
        if (conf == null)
            return;

        PackGoddess.Believe believe = model.BelieveList.Find(x => x.sort_id == m_curtempinfo.placeid);
        if (believe == null)
            return;

        int cur_level = 0;
        if (believe.level.HasValue)
            cur_level = believe.level.Value;

        GameObject growBox = mygui_ext.FindChild(m_updateBox, "shengji", false, true);

        float addeatExp = 0;
        float haveexp = 0;

        // At max level the experience bar hides, and haveexp and addeatExp stay 0.
        if (cur_level >= conf.max_level)
        {
            growBox.SetActive(false);
        }
        else
        {
            float m_cur_exp = 0;
            entity.GoddessTempleUpgrade upgrade = GoddessUtils.getTempLevelEffect(m_curtempinfo, cur_level + 1);
            m_cur_exp = upgrade.need_exp;

            growBox.SetActive(true);

            var m_sliderCS = mygui_ext.FindChild(growBox, "huatiao", false, true).GetComponent<ClipSlider>();

            for (int i = 0; i < putinlist.Count; i++)
            {
                addeatExp += GoddessUtils.GetTempEatExp(putinlist[i]);
            }

            // Example: Believe exp 30 plus 40 from the fed temples against need_exp 100 gives a
            // bar of 0.7, shown as 70.
            haveexp = addeatExp + believe.exp.Value;

            // Capped at 1, so surplus experience that reaches several levels still shows a full
            // bar.
            float slidervalue = haveexp / m_cur_exp;
            m_sliderCS.Value = (slidervalue > 1) ? 1 : slidervalue;

            mygui_ext.SetText(mygui_ext.FindChild(growBox, "Text", false, true), Lang.GetString("L_GODDESS_TEMPLE_EXP_PERCENT", m_sliderCS.Value * 100f));
        }

        GameObject nameBox = mygui_ext.FindChild(m_updateBox, "TempNameBox", false, true);
        // The level suffix is shown only above level 0.
        mygui_ext.SetText(mygui_ext.FindChild(nameBox, "Name", false, true),
            cur_level > 0 ? m_curtempinfo.baseinfo.title + " Lv." + believe.level : m_curtempinfo.baseinfo.title);

        GameObject nextBox = mygui_ext.FindChild(m_updateBox, "TempGrowNextLevel", false, true);

        // The current level's total effects are always shown. The next column uses the level from
        // getnextLevel: green if the chosen feed reaches it, red if it is only the next step.
        Hashtable total_effects = GoddessUtils.getTempLevelEffect(m_curtempinfo, cur_level).total_effects;
        Hashtable next_effects = null;
        int nextLevel = cur_level;
        bool canupdate = false;

        if (cur_level < conf.max_level)
        {
            nextLevel = getnextLevel(cur_level, haveexp, out canupdate);
            next_effects = GoddessUtils.getTempLevelEffect(m_curtempinfo, nextLevel).total_effects;
        }

        mygui_ext.SetText(mygui_ext.FindChild(nextBox, "curlishu", false, true),
            Lang.GetString("L_GODDESS_TEMPLE_LEVEL", cur_level) + "\n" + EquipUtils.FormatEffectStr_Color(total_effects, null, "#00ff00", "", true, false));

        GameObject tbaseNext = mygui_ext.FindChild(nextBox, "lishu", false, true);
        if (next_effects == null)
        {
            mygui_ext.SetText(tbaseNext, "");
        }
        else
        {
            mygui_ext.SetText(tbaseNext, nextLevel.ToString() + "\n" + EquipUtils.FormatEffectStr_Color(next_effects, null, "", "", false, false));
        }

        if (canupdate)
        {
            tbaseNext.GetComponent<Text>().color = TextStyleUtils.GetColor(TextStyleId.Green);
        }
        else
        {
            tbaseNext.GetComponent<Text>().color = TextStyleUtils.GetColor(TextStyleId.Red);
        }

        GameObject eatBox = mygui_ext.FindChild(m_updateBox, "TempEatBox", false, true);
        if (cur_level >= conf.max_level)
        {
            eatBox.SetActive(false);
        }
        else
        {
            eatBox.SetActive(true);

            GameObject itemsGo = mygui_ext.FindChild(eatBox, "EatItems", false, true);
            // Five feed slots. Slots beyond putinlist show the empty icon and have their data
            // cleared, which makes the EatItem click open the selector.
            for (int index = 1; index <= 5; index++)
            {
                GameObject itemGo = mygui_ext.FindChild(itemsGo, "EatItem" + index, false, true);

                if (index > putinlist.Count)
                {
                    mygui_ext.FindChild(itemGo, "TempEquip01RedIcon", false, true).SetActive(true);
                    mygui_ext.FindChild(itemGo, "TempOpenIconIMG", false, true).SetActive(false);
                    mygui_ext.SetData(itemGo, null);
                }
                else
                {
                    ChTempInfo putin = putinlist[index - 1];
                    mygui_ext.FindChild(itemGo, "TempEquip01RedIcon", false, true).SetActive(false);
                    mygui_ext.FindChild(itemGo, "TempOpenIconIMG", false, true).SetActive(true);
                    mygui_ext.SetSprite(mygui_ext.FindChild(itemGo, "TempOpenIconIMG", false, true), "temple_icon_" + putin.baseinfo.id);
                    mygui_ext.SetData(itemGo, putin);
                }
            }

            // The cost shown is coin_rate times the fed experience, next to the role's current
            // silver.
            mygui_ext.SetText(mygui_ext.FindChild(eatBox, "Cost", false, true),
                Lang.GetString("L_GODDESS_TEMPLE_SILVER", conf.coin_rate * addeatExp, PluginMM.role.model.role.silver));
        }

        // The max-level marker shows exactly when the bar and feed box are hidden.
        mygui_ext.FindChild(m_updateBox, "TempMaxLevel", false, true).SetActive(cur_level >= conf.max_level);

        silver_full = conf.coin_rate * addeatExp < PluginMM.role.model.role.silver;
    }

    /// <summary>
    /// Refreshes the hidden-seat box. openPlace = seat_num - goddess_num is the number of opened
    /// hidden seats, and hidden slot i needs function 294 + i - 1 to be open.
    /// </summary>
    void updateHideBox()
    {
        int funcid = 294;

        m_hideboxGo.SetActive(m_showHideBoxFlag);
        m_normalBoxGo.SetActive(!m_showHideBoxFlag);

        // The hidden tab button appears only for the owner with function 294 open, and only while
        // the normal box is showing.
        if (PluginMM.func_open.IsFuncOpen(funcid) && RoleGcid == PluginMM.role.model.mr_gcid)
        {
            mygui_ext.FindChild(m_normalBoxGo, "ShengDian_02", false, true).SetActive(!m_showHideBoxFlag);
        }
        else
        {
            m_showHideBoxFlag = false;
            mygui_ext.FindChild(m_normalBoxGo, "ShengDian_02", false, true).SetActive(false);
        }

        // Both flags are cleared before the open-hole check can add one back.
        UILogic.RemoveFlag("temple_hidebox_flag");
        UILogic.RemoveFlag("temple_openhole_flag");

        if (PluginMM.goddess.model.haveHideholeOpenflag(m_curtempinfo))
        {
            UILogic.AddFlag("temple_openhole_flag", FlagType.RedDot, null, false, -3, -17);
        }

        UILogic.RemoveFlag(m_hidebtnId);

        mygui_ext.SetText(mygui_ext.FindChild(m_hideboxGo, "TempName", false, true), GoddessUtils.GetTempName(m_curtempinfo));

        int goddess_num = m_curtempinfo.baseinfo.goddess_num;
        int openPlace = m_curtempinfo.seat_num - goddess_num;

        GameObject hideSetBox = base.FindChild("TempHideSetBox", false, true);
        mygui_ext.SetChildsActive(hideSetBox, false);

        GameObject temp_pos_go = mygui_ext.FindChild(hideSetBox, "TempUpBox0" + goddess_num, false, true);
        temp_pos_go.SetActive(true);

        List<ChGoddessInfo> allgodlist = PluginMM.goddess.model.getFreeGodList();
        bool haveLocked = false;
        bool needflagshow = false;

        for (int index = 1; index <= goddess_num; index++)
        {
            // Example: goddess_num 4 and index 2 give "temple_hide_flag_4/TempUpBox04/god02".
            string flagId = "temple_hide_flag_" + goddess_num + "/TempUpBox04/god0" + index;
            UILogic.RemoveFlag(flagId);

            GameObject iconGO = mygui_ext.FindChild(temp_pos_go, "god0" + index, false, true);

            // Slots whose function id is closed are hidden and skipped entirely.
            if (!PluginMM.func_open.IsFuncOpen(funcid + index - 1))
            {
                iconGO.SetActive(false);
                continue;
            }

            iconGO.SetActive(true);

            // Slots past openPlace are locked; any locked slot makes the unlock section below
            // appear.
            if (index > openPlace)
            {
                haveLocked = true;
                mygui_ext.FindChild(iconGO, "TempEquip01NullIcon", false, true).SetActive(true);
                mygui_ext.FindChild(iconGO, "TempOpenIconIMG", false, true).SetActive(false);
                mygui_ext.FindChild(iconGO, "TempGoddess01Name", false, true).SetActive(false);
                mygui_ext.FindChild(iconGO, "TempAddIcon", false, true).SetActive(false);
                mygui_ext.FindChild(iconGO, "TempGoddessLevel", false, true).SetActive(false);
                continue;
            }

            int godcount = m_curtempinfo.AllGod.Count;
            // A hidden slot maps to AllGod position goddess_num + index. For example, goddess_num
            // 4 and slot 2 read AllGod[5].
            int godindex = goddess_num + index;

            mygui_ext.FindChild(iconGO, "TempEquip01NullIcon", false, true).SetActive(false);

            if (godindex > godcount || m_curtempinfo.AllGod[godindex - 1] == 0)
            {
                mygui_ext.FindChild(iconGO, "TempOpenIconIMG", false, true).SetActive(false);
                mygui_ext.FindChild(iconGO, "TempGoddess01Name", false, true).SetActive(false);
                mygui_ext.FindChild(iconGO, "TempAddIcon", false, true).SetActive(true);
                mygui_ext.FindChild(iconGO, "TempGoddessLevel", false, true).SetActive(false);

                // The red-dot rules match the normal seats in updateview.
                if (RoleGcid == PluginMM.role.model.mr_gcid && m_curtempinfo.redflag && allgodlist.Count > 0)
                {
                    UILogic.AddFlag(flagId, FlagType.RedDot, null, false, -30, -25);
                    needflagshow = true;
                }
            }
            else
            {
                ChGoddessInfo godinfo = PluginMM.goddess.model.GetRoleGodInfo(m_curtempinfo.AllGod[godindex - 1], RoleGcid);
                mygui_ext.SetData(iconGO, godinfo);

                mygui_ext.FindChild(iconGO, "TempOpenIconIMG", false, true).SetActive(true);
                mygui_ext.FindChild(iconGO, "TempGoddess01Name", false, true).SetActive(true);
                mygui_ext.FindChild(iconGO, "TempAddIcon", false, true).SetActive(false);
                mygui_ext.FindChild(iconGO, "TempGoddessLevel", false, true).SetActive(true);

                GoddessUtils.SetGodIconLevel(iconGO, godinfo.goddess_id, godinfo.level);

                string godName = GoddessUtils.GetGoddessName(godinfo);
                mygui_ext.SetText(mygui_ext.FindChild(iconGO, "TempGoddess01Name", false, true), godName);

                if (RoleGcid == PluginMM.role.model.mr_gcid && m_curtempinfo.redflag && PluginMM.goddess.model.haveBetterGod(godinfo, allgodlist))
                {
                    UILogic.AddFlag(flagId, FlagType.RedDot, null, false, -30, -25);
                    needflagshow = true;
                }
            }
        }

        if (needflagshow)
        {
            UILogic.AddFlag(m_hidebtnId, FlagType.RedDot, null, false, -10, -10);
        }

        GameObject addBox = mygui_ext.FindChild(m_hideboxGo, "TempAddBox", false, true);
        GameObject curEffectGo = mygui_ext.FindChild(addBox, "TempAddText1", false, true);
        GameObject nextEffectGo = mygui_ext.FindChild(addBox, "TempAddText2", false, true);
        GameObject arrowGo = mygui_ext.FindChild(addBox, "TempAddArrow", false, true);
        GameObject unlockBox = mygui_ext.FindChild(addBox, "TempUnlockBox", false, true);
        GameObject openHoleBtn = mygui_ext.FindChild(addBox, "ShengDianBoxOpenHole", false, true);

        // The unlock section is reset to blank first and stays that way when no slot is locked.
        arrowGo.SetActive(false);
        mygui_ext.SetText(curEffectGo, "");
        mygui_ext.SetText(nextEffectGo, "");
        unlockBox.SetActive(false);
        openHoleBtn.SetActive(false);

        if (!haveLocked)
            return;

        // Compares the bonus with openPlace seats against the bonus with one more. If both are
        // blank the arrow hides; if only the current one is blank it shows a placeholder.
        string curEffect = GoddessUtils.GetTempleAddEffectString(m_curtempinfo, openPlace);
        string nextEffect = GoddessUtils.GetTempleAddEffectString(m_curtempinfo, openPlace + 1);

        arrowGo.SetActive(true);
        unlockBox.SetActive(true);
        openHoleBtn.SetActive(true);
        mygui_ext.SetText(curEffectGo, curEffect);
        mygui_ext.SetText(nextEffectGo, nextEffect);

        if (curEffect.Trim() == "" && nextEffect.Trim() == "")
        {
            arrowGo.SetActive(false);
        }
        else if (curEffect.Trim() == "" && nextEffect.Trim() != "")
        {
            mygui_ext.SetText(curEffectGo, Lang.GetString("L_GODDESS_HIDE_NONE"));
        }

        GameObject needBox = mygui_ext.FindChild(unlockBox, "TempNeedBox", false, true);
        mygui_ext.SetSprite(mygui_ext.FindChild(needBox, "TempOpenIconIMG", false, true), "temple_icon_" + m_curtempinfo.baseinfo.id);

        havetemplist = PluginMM.goddess.model.GetCanOpenHoleTempNum(m_curtempinfo);

        // Unlocking the next hidden seat needs openPlace + 1 usable temples. The count shows green
        // when enough are held and red when not, and m_needtempok stores that result.
        int needcheckloop = openPlace + 1;

        if (havetemplist.Count >= needcheckloop)
        {
            mygui_ext.SetText(mygui_ext.FindChild(needBox, "Text", false, true), string.Format("<color=#00ff00>{0}/{1}</color>", havetemplist.Count, needcheckloop));
        }
        else
        {
            mygui_ext.SetText(mygui_ext.FindChild(needBox, "Text", false, true), string.Format("<color=#ff0000>{0}/{1}</color>", havetemplist.Count, needcheckloop));
        }

        m_needtempok = havetemplist.Count >= needcheckloop;
    }

    /// <summary>
    /// Routes clicks by element id. The prefixed ids ("EatItem", "God_", "god0", "ShengQi_") carry
    /// a slot number or rely on data stored on the clicked object.
    /// </summary>
    protected override void OnClick(string id)
    {
        if (id == "ShengZiBtn")
        {
            if (RoleGcid == PluginMM.role.model.mr_gcid)
            {
                // Only the owner may pick a different temple for the current place.
                PluginMM.goddess.ShowSelectTemp(m_cur_tempid, m_temphead.cur_sortid);
            }
            return;
        }
        else if (id == "ShengDian_02")
        {
            // Switching tabs sets the flag and rebuilds everything, since updateHideBox applies
            // it.
            m_showHideBoxFlag = true;
            updateview(m_curtempinfo);
            return;
        }
        else if (id == "ShenGridBtn")
        {
            m_showHideBoxFlag = false;
            updateview(m_curtempinfo);
            return;
        }
        else if (id == "shengqiOpenMap")
        {
            PluginMM.shengqi.showmapPanel();
            return;
        }
        else if (id == "UpdateBtn")
        {
            // The upgrade box has to be active before updateTemple, which returns early otherwise.
            m_shengdianBox.SetActive(false);
            m_updateBox.SetActive(true);
            updateTemple();
            return;
        }
        else if (id == "ShengDian_Bg01")
        {
            m_shengdianBox.SetActive(true);
            m_updateBox.SetActive(false);
            return;
        }
        else if (id == "yesupdate") // 升级
        {
            // Sends the ids of the chosen temples with the current place; an empty selection shows
            // a tip instead of sending.
            List<int> idlist = new List<int>();
            for (int i = 0; i < putinlist.Count; i++)
            {
                idlist.Add(putinlist[i].id);
            }

            if (idlist.Count != 0)
            {
                PluginMM.goddess.model.SendTempUpdate(idlist, m_curtempinfo.placeid);
            }
            else
            {
                Log.LogInfo("GoddessTempleLogic   yesupdate ", m_curtempinfo.baseinfo.id);
                BaseMM.notice.ShowTip(Lang.GetString("L_GODDESS_TEMPLE_NO_PUTIN", m_curtempinfo.baseinfo.title), false, false);
            }
            return;
        }
        else if (id == "ShengDian_Bg02")
        {
            // Auto-fill: scans templeList in order and takes temples with no place that
            // BetterThanCur does not flag against the current one, stopping at five.
            putinlist.Clear();

            List<ChTempInfo> tatemp = PluginMM.goddess.model.templeList;
            for (int i = 0; i < tatemp.Count; i++)
            {
                if (putinlist.Count >= 5)
                    break;

                if (tatemp[i].placeid != GoddessPlace.NullPlace || PluginMM.goddess.model.BetterThanCur(m_curtempinfo, tatemp[i]))
                    continue;

                putinlist.Add(tatemp[i]);
            }

            if (putinlist.Count != 0)
            {
                updateTemple();
            }
            else
            {
                BaseMM.notice.ShowTip(Lang.GetString("L_SHENCHONG_NONE"), false, false);
            }
            return;
        }
        else if (id.StartsWith("EatItem"))
        {
            // A filled slot holds its ChTempInfo, so clicking removes it from the feed. An empty
            // slot opens the selector, which calls updateTemple back.
            var obj = mygui_ext.GetData(_cur_sender) as ChTempInfo;
            if (obj != null)
            {
                putinlist.Remove(obj);
                updateTemple();
            }
            else
            {
                PluginMM.goddess.showSelectUpdateTool(m_curtempinfo, updateTemple);
            }
            return;
        }
        else if (id == "ShengDianBoxOpenHole") // 解锁 高导运河
        {
            Log.LogInfo("GoddessTempleLogic   ShengDianBoxOpenHole ", m_curtempinfo.baseinfo.id);

            // m_needtempok comes from the last updateHideBox, so the check reflects the counts
            // shown on screen.
            if (!m_needtempok)
            {
                BaseMM.notice.ShowTip(Lang.GetString("L_GODDESS_TEMPLE_HOLE_LIMIT", m_curtempinfo.baseinfo.title), false, false);
                return;
            }

            // num equals the required count (open hidden seats + 1), and the first num usable
            // temples are consumed. Those that themselves have opened hidden seats (seat_num >
            // goddess_num) are listed in a confirmation panel first; if there are none, the
            // request is sent at once.
            var num = m_curtempinfo.seat_num - m_curtempinfo.baseinfo.goddess_num + 1;
            List<ChTempInfo> opentemplist = new List<ChTempInfo>();
            for (int i = 0; i < num; i++)
            {
                ChTempInfo x = havetemplist[i];
                if (x.seat_num <= x.baseinfo.goddess_num)
                    continue;

                opentemplist.Add(x);
            }

            if (opentemplist.Count <= 0)
            {
                PluginMM.goddess.model.SendOpenHide(m_cur_tempid);
            }
            else
            {
                GoddessOpenHolePanel.Show(opentemplist, delegate {
                    PluginMM.goddess.model.SendOpenHide(m_curtempinfo.id);
                });
            }
            return;
        }
        else if (id.StartsWith("God_"))
        {
            // The number after "God_" is the seat index. The owner opens the selector for that
            // seat, while others only see a tip for the seated goddess.
            var cost = StringUtils2.SplitInt(id, "God_");

            if (RoleGcid == PluginMM.role.model.mr_gcid)
            {
                PluginMM.goddess.ShowSelectGod(m_cur_tempid, cost);
            }
            else
            {
                var obj = mygui_ext.GetData(_cur_sender) as ChGoddessInfo;
                if (obj != null)
                {
                    PluginMM.goddess.ShowGoddessTip(obj.baseinfo);
                }
            }
            return;
        }
        else if (id.StartsWith("god0"))
        {
            // The number after "god0" is the hidden slot. The owner may fill only an opened slot
            // (openPlace >= slot), and the seat is offset by goddess_num; for example, goddess_num
            // 4 and god02 select seat 6.
            var cost = StringUtils2.SplitInt(id, "god0");

            if (RoleGcid == PluginMM.role.model.mr_gcid)
            {
                if (m_curtempinfo.seat_num - m_curtempinfo.baseinfo.goddess_num >= cost)
                {
                    PluginMM.goddess.ShowSelectGod(m_cur_tempid, cost + m_curtempinfo.baseinfo.goddess_num);
                }
            }
            else
            {
                var obj = mygui_ext.GetData(_cur_sender) as ChGoddessInfo;
                if (obj != null)
                {
                    PluginMM.goddess.ShowGoddessTip(obj.baseinfo);
                }
            }
            return;
        }
        else if (id.StartsWith("ShengQi_"))
        {
            // The three slot states set in updateShengQiInfo lead here to the equipment tip, the
            // item selector (owner) or an unlock offer (owner).
            var index = StringUtils2.SplitInt(id, "ShengQi_");

            Shengqi_data shengdata = mygui_ext.GetData(_cur_sender) as Shengqi_data;
            if (shengdata != null)
            {
                if (shengdata.equip_base != null)
                {
                    EquipTipsPanel.Show(shengdata.equip_base, shengdata, RoleGcid);
                }
                else if (RoleGcid == PluginMM.role.model.mr_gcid)
                {
                    PluginMM.shengqi.ShowSelectPanel(m_temphead.cur_sortid, index);
                }
            }
            else if (RoleGcid == PluginMM.role.model.mr_gcid)
            {
                int basecost = PluginMM.equipControl.model.GetEquipPrice("ss03_05", 99999);
                int stepcost = PluginMM.equipControl.model.GetEquipPrice("ss03_06", 99999);
                // The unlock price rises with each opened slot: base + count * step. For example,
                // base 100, step 50 and two opened slots cost 200.
                int cost_num = basecost + m_curtempinfo.shengqi_list.Count * stepcost;

                string text = Lang.GetString("L_SHENGQI_OPEN_COST", TipsUtils.GetConsumeTips(cost_num, true));
                CommonMessagePanel.ShowYesNo("", text, delegate {
                    PluginMM.shengqi.model.SendOpen(m_temphead.cur_sortid, index);
                }, null, "L_SHENGQI_OPEN", 0);
            }
            return;
        }
    }
}
