/*
 * Drives the PK equipment bar panel: a left list of PK item bars, and a right pane for the
 * selected bar that shows either a feeding box, where other equipment is consumed to raise the
 * level, or a breakthrough box listing the materials needed. OnInit finds the child objects and
 * subscribes to model events, and OnTerm removes the same handlers. Bar and strong-data events all
 * lead to updateview, which refreshes the left list first, since that can pick the default bar,
 * and then lets updateItemInfo choose a right-hand box. The feed selection _sel_eat_equips_info is
 * shared with ItemBarUtils helpers and is cleared on show, on bar change and after an upgrade is
 * sent.
 */
using System;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using entity;
using mygui2;

/// <summary>
/// 炼化进度界面
/// </summary>
public class PkEquipUpLogic : mygui2.UILogic
{
    /// <summary>
    /// Selected bar. It stays null until updateLeftList picks the first bar or OnChange sets it,
    /// and it is kept across refreshes.
    /// </summary>
    ChItemBar m_barinfo;
    /// <summary>
    /// Passed to the auto-select helper as its count argument in the "upgrade_onekey" click.
    /// </summary>
    public int can_eatnum;
    /// <summary>
    /// Silver cost returned by the last feeding-box redraw; DoUpgrade compares the role's silver
    /// against it.
    /// </summary>
    public int _now_need_silver;
    EquipBarControl m_equipbar_control;
    List<ItemBarUpdateEquipItemData> _sel_eat_equips_info;//已经选择的附灵物品

    GameObject m_upBoxGo; // 充灵界面
    GameObject m_tupoBoxGo; // 突破界面
    List m_equipBarList; // 装备列表
    GameObject m_eatList; // 附灵列表
    GameObject m_errtextGo;
    List m_headList;
    EquipBase m_baseinfo;
    ChItemStrong m_stronginfo;
    GameObject m_emptygo;
    GameObject m_rightbox;
    PkEquipTupo m_tupobase = null;
    ChEquip m_chequipinfo = null;
    /// <summary>
    /// Set by updateTupoInfo, true only when every required material is held, and read by the
    /// "pkequip_levelup" click. It keeps its last value while other boxes are shown.
    /// </summary>
    bool cantupoFlag = false;

    /// <summary>
    /// 成功充灵后触发
    /// </summary>
    void OnUpgradeFinish(ChItemStrong info)
    {
        // The strong-level event carries data for any bar type, so the effect and sound play only
        // for PK bars.
        if (!ItemBarUtils.isPKBar(info.order_by))
        {
            return;
        }
        PluginMM.mainui.PlayEffect("UI/Effect/006_pk_qianljin/UI_effect_007.assetbundle", 0);

        SoundManager.PlayUISound(50059, false, false);//播放强化成功特效并且播放音效
    }

    /// <summary>
    /// 突破成功
    /// </summary>
    public void OnBreakLevel()
    {
        // The handler stays subscribed while the panel is hidden, so the effect is skipped unless
        // the panel is visible.
        if (!base.Visible)
        {
            return;
        }
        Log.LogInfo("说好的,突破你还是成功了");
        PluginMM.mainui.PlayEffect("UI/Effect/006_pk_qianljin/UI_effect_008.assetbundle", 0);
    }


    /// <summary>
    /// 灵器装备条目更新
    /// </summary>
    public void OnEquipBarItemUpdate(ChItemBar item_data)
    {
        // Any bar change redraws the whole panel; updateview does nothing while hidden.
        updateview();
    }

    /// <summary>
    /// 装备强化的数据更新
    /// </summary>
    public void OnEquipBarItemStrongUpdate(ChItemStrong item_data)
    {
        updateview();
    }

    protected override void OnInit()
    {
        m_rightbox = FindChild("Container_right");
        m_equipBarList = mygui_ext.FindChild(m_rightbox, "eqbox/heads").GetComponent<UnityEngine.UI.List>();
        m_errtextGo = mygui_ext.FindChild(m_rightbox, "error");
        m_headList = FindChild("pkboxscroll/pkbox").GetComponent<UnityEngine.UI.List>();

        m_barinfo = null;
        _sel_eat_equips_info = new List<ItemBarUpdateEquipItemData>();
        // 装备槽
        m_emptygo = FindChild("empty");

        // 装备充灵
        m_upBoxGo = mygui_ext.FindChild(m_rightbox, "ltscroll/ltbox");
        m_eatList = mygui_ext.FindChild(m_upBoxGo, "atheads");

        m_tupoBoxGo = mygui_ext.FindChild(m_rightbox, "tpscroll/tpbox");

        m_equipbar_control = PluginMM.equipBarControl;
        // Each subscription here has a matching removal in OnTerm. Keep both lists in step, or
        // events will reach a terminated panel.
        PluginMM.equip_strong_ctrl.model.OnEquipPkTupo += OnBreakLevel;
        m_equipbar_control.model.OnEquipBarItemUpdate += OnEquipBarItemUpdate;
        m_equipbar_control.model.OnEquipBarItemStrongUpdate += OnEquipBarItemStrongUpdate;
        m_equipbar_control.model.OnEquipBarItemStrongUpdateLevel += OnUpgradeFinish;
    }

    protected override void OnTerm()
    {
        PluginMM.equip_strong_ctrl.model.OnEquipPkTupo -= OnBreakLevel;
        m_equipbar_control.model.OnEquipBarItemUpdate -= OnEquipBarItemUpdate;
        m_equipbar_control.model.OnEquipBarItemStrongUpdate -= OnEquipBarItemStrongUpdate;
        m_equipbar_control.model.OnEquipBarItemStrongUpdateLevel -= OnUpgradeFinish;
    }

    protected override void OnShow()
    {
        // Feed choices from an earlier showing are dropped so they cannot be sent with a later
        // upgrade.
        _sel_eat_equips_info.Clear();
        updateview();
    }

    void updateview()
    {
        if (!Visible)
        {
            return;
        }
        updateLeftList();
        updateItemInfo();
    }

    void updateLeftList()
    {
        var items = m_equipbar_control.model.GetPkItembars();
        if (items.Count > 0)
        {
            m_emptygo.SetActive(false);
        }
        else
        {
            m_emptygo.SetActive(true);
        }

        // The first bar becomes the default only when nothing is selected yet. With no bars,
        // m_barinfo stays null and updateItemInfo returns early.
        if (m_barinfo == null && items.Count > 0)
        {
            m_barinfo = items[0];
        }

        m_headList.UpdateItems<ChItemBar>(items, updateEquipItem);
        m_headList.SelectItemByData(m_barinfo);
    }

    void updateEquipItem(GameObject itemgo, ChItemBar item_data)
    {
        mygui_ext.SetData(itemgo, item_data);
        itemgo.name = "Head_" + item_data.order_by;

        var strongdic = m_equipbar_control.model.chItemStrongDic;
        var stronginfo = strongdic[item_data.order_by];
        var chequipinfo = PluginMM.equipControl.model.GetEquipInfo(item_data.ch_equip_id, item_data.equip_id);
        var baseinfo = DB.EquipBaseMap[chequipinfo.equip_id];

        GameObject eqboxGo = mygui_ext.FindChild(itemgo, "eqbox");
        equip_ext.SetItemBarEquipBoxUI(eqboxGo, item_data.equip_id, stronginfo.level, -1);

        // The red dot key is "eqinfo" plus the item name, for example "eqinfoHead_3", so each bar
        // keeps its own flag, added or removed on every redraw.
        var can_tupo = PluginMM.pkequip.CanEquipTupo(item_data, stronginfo, baseinfo);
        if (!can_tupo)
        {
            mygui2.UILogic.RemoveFlag("eqinfo" + itemgo.name);
        }
        else
        {
            mygui2.UILogic.AddFlag("eqinfo" + itemgo.name, mygui2.FlagType.RedDot, null, false, -14f, -19f);
        }

        var order_name=EquipUtils.GetEquipBarOrderByName(item_data.order_by);
        mygui_ext.SetText(mygui_ext.FindChild(itemgo, "order"), order_name);
        mygui_ext.SetText(mygui_ext.FindChild(itemgo, "bkg/sInfo"), "");
    }

    void updateItemInfo()
    {
        if (!Visible)
        {
            return;
        }

        if (m_barinfo == null)
        {
            return;
        }

        ChItemStrong stronginfo = m_equipbar_control.model.chItemStrongDic[m_barinfo.order_by];
        m_chequipinfo = PluginMM.equipControl.model.GetEquipInfo(m_barinfo.ch_equip_id, m_barinfo.equip_id);

        // The right-side equipment list is rebuilt as a single entry for the selected bar, with
        // its toggle forced off.
        m_equipBarList.RemoveAllItems(false);
        var itemGo = m_equipBarList.AddItem();
        // A null strong entry is drawn as level 0 here; the later lookup into m_stronginfo has no
        // such guard.
        equip_ext.SetItemBarEquipBoxUI(itemGo, m_barinfo.equip_id, stronginfo != null ? stronginfo.level : 0, m_barinfo.order_by);
        itemGo.GetComponent<UnityEngine.UI.Toggle>().isOn = false;
        // The error text is hidden first and shown again only by the empty-slot or max-level
        // branches.
        m_errtextGo.SetActive(false);

        // An equip_id of 0 means the slot holds no equipment, so only the error is shown.
        if (m_barinfo == null || m_barinfo.equip_id == 0)
        {
            mygui_ext.SetTextAndActive(m_errtextGo, Lang.GetString("#L{upgrade_err_no_equip}"));
            m_upBoxGo.SetActive(false);
            return;
        }
        m_stronginfo = PluginMM.equipBarControl.model.chItemStrongDic[m_barinfo.order_by];
        m_baseinfo = DB.EquipBaseMap[m_barinfo.equip_id];

        var level = m_stronginfo.level;
        // Level 0 always shows the feeding box without looking up a breakthrough row.
        if (level == 0)
        {
            m_upBoxGo.SetActive(true);
            m_tupoBoxGo.SetActive(false);
            UpdateEatEquipItemBar();
            return;
        }

        //突破
        m_tupobase = DB.PkEquipTupoList.Find((x) => x.equip_sort_id == m_baseinfo.equip_sort_id && x.level == m_stronginfo.tupo_level);
        if (m_tupobase == null)
        {
            Log.LogError("PkEquipTupo not found, equip_sort_id:{0} level:{1}", m_baseinfo.equip_sort_id, m_stronginfo.tupo_level);
            return;
        }

        // Example with row level 20 and next_level 30: at level 15 the feeding box shows, and at
        // level 20 the breakthrough box shows. A row whose next_level is 0 shows the max-level
        // message instead.
        if (level < m_tupobase.level)
        {
            m_upBoxGo.SetActive(true);
            m_tupoBoxGo.SetActive(false);
            UpdateEatEquipItemBar();
        }
        else if (m_tupobase.next_level != 0)
        {
            m_upBoxGo.SetActive(false);
            m_tupoBoxGo.SetActive(true);
            updateTupoInfo();
        }
        else
        {
            m_upBoxGo.SetActive(false);
            m_tupoBoxGo.SetActive(false);
            mygui_ext.SetTextAndActive(m_errtextGo, Lang.GetString("#L{pkequip_tupo_max_level}"));
        }
    }

    void updateTupoInfo()
    {
        if (!Visible)
        {
            return;
        }
        if (m_stronginfo.level == 0)
        {
            return;
        }
        // The breakthrough box is only filled once the level has reached tupo_level.
        if (m_stronginfo.level < m_stronginfo.tupo_level)
        {
            return;
        }
        // The flag starts true, and any material that falls short clears it in the loop below.
        cantupoFlag = true;

        var view = mygui_ext.FindChild(m_tupoBoxGo, "tpbox/view");
        var pkeffecttype = m_chequipinfo.pk_effect_type;

        // Both texts read "level/cap", for example "20/20" now and "20/30" next.
        mygui_ext.SetText(mygui_ext.FindChild(view, "now/txt/level"), Lang.GetString("#L{{0}}级", m_stronginfo.level + "/" + m_tupobase.level));
        mygui_ext.SetText(mygui_ext.FindChild(view, "next/txt/level"), Lang.GetString("#L{{0}}级", m_stronginfo.level + "/" + m_tupobase.next_level));

        // Effect descriptions are keyed by the equipment's pk_effect_type and a stage level. A
        // missing row is only logged, and the old text stays.
        PkEquipTupoEffect nowTupoEf = DB.PkEquipTupoEffectList.Find((PkEquipTupoEffect x) => x.effect_type == pkeffecttype && x.level == m_stronginfo.tupo_level);
        if (nowTupoEf != null)
        {
            mygui_ext.SetText(mygui_ext.FindChild(view, "now/txt/desc"), Lang.GetString("#L{{0}}", nowTupoEf.desc));
        }
        else
        {
            Log.LogError("pkequipeffect:{0} type:{1} level:{2}", m_baseinfo.id, pkeffecttype, m_stronginfo.tupo_level);
        }

        PkEquipTupoEffect nextTupoEf = DB.PkEquipTupoEffectList.Find((PkEquipTupoEffect x) => x.effect_type == pkeffecttype && x.level == m_tupobase.next_level);
        if (nextTupoEf != null)
        {
            mygui_ext.SetText(mygui_ext.FindChild(view, "next/txt/desc"), Lang.GetString("#L{{0}}", nextTupoEf.desc));
        }
        else
        {
            Log.LogError("pkequipeffect:{0} type:{1} level:{2}", m_baseinfo.id, pkeffecttype, m_tupobase.next_level);
        }

        var list = mygui_ext.FindChild(m_tupoBoxGo, "tplist/list").GetComponent<UnityEngine.UI.List>();
        list.RemoveAllItems(false);
        for (var i = 0; i < m_tupobase.need_equips.Count; i++)
        {
            // Each need_equips entry is an ArrayList of [item id, count], and both elements are
            // cast to int.
            ArrayList needitem = (ArrayList)m_tupobase.need_equips[i];
            var itemid = (int)needitem[0];
            var neednum = (int)needitem[1];
            var itemgo = list.AddItem();
            equip_ext.SetEquipBoxUI(mygui_ext.FindChild(itemgo, "use_mater"), itemid, 0L, 0, 2, true, false, true, -1);
            var havenum = PluginMM.packageControl.model.GetEquipNumberByID(itemid, false);
            // Example: holding 3 of a needed 5 shows "3/5" and clears cantupoFlag, so the
            // breakthrough click shows a tip instead of sending.
            if (havenum >= neednum)
            {
                mygui_ext.SetText(mygui_ext.FindChild(itemgo, "txt/num"), havenum + "/" + neednum);
            }
            else
            {
                Log.LogInfo("tupo need item not enough:{0}", itemid);
                cantupoFlag = false;
                mygui_ext.SetText(mygui_ext.FindChild(itemgo, "txt/num"), string.Format("{0}/{1}", havenum, neednum));
            }
        }
    }

    public void UpdateEatEquipItemBar()
    {
        if (!Visible)
        {
            return;
        }
        // The helper draws the feeding box from the current selection and returns the silver it
        // costs. Type code 2 is the same one passed to the other ItemBarUtils calls in this class.
        _now_need_silver = ItemBarUtils.UpdateEatEquipItemBar(m_upBoxGo, m_baseinfo, m_stronginfo, _sel_eat_equips_info, 2);
    }

    void OnClickEatEquipItem(GameObject targetGo)
    {
        // The helper edits the shared selection list, and the callback redraws the box so slots
        // and cost match it.
        ItemBarUtils.OnClickEatEquipItem(targetGo, 2, _sel_eat_equips_info,
        () =>
        {
            //须刷新界面
            UpdateEatEquipItemBar();
        });
    }

    protected override void OnChange(string id)
    {
        // Only selection changes in the left bar list are handled.
        if (id != "PkequipEquipBarList")
        {
            return;
        }
        // Feed choices belonged to the previous bar, so they are cleared before the new bar is
        // drawn.
        m_barinfo = mygui_ext.GetData(_cur_sender.GetComponent<UnityEngine.UI.ToggleGroup>().GetSelectedItem()) as ChItemBar;
        _sel_eat_equips_info.Clear();
        updateItemInfo();
    }

    void DoUpgrade()
    {
        List<int> ch_equip_ids = new List<int>();
        int idx = 0;
        ItemBarUpdateEquipItemData item = null;
        // With nothing selected, a tip shows and the acquisition panel for ItemBarUtils.PKEquipId
        // opens.
        if (_sel_eat_equips_info.Count == 0)
        {
            BaseMM.notice.ShowTip(Lang.GetString("#L{upgrade_err_no_eq}"), false, false);
            PluginMM.packageControl.ShowItemGet(ItemBarUtils.PKEquipId);
            return;
        }
        // The request carries the selected instance ids. The selection is cleared at once, and the
        // redraw comes from the model events this panel subscribes to.
        if (PluginMM.role.model.role.silver >= _now_need_silver)
        {
            for (idx=0; idx < _sel_eat_equips_info.Count; ++idx)
            {
                item = _sel_eat_equips_info[idx];
                ch_equip_ids.Add(item.ch_equip_id);
            }
            PluginMM.equip_strong_ctrl.model.SendPKStrong(m_barinfo.order_by, 1, ch_equip_ids);
            _sel_eat_equips_info.Clear();
        }
        else
        {
            PluginMM.packageControl.ShowItemGet(89000002);
        }

    }

    protected override void OnClick(string id)
    {
        // Feed slot buttons all share the "a_num_" prefix and pass the clicked object to the slot
        // handler.
        if (id.StartsWith("a_num_"))
        {
            OnClickEatEquipItem(_cur_sender.gameObject);
            return;
        }

        switch (id)
        {
            case "upgrade_onekey":
                if (ItemBarUtils.CheckHasEatEquip(2, true))
                {
                    // The first predicate picks candidate equipment and the second applies the PK
                    // auto-select settings. The list is passed by ref so the helper can fill or
                    // replace it.
                    ItemBarUtils.OnClickAutoSelEatEquips((o) => { return EquipUtils.IsPKZhBei((EquipBase)o); },
                        o => { return ItemBarUtils.IsAutoSelSetEquip((EquipBase)o, PluginMM.system.model.sys_config.pk_equip_set, ItemBarUtils.PkConfigList); },
                        ref _sel_eat_equips_info, can_eatnum);
                    if (_sel_eat_equips_info.Count == 0)
                    {
                        PluginMM.packageControl.ShowItemGet(ItemBarUtils.PKEquipId);
                    }
                    UpdateEatEquipItemBar();
                }
                return;
            case "eq_upgrade":
                DoUpgrade();
                return;
            case "pkequip_levelup":
                // The flag reflects the last updateTupoInfo run, that is, the materials held when
                // the box was last drawn.
                if (cantupoFlag)
                {
                    PluginMM.equip_strong_ctrl.model.SendPKtupo(m_barinfo.order_by, 1);
                }
                else
                {
                    BaseMM.notice.ShowTip(Lang.GetString("#L{pkequip_tupo_not_enough}"), false, false);
                }
                return;
            case "pkequip_switch_on":
                // Opens the auto-select settings that the "upgrade_onekey" predicate reads through
                // sys_config.pk_equip_set.
                PluginMM.equipBarControl.ShowUpAutoSelSetPanelByType(PetUpAutoSelSetPanel.ConfigType.PK_EQUIP_SET);
                break;
        }
    }
}
