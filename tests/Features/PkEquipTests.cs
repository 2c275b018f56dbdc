using System;
using System.Collections;
using System.Collections.Generic;
using entity;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // PK equip: whether a PK equip bar may break through (PkEquipControl.CanEquipTupo), by its strengthen level, its
    // break-through level and the PkEquipTupo table's row for its kind.
    [Collection("UnityPlayerLoop")]
    public class PkEquipTests
    {
        [Fact]
        public void BreakThroughNeedsFullLevelANextRowAndTheItems()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var ctrl = PluginMM.pkequip;
            var rows = new List<PkEquipTupo>(DB.PkEquipTupoList);
            DB.PkEquipTupoList.Clear();
            try
            {
                var last = new PkEquipTupo();
                last.equip_sort_id = 3101;
                last.level = 2;
                last.next_level = 0; // the last break-through
                var row = new PkEquipTupo();
                row.equip_sort_id = 3101;
                row.level = 1;
                row.next_level = 2;
                row.need_equips = new ArrayList { new ArrayList { 99990001, 1 } };
                DB.PkEquipTupoList.Add(last);
                DB.PkEquipTupoList.Add(row);
                var equip = new EquipBase();
                equip.equip_sort_id = 3101;

                var strong = new ChItemStrong();
                Assert.False(ctrl.CanEquipTupo(null, strong, equip));  // not strengthened at all
                strong.level = 5;
                strong.tupo_level = 6;
                Assert.False(ctrl.CanEquipTupo(null, strong, equip));  // below its break-through level
                strong.level = 6;
                strong.tupo_level = 3;
                Assert.False(ctrl.CanEquipTupo(null, strong, equip));  // no row for break-through level 3
                strong.tupo_level = 2;
                Assert.False(ctrl.CanEquipTupo(null, strong, equip));  // the last one: nothing next
                strong.tupo_level = 1;
                Assert.False(ctrl.CanEquipTupo(null, strong, equip));  // the needed item is not in the bag
            }
            finally
            {
                DB.PkEquipTupoList.Clear();
                DB.PkEquipTupoList.AddRange(rows);
            }
        }

        // PkEquipUpLogic (the strong panel's pk page, not in its view) on the children its code looks up: a break-through
        // answer (M2C_CHITEM_BAR_PK_EQUIP_TUPO) while the page shows plays the break-through effect on the main UI's
        // effect panel (OnBreakLevel, never subscribed). Its show clears its eat list (created in OnInit: it threw
        // there before) and reaches the bar list: with no PK bars it shows `empty`
        [Fact]
        public void BreakThroughAnswerPlaysTheEffect()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var ui = PluginMM.mainui;
            var saved = ui.prop_change_panel;
            ui.prop_change_panel = new mainui.PropChangePanel();
            var effects = LineupView.Show("propchangepanel.json", ui.prop_change_panel);
            var root = LineupView.Node(null, "pk_logic");
            root.SetActive(false);
            LineupView.Node(root, "Container_right/eqbox/heads").AddComponent<UnityEngine.UI.List>();
            LineupView.Node(root, "pkboxscroll/pkbox").AddComponent<UnityEngine.UI.List>();
            foreach (var n in new[] { "Container_right/error", "Container_right/ltscroll/ltbox/atheads", "Container_right/tpscroll/tpbox" })
                LineupView.Node(root, n);
            var empty = LineupView.Node(root, "empty");
            empty.SetActive(false);
            var page = new PkEquipUpLogic();
            LineupView.Bind(page, root);
            try
            {
                root.SetActive(true);
                Assert.True(empty.activeSelf);
                Assert.False(BaseApp.simpleEffect.HasEffect(effects.transform));
                var msg = new PackChItemBar.M2C_CHITEM_BAR_PK_EQUIP_TUPO();
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CHITEM_BAR_PK_EQUIP_TUPO, msg)); // as decoded
                Assert.True(BaseApp.simpleEffect.HasEffect(effects.transform));
            }
            finally
            {
                BaseApp.simpleEffect.ClearEffect(effects.transform);
                UnityEngine.Object.DestroyImmediate(root);
                LineupView.Hide(effects);
                ui.prop_change_panel = saved;
            }
        }
    }
}
