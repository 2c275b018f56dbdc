/*
 * Shows a rotatable 3D preview of the shenbing entries for the player's profession, drawn by a GUI
 * scene room into a RawImage, with a selectable list beside it. OnInit creates the room and loads
 * its scene, and OnShow binds the toggle group and list and fills them. Picking an entry sets the
 * title and level text, then starts a task that waits for the profession's root object in the
 * scene before building the model there. Dragging the area found by key 441896 spins one part of
 * that model, and OnTerm releases the model and then the room.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using entity;
using mygui2;
using obj;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;

public class ShenbingPreviewPanel : MyPanel2
{
    /// <summary>
    /// Releases the model first, then the room it was placed in; both fields are nulled, so a
    /// second call does nothing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnTerm()
    {
        if (this._shenbing_appear != null)
        {
            this._shenbing_appear.Destroy(false);
            this._shenbing_appear = null;
        }
        if (this._scene_room != null)
        {
            this._scene_room.Destroy();
            this._scene_room = null;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnInit()
    {
        GameObject gameObject2 = base.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(441896), false, true);
        GameObject gameObject = base.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(441932), false, true);
        gameObject.transform.localPosition = new Vector3(-20f, 4.5f, 0f);
        // The room is bound to this RawImage and then loads its scene; _WaitShenbingRoot polls for
        // its root object rather than assuming the scene is ready.
        this._scene_room = CustomRoom.CreateRoom<GuiSceneRoom>(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(441956));
        RawImage component = gameObject.GetComponent<RawImage>();
        this._scene_room.SetImage(component);
        this._scene_room.LoadScene(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(437666));
        // Components are added only when missing, so running OnInit again never stacks duplicates;
        // this object is the drag source that OnDrag matches by the same key 441896.
        if (gameObject2.GetComponent<DragEventHandler>() == null)
        {
            gameObject2.AddComponent<DragEventHandler>();
        }
        if (gameObject2.GetComponent<EmptyImage>() == null)
        {
            gameObject2.AddComponent<EmptyImage>();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnShow()
    {
        // Looked up again on every show, so the list and group always refer to the current
        // hierarchy.
        this._right_toggle_group = base.FindChild<ToggleGroup>(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(441992), false, true);
        this._item_list = this._right_toggle_group.gameObject.GetComponent<List>();
        this.UpdateUI();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnHide()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpdateUI()
    {
        this.UpdateShengbing();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void UpdateShengbing()
    {
        // The profession id picks which shenbing bases are listed, and GetShenbingRootName uses it
        // to pick the model's root.
        int prof = PluginMM.role.model.role.prof;
        List<ShenbingBase> shenbingBases = PluginMM.shenbing.GetShenbingBases(prof);
        this._item_list.UpdateItems<ShenbingBase>(shenbingBases, new Action<GameObject, ShenbingBase>(this.OnInitShenbingItem), 0);
        // An existing selection is kept across refreshes; otherwise the first entry is selected,
        // so the list is expected to hold at least one entry, since index 0 throws on an empty
        // list.
        Toggle firstSelected = this._right_toggle_group.GetFirstSelected();
        ShenbingBase shenbingBase = null;
        if (firstSelected != null)
        {
            shenbingBase = (firstSelected.GetData() as ShenbingBase);
        }
        else
        {
            this._item_list.SelectItemByData(shenbingBases[0], true, true);
            shenbingBase = shenbingBases[0];
        }
        this.OnSelectShenbing(shenbingBase);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnSelectShenbing(ShenbingBase cur_shenbing)
    {
        int shenbing_equip_id = cur_shenbing.shenbing_equip_id;
        // An equip id of 0 is logged and returned from, leaving the previous title, level and
        // model on screen.
        if (shenbing_equip_id == 0)
        {
            Log.LogError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(442028), new object[0]);
            return;
        }
        EquipBase equipBase = DB.EquipBaseMap[shenbing_equip_id];
        base.SetText(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(278994), equipBase.title);
        ItemAppearData item_appear_data = new ItemAppearData();
        item_appear_data.res_id = ConvertUtils.ToInt(equipBase.res_id);
        // The particle id is derived from the resource id, for example res_id 52 gives 52 * 100 +
        // 1 = 5201.
        item_appear_data.partical_id = item_appear_data.res_id * 100 + 1;
        this.StartTask(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(326736), this._WaitShenbingRoot(item_appear_data));
        GameObject level_title = base.FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(189174), false, true);
        mygui_ext.SetText(level_title, Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(442066), new object[] { cur_shenbing.level }));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private IEnumerator _WaitShenbingRoot(ItemAppearData item_appear_data)
    {
        // The wait is repeated after each yield until the room's scene contains the root, so the
        // model is never attached before the scene exists.
        string root_name = this.GetShenbingRootName();
        GameObject root = this._scene_room.FindObject(root_name);
        while (root == null)
        {
            yield return 100;
            root = this._scene_room.FindObject(root_name);
        }
        item_appear_data.model_quality = ObjModelQuality.High;
        // The previous model is destroyed only once a root is found, just before its replacement
        // is created and attached under that root.
        if (this._shenbing_appear != null)
        {
            this._shenbing_appear.Destroy(false);
        }
        this._shenbing_appear = ObjUtils.CreateAppear(item_appear_data);
        this._shenbing_appear.Init(root, true);
        this._shenbing_appear.SetData(item_appear_data, null);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private string GetShenbingRootName()
    {
        // Profession 2 and 1 get their own root names, and any other profession falls back to the
        // key 437960 name.
        string result = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(437960);
        int prof = PluginMM.role.model.role.prof;
        if (prof == 2)
        {
            result = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(437976);
        }
        else if (prof == 1)
        {
            result = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(437992);
        }
        else
        {
            result = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(437960);
        }
        return result;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnDrag(string id)
    {
        // Drags from other controls, or before any model exists, are ignored.
        if (id != JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(441896) || this._shenbing_appear == null)
        {
            return;
        }
        Vector2 delta = this._cur_event_data.drag_data.GetDeltaDragRate();
        // The horizontal drag rate maps to degrees and is negated, for example a rate of 0.5 turns
        // the part by -90 degrees about the world Y axis.
        float angle = -delta.x * 180f;
        GameObject part = this._shenbing_appear.GetPartAppear(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(208958));
        if (part == null)
        {
            return;
        }
        part.transform.Rotate(0f, angle, 0f, Space.World);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnInitShenbingItem(GameObject go_item, ShenbingBase shenbing_base)
    {
        // Each row is named after the equip id, hides one child, shows the picture child and marks
        // itself current when its equip id equals the main role's shenbing_id.
        EquipBase equipBase = DB.EquipBaseMap[shenbing_base.shenbing_equip_id];
        go_item.name = string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(442120), equipBase.id);
        mygui_ext.FindChild(go_item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(442140), false, true).SetActive(false);
        mygui_ext.FindChild(go_item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(217378), false, true).SetActive(true);
        mygui_ext.SetRawImage(mygui_ext.FindChild(go_item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(217378), false, true), equipBase.pic_id.ToString());
        // With no main role data the id stays 0, so no row is marked unless an equip id is 0.
        int cur_shenbing_id = 0;
        ObjData main_role = PluginMM.mainRole.GetMainRoleData();
        if (main_role != null)
        {
            RoleAppearData role_appear = main_role.appear as RoleAppearData;
            cur_shenbing_id = role_appear.shenbing_id;
        }
        bool is_current = equipBase.id == cur_shenbing_id;
        mygui_ext.FindChild(go_item, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(442164), false, true).SetActive(is_current);
        // The base is stored on the row so UpdateShengbing and OnChange can read it back through
        // GetData.
        mygui_ext.SetData(go_item, shenbing_base);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnChange(string id)
    {
        // Only changes from the toggle group keyed 403538 reselect the preview.
        if (id != JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(403538))
        {
            return;
        }
        ShenbingBase shenbingBase = this._right_toggle_group.GetFirstSelected().GetData() as ShenbingBase;
        this.OnSelectShenbing(shenbingBase);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnClick(string id)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public static void ShowShenbingPreview()
    {
        // Any panel already shown under this name is hidden before a fresh instance is shown.
        UIManager.HidePanel("ShenbingPreviewPanel");
        ShenbingPreviewPanel shenbingPreviewPanel = new ShenbingPreviewPanel();
        shenbingPreviewPanel.Show();
    }

    /// <summary>
    /// Owned by this panel, created in OnInit and destroyed in OnTerm.
    /// </summary>
    private GuiSceneRoom _scene_room;

    private ToggleGroup _right_toggle_group;

    private List _item_list;

    /// <summary>
    /// The model currently shown, replaced on each selection once its root is found.
    /// </summary>
    private ObjAppear _shenbing_appear;
}
