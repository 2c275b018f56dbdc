/*
 * Shows a list of entries from DB.EquipSQBaseList. One room renders the selected entry's model,
 * and a second room renders a background scene. OnInit builds both rooms and finds the list.
 * OnShow fills the list, selects the first entry and shows its model and title. A Toggle change
 * makes the item's stored entry the new selection, and clicks on the window or model area open an
 * item tip for it. OnTerm destroys both rooms.
 */
#region using

using entity;
using UnityEngine;
using UnityEngine.UI;
using mygui2;
using resource;

#endregion

/// <summary>
///     女神圣器界面
/// </summary>
public class GoddessShengqiMapPanel : mygui2.MyPanel2
{
    #region 成员变量

    private List m_list;
    private GuiAppearRoom m_shengqi_room;
    /// <summary>
    /// Holds the current selection, set by updateview and OnChange and read by updateInfo and
    /// OnClick, so it must be set before either of those runs.
    /// </summary>
    private EquipSQBase m_selectiteminfo;
    private GuiSceneRoom m_backani;

    #endregion

    #region Protected Methods

    protected override void OnInit()
    {
        m_shengqi_room = CustomRoom.CreateRoom<GuiAppearRoom>(
            HBC.RO_M_SCREEN_SLIDE_AREA__IMAGE_GODDESS_SYNTHESIS_BACKGROUND);
        m_shengqi_room.SetImage(FindChild<RawImage>(HBC.RO_M_SCREEN_SLIDE_AREA__IMAGE_GODDESS_SYNTHESIS_BACKGROUND));
        m_shengqi_room.SetTouchArea(FindChild(HBC.RO_M_SCREEN_SLIDE_AREA__IMAGE_GODDESS_SYNTHESIS));
        m_shengqi_room.ViewType = AppearViewType.Custom;
        m_shengqi_room.RoomCamera.gameObject.transform.localPosition = new Vector3(-0.33f, 0.66f, -2.6f);
        m_shengqi_room.RotateY = 0;
        m_backani = CustomRoom.CreateRoom<GuiSceneRoom>(
            HBC.RO_M_SCREEN_SLIDE_AREA__IMAGE_GODDESS_SYNTHESIS_BACKGROUND_1);
        // The background room draws into the RawImage on this panel's own GameObject, not into a
        // child image.
        m_backani.SetImage(gameObject.GetComponent<RawImage>());
        var res_name = resource.PrefabBundle.GetResName(HBC.MAP_SYNTHESIS_SCENE);

        m_backani.LoadScene(res_name);
        m_list = FindChild(HBC.RO_SCREEN_SLIDE_AREA__LEFT_ZOMM_LIST).GetComponent<List>();
    }

    protected override void OnShow()
    {
        updateview();
    }

    private void updateHeadItem(GameObject item, EquipSQBase info)
    {
        // The icon name is the icon prefix joined with pic_id; SetData keeps the entry on the item
        // so OnChange can read it back.
        mygui_ext.FindChild(item, HBC.PAR_ICON_MOVE).SetRawImage(HBC.TU_CARD_ICON + info.pic_id);
        item.SetData(info);
    }

    private void updateview()
    {
        if (!Visible) return;
        ///更新列表
        m_list.UpdateItems(DB.EquipSQBaseList, updateHeadItem);
        ///选择第一项
        m_list.gameObject.GetComponent<ToggleGroup>().SelectItemByIndex(0);
        // EquipSQBaseList must hold at least one entry, as index 0 is read with no check.
        m_selectiteminfo = DB.EquipSQBaseList[0];

        updateInfo();
    }

    private void updateInfo()
    {
        ItemAppearData data = new ItemAppearData();
        Log.LogInfo("-----*********MapPanel info:{0} {1}", m_selectiteminfo.id, m_selectiteminfo.res_id);
        // Only res_id is filled into the appear data, converted from the entry's field.
        data.res_id = ConvertUtils.ToInt(m_selectiteminfo.res_id);
        m_shengqi_room.SetAppearData(data);
        m_shengqi_room.SetTargetPostion(-0.22f, 0, -.5f);
        FindChild(HBC.RO_MG_TURN_ENTER_TITLE_IMAGE).SetText(m_selectiteminfo.title);
    }

    protected override void OnClick(string id)
    {
        switch (id)
        {
            // Both the window and the model touch area open the same tip.
            case HBC.RO_MIDDLE_ZOOM_AREA_IMAGE_WINDOW_COMMON_1:
                PluginMM.packageControl.ShowItemTip(m_selectiteminfo.id);
                break;
            case HBC.RO_M_SCREEN_SLIDE_AREA__IMAGE_GODDESS_SYNTHESIS:
                PluginMM.packageControl.ShowItemTip(m_selectiteminfo.id);
                break;
        }
    }

    protected override void OnChange(string id)
    {
        Toggle item;
        switch (id)
        {
            case "Toggle":
                // The selected toggle's stored entry becomes the selection; the list scrolls to it
                // before the model and title refresh.
                item = _cur_sender.GetComponent<ToggleGroup>().GetSelectedItem();
                m_selectiteminfo = item.gameObject.GetData() as EquipSQBase;
                m_list.MoveToItem(m_selectiteminfo, true, true);
                updateInfo();
                break;
        }
    }

    protected override void OnTerm()
    {
        // Each room is destroyed only if it tests true, then set to null so a repeated OnTerm
        // skips it.
        if (m_shengqi_room)
        {
            m_shengqi_room.Destroy();
            m_shengqi_room = null;
        }
        if (m_backani)
        {
            m_backani.Destroy();
            m_backani = null;
        }
    }

    #endregion
}
