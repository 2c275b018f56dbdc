/*
 * Shows a two-level list. The menu list gets one entry per StrongInfo in
 * PluginMM.strong.strongList. The item list shows the LevelStrong entries of the selected menu
 * entry. OnInit asks PluginMM.strong to build its data, and OnShow fills the menu, selects the
 * first entry and fills the item list from it. OnChange refills the item list when the menu
 * selection changes, and OnHide clears the shared strongList and strongDic.
 */
using System.Collections.Generic;
using mygui2;
using UnityEngine;
using UnityEngine.UI;

public class StrongLevelPanel : MyPanel2
{
    private List m_menulist;
    private List m_itemlist;

    protected override void OnInit()
    {
        // Builds the shared data that OnShow reads and OnHide clears.
        PluginMM.strong.initStrongDic();
        m_menulist = this.FindChild(TextIDEnum.StrongList_StrongList1).GetComponent<List>();
        m_itemlist = this.FindChild(TextIDEnum.StrongList_StrongList2).GetComponent<List>();
    }

    protected override void OnHide()
    {
        PluginMM.strong.strongList.Clear();
        PluginMM.strong.strongDic.Clear();
    }

    protected override void OnShow()
    {
        m_menulist.RemoveAllItems();
        m_itemlist.RemoveAllItems();

        List<StrongInfo> infolist = PluginMM.strong.strongList;

        for (int i = 0; i < infolist.Count; ++i)
        {
            var item = m_menulist.AddItem();
            updatemenuItem(item, infolist[i]);
        }

        // The first menu entry starts selected, and its levels are filled directly below.
        GameObject obj = m_menulist.GetItem(0);
        obj.GetComponent<Toggle>().isOn = true;

        updateItemlist(infolist[0]);
    }

    private void updateItemlist(StrongInfo info)
    {
        m_itemlist.UpdateItems<LevelStrong>(info.itemlist, updateItem);
    }

    private void updatemenuItem(GameObject item, StrongInfo info)
    {
        // SetData lets OnChange read this StrongInfo back as the menu selection.
        item.name = "Menu" + info.strongtypeid;

        item.SetData(info);

        item.FindChild(TextIDEnum.Content_Content2).SetText(info.strongname);
    }

    private void updateItem(GameObject item, LevelStrong info)
    {
        item.name = "Level" + info.id;

        // The clickable child holds the LevelStrong, so OnClick can read it from the sender.
        item.FindChild(TextIDEnum.Content_Content0).SetData(info);
        item.FindChild(TextIDEnum.Content_Content3).SetSprite(info.pic);

        // Repeats one text entry star times, so star 3 gives three copies and star 0 or less
        // leaves it empty.
        string tmpstr = "";

        for (int j = 0; j < info.star; ++j)
        {
            tmpstr += TextIDEnum.Content_String5308;
        }

        item.FindChild(TextIDEnum.Content_Content5).SetText(Lang.GetString(TextIDEnum.Content_StarText, tmpstr));
        item.FindChild(TextIDEnum.Content_Content2).SetText(info.title);
        item.SetData(info);
    }

    protected override void OnChange(string id)
    {
        if (id == TextIDEnum.List)
        {
            StrongInfo info = m_menulist.GetFirstSelectedData() as StrongInfo;
            updateItemlist(info);
        }
    }

    protected override void OnClick(string id)
    {
        if (id != TextIDEnum.Content_Content0) return;

        LevelStrong upinfo = _cur_sender.GetData() as LevelStrong;

        PluginMM.dailytask.GotoFunction(upinfo.function_id, 0, 0);
    }
}
