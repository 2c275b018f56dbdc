extern alias server;
using System;
using System.Collections.Generic;
using entity;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Equip chaos (re-rolling an equip's extra attributes): EquipChaosControl's rules for "all at their top" and
    // "all purple" (at least 80% of the top), the top being EquipUtils' per-quality values.
    [Collection("UnityPlayerLoop")]
    public class EquipChaosTests
    {
        static EquipAttrEffect Dodge(int v)
        {
            var e = new EquipAttrEffect();
            e.dodge = v;
            return e;
        }

        [Fact]
        public void ExtraAttributesAgainstTheirTopForTheQuality()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var ctrl = PluginMM.equip_chaos_ctrl;
            PanelView.LoadEquipment();
            var equip = new ChEquip();
            equip.equip_id = 10071004; // the stand-in clothes 1, white (quality 0): an attribute's top is 20
            Assert.False(ctrl.isChaosAllReachMaxValue(equip));   // no extra attributes: nothing to top
            Assert.False(ctrl.isChaosAllReachPurple(equip));

            equip.addi_effect_values = new List<EquipAttrEffect> { Dodge(20), Dodge(20) };
            Assert.True(ctrl.isChaosAllReachMaxValue(equip));
            Assert.True(ctrl.isChaosAllReachPurple(equip));

            equip.addi_effect_values = new List<EquipAttrEffect> { Dodge(20), Dodge(16) };
            Assert.False(ctrl.isChaosAllReachMaxValue(equip));
            Assert.True(ctrl.isChaosAllReachPurple(equip));    // 16 is 80% of 20
            Assert.False(ctrl.isHasRedFlag(equip));             // all purple: no red dot

            equip.addi_effect_values = new List<EquipAttrEffect> { Dodge(20), Dodge(15) };
            Assert.False(ctrl.isChaosAllReachPurple(equip));
        }
    }
}
