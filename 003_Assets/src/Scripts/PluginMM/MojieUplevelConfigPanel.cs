/*
 * Builds five fixed quality entries, each with a localized title, and shows them as a row of
 * toggles. Each toggle is pre-ticked when the model's RingUpgradeInfo.jlconf already contains its
 * quality. Pressing "Btn" collects the qualities of the ticked toggles and passes them to
 * SendUplevConfig, then hides the panel. UpdateUI reads the list that OnInit fills.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Serialization;




using mygui2;


namespace GamePlugins
{
    partial class MojieUplevelConfigPanel : MyPanel2
    {
        /// <summary>
        /// Supplies both the rows drawn in UpdateUI and, through each row's attached data, the
        /// qualities read back in OnClick.
        /// </summary>
        List<ConfigData> _config_list = new List<ConfigData>();

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnInit()
        {
            // Clearing first keeps a repeated OnInit from adding a second set of five entries.
            _config_list.Clear();
            _config_list.Add(new ConfigData(1, Lang.GetString("image_shart_lan")));
            _config_list.Add(new ConfigData(3, Lang.GetString("image_shart_huang")));
            _config_list.Add(new ConfigData(6, Lang.GetString("image_shart_dan")));
            _config_list.Add(new ConfigData(8, Lang.GetString("image_shart_chi")));
            _config_list.Add(new ConfigData(10, Lang.GetString("image_shart_shen")));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnShow()
        {
            SetText("T_Info", Lang.GetString("hint_chip_break"));
            this.UpdateUI();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void UpdateUI()
        {
            // 有效性验证
            if (!Visible) return;

            // UpdateItems invokes SetItemData once per entry, so each row gets its data, title and
            // initial toggle state from one entry.
            FindChild<UnityEngine.UI.List>("HorizontalList", false, true).UpdateItems<ConfigData>(_config_list, SetItemData, 0);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnHide() { }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnClick(string id)
        {
            switch (id)
            {
                case "Btn":
                    {
                        List<int> new_config_list = new List<int>();
                        UnityEngine.UI.List list_items = this.FindChild<UnityEngine.UI.List>("HorizontalList", false, true);
                        // Rows are read in list order, so ticking the rows for qualities 1 and 6
                        // sends [1, 6]; with nothing ticked an empty list is sent.
                        for (int i = 0; i < list_items.ItemCount; i++)
                        {
                            GameObject item = list_items.GetItem(i);
                            ConfigData data = item.GetData() as ConfigData;
                            if (!item.GetComponent<Toggle>().isOn) continue;
                            new_config_list.Add(data.quality);
                        }
                        PluginMM.mojie.model.SendUplevConfig(new_config_list);
                        this.PlayHide();
                        break;
                    }
                default:
                    break;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetItemData(GameObject go_item, ConfigData data)
        {
            go_item.SetData(data);

            // The colour style is chosen from the entry's quality value, so each row's title is
            // styled by its own number.
            mygui_ext.FindChild(go_item, "T", false, true).SetTextAndStyle(data.title, EntityUtils.GetColorStyleByQuality(data.quality));
            // The toggle shows whether the quality is already in the model's jlconf, so the panel
            // opens with the current setting ticked.
            go_item.GetComponent<Toggle>().isOn = PluginMM.mojie.model.RingUpgradeInfo.jlconf.Contains(data.quality);
        }

        private partial class ConfigData
        {
            public int quality ;
            public string title ;

            public ConfigData(int quality, string title)
            {
                this.quality = quality;
                this.title = title;
            }
        }
    }
}
