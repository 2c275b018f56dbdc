/*
 * Shows one role's transformation suits: the selected suit's model, its four inlay slots, and the
 * selected slot's stats and upgrade cost. OnShow takes the role id from the root logic, marks
 * whether it belongs to someone other than the local player, and calls updateview, which selects
 * the first suit and runs updateCenter, then updateRight, then updateRightInfo, and finally the
 * scene hook. Two render rooms are used: a static appearance room, and a scene room that, once
 * loaded, gets a role appearance and a looping foot effect. The update methods write the selected
 * suit, the slot index, the upgrade-ready flag and the needed item id, and the click handlers read
 * them back. For another player's role, editing controls stay hidden and red-dot flags are left
 * alone.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using entity;
using obj;
using mygui2;


// 变身界面
public class BianshenLogic : UILogic
{
    List m_suitlist;
    /// <summary>
    /// Holds four slot items named ELWDe_1 to ELWDe_4, rebuilt on each updateRight.
    /// </summary>
    List m_equipList;

    GameObject m_centerGo;
    GameObject m_upGo;

    GuiAppearRoom m_roleRoom;
    GuiSceneRoom m_roleRunRoom;
    BianshenModel m_model;

    /// <summary>
    /// Id of the role on display, taken from the root logic in OnShow.
    /// </summary>
    ulong m_rolegcid;
    /// <summary>
    /// True when the displayed role is not the local player's; this hides editing controls and
    /// skips red-dot updates.
    /// </summary>
    bool m_isother;

    // 角色数据
    RoleAppearData m_roledata;

    // 变身数据
    List<Bianshen_suitinfo> m_suitListData;
    /// <summary>
    /// Suit in use; clicking the transform button on this suit sends 0 instead of its id.
    /// </summary>
    int m_used_suitid;
    
    // 当前选择中的变身
    Bianshen_suitinfo m_selectitem;
    /// <summary>
    /// Created once on the scene room's dummy node and reused; later refreshes only call SetData.
    /// </summary>
    ObjAppear m_masterapper;

    // 变身的当前选择的镶嵌
    int m_select_equip_index = 1;
    /// <summary>
    /// True only when a next level exists, the role is the player's own, and every cost entry is
    /// covered by owned items.
    /// </summary>
    bool m_equip_up_ready;
    /// <summary>
    /// Item opened in the item-get popup when an upgrade is clicked without enough materials.
    /// </summary>
    int m_need_itemid;

    public override void OnCollectDepends(ResPack pack)
    {
    }

    // 插件初始化接口。Prefab均已加载完毕，下面开始初始化，比如设置Prefab子节点的初试显隐，同时需要从Object model获取数据然后来初始化一些状态和数据
    protected override void OnInit()
    {
        m_centerGo = FindChild("@ShowView/Center", false, true);
        m_upGo = FindChild("@ShowView/Up", false, true);

        m_model = PluginMM.bianshen.model;

        // 装备镶嵌
        m_equipList = mygui_ext.FindChild(m_upGo, "@MList", false, true).GetComponent<List>();

        // 展示相关
        m_roleRoom = CustomRoom.CreateRoom<GuiAppearRoom>("bianshen");
        m_roleRoom.SetImage(mygui_ext.FindChild<RawImage>(m_centerGo, "@roleShow", false, true));
        m_roleRoom.SetTouchArea(FindChild("@roleShow/Touchui", false, true));
        m_roleRoom.SetCameraAdjust(1.0F, -2.3F, 9.2F);
        m_roleRoom.ViewType = AppearViewType.All;
        m_roleRoom.RotateY = 0;

        m_roleRunRoom = CustomRoom.CreateRoom<GuiSceneRoom>("bianshen_run");
        m_roleRunRoom.SetImage(mygui_ext.FindChild(m_centerGo, "@runroleShow", false, true).GetComponent<RawImage>());
        m_roleRunRoom.LoadScene("huoban_pingtai_02");

        // The scene loads asynchronously, and updateview also calls this handler directly, so the
        // handler must cope with no selection or an unloaded scene.
        m_roleRunRoom.OnRoomLoadEvent += OnSecneLoadComplete;
    }

    // 场景中3D模型更新后 做完初始化要执行的
    void OnSecneLoadComplete()
    {
        // No suit selected yet, for example before the first show or when the suit list is empty.
        if (m_selectitem == null)
        {
            return;
        }

        // 装备显示
        updateRoleData();

        // Null while the scene is still loading; the load event calls this method again later.
        GameObject g = mygui_ext.FindChild(m_roleRunRoom.gameObject, "@new_role_shijiebei/Dummy001", false, false);
        if (g == null)
        {
            return;
        }

        // 角色数据
        if (m_masterapper == null)
        {
            m_masterapper = ObjUtils.CreateAppear(m_roledata);
            m_masterapper.Init(g, true);
            // 状态设置为选择变身
            m_masterapper.Notice(ObjNotice.OnMoveStart);
        }
        m_masterapper.SetData(m_roledata, null);

        // The fourth slot's equipment supplies the effect id for the foot effect through
        // function_value1.
        EquipBase data = DB.EquipBaseMap[m_selectitem.base_info.equip_id_4];

        StartTask("jiaobu", jiaobuEffect(data.function_value1));
    }

    IEnumerator jiaobuEffect(int jiaobuid)
    {
        while (true)
        {
            // Alternates between the nodes ending in 1 and 2, yielding 800 to the task runner
            // after each; the loop never ends on its own.
            for (int i = 1; i <= 2; i++)
            {
                GameObject g = mygui_ext.FindChild(m_roleRunRoom.gameObject, "@bianshen01/yz_zhandouwu_quan_baoguang_lan/yz_bianshen02_baoguang_lan" + i, false, true);

                BaseApp.simpleEffect.AddEffect(jiaobuid.ToString(), Vector3.zero, 0.2f, 0.8f, null, g.transform);

                yield return 800;
            }
        }
    }

    /// <summary>
    /// Destroys both rooms and clears the references, so a second call does nothing.
    /// </summary>
    protected override void OnTerm()
    {
        if (m_roleRoom != null)
        {
            m_roleRoom.Destroy();
            m_roleRoom = null;
        }

        if (m_roleRunRoom != null)
        {
            m_roleRunRoom.Destroy();
            m_roleRunRoom = null;
        }

        m_masterapper = null;

        m_roledata = null;

    }

    protected override void OnShow()
    {
        m_rolegcid = ObjUtils.GetGcid(GetRootLogic());
        // The local player's id comes from the role model; any other id counts as viewing another
        // player.
        m_isother = (m_rolegcid != PluginMM.role.model.role.gcid);
         
        updateview();
    }

    void updateview()
    {
        if (!Visible)
        {
            return;
        }

        Log.LogInfo("bianshen difang:");

        // Suit data is read from other_role for both the player's own role and other roles.
        Bianshen_info _sinfo = PluginMM.other_role.model.GetBianshen(m_rolegcid);
        m_suitListData = _sinfo.suitlist;
        m_used_suitid = _sinfo.used_suiid;

        // An empty or missing list returns early and leaves the previous selection and display
        // unchanged.
        bool hasselect = m_suitListData != null && m_suitListData.Count != 0;

        if (!hasselect)
        {
            return;
        }

        m_model.updateRedflag();

        // Each refresh resets the selection to the first suit, but m_select_equip_index is kept,
        // so the same slot stays selected.
        m_selectitem = m_suitListData[0];

        // 中间
        updateCenter();

        // 展示相关
        OnSecneLoadComplete();

        mygui_ext.SetText(FindChild("@Produce/Text (1)", false, true), "总等级：" + m_model.GetSkillTotalLevel(m_selectitem));
    }

    private void updateRoleData()
    {
        // The appearance object is reused, so its fields persist between calls.
        if (m_roledata == null)
        {
            m_roledata = new RoleAppearData();
        }

        Character _role = PluginMM.other_role.model.GetCharacter(m_rolegcid, false);
        // Profession and gender are filled even when no suit is selected.
        m_roledata.prof = (byte)_role.prof;
        m_roledata.gender = (byte)_role.gender;

        if (m_selectitem == null)
        {
            return;
        }

        m_roledata.suite_id = (byte)m_selectitem.base_info.suit_id;
        m_roledata.IsSuiteBianshen = true;

        m_roledata.weapon_expire = Int32.MaxValue;
        m_roledata.partical_expire = Int32.MaxValue;
        m_roledata.model_quality = ObjModelQuality.High;
    }

    // 中间部分控件的显示
    void updateCenter()
    {
        updateRoleData();
        // 模型显示
        m_roleRoom.SetAppearData(m_roledata);

        m_roleRoom.RotateY = 0;

        mygui_ext.SetText(mygui_ext.FindChild(m_centerGo, "@UI_name_txt", false, true), m_selectitem.base_info.title);

        mygui_ext.FindChild(m_centerGo, "@a_Set", false, true).SetActive(!m_isother);
        // The level-up button needs the player's own role and function 311 to be open.
        FindChild("@levelup", false, true).SetActive(!m_isother && PluginMM.func_open.IsFuncOpen(311));

        if (m_isother == false)
        {
            bool _canitemup = m_model.isHaveSkillCanUp(m_selectitem);
            Log.LogInfo("isother:{0}", _canitemup);
            if (_canitemup)
            {
                AddFlag("bianshen_skillup", FlagType.RedDot, null, false, -8, -10);
            }
            else
            {
                RemoveFlag("bianshen_skillup");
            }
        }

        updateRight();
    }

    //信息栏控件的显示
    void updateRight()
    {
        // Rebuilds the slot items from scratch so the names ELWDe_1 to ELWDe_4 stay unique.
        m_equipList.RemoveAllItems(false);

        // 装备全部镶嵌
        for (int i = 1; i <= 4; i++)
        {
            GameObject _itemgo = m_equipList.AddItem();
            _itemgo.GetComponent<RectTransform>().localScale = new Vector3(0.88f, 0.88f, 1f);

            // Despite its name, this holds the slot's equipment id, read by reflection from
            // equip_id_1 to equip_id_4, with 0 as the default.
            int _equip_levels = ReflectionUtils2.GetFieldValue<int>(m_selectitem.base_info, "equip_id_" + i, 0);
            int _equip_level = m_selectitem.rolesuitinfo.equip_levels[i - 1];

            _itemgo.name = "ELWDe_" + i;

            equip_ext.SetEquipBoxUI(mygui_ext.FindChild(_itemgo, "EquipBox", false, true), _equip_levels, 0, _equip_level, 2, true, false, true);

            // Slots at level 0 or below (not inlaid) are grayed.
            UnityEngine.ugui_ext.SetGrayAll(_itemgo, _equip_level <= 0, true, false);

            if (m_isother == false)
            {
                bool isCanUp = m_model.isEquipCanUP(_equip_levels, _equip_level);
                if (isCanUp)
                {
                    // One flag per slot, keyed by item name, for example "bianshen_eqipupELWDe_2".
                    AddFlag("bianshen_eqipup" + _itemgo.name, FlagType.RedDot, null, false, -8, -10);
                }
                else
                {
                    RemoveFlag("bianshen_eqipup" + _itemgo.name);
                }
            }
        }

        // Re-checks the remembered slot's toggle after the rebuild.
        mygui_ext.FindChild(m_equipList.gameObject, "ELWDe_" + m_select_equip_index, false, true).GetComponent<Toggle>().isOn = true;

        updateRightInfo();
    }

    // 当前选择的镶嵌的信息显示
    void updateRightInfo()
    {
        Hashtable a = null;
        Hashtable b = null;

        int equip_level = 0;

        // 当前镶嵌的属性
        int select_equipid = ReflectionUtils2.GetFieldValue<int>(m_selectitem.base_info, "equip_id_" + m_select_equip_index, 0);

        // Slot 4 swaps the static model for the scene room view.
        mygui_ext.FindChild(m_centerGo, "@runroleShow", false, true).SetActive(m_select_equip_index == 4);
        mygui_ext.FindChild(m_centerGo, "@ming_zhi", false, true).SetActive(m_select_equip_index != 4);
        mygui_ext.FindChild(m_centerGo, "@roleShow", false, true).SetActive(m_select_equip_index != 4);

        Log.LogInfo("equipid:{0}", select_equipid);

        equip_level = m_selectitem.rolesuitinfo.equip_levels[m_select_equip_index - 1];

        // Level 0 means nothing is inlaid, so the current stats stay null.
        if (equip_level != 0)
        {
            BianshenEquipUpgrade _select_upinfo = DB.BianshenEquipUpgradeList.Find(x => x.equip_id == select_equipid && x.level == equip_level);
            Log.LogInfo("equipid:{0} level:{1}", select_equipid, equip_level);
            // 镶嵌装备的当前等级的属性
            a = _select_upinfo.total_effect_values;
        }

        // 镶嵌的装备名字
        mygui_ext.SetText(mygui_ext.FindChild(m_upGo, "@Produce/croppingtxt", false, true), DB.EquipBaseMap[select_equipid].title);

        // 镶嵌的下一级
        BianshenEquipUpgrade _upup = DB.BianshenEquipUpgradeList.Find(x => x.equip_id == select_equipid && x.level == equip_level + 1);

        // No row for level + 1 means the slot is at max level; the max label and the upgrade
        // controls are mutually exclusive.
        mygui_ext.FindChild(m_upGo, "@maxlevel", false, true).SetActive(_upup == null && !m_isother);
        GameObject _tiaojiango = mygui_ext.FindChild(m_upGo, "@levelup_tiaojian", false, true);
        _tiaojiango.SetActive(_upup != null && !m_isother);
        mygui_ext.FindChild(m_upGo, "@slotlevelup", false, true).SetActive(_upup != null && !m_isother);

        GameObject _curattr = mygui_ext.FindChild(m_upGo, "@curattr", false, true);
        GameObject _nextattr = mygui_ext.FindChild(m_upGo, "@nextattr", false, true);
        GameObject _arrow = mygui_ext.FindChild(m_upGo, "@arrow", false, true);

        _curattr.SetActive(true);

        // Starts false each time, so a failed cost check or a max-level slot leaves the upgrade
        // disabled.
        m_equip_up_ready = false;

        if (_upup != null && !m_isother)
        {
            List m_costlist = mygui_ext.FindChild(m_upGo, "@neededitem", false, true).GetComponent<List>();
            // 清空
            m_costlist.RemoveAllItems(false);
            m_equip_up_ready = true;

            // upgrade_equips maps item id to required count; both are converted from boxed
            // Hashtable values.
            foreach (DictionaryEntry entry in _upup.upgrade_equips)
            {
                int itemid = System.Convert.ToInt32(entry.Key);
                int needcount = System.Convert.ToInt32(entry.Value);
                GameObject _item = m_costlist.AddItem();

                // 道具框
                equip_ext.SetEquipBoxUI(
                               mygui_ext.FindChild(_item, "EquipBox", false, true),
                              itemid, 0, 0, 2, true, false, true);

                // 拥有数量
                int _own_num = PluginMM.packageControl.model.GetEquipNumberByID(itemid);
                mygui_ext.SetText(mygui_ext.FindChild(_item, "@m_number", false, true), _own_num + "/" + needcount);

                Log.LogInfo("nimei: {0} {1}", itemid, needcount);

                // 为了弹出用的
                m_need_itemid = itemid;

                // Example: owning 3 of a required 5 clears the ready flag, even if the other
                // entries are satisfied.
                if (needcount > _own_num)
                {
                    m_equip_up_ready = false;
                }
            }

            // Example: at level 2 the label shows "Lv.2→3".
            mygui_ext.SetText(mygui_ext.FindChild(m_upGo, "@levelup_tiaojian/RequestNum", false, true), string.Format("进阶等级限制Lv.{0}→{1}", equip_level, equip_level + 1));

            // 下一级的属性
            b = _upup.total_effect_values;

            // With a current level, current stats show in white and next-level stats in green; at
            // level 0 the next level's stats appear grayed in the current box as a preview.
            if (a != null)
            {
                _nextattr.SetActive(true);
                _arrow.SetActive(true);

                string _selectstrvalues = EquipUtils.FormatEffectStr_Color(a, null, "{0}+{1}", "<color=yellow>{0}+{1}%</color>", true, false);
                mygui_ext.SetTextAndColor(_curattr, _selectstrvalues, Color.white);

                string _nextstrvalues = EquipUtils.FormatEffectStr_Color(b, null, "{0}+{1}", "<color=yellow>{0}+{1}%</color>", true, false);
                mygui_ext.SetText(_nextattr, _nextstrvalues);
                mygui_ext.SetTextAndColor(_nextattr, _nextstrvalues, Color.green);
            }
            else
            {
                _nextattr.SetActive(false);
                _arrow.SetActive(false);

                string _nextstrvalues = EquipUtils.FormatEffectStr_Color(b, null, "{0}+{1}", "<color=yellow>{0}+{1}%</color>", true, true);
                mygui_ext.SetTextAndColor(_curattr, _nextstrvalues, Color.gray);
            }
        }
        else
        {
            // Max level or another player's role: only current stats are shown, and the label
            // shows just the current level.
            _nextattr.SetActive(false);
            _arrow.SetActive(false);

            mygui_ext.SetText(mygui_ext.FindChild(m_upGo, "@levelup_tiaojian/RequestNum", false, true), "进阶等级限制Lv." + equip_level);

            string _selectstrvalues = EquipUtils.FormatEffectStr_Color(a, null, "{0}+{1}", "<color=yellow>{0}+{1}%</color>", true, false);
            mygui_ext.SetTextAndColor(_curattr, _selectstrvalues, Color.white);
        }

        // Another player's role: the upgrade red dot is left unchanged.
        if (m_isother)
        {
            return;
        }

        if (m_equip_up_ready)
        {
            AddFlag("bianshen_equipup", FlagType.RedDot, null, false, -8, -10);
        }
        else
        {
            RemoveFlag("bianshen_equipup");
        }
    }

    protected override void OnChange(string id)
    {
        if (id == "@MList")
        {
            // The selected item's name, such as "ELWDe_3", gives slot index 3.
            string _select = _cur_sender.GetComponent<ToggleGroup>().GetSelectedItem().name;
            m_select_equip_index = StringUtils2.SplitInt(_select, "ELWDe_");
            updateRightInfo();
        }
        if (id == "@right_ZE5_csl")
        {
            // Each suit list item carries its Bianshen_suitinfo as attached data.
            m_selectitem = mygui_ext.GetData(_cur_sender.GetComponent<ToggleGroup>().GetSelectedItem()) as Bianshen_suitinfo;
            updateCenter();
        }
    }

    protected override void OnClick(string id)
    {
        if (id == "@b_bianshen")
        {
            // Inactive suits only show a tip, and no request is sent.
            if (!m_selectitem.active)
            {
                BaseMM.notice.ShowTip(Lang.GetString("GameTip_Notice_101"));
                return;
            }
         
            // Clicking the suit already in use sends 0, which toggles between using and removing
            // it.
            if (m_selectitem.suit_id == m_used_suitid)
            {
                PluginMM.bianshen.model.SendUse(0);
                return;
            }
            PluginMM.bianshen.model.SendUse(m_selectitem.suit_id);
            return;
        }

        if (id == "@a_Set")
        {
            Bianshen_info _binfo = PluginMM.other_role.model.GetBianshen(m_rolegcid);
            // Passes the role's first suit, not the current selection.
            PluginMM.bianshen.ShowOperPanel(_binfo.suitlist[0], m_rolegcid);
            return; 
        }

        if (id == "@b_shenji")
        {
            PluginMM.bianshen.ShowAddPanel(m_rolegcid);
            return;
        }

        // 进阶显示最大等级
        if(id == "@levelup")
        {
            m_model.control.showAddLevelPanel(m_selectitem);
            return;
        }

        if (id == "@slotlevelup")
        {
            // When materials are short, opens the item-get popup for m_need_itemid instead of
            // sending the upgrade.
            if (m_equip_up_ready)
            {
                PluginMM.bianshen.model.SendEquipUp(m_selectitem.suit_id, m_select_equip_index);
                return;
            }

            PluginMM.packageControl.ShowItemGet(m_need_itemid);

            return;
        }
    }
}
