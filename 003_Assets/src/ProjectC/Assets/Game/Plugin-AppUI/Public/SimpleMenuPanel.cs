/*
 * Pops up a one-level menu of titled items placed next to a reference object or a screen
 * rectangle, and reports the clicked item to a callback. Each Show overload builds the panel,
 * stores the items and the alignment target, subscribes the callback and shows the panel. OnShow
 * fills a list row for each item, attaches the item to its row, and positions the panel with
 * GuiUtils2.SetMenuPos. OnClick reads the attached item back from the clicked control, hides the
 * menu, records it in selected_item and fires the event once.
 */
using UnityEngine;
using System.Collections.Generic;
using mygui2;
using UnityEngine.UI;

/** 简易菜单项
 *  目前菜单只提供1级菜单。
 */
class SimpleMenuItem
{
    public string title;

    // 选择的菜单索引。
    public int select_index = 0;

    // 扩展数据。
    public object data = null;

    public override string ToString()
    {
        return string.Format("{0} = {1}", title, data);
    }
}

// 简易菜单面板。
class SimpleMenuPanel : MyPanel2
{
    public delegate void SimpleMenuSelectHandler(SimpleMenuItem item);

    /// <summary>
    /// The event is cleared after its first invocation, so subscribers are called at most once per
    /// panel.
    /// </summary>
    public event SimpleMenuSelectHandler OnSelectdEvent;

    // 菜单条目。
    public List<SimpleMenuItem> item_list;

    // 参照物。
    public GameObject align_go = null;
    // 参照区域。
    public Rect align_rc;

    public SimpleMenuItem selected_item;

	protected override void OnShow()
	{
		List list = FindChild<List>("ItemList");
		list.UpdateItems<SimpleMenuItem>(item_list, this.UpdateItem);

        GuiUtils2.SetMenuPos(this, align_go, align_rc);
	}
	
	private void UpdateItem(GameObject go, SimpleMenuItem data) 
	{
        go.SetText("Title", data.title);
        // The item is attached to its row so OnClick can get it back through GetData on the
        // clicked sender.
        go.SetData(data);
	}

    protected override void OnClick(string id)
    {
        var data = mygui_ext.GetData(_cur_sender) as SimpleMenuItem;

        // Clicks on controls that carry no SimpleMenuItem are ignored, and the menu stays open.
        if (data == null)
        {
            return;
        }

        PlayHide();

        selected_item = data;

        // 清空回调。
        if (OnSelectdEvent != null)
        {
            OnSelectdEvent(data);
            // The handler is cleared right after it runs, so no later click on this panel calls it
            // again.
            OnSelectdEvent = null;
        }
    }

    static public void Show(List<SimpleMenuItem> item_list, object callback, object align_go)
    {
        SimpleMenuPanel p = new SimpleMenuPanel();
        p.item_list = item_list;
        // Both arguments are cast directly, so a non-null value of the wrong type throws
        // InvalidCastException.
        p.align_go = (GameObject)align_go;
        p.OnSelectdEvent += (SimpleMenuSelectHandler)callback;
        p.Show();
    }

    // 在指定位置显示菜单。
    static public void Show(List<SimpleMenuItem> item_list, object callback, Vector2 align_pos, Vector2 align_size)
    {
        SimpleMenuPanel p = new SimpleMenuPanel();
        p.item_list = item_list;
        // This overload leaves align_go null and sets only the rectangle, built from the position
        // and the size.
        p.align_rc = new Rect(align_pos.x, align_pos.y, align_size.x, align_size.y);

        p.OnSelectdEvent += (SimpleMenuSelectHandler)callback;
        p.Show();
    }

    // 0 测试弹出菜单效果。
    static public void ShowTest()
    {
        //.. fill item..
        List<SimpleMenuItem> item_list = new List<SimpleMenuItem>();
        {
            SimpleMenuItem item = new SimpleMenuItem();
            item.title = "OP1";
            item_list.Add(item);
        }
        {
            SimpleMenuItem item = new SimpleMenuItem();
            item.title = "OP2";
            item_list.Add(item);
        }
        {
            SimpleMenuItem item = new SimpleMenuItem();
            item.title = "OP3";
            item_list.Add(item);
        }

        Vector3 mouse = Input.mousePosition;

        Vector2 size = new Vector2(200, 10);
        // The mouse position loses its z value when it is passed as a Vector2, and with a null
        // callback the selection is only recorded in selected_item.
        Show(item_list, null, mouse, size);
    }
}
