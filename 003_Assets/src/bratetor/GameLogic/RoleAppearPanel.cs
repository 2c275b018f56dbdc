/*
 * Handles button clicks on the role appearance panel by turning the item selected in
 * `_right_toggle` into appearance change requests or tip popups. Each branch matches the clicked
 * id against a string from the same lookup and reads the selected item id, which is split on
 * underscores. The number of parts picks the case: two parts carry one appearance id, four parts
 * carry three ids, and three parts carry a mount id plus a skin id. Most change branches compare
 * the parsed ids with the role's current data first and send no request when nothing differs. The
 * branches read shared panel state: `_right_toggle`, `_curretn_select_tab` and `_cur_sender`.
 */
using System;
using UnityEngine;
using mygui2;
using UnityEngine.UI;
using entity;

public partial class RoleAppearPanel: UILogic
{
    /// <summary>
    /// Each branch returns early on missing role data or an empty selection, so a click with
    /// nothing selected does nothing. The first element of the split id is never read, and parsing
    /// starts at index one.
    /// </summary>
    protected override void OnClick(string id)
    {
        if (id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(520052)|| id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(520120))
        {
            string curId = _right_toggle.GetSelectedItemId();
            if (string.IsNullOrEmpty(curId))
            {
                return;
            }
            // A selection such as "x_12" splits into two parts, and `arr[1]` gives 12. Any other
            // part count falls through with no request.
            string[] arr = curId.Split(new char[] {'_'});
            if (arr.Length == 2)
            {
                int a = ConvertUtils.ToInt(arr[1]);
                PluginMM.mainRole.model.ChangeZongji(a);
            }
        }
        else if (id ==JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(232954))
        {
            // This branch needs the role's `RoleAppearData`; if the appear object is missing or of
            // another type, the cast yields null and the click is ignored.
            ObjData role_data = PluginMM.mainRole.GetMainRoleData();
            if (role_data == null)
            {
                return;
            }
            RoleAppearData appear_data = role_data.appear as RoleAppearData;
            if (appear_data == null)
            {
                return;
            }
            string curId = _right_toggle.GetSelectedItemId();
            if (string.IsNullOrEmpty(curId))
            {
                return;
            }
            string[] arr = curId.Split(new char[] {'_'});
            if (arr.Length == 4)
            {
                int a = ConvertUtils.ToInt(arr[1]);
                int b = ConvertUtils.ToInt(arr[2]);
                int c = ConvertUtils.ToInt(arr[3]);
                // Once `is_change` is true, the later checks are skipped, so the chain means "any
                // of the three differs". For example, with a=3, b=0, c=0 and a current
                // `shenbing_id` of 3 and `foot_equip_id` of 5, the second check sets it.
                bool is_change = false;
                if (is_change == false && appear_data.shenbing_id != a)
                {
                    is_change = true;
                }
                if (is_change == false && appear_data.foot_equip_id != b)
                {
                    is_change = true;
                }
                if (is_change == false && appear_data.dragon_wing_equip_id != c)
                {
                    is_change = true;
                }
                if (is_change == false)
                {
                    return;
                }
                // When any one id differs, all three change calls are sent, including those whose
                // values already match.
                PluginMM.mainRole.model.ChangeShenbing(a);
                PluginMM.mainRole.model.ChangeWing(b);
                PluginMM.mainRole.model.ChangeDragonWing(c);
            }
        }
        else if (id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(519572))
        {
            ObjData role_data = PluginMM.mainRole.GetMainRoleData();
            if (role_data == null)
            {
                return;
            }
            string curId = _right_toggle.GetSelectedItemId();
            if (string.IsNullOrEmpty(curId))
            {
                return;
            }
            string[] arr = curId.Split(new char[] {'_'});
            if (arr.Length == 2)
            {
                int a = ConvertUtils.ToInt(arr[1]);
                // A zero id calls `ChangeWeaponAppear(0)` directly, whatever tab is selected, and
                // skips the per-tab equality checks.
                if (a == 0)
                {
                    PluginMM.mainRole.model.ChangeWeaponAppear(a);
                    return;
                }
                // The current tab picks which appearance slot the id applies to. Each tab returns
                // without a request when the role already shows that id.
                if (_curretn_select_tab ==JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(519702))
                {
                    if (role_data.bb_weapon_cid == a)
                        return;
                    PluginMM.mainRole.model.ChangeWeaponAppear(a);
                    return;
                }
                if (_curretn_select_tab ==JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(313560))
                {
                    // This tab reads and changes the appearance through the wing plugin's model
                    // rather than the main role model, passing `false` as the second argument.
                    if (PluginMM.wing.model.RoleWingInfo.figure == a)
                        return;
                    PluginMM.wing.model.ChangeAppearReq(a, false);
                    return;
                }
                if (_curretn_select_tab ==JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(519758))
                {
                    if (role_data.shenbing_id == a)
                        return;
                    PluginMM.mainRole.model.ChangeShenbing(a);
                    return;
                }
                // If the current tab matches none of the four compared strings, a nonzero two-part
                // selection sends nothing.
                if (_curretn_select_tab ==JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(519734))
                {
                    if (role_data.avatar == a)
                        return;
                    PluginMM.mainRole.model.ChangeClothAppear(a);
                }
            }
            else if (arr.Length == 4)
            {
                // A four-part selection carries three ids at once. They are compared against
                // `weapon_appear`, `bb_weapon_cid` and the wing plugin's `figure` in that order,
                // and all three setters are called if any one differs.
                int a = ConvertUtils.ToInt(arr[1]);
                int b = ConvertUtils.ToInt(arr[2]);
                int c = ConvertUtils.ToInt(arr[3]);
                bool is_change = false;
                if (is_change == false && role_data.weapon_appear != a)
                {
                    is_change = true;
                }
                if (is_change == false && role_data.bb_weapon_cid != b)
                {
                    is_change = true;
                }
                if (is_change == false && PluginMM.wing.model.RoleWingInfo.figure != c)
                {
                    is_change = true;
                }
                if (is_change == false)
                {
                    return;
                }
                PluginMM.mainRole.model.ChangeWeaponAppear(a);
                PluginMM.mainRole.model.ChangeWingAppear(b);
                PluginMM.mainRole.model.ChangeDragonWingAppear(c);
            }
        }
        else if (id ==JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(232964) ||id ==JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(232968))
        {
            // Mount data comes from two sources: the role data's `zuoqi` and the mount plugin's
            // `ch_info` cast to `RoleZuoqi`. If either is null, the click is ignored.
            ZuoqiData zuoqi_data = PluginMM.mainRole.GetMainRoleData().zuoqi;
            if (zuoqi_data == null)
            {
                return;
            }
            RoleZuoqi role_zuoqi = PluginMM.zuoqi.model.ch_info as RoleZuoqi;
            if (role_zuoqi == null)
            {
                return;
            }
            string curId = _right_toggle.GetSelectedItemId();
            if (string.IsNullOrEmpty(curId))
            {
                return;
            }
            string[] arr = curId.Split(new char[] {'_'});
            if (arr.Length == 2)
            {
                // A two-part selection changes the mount model with no comparison against the
                // current state.
                int a = ConvertUtils.ToInt(arr[1]);
                PluginMM.mainRole.model.ChangeZuoqiModel(a);
            }
            else if (arr.Length == 4)
            {
                int a = ConvertUtils.ToInt(arr[1]);
                int b = ConvertUtils.ToInt(arr[2]);
                int c = ConvertUtils.ToInt(arr[3]);
                bool is_change = false;
                // The three ids are checked in turn against the equipped mount, the current skin
                // and the dragon `guangqiu` value. Any difference continues on to the requests.
                if (is_change == false && a != zuoqi_data.equip_id)
                {
                    is_change = true;
                }
                if (is_change == false && b != role_zuoqi.curr_skin_id)
                {
                    is_change = true;
                }
                if (is_change == false && c != role_zuoqi.dragon_info.guangqiu)
                {
                    is_change = true;
                }
                if (is_change == false)
                {
                    return;
                }
                // A positive mount id with a skin id of zero or less shows a message box and sends
                // nothing. For example, a=4, b=0 is rejected, while a=0, b=0 passes this check.
                if (a > 0 && b <= 0 )
                {
                    PluginMM.CommonMessageBox(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(2668));
                    return;
                }
                // The mount model goes through the main role model, while the skin and dragon
                // values go through the `role_appear` plugin.
                PluginMM.mainRole.model.ChangeZuoqiModel(a);
                PluginMM.role_appear.model.SetHorseSkin(b);
                PluginMM.role_appear.model.SetDragonHorse(c);
            }
            else if (arr.Length == 3)
            {
                // The three-part form is the mount id in `arr[1]` and a skin id in `arr[2]`. Both
                // are validated against the mount's skin list before the change request.
                RoleZuoqi zuoqi = PluginMM.zuoqi.model.ch_info as RoleZuoqi;
                int a = ConvertUtils.ToInt(arr[1]);
                int skin_id = ConvertUtils.ToInt(arr[2]);
                // When the skin list is null, no validation runs and the change is sent directly.
                if (zuoqi.ch_info.skins != null)
                {
                    bool is_wancheng = false;
                    int i = 0;
                    // The scan stops at the first skin whose id matches and keeps that skin's
                    // `expire` value.
                    foreach (ChHorseSkin var in zuoqi.ch_info.skins)
                    {
                        if (var.id == skin_id)
                        {
                            i = var.expire;
                            is_wancheng = true;
                            break;
                        }
                    }
                    if (is_wancheng == true)
                    {
                        // `expire` is compared to the server time in seconds; a skin whose expiry
                        // is at or before now shows an OK dialog and no change is sent.
                        if (i <= TimeUtils.GetServerTimeSec())
                        {
                            CommonMessagePanel.ShowOk(ConstString.STR_REQ_ACTIVE_WING_CONFIRM_TITLE, ConstString.HORSE_EXPIRE_TIPS, null, null, "", 0);
                            return;
                        }    
                    }
                    else
                    {
                        // A skin id missing from a non-null list sends nothing and shows no
                        // message.
                        return;
                    }
                } 
                PluginMM.mainRole.model.ChangeZuoqiModel(a, skin_id);
            }
        }
        
        else if (id ==JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(232976))
        {
            string curId = _right_toggle.GetSelectedItemId();
            if (string.IsNullOrEmpty(curId))
            {
                return;
            }
            string[] arr = curId.Split(new char[] {'_'});
            if (arr.Length == 2)
            {
                int a = ConvertUtils.ToInt(arr[1]);
                // The low two bits of the id are swapped between 1 and 2. For example, 6 (binary
                // 110) has bit 2 set, so it becomes 6&~2|1 = 5, and 5 (binary 101) becomes 5&~1|2
                // = 6. With 3, bit 2 wins and the result is 1.
                int id_cloth=0;
                if ((a&2 )!=0)
                {
                    id_cloth = a&~2|1;
                }
                else if ((a&1 )!=0)
                {
                    id_cloth = a&~1|2;
                }
                // If neither of the low two bits is set, `id_cloth` stays 0, and 0 is what gets
                // sent.
                PluginMM.mainRole.model.ChangeClothAppear(id_cloth);
            }
        }

        else if (id ==JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(233214))
        {
            // On the matching tab, the avatar is split first if it isn't already splittable, and
            // then the mode is set to `Cloth_mode_ble`. Any other tab recombines a split avatar
            // and sets `Cloth_mode_nml`.
            if (_curretn_select_tab==JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(519734))
            {
                if (PluginMM.mainRole.model.CanSplitAvatar == false)
                    PluginMM.mainRole.model.SplitAvatarCloth();
                PluginMM.mainRole.model.ChangeClothMode(CharacterAvatarModel.Cloth_mode_ble);
            }
            else
            {
                if (PluginMM.mainRole.model.CanSplitAvatar == true)
                    PluginMM.mainRole.model.CombineAvatar();
                PluginMM.mainRole.model.ChangeClothMode(CharacterAvatarModel.Cloth_mode_nml);
            }
        }
        else if (id ==JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(230972))
        {
            // Each tip button first uses an int attached to the clicked sender; a nonzero value is
            // shown straight away. Otherwise it falls back to one field of a four-part selected
            // id.
            if (mygui_ext.FindData<int>(_cur_sender) != 0)
            {
                EquipTipsPanel.Show(mygui_ext.FindData<int>(_cur_sender));
            }
            else
            {
                string curId = _right_toggle.GetSelectedItemId();
                if (string.IsNullOrEmpty(curId))
                {
                    return;
                }
                string[] arr = curId.Split(new char[] {'_'});
                if (arr.Length == 4)
                {
                    // This button reads the last of the three ids, `arr[3]`; a zero id opens no
                    // tip.
                    int appear_id = ConvertUtils.ToInt(arr[3]);
                    if (appear_id != 0)
                    {
                        EquipTipsPanel.Show(appear_id);
                    }
                    
                }
            }
        }
        else if (id ==JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(230976))
        {
            if (mygui_ext.FindData<int>(_cur_sender) != 0)
            {
                EquipTipsPanel.Show(mygui_ext.FindData<int>(_cur_sender));
            }
            else
            {
                string curId = _right_toggle.GetSelectedItemId();
                if (string.IsNullOrEmpty(curId))
                {
                    return;
                }
                string[] arr = curId.Split(new char[] {'_'});
                if (arr.Length == 4)
                {
                    // This button reads the first of the three ids, `arr[1]`.
                    int appear_id = ConvertUtils.ToInt(arr[1]);
                    if (appear_id != 0)
                    {
                        EquipTipsPanel.Show(appear_id);
                    }
                }
            }
        }
        else if (id ==JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(230978))
        {
            if (mygui_ext.FindData<int>(_cur_sender) != 0)
            {
                EquipTipsPanel.Show(mygui_ext.FindData<int>(_cur_sender));
            }
            else
            {
                string curId = _right_toggle.GetSelectedItemId();
                if (string.IsNullOrEmpty(curId))
                {
                    return;
                }
                string[] arr = curId.Split(new char[] {'_'});
                if (arr.Length == 4)
                {
                    // This button reads the middle id, `arr[2]`.
                    int appear_id = ConvertUtils.ToInt(arr[2]);
                    if (appear_id != 0)
                    {
                        EquipTipsPanel.Show(appear_id);
                    }
                }
            }
        }
        else if (id ==JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(230980))
        {
            if (mygui_ext.FindData<int>(_cur_sender) != 0)
            {
                EquipTipsPanel.Show(mygui_ext.FindData<int>(_cur_sender));
            }
            else
            {
                string curId = _right_toggle.GetSelectedItemId();
                if (string.IsNullOrEmpty(curId))
                {
                    return;
                }
                string[] arr = curId.Split(new char[] {'_'});
                if (arr.Length == 4)
                {
                    // Like the earlier button that reads `arr[3]`, this one shows the last of the
                    // three ids.
                    int appear_id = ConvertUtils.ToInt(arr[3]);
                    if (appear_id != 0)
                    {
                        EquipTipsPanel.Show(appear_id);
                    }
                }
            }
        }
        else if (id ==JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(232982))
        {
            // This branch acts only on one tab. On any other tab the click does nothing.
            if (_curretn_select_tab==JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(519734))
            {
                ObjData role_data = PluginMM.mainRole.GetMainRoleData();
                if (role_data == null)
                {
                    return;
                }
                // Here the cast result isn't checked before use, unlike the branch that changes
                // three ids from `RoleAppearData`.
                RoleAppearData appear_data = role_data.appear as RoleAppearData;
                string curId = _right_toggle.GetSelectedItemId();
                if (string.IsNullOrEmpty(curId))
                {
                    return;
                }
                string[] arr = curId.Split(new char[] {'_'});
                if (arr.Length == 2)
                {
                    int a = ConvertUtils.ToInt(arr[1]);
                    bool is_change = false;
                    // The request is sent only when the selected id differs from the current
                    // `avatar`.
                    if (is_change == false && appear_data.avatar != a)
                    {
                        is_change = true;
                    }
                    if (is_change == false)
                    {
                        return;
                    }
                    PluginMM.mainRole.model.ChangeClothAppear(a);
                }
            }
        }
        else if (id ==JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(233382))
        {
            // The two tip buttons differ only in the first argument, 1 or 2. The panel passes
            // itself as the second argument.
            QihunTipsPanel.ShowTips(1, this);
        }
        else if (id ==JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(233322))
        {
            QihunTipsPanel.ShowTips(2, this);
        }
        else if (id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(163442))
        {
            // Two tabs share the cloth cell type, and a third tab uses `equip_shenbing`. On any
            // other tab this click does nothing. The package type is set before `SplitPorn` is
            // called with the current `safelocktime`.
            if (_curretn_select_tab ==JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(519734) || _curretn_select_tab ==JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(519702))
            {
                DataCross datacross = PluginMM.packageControl.data_cross;
               PluginMM.packageControl.SetPackage(CellType.cloth);
               PluginMM.ui.SplitPorn(DetailTalkPanel.TalkType.risky_tips, datacross.safelocktime);
            }
            else if (_curretn_select_tab ==JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(519758))
            {
                DataCross datacross = PluginMM.packageControl.data_cross;
                PluginMM.packageControl.SetPackage(CellType.equip_shenbing);
                PluginMM.ui.SplitPorn(DetailTalkPanel.TalkType.risky_tips, datacross.safelocktime);
            }
        }
        else if (id ==JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(163710))
        {
            if (_curretn_select_tab ==JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(519734) || _curretn_select_tab ==JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(519702))
            {
                DataCross datacross = PluginMM.packageControl.data_cross;
                // When `safelocktime` is 1, the risky-tips talk is called with -1 and then
                // arrange_bagger is called with the lock time. For any other value, only
                // risky-tips is called with the lock time itself.
                if (datacross.safelocktime == 1)
                {
                    PluginMM.ui.SplitPorn(DetailTalkPanel.TalkType.risky_tips, -1);
                    PluginMM.ui.SplitPorn(DetailTalkPanel.TalkType.arrange_bagger, datacross.safelocktime);
                }
                else
                {
                    PluginMM.ui.SplitPorn(DetailTalkPanel.TalkType.risky_tips, datacross.safelocktime);
                }
                // Unlike the previous branch, this one sets the package cell type after the
                // `SplitPorn` calls, not before them.
                PluginMM.packageControl.SetPackage(CellType.cloth);
            }
            else if (_curretn_select_tab ==JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(519758))
            {
                // This branch has the same lock-time handling as the cloth tabs, with the
                // `equip_shenbing` cell type set at the end.
                DataCross datacross = PluginMM.packageControl.data_cross;
                if (datacross.safelocktime == 1)
                {
                    PluginMM.ui.SplitPorn(DetailTalkPanel.TalkType.risky_tips, -1);
                    PluginMM.ui.SplitPorn(DetailTalkPanel.TalkType.arrange_bagger, datacross.safelocktime);
                }
                else
                {
                    PluginMM.ui.SplitPorn(DetailTalkPanel.TalkType.risky_tips, datacross.safelocktime);
                }
                PluginMM.packageControl.SetPackage(CellType.equip_shenbing);
            }
        }
    }
}
