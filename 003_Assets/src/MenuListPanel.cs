/*
 * Shows a titled popup list of menu items at a screen position and passes the clicked item to a
 * callback. ShowMenus creates a panel, stores the title, items, position and callback in fields,
 * and then calls Show. OnShow reads those fields to fill the list and to place it. Each row keeps
 * its MenuItem as data, so OnClick can return that item before hiding the panel.
 */
using UnityEngine;
using mygui2;
using System;
using UnityEngine.UI;
using System.Collections.Generic;

public class MenuListPanel : MyPanel2
{
    public static void Test()
    {
        List<MenuItem> buttons = new List<MenuItem>();
        var item = new MenuItem();
        item.text = "测试按钮";
        buttons.Add(item);
        ShowMenus("伙伴", buttons, 
            Vector2.zero,
            (ret)=>
            {
                Log.LogError(ret.text);
            });
    }
    
    public class MenuItem
    {
        public string text;
        public object param;
    }

    public static void ShowMenus(
        string title, 
        List<MenuItem> buttons, 
        Vector2 pos, 
        Action<MenuItem> callback
    )
    {
        MenuListPanel panel = new MenuListPanel();
        panel._title = title;
        panel._buttons = buttons;
        panel._pos = pos;
        panel._callback = callback;
        panel.Show();
    }

    protected override void OnShow ()
    {
        SetText("Image_bg", _title);
        // A null title hides the title background.
        SetActive("Image_bg", (_title!=null));

        var list = FindChild<UnityEngine.UI.List>("list");
        list.UpdateItems(_buttons, OnInitButton, 0);

        RectTransform parent = FindChild("Canvas", false, true).transform as RectTransform;

        Vector2 v;
        RectTransformUtility.ScreenPointToLocalPointInRectangle( parent, _pos, UIChain.RootCamera, out v );
        // Negates y after shifting it by 640, so a local y of -100 becomes -540.
        v.y = -1 * (v.y + 640);
        parent.anchoredPosition = v;
    }

    void OnInitButton(GameObject item, MenuItem info)
    {
        item.SetText("text", info.text);
        item.SetData(info);
    }

    protected override void OnClick(string str)
    {
        // Clicks on controls without the btn_ prefix are ignored and leave the panel open.
        if( !str.StartsWith("btn_") )
            return;

        if( null != _callback )
        {
            // Reads back the MenuItem that OnInitButton stored on the row.
            MenuItem info = _cur_sender.GetData() as MenuItem;
            if( null != info )
                _callback(info);
        }
        Hide();
    }

    string _title;
    List<MenuItem> _buttons;
    Vector2 _pos;
    Action<MenuItem> _callback;
}
