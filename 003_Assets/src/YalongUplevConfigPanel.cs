/*
 * Shows a fixed checklist of quality levels 1 to 4, each with a localized title, and saves the
 * checked levels to the shared system config. OnInit builds the list, and OnShow fills the
 * "content_view" list through SetItemData, which ticks each level already in yalong_upgrade_set.
 * On "ok_btn", OnClick reads the toggles back, replaces that set, sends a save and hides the
 * panel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using UnityEngine;
using mygui2;
using UnityEngine.UI;
using System.Runtime.CompilerServices;

class YalongUplevConfigPanel : MyPanel2
{
    List<ConfigData> _config_list = new List<ConfigData>();
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnInit()
    {
        // Clearing first keeps a repeated init from adding the four entries twice.
        _config_list.Clear();
        _config_list.Add(new ConfigData(1, Lang.GetString("系统_布鲁族_布鲁变异_设置_绿色")));
        _config_list.Add(new ConfigData(2, Lang.GetString("系统_布鲁族_布鲁变异_设置_蓝色")));
        _config_list.Add(new ConfigData(3, Lang.GetString("系统_布鲁族_布鲁变异_设置_紫色")));
        _config_list.Add(new ConfigData(4, Lang.GetString("系统_布鲁族_布鲁变异_设置_金色")));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnShow()
    {
		SetText("window_t", Lang.GetString("系统_布鲁族_布鲁变异_设置_标题"));
	
		UpdateUI();	
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
	private void UpdateUI() {
		// A hidden panel skips the refresh.
		if(!Visible) return;

		var _list = FindChild<List>("content_view");
		_list.UpdateItems<ConfigData>(_config_list, SetItemData);
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnHide()
    {
		
	}

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnClick(string id)
    {
        if(id == "ok_btn") {
            var list = new List<int>();
            var _list = FindChild<List>("content_view");
            // Reading the item objects rather than _config_list captures the current toggle
            // states; for example, checking 2 and 4 yields [2, 4].
            for(int i=0; i< _list.ItemCount; i++) {
                var go = _list.GetItem(i);
                var data = go.GetData() as ConfigData;
                if(!go.GetComponent<Toggle>().isOn) continue;
                list.Add(data.quality);
            }
            // The whole previous selection is replaced, and it becomes empty if nothing is
            // checked.
            PluginMM.system.model.sys_config.yalong_upgrade_set = list;
            PluginMM.system.model.SendSaveSysConfig();
            PlayHide();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SetItemData(GameObject go_item, ConfigData data)
    {
        // The attached data lets OnClick recover each item's quality.
        go_item.SetData(data);
        go_item.FindChild("title").SetTextAndStyle(data.title, PetUIExt.GetPetnameTextStyleColor(data.quality));
        go_item.GetComponent<Toggle>().isOn = PluginMM.system.model.sys_config.yalong_upgrade_set.Contains(data.quality);
    }

    class ConfigData{
        public int quality;
        public string title;

        public ConfigData(int quality, string title)
        {
            this.quality = quality;
            this.title = title;
        }
    }
}
