/*
 * Lists progress rows under a header showing current fight capacity against needFightPower. Each
 * row is a StrongPointValue holding a current and a needed point count. The caller sets StrongInfo
 * and needFightPower before the panel shows, and OnShow rebuilds one row per entry. A row below
 * its target shows a button that opens an item source when ItemGetID is not 0, or otherwise jumps
 * to the entry's function, and then hides the panel.
 */
using System.Collections.Generic;
using mygui2;
using UnityEngine;
using UnityEngine.UI;

public class StrongPointValue
{
    public int needpoint;
    public StrongType typeinfo;
    public float curpoint;
    public bool isPerfect;
    /// <summary>
    /// 0 means no item source, so OnClick falls back to typeinfo.function_id.
    /// </summary>
    public int ItemGetID = 0;
}

public class StrongPointPanel : MyPanel2
{
    private List m_strongList;
    public List<StrongPointValue> StrongInfo;
    public long needFightPower;

    protected override void OnInit()
    {
        m_strongList = FindChild(TextIDEnum.StrongList_StrongList2).GetComponent<List>();
    }

    private void updateIteminfo(GameObject item, StrongPointValue info)
    {
        // Slider fill ratio: curpoint 30 with needpoint 120 gives 0.25.
        item.FindChild(TextIDEnum.Content_Content4).GetComponent<ClipSlider>().Value = info.curpoint / info.needpoint;

        // curpoint is cut to an int for display only, while the pass test below compares the
        // float.
        item.FindChild(TextIDEnum.Content_Content11).SetTextByArgs((int)info.curpoint, info.needpoint);

        item.FindChild(TextIDEnum.Content_Content0).SetData(info);

        bool ispass = info.curpoint >= info.needpoint;

        if (ispass)
        {
            item.FindChild(TextIDEnum.Content_Content0).SetActive(false);
            item.FindChild(TextIDEnum.Content_Content1).SetActive(true);
        }
        else
        {
            item.FindChild(TextIDEnum.Content_Content0).SetActive(true);
            item.FindChild(TextIDEnum.Content_Content1).SetActive(false);
        }

        item.FindChild(TextIDEnum.Content_Content3).SetSprite(info.typeinfo.pic);
        item.FindChild(TextIDEnum.Content_Content6).SetText(info.typeinfo.title);
    }

    protected override void OnShow()
    {
        int power = PluginMM.role.model.role.fight_capacity;
        FindChild(TextIDEnum.Content_String19458).SetTextByArgs(power, needFightPower);

        m_strongList.RemoveAllItems();

        for (int i = 0; i < StrongInfo.Count; ++i)
        {
            GameObject item = m_strongList.AddItem();
            updateIteminfo(item, StrongInfo[i]);
        }
    }

    protected override void OnClick(string id)
    {
        if (id == TextIDEnum.Content_Content0)
        {
            StrongPointValue info = _cur_sender.GetData() as StrongPointValue;

            if (info.ItemGetID != 0)
            {
                PluginMM.packageControl.ShowItemGet(info.ItemGetID);
            }
            else
            {
                PluginMM.dailytask.GotoFunction(info.typeinfo.function_id, 0, 0);
            }

            Hide();
        }
    }


}
