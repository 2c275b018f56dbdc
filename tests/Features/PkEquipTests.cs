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
    }
}
