/*
 * Shows the requirements and costs for creating a family or a larger group, and opens the naming
 * panel. OnShow writes fixed texts filled with the numbers 3, 100 and 5, plus a price read from
 * equipControl under the key "const_family_create".
 */
using UnityEngine;

public class JiaZuCreatePanel : mygui2.MyPanel2
{
	protected override void OnInit()
	{

	}

    protected override void OnShow()
    {
        mygui_ext.SetText(FindChild("Window/group/bm/xuqiu"), Lang.GetString("110级以上，家族等级{0}级以上", 3));
        mygui_ext.SetText(FindChild("Window/group/jz/xiaohao"), Lang.GetString("{0}贡献值", 100));
        mygui_ext.SetText(FindChild("Window/bangpai/xuqiu"), Lang.GetString("110级以上，家族等级{0}级以上", 5));
        int equipPrice = PluginMM.equipControl.model.GetEquipPrice("const_family_create", 99999);
        mygui_ext.SetText(FindChild("Window/group/sh/xiaohao2"), equipPrice.ToString());
    }

    protected override void OnHide()
    {

    }

    protected override void OnClick(string id)
    {
        string child = id;
		if (child == null) return;
        // Both buttons open JiaZuSetNamePanel with the same title and tips, differing only in the
        // third argument (1 or 2), then hide this panel.
        if (child == "changetitle_jiazu")
        {
            JiaZuSetNamePanel.ShowPanel(Lang.GetString("#{UI_JIAZU_TAOLUN}"), Lang.GetString("#{UI_JIAZU_TAOLUN_TIPS}"), 1, 1);
            Hide();
            return;
        }

        if (child == "changetitle_pai")
        {
            JiaZuSetNamePanel.ShowPanel(Lang.GetString("#{UI_JIAZU_TAOLUN}"), Lang.GetString("#{UI_JIAZU_TAOLUN_TIPS}"), 2, 1);
            Hide();
            return;
        }
    }
}
