/*
 * Drives the role appearance panel. OnInit creates three render rooms: a backdrop scene, a
 * touchable role preview and a running-role scene, each drawn into a RawImage child. OnTerm
 * destroys them. OnShow asks several plugin models for data, subscribes UpdateUI to seven of their
 * update events (OnHide removes the same seven), picks the left tab and refreshes. UpdateUI
 * branches on the selected tab string to the matching per-tab update method. When the running
 * scene finishes loading while TAB_YISHI is selected, the selected right-list id is parsed and
 * ShowZongji rebuilds an appearance on the scene's ROLE_ROOT.
 */
using mygui2;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial
class RoleAppearPanel : UILogic
{

    // 子节点名（名字即值）
    const string PICT_BACKDROP = "PICT_BACKDROP";
    const string TAB_ITEM_LEFT = "TAB_ITEM_LEFT";
    const string TAB_ITEM_RIGHT = "TAB_ITEM_RIGHT";
    const string ROLE_CAMERA_FILTE = "ROLE_CAMERA_FILTE";
    const string PICT_MAINROLE = "PICT_MAINROLE";
    const string PICT_MAINROLE_BG = "PICT_MAINROLE_BG";
    const string TU_JIAN = "TU_JIAN";
    const string PANEL_HORSE_SKIN = "PANEL_HORSE_SKIN";
    const string EXPIRE_TIME = "EXPIRE_TIME";
    const string PANEL_BTN_HELP = "PANEL_BTN_HELP";
    const string ROLE_RUN_ROOM = "ROLE_RUN_ROOM";
    const string PICT_MAINROLE_RUN = "PICT_MAINROLE_RUN";
    const string BODY_ID_ROOT = "BODY_ID_ROOT";
    const string ROLE_ROOT = "ROLE_ROOT";
    /// <summary>
    /// The TAB_* values serve both as item ids selected in _left_toggle and as the case labels in
    /// UpdateUI and UpdateTujian.
    /// </summary>
    const string TAB_UP = "TAB_UP";
    const string TAB_LEFT = "TAB_LEFT";
    const string TAB_WEAPON = "TAB_WEAPON";
    const string TAB_RIGHT = "TAB_RIGHT";
    const string TAB_SHENBING = "TAB_SHENBING";
    const string TAB_YISHI = "TAB_YISHI";

    /// <summary>
    /// Selected left tab id. It is kept across hide and show, and OnShow sets it to TAB_UP when it
    /// is null.
    /// </summary>
    string _curretn_select_tab;

    ToggleGroup _left_toggle;
    /// <summary>
    /// _right_toggle and _item_list both come from the TAB_ITEM_RIGHT node.
    /// </summary>
    ToggleGroup _right_toggle;
    List _item_list;
    GuiAppearRoom _role_room;
    GuiSceneRoom m_backani;

    GuiSceneRoom m_roleRunRoom;


    GameObject _tujian;
    GameObject _horse_skin;
    GameObject _expire;
    GameObject _btn_help;

    /// <summary>
    /// Created on the first ShowZongji and reused by later calls. OnTerm nulls it, so the next
    /// ShowZongji after that builds a new one.
    /// </summary>
    obj.ObjAppear m_zongji_appear;

    List<int> _extra_cloth = new List<int>();

    public static bool TestAllAvatar;

    #region --初始化--

    protected override void OnInit()
    {
        m_backani = CustomRoom.CreateRoom<GuiSceneRoom>("UI_MAINROLE_Backdrop");
        m_backani.SetImage(FindChild<RawImage>(PICT_BACKDROP, false, true));
        m_backani.LoadScene(resource.PrefabBundle.GetResName(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(354357299)));

        _left_toggle = FindChild<ToggleGroup>(TAB_ITEM_LEFT, false, true);
        _item_list = FindChild<List>(TAB_ITEM_RIGHT, false, true);
        _right_toggle = FindChild<ToggleGroup>(TAB_ITEM_RIGHT, false, true);

        _role_room = CustomRoom.CreateRoom<GuiAppearRoom>(ROLE_CAMERA_FILTE);
        _role_room.SetImage(FindChild<RawImage>(PICT_MAINROLE, false, true));
        _role_room.SetTouchArea(FindChild(PICT_MAINROLE_BG, false, true));

        _tujian = FindChild(TU_JIAN, false, true);
        _horse_skin = FindChild(PANEL_HORSE_SKIN, false, true);
        _expire = FindChild(EXPIRE_TIME, false, true);
        _btn_help = FindChild(PANEL_BTN_HELP, false, true);

        m_roleRunRoom = CustomRoom.CreateRoom<GuiSceneRoom>(ROLE_RUN_ROOM);
        m_roleRunRoom.SetImage(FindChild(PICT_MAINROLE_RUN, false, true).GetComponent<RawImage>());
        m_roleRunRoom.LoadScene("1064635268");
        // Hooked after LoadScene. The handler does nothing unless TAB_YISHI is the selected tab.
        m_roleRunRoom.OnRoomLoadEvent += OnSecneLoadComplete;
    }

    void ShowZongji(entity.EquipBase current_zongji)
    {
        // If BODY_ID_ROOT exists, only its local x is moved to -1; y and z keep their values.
        GameObject show_zongji = mygui_ext.FindChild(m_roleRunRoom.gameObject, BODY_ID_ROOT, false, false);

        if (show_zongji != null)
        {
            Vector3 pos = show_zongji.transform.localPosition;
            pos.x = -1f;
            show_zongji.transform.localPosition = pos;
        }

        GameObject role_obj = mygui_ext.FindChild(m_roleRunRoom.gameObject, ROLE_ROOT, false, false);

        // Without a ROLE_ROOT there is nothing to attach the appearance to, so the method stops
        // before reading role data.
        if (role_obj == null)
            return;

        #region 计算正羚角色

        entity.Character character = PluginMM.role.model.role;

        if (character == null)
            return;

        ulong gcid = character.gcid;

        ObjData odata = PluginMM.mainRole.GetMainRoleData();

        // Builds appearance data from the current role. Gender and prof come from the character,
        // the wing only while RoleWingInfo.is_show is set, weapon, avatar, hair and cloth by gcid,
        // and both expiries from the role_appear model.
        RoleAppearData ad = new RoleAppearData();
        ad.gender = (byte)(character.gender);
        ad.prof = (byte)(character.prof);

        if (PluginMM.wing.model.RoleWingInfo.is_show)
            ad.wing_equip_id = PluginMM.wing.model.RoleWingInfo.figure;

        ad.weaponid = PluginMM.other_role.model.GetCharacterWeapon(gcid);
        ad.avatar_id = PluginMM.other_role.model.GetCharacterAvatar(gcid);

        ad.partical_expire = PluginMM.role_appear.model.BodyParticalExpire;
        ad.weapon_expire = PluginMM.role_appear.model.WeaponParticalExpire;

        ad.hair_color = PluginMM.other_role.model.GetHairColor(gcid);
        ad.hairstyle = PluginMM.other_role.model.GetHairStyle(gcid);
        ad.cloth_color = PluginMM.other_role.model.GetClothColor(gcid);

        int shenbing_id = 0;

        // shenbing_id is copied from the main role's existing appearance; it stays 0 when that
        // data or its appear is null.
        if (odata != null && odata.appear != null)
        {
            RoleAppearData main_ad = odata.appear as RoleAppearData;
            shenbing_id = main_ad.shenbing_id;
        }

        ad.shenbing_id = shenbing_id;//神兵图标下的ID，决定神兵光效

        #endregion

        // On the first call the appearance is created, attached to role_obj and sent OnMoveStart.
        // Every call, including the first, then applies the new data with SetData.
        if (m_zongji_appear == null)
        {
            m_zongji_appear = ObjUtils.CreateAppear(ad);
            m_zongji_appear.Init(role_obj, true);
            m_zongji_appear.Notice(ObjNotice.OnMoveStart);
        }

        m_zongji_appear.SetData(ad, null);

        // The named task is restarted with the equip's function_value1; a null equip stops it
        // instead.
        if (current_zongji != null)
            base.StartTask("JiaobuEffect", jiaobuEffect(current_zongji.function_value1));
        else
            base.StopTask("JiaobuEffect");
    }

    void OnSecneLoadComplete()
    {
        //判断当前是否选中的是宗籍
        if (_curretn_select_tab != TAB_YISHI)
            return;

        int current_data_id = 0;

        string current_data_id_str = _right_toggle.GetSelectedItemId();
        // Example: a selected id "x_12" splits into two parts and gives 12. An id without exactly
        // one underscore leaves 0, and any id of 0 or below skips ShowZongji.
        string[] current_data_ids = current_data_id_str.Split('_');

        if (current_data_ids.Length == 2)
        {
            current_data_id = current_data_ids[1].ToInt();
        }

        if (current_data_id > 0)
        {
            ShowZongji(DB.EquipBaseMap[current_data_id]);
        }
    }
    IEnumerator jiaobuEffect(int jiaobuid)
    {
        yield break;
    }

    #endregion

    #region --释放--

    protected override void OnTerm()
    {
        // Each room is destroyed and nulled, so a repeated OnTerm skips it.
        if (m_backani)
        {
            m_backani.Destroy();
            m_backani = null;
        }

        if (_role_room)
        {
            _role_room.Destroy();
            _role_room = null;
        }

        if (m_roleRunRoom)
        {
            m_roleRunRoom.Destroy();
            m_roleRunRoom = null;
        }

        m_zongji_appear = null;
    }

    #endregion

    #region --显隐--

    protected override void OnShow()
    {
        PluginMM.mainRole.model.AskYiChuInfo();

        PluginMM.role_appear.model.GetTujian();

        PluginMM.wing.model.OnWingUpdate += UpdateUI;
        PluginMM.zuoqi.model.HorseDataUpdataEvent += UpdateUI;

        PluginMM.mainRole.model.EventMainroleAppearUpdate += UpdateUI;

        PluginMM.role_appear.model.EventQiHunUpdate += UpdateUI;
        PluginMM.role_appear.model.EventTujianUpdate += UpdateUI;
        PluginMM.role_appear.model.EventShizhuangUpdate += UpdateUI;

        PluginMM.role_appear.model.EventDragonAppearUpdate += UpdateUI;

        // A null or empty wing figure list resets the remembered tab, so the panel opens on
        // TAB_UP.
        bool has_figure = PluginMM.wing.model.figure_list != null && PluginMM.wing.model.figure_list.Count != 0;

        if (!has_figure)
            _curretn_select_tab = null;

        // Tab visibility is set before SelectItemById, so the selection runs with those tabs
        // already shown or hidden.
        SetActive(TAB_SHENBING, PluginMM.shenbing.IsOpen());

        SetActive(TAB_YISHI, PluginMM.func_open.IsFuncOpen(211));

        if (_curretn_select_tab == null)
            _curretn_select_tab = TAB_UP;

        // Every show starts in the role's own view, not a preview.
        _is_preview = false;

        // The order is tab selection, then CheckRoom, then UpdateUI, so the refresh reads the tab
        // chosen here.
        _left_toggle.SelectItemById(_curretn_select_tab);

        CheckRoom();

        UpdateUI();
    }

    protected override void OnHide()
    {
        PluginMM.wing.model.OnWingUpdate -= UpdateUI;
        PluginMM.role_appear.model.EventQiHunUpdate -= UpdateUI;

        PluginMM.mainRole.model.EventMainroleAppearUpdate -= UpdateUI;
        PluginMM.role_appear.model.EventShizhuangUpdate -= UpdateUI;
        PluginMM.zuoqi.model.HorseDataUpdataEvent -= UpdateUI;
        PluginMM.role_appear.model.EventTujianUpdate -= UpdateUI;
        PluginMM.role_appear.model.EventDragonAppearUpdate -= UpdateUI;
    }

    #endregion

    bool _is_preview; //是否为非自己查看

    #region --回调--

    private void UpdateUI()
    {
        // Every refresh starts with the expiry and horse-skin nodes hidden. Only the shenbing
        // branch also hides _tujian here.
        _expire.SetActive(false);
        _horse_skin.SetActive(false);

        switch (_curretn_select_tab)
        {
            case TAB_UP:
                UpdateHorse();
                break;
            case TAB_LEFT:
                UpdateWing();
                break;
            case TAB_WEAPON:
                UpdateWeapon();
                break;
            case TAB_RIGHT:
                UpdateCloth();
                break;
            case TAB_SHENBING:
                _tujian.SetActive(false);
                UpdateShengbing();
                break;
            case TAB_YISHI:
                UpdateZongji();
                break;
        }

        // Runs after every refresh, whatever the tab, including an unmatched or null one.
        CheckRedDot();
    }

    void UpdateTujian()
    {
        // A data id of 0 means no item is selected, so the tujian node is hidden and SetTujian is
        // not called.
        int tj_data_index = GetCurrentDataId();

        if (tj_data_index == 0)
        {
            _tujian.SetActive(false);
            return;
        }

        entity.TujianBase tj_base = null;

        // Each tab passes its own first argument to GetTujianBase: 1 for TAB_LEFT, 3 for
        // TAB_WEAPON, 4 for TAB_RIGHT and 7 for TAB_YISHI. Other tabs leave tj_base null, and
        // SetTujian receives null.
        switch (_curretn_select_tab)
        {
            case TAB_LEFT:
                tj_base = GetTujianBase(1, tj_data_index);
                break;
            case TAB_WEAPON:
                tj_base = GetTujianBase(3, tj_data_index);
                break;
            case TAB_RIGHT:
                tj_base = GetTujianBase(4, tj_data_index);
                break;
            case TAB_YISHI:
                tj_base = GetTujianBase(7, tj_data_index);
                break;
        }

        SetTujian(tj_base);
    }

    #endregion
}
