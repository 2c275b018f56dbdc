
/*
 * Drives an appearance panel where a left toggle picks a category tab and a right toggle picks an
 * item inside it. OnChange reacts to toggle events: a tab change stores the tab, updates which
 * panel parts are shown and refreshes with preview off, and an item change parses the right
 * toggle's selected id and hands it to a handler for the current tab. UpdateCamera poses the role
 * room by tab and, for one tab, by the chosen equipment's resource. Item ids are split on
 * underscores: four parts in one tab, two parts in the others.
 */
using UnityEngine;
using mygui2;
using UnityEngine.UI;
using System;

public partial class RoleAppearPanel : UILogic {

    /// <summary>
    /// Picks one of three poses: the four-part item tab, a second tab with a camera per profession,
    /// and a default for every other tab, including a null tab.
    /// </summary>
    private void UpdateCamera() {
        string cur_tab;
        cur_tab = _curretn_select_tab;

        if ( cur_tab != null && cur_tab == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(519734) ) {
            float scale;
            scale = 1f;
            float y_rot;
            y_rot = 90f;

            string val;
            val = _right_toggle.GetSelectedItemId();
            if (!string.IsNullOrEmpty(val))
            {
                string[] v;
                v = val.Split( '_');
                // Only four-part ids give an equipment id, taken from the third part, so
                // "a_b_12_c" looks up entry 12; any other shape keeps scale 1 and yaw 90.
                if (v.Length == 4)
                {
                    int data_id;
                    data_id = ConvertUtils.ToInt( v[2]);
                    if (data_id > 0)
                    {
                        string model_asset;
                        model_asset = DB.EquipBaseMap[data_id].res_id;
                        // The scale and yaw checks are independent, so one resource could match
                        // both and be shrunk as well as turned.
                        if (model_asset == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(520580) ||
                            model_asset == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(520600) ||
                            model_asset == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(520620))
                        {
                            scale = 0.7f;
                        }
                        if (model_asset == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(520640) ||
                            model_asset == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(520660))
                        {
                            y_rot = 0f;
                        }
                        if (model_asset == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(520680))
                        {
                            y_rot = 45f;
                        }
                    }
                }
            }

            // Every target is set again here, so values left by a different tab or item do not
            // carry over.
            _role_room.SetTargetScale(scale);
            _role_room.SetTargetRotate( 0f, 0f, 0f);
            _role_room.SetTargetPostion( 0f, 0.2f, 0f);
            _role_room.SetCameraAdjust(0f, 0f, 1f);
            _role_room.Position = UnityEngine.Vector3.zero;
            _role_room.RotateY = y_rot;
        }
        else if ( cur_tab != null && cur_tab == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(519702) ) {
            _role_room.Position = UnityEngine.Vector3.zero;
            _role_room.RotateY = 0f;
            // Profession 2 gets its own rotation, target position and camera offset.
            if ( PluginMM.role.model.role.prof == 2) {
                _role_room.SetTargetRotate(320f, 20f, 358f);
                _role_room.SetTargetPostion(0f, 0.2f, 0f);
                _role_room.SetCameraAdjust(2f, -2.6f, 4f);
            }
            else {
                // This branch sets no target position, so the room keeps the one it had before.
                _role_room.SetTargetRotate( 350.9f, 274f, 273f);
                _role_room.SetCameraAdjust(5.8f, -6f, 4f);
            }
        }
        else {
            _role_room.SetTargetRotate( 0f, 0f, 0f);
            _role_room.SetTargetPostion( 0f, 0f, 0f);
            _role_room.SetCameraAdjust(0.2f, -1.15f, 0f);
            _role_room.RotateY = 0f;
            _role_room.Position = new UnityEngine.Vector3(0.26f, 0f, 0f);
        }

        // Set after every branch, so every tab ends with the same view type.
        _role_room.ViewType = AppearViewType.All;
    }

    /// <summary>
    /// Reads the data id from a two-part item id, so "x_7" gives 7; a null or empty id, or one with
    /// any other number of parts, gives 0.
    /// </summary>
    private int GetCurrentDataId()
    {
        int current_id;
        current_id = 0;

        string val;
        val = _right_toggle.GetSelectedItemId();
        if (!string.IsNullOrEmpty(val))
        {
            string[] v;
            v = val.Split( '_');
            if (v.Length == 2)
            {
                current_id = ConvertUtils.ToInt( v [1]);
            }
        }
        return current_id;
    }

    private void CheckRoom() {
        // One tab hides two elements and shows a third, and every other tab shows the reverse.
        if (_curretn_select_tab == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(313560) ) {
            base.SetActive(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(517332), false);
            base.SetActive(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(441932), false);
            base.SetActive(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(519676), true);
        }else {
            base.SetActive(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(517332), true);
            base.SetActive(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(441932), true);
            base.SetActive(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(519676), false);
        }
    }

    protected override void OnChange(string id) {
        string val;
        int data_id;
        string[] v;
        if (id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(276604)) {
            _curretn_select_tab = _left_toggle.GetSelectedItemId();
            CheckRoom();
            // Preview is cleared before the refresh, so a new tab is first drawn in the
            // non-preview state.
            _is_preview = false;
            UpdateUI();
        }
        else if (id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(403538)) {
            // This tab passes the second, third and fourth id parts to OnSelectHorse and then
            // returns, so it never reaches the handlers below.
            if (_curretn_select_tab == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(519734)) {
                val = _right_toggle.GetSelectedItemId();
                if (string.IsNullOrEmpty(val)) {
                    return;
                }
                v = val.Split( '_');
                if (v.Length == 4) {
                    OnSelectHorse(ConvertUtils.ToInt( v[1]), ConvertUtils.ToInt( v [2]), ConvertUtils.ToInt( v [3]));
                }
                return;
            }
            data_id = GetCurrentDataId();
            // A result of 0 or less, which includes ids that are not two parts, stops before any
            // handler runs.
            if (data_id <= 0) {
                return;
            }
            // Each remaining tab has its own handler, and a tab that matches none of them does
            // nothing.
            if (_curretn_select_tab == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(239922) ) {
                OnSelectWing(data_id);
            }else if (_curretn_select_tab == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(519758) ) {
                OnSelectWeapon(data_id);
            }else if (_curretn_select_tab == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(313510) ) {
                OnSelectCloth(data_id);
            }else if (_curretn_select_tab == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(519702) ) {
                OnSelectShenbing(data_id);
            }else if (_curretn_select_tab == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(313560) ) {
                OnSelectZongji(data_id);
            }
        }
    }

    /// <summary>
    /// Turns the preview flag on and redraws, which is the opposite of what a tab change does.
    /// </summary>
    public void Preview() {
        _is_preview = true;
        UpdateUI();
    }
}
