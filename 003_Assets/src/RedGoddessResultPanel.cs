/*
 * Shows a result panel that lists the equipment items received, over a room image, with buttons
 * for one-time and ten-time actions. OnInit creates the room, loads its scene and finds the item
 * list. OnShow fills the list from Itemlist, hides each row and starts effect, which reveals the
 * rows one by one. Callers set the public text fields, Itemlist and both callbacks before the
 * panel is shown.
 */
using System;
using System.Collections.Generic;
using easing;
using entity;
using mygui2;
using resource;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 红色女神 结果面板
/// </summary>
public class RedGoddessResultPanel : MyPanel2
{
    public string title;
    public List<EquipItem> Itemlist;
    public string btn_one_text;
    public string btn_one_tip;
    public string btn_ten_text;
    public string btn_ten_tip;
    public string goldtext;

    public Action OneTimeCallback;
    public Action TenTimeCallback;

    private GuiSceneRoom m_uiRoom;
    private List m_item_list;
    /// <summary>
    /// Holds the rows created by the last OnShow, in Itemlist order, so that effect can reveal them
    /// in that order.
    /// </summary>
    private List<GameObject> itemlistGo = new List<GameObject>();

    protected override void OnInit()
    {
        m_uiRoom = CustomRoom.CreateRoom<GuiSceneRoom>("UIRoom");
        m_uiRoom.SetImage(this.FindChild("RoomImg").GetComponent<RawImage>());

        var scene = resource.PrefabBundle.GetResName("RedGoddessResult");
        m_uiRoom.LoadScene(scene);

        m_item_list = FindChild("item_list").GetComponent<List>();
    }

    protected override void OnTerm()
    {
        if (m_uiRoom != null)
        {
            m_uiRoom.Destroy();
        }
        m_uiRoom = null;
        itemlistGo.Clear();
    }

    protected override void OnShow()
    {
        mygui_ext.SetText(FindChild("title_txt"), title);
        m_item_list.RemoveAllItems();
        // Clearing here stops rows from an earlier show from being revealed again.
        itemlistGo.Clear();
        for (int i = 0; i < Itemlist.Count; i++)
        {
            var itemgo = m_item_list.AddItem();
            itemlistGo.Add(itemgo);
            EquipBase eq = DB.EquipBaseMap[Itemlist[i].equip_id];
            mygui_ext.SetData(itemgo, eq);
            CanvasGroup group = itemgo.GetOrCreateComponent<CanvasGroup>();
            // An alpha of zero hides the row until effect reaches it.
            group.alpha = 0.0f;
            equip_ext.SetEquipItemUI(itemgo, Itemlist[i].equip_id, Itemlist[i].stack_num, true);
        }

        StartTask("effect", effect());

        mygui_ext.SetText(FindChild("onetime_txt"), btn_one_text);
        mygui_ext.SetText(this.FindChild("oneinfo_txt"), btn_one_tip);
        mygui_ext.SetText(FindChild("tentime_txt"), btn_ten_text);
        mygui_ext.SetText(this.FindChild("tenminfo_txt"), btn_ten_tip);

        mygui_ext.SetText(this.FindChild("gold_txt"),goldtext);
    }

    System.Collections.IEnumerator effect()
    {
        // Yields once before the first row is revealed.
        yield return null;
        for (int i = 0; i < itemlistGo.Count; i++)
        {
            GameObject go = itemlistGo[i];
            CanvasGroup group = go.GetOrCreateComponent<CanvasGroup>();
            group.alpha = 1.0f;
            Vector2 start = new Vector2(200, 100);
            Vector2 end = new Vector2(1.5f, 1.5f);
            RectTransform rt = go.transform as RectTransform;
            // Each row's tween is awaited before the next row starts, so the rows appear in
            // sequence.
            yield return Task.Call(TweenUtils.ScaleAndMoveby(rt, start, end, 0.1f, true, Bounce.easeOut));
            yield return 100;
        }
    }

    protected override void OnClick(string id)
    {
        if (id == "btn_onetime")
        {
            // The callback runs before Hide.
            OneTimeCallback();
            Hide();
        }
        else if (id == "btn_tentime")
        {
            TenTimeCallback();
            Hide();
        }
        else if (id == "btn_yes")
        {
            Hide();
        }
    }
}
