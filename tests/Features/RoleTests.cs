using PackCharacter;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // The role's attributes: the server's partial update reaches RoleModel through the opcode map, as the game joins it.
    [Collection("UnityPlayerLoop")]
    public class RoleTests
    {
        [Fact]
        public void PartialAttribUpdateKeepsUnsentFields()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var role_model = PluginMM.role.model;
            var saved_role = role_model.role;
            role_model.role = new entity.Character();
            role_model.role.level = 10;
            role_model.role.gold = 500;
            try
            {
                var msg = new M2C_CHARACTER_UPDATE_ATTRIB();
                msg.ch = new Character();
                msg.ch.gcid = 10001; // required
                msg.ch.exp = 30; // only the experience is sent
                int opcode = (int)OpCodes_S2C.M2C_CHARACTER_UPDATE_ATTRIB;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(M2C_CHARACTER_UPDATE_ATTRIB.GetPBMsgInfo(), msg, opcode)));
                Assert.Equal(30, role_model.role.exp);
                Assert.Equal(10, role_model.role.level);
                Assert.Equal(500, role_model.role.gold);
            }
            finally
            {
                role_model.role = saved_role;
            }
        }

        // The main UI's role info redraws the level and gold when the server updates the role (RoleChangeEvent).
        [Fact]
        public void RoleInfoShowsTheUpdatedLevelAndGold()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var go = LineupView.Show("role_info_root.json", new mainui.RoleInfoLogic());
            try
            {
                var msg = new M2C_CHARACTER_UPDATE_ATTRIB();
                msg.ch = new Character();
                msg.ch.gcid = 10001;
                msg.ch.level = 5;
                msg.ch.gold = 500;
                int opcode = (int)OpCodes_S2C.M2C_CHARACTER_UPDATE_ATTRIB;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(M2C_CHARACTER_UPDATE_ATTRIB.GetPBMsgInfo(), msg, opcode)));
                Assert.Equal("5", LineupView.Find(go, "LabelLevel").GetComponent<UnityEngine.UI.Text>().text);
                Assert.Equal("500", LineupView.Find(go, "LabelGold").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                LineupView.Hide(go);
            }
        }

        // the main UI's low-blood panel (made with the main UI, its handler never subscribed): the main role's change
        // (MainRoleChangeEvent) at 5% of its hp shows it, back at full hp hides it
        [Fact]
        public void LowHpOfTheMainRoleShowsTheLowBloodPanel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            LineupView.Ready();
            if (mygui2.UIChain.PanelList == null)
                mygui2.UIChain.Init(); // as the launcher's start: the panels' chain
            var main_field = PluginMM.mainRole.GetType().GetField("_main_behaviour", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            var main_role = main_field.GetValue(PluginMM.mainRole);
            var panel = PluginMM.mainui.low_blood_panel;
            var saved_base = PluginMM.scene.model.scene_base;
            var scene = new entity.SceneBase();
            scene.scene_sort_id = entity.SceneDefs.SCENE_SORT_ID_NORMAL_MCITY;
            PluginMM.scene.model.scene_base = scene;
            PluginMM.obj.InitScene();
            ObjBehaviour obj = null;
            try
            {
                var data = new ObjData();
                data.aoi_id = 801;
                data.aoi_type = entity.AoiObjectType.AOI_OBJECT_TYPE_ID_PLAYER;
                obj = PluginMM.obj.AddObject(data, false);
                main_field.SetValue(PluginMM.mainRole, obj);
                data.appear = new RoleAppearData { max_hp = 100 };
                data.SetObjectHp(5, 0, 0);
                PluginMM.mainRole.OnMainRoleDataChange();
                Assert.True(panel.IsShow);
                data.SetObjectHp(100, 0, 0);
                PluginMM.mainRole.OnMainRoleDataChange();
                Assert.False(panel.IsShow);
            }
            finally
            {
                panel.Hide();
                main_field.SetValue(PluginMM.mainRole, main_role);
                if (obj != null)
                {
                    obj.Data.appear = null; // nothing of it kept for a later scene
                    PluginMM.obj.RemoveObject(obj);
                }
                PluginMM.scene.model.scene_base = saved_base;
            }
        }
    }
}
