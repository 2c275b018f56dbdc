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
            var go = PanelView.Show("role_info_root.json", new mainui.RoleInfoLogic());
            try
            {
                var msg = new M2C_CHARACTER_UPDATE_ATTRIB();
                msg.ch = new Character();
                msg.ch.gcid = 10001;
                msg.ch.level = 5;
                msg.ch.gold = 500;
                int opcode = (int)OpCodes_S2C.M2C_CHARACTER_UPDATE_ATTRIB;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(M2C_CHARACTER_UPDATE_ATTRIB.GetPBMsgInfo(), msg, opcode)));
                Assert.Equal("5", PanelView.Find(go, "LabelLevel").GetComponent<UnityEngine.UI.Text>().text);
                Assert.Equal("500", PanelView.Find(go, "LabelGold").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                PanelView.Hide(go);
            }
        }

        // a restart (role or account switch) drops the role played: the role info shown again (the create-role screen's,
        // or the next role's) no longer draws its level and gold (RoleModel kept the role; PanelView stands a level-0
        // role in for the next one)
        [Fact]
        public void RestartDropsThePlayedRoleFromTheRoleInfo()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var role_model = PluginMM.role.model;
            var saved_role = role_model.role;
            role_model.role = new entity.Character();
            role_model.role.prof = 1;
            role_model.role.gender = 1;
            role_model.role.level = 30;
            role_model.role.gold = 7777;
            var logic = new mainui.RoleInfoLogic();
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("role_info_root.json", logic);
                Assert.Equal("30", PanelView.Find(go, "LabelLevel").GetComponent<UnityEngine.UI.Text>().text);
                role_model.OnRestart();
                go = PanelView.Reopen("role_info_root.json", logic, go);
                Assert.Equal("0", PanelView.Find(go, "LabelLevel").GetComponent<UnityEngine.UI.Text>().text);
                Assert.Equal("0", PanelView.Find(go, "LabelGold").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                PanelView.Hide(go);
                role_model.role = saved_role;
            }
        }

        // the role info's lover line redraws when the lovers' fight bonus changes (LoverFightRadixStatusChangeEvent, never
        // subscribed): the lover's coming online (M2C_LOVERS_ONLINE_STATUS) in the boss city 51000 shows it
        [Fact]
        public void LoverOnlineShowsTheRoleInfoLoverLine()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var lovers = PluginMM.lovers.model;
            var entered = PluginMM.scene.GetType().GetField("_has_post_first_enter_scene", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            var saved_entered = entered.GetValue(PluginMM.scene);
            int saved_scene = PluginMM.scene.model.scene_id;
            var go = PanelView.Show("role_info_root.json", new mainui.RoleInfoLogic());
            try
            {
                entered.SetValue(PluginMM.scene, true);
                PluginMM.scene.model.scene_id = 51000;
                PluginMM.role.model.role.lover_cid = 77;
                Assert.False(PanelView.Find(go, "BgLover").activeSelf);
                var msg = new PackLovers.M2C_LOVERS_ONLINE_STATUS();
                msg.lover_is_online = 1;
                msg.add_percent = 0.1f;
                msg.add_percent_team = 0.2f;
                int opcode = (int)OpCodes_S2C.M2C_LOVERS_ONLINE_STATUS;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(PackLovers.M2C_LOVERS_ONLINE_STATUS.GetPBMsgInfo(), msg, opcode)));
                Assert.True(PanelView.Find(go, "BgLover").activeSelf);
                Assert.Equal("LB_LOVERS_FIGHT_RADIX_boss_1", PanelView.Find(go, "LabelLover2").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                PluginMM.role.model.role.lover_cid = 0;
                PanelView.Hide(go);
                lovers.lover_online_status = null;
                lovers.lover_fight_radix_status = 999;
                lovers.lover_fight_radix_target = LoverFightRadixTarget.None;
                entered.SetValue(PluginMM.scene, saved_entered);
                PluginMM.scene.model.scene_id = saved_scene;
                PluginApp.network = network;
            }
        }

        // the main UI's low-blood panel (made with the main UI, its handler never subscribed): the main role's change
        // (MainRoleChangeEvent) at 5% of its hp shows it, back at full hp hides it
        [Fact]
        public void LowHpOfTheMainRoleShowsTheLowBloodPanel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            PanelView.Ready();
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

        // the main UI's role info draws the main role's hp (bar and `LabelLaw` text) as it shows; a fight's hp change of the
        // main role (MainRoleChangeEvent, as the main role's frame check raises it on a new hp) now redraws it
        // (UpdateUI_Appear was subscribed to nothing, so the text kept the hp of the scene entry)
        [Fact]
        public void MainRoleHpChangeRedrawsTheRoleInfo()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var main_field = PluginMM.mainRole.GetType().GetField("_main_data", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            var main_data = main_field.GetValue(PluginMM.mainRole);
            var data = new ObjData();
            data.appear = new RoleAppearData { max_hp = 1000 };
            data.SetObjectHp(1000, 0, 0);
            var go = PanelView.Show("role_info_root.json", new mainui.RoleInfoLogic());
            try
            {
                main_field.SetValue(PluginMM.mainRole, data);
                data.SetObjectHp(300, 0, 0);
                PluginMM.mainRole.OnMainRoleDataChange();
                Assert.Equal("300/1000", PanelView.Find(go, "LabelLaw").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                PanelView.Hide(go);
                main_field.SetValue(PluginMM.mainRole, main_data);
            }
        }

        // the head change panel's head page marks the worn head: the server's answer to a head picked there
        // (M2C_CHARACTER_REPLACE_HEADPORTRAIT) redraws it (updateview, which nothing subscribed to the model's
        // OnHeadIconChange), in its view (roleheadchangepanel.json); no run opens it: the role info's BtnHeadset is matched
        // by path
        [Fact]
        public void HeadAnswerRedrawsTheHeadChangePanel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            PanelView.Ready();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var role_model = PluginMM.role.model;
            var saved_role = role_model.role;
            role_model.role = new entity.Character();
            role_model.role.prof = 1;
            role_model.role.gender = 1;
            var panel = new RoleHeadChangePanel(); // its view loads the head rows (HeadPortraitBase) as the game's start does
            UnityEngine.GameObject root = null;
            try
            {
                root = PanelView.Show("roleheadchangepanel.json", panel);
                var list = PanelView.Find(root, "mylist").GetComponent<UnityEngine.UI.List>();
                Assert.True(list.GetItem(0).GetComponent<UnityEngine.UI.Toggle>().isOn); // the default head (row 1)
                var have = new M2C_CHARACTER_HEAD_ID_LIST();
                have.head_id_list = new System.Collections.Generic.List<int> { 3 };
                have.head_frame_id_list = new System.Collections.Generic.List<int>();
                // handed on as decoded: the messages' field names are hidden strings, the codec cannot encode them
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CHARACTER_HEAD_ID_LIST, have));
                var head = new M2C_CHARACTER_REPLACE_HEADPORTRAIT();
                head.head_id = 3;
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CHARACTER_REPLACE_HEADPORTRAIT, head));
                Assert.False(list.GetItem(0).GetComponent<UnityEngine.UI.Toggle>().isOn);
                Assert.True(list.GetItem(1).GetComponent<UnityEngine.UI.Toggle>().isOn);
            }
            finally
            {
                PanelView.Hide(root);
                role_model.role = saved_role;
                role_model.haveHeadList = null;
                role_model.haveHeadFrameList = null;
            }
        }

        // the role's own requests (rename, head, head frame) go out as the game's codec sends them (each cast its
        // message to an interface no PB message of the game has, and threw)
        [Fact]
        public void RenameAndHeadRequestsAreSent()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var sent = new System.Collections.Generic.List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => sent.Add(text);
            UnityEngine.Application.logMessageReceived += on_log;
            try
            {
                PluginMM.role.model.ChangeNick("Bob");
                PluginMM.role.model.SendChangeHead(3);
                PluginMM.role.model.SendChangeHeadFrame(2);
                Assert.Contains(sent, x => x.Contains("C2M_CHARACTER_RENAME"));
                Assert.Contains(sent, x => x.Contains("C2M_CHARACTER_REPLACE_HEADPORTRAIT") && !x.Contains("FRAME"));
                Assert.Contains(sent, x => x.Contains("C2M_CHARACTER_REPLACE_HEADPORTRAIT_FRAME"));
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                PluginApp.network = network;
            }
        }
    }
}
