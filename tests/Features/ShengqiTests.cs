extern alias server;
using System;
using System.Collections.Generic;
using PackShenqi;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Shengqi / Shenqi (holy artifact): the server's artifact info reaches ShengqiModel through the handlers it registers in
    // OnAppInit, as the game joins it; the role's own list is kept, but while the artifact function (174) is closed
    // nothing is worked out and no listener is told.
    [Collection("UnityPlayerLoop")]
    public class ShengqiTests
    {
        [Fact]
        public void ServerInfoKeptButNotWorkedOutWhileFunctionClosed()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.shengqi.model;
            int updates = 0;
            Action on_update = () => updates++;
            model.OnDataUpdata += on_update;
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character();
            try
            {
                Assert.False(PluginMM.func_open.IsFuncOpen(174));
                var believe = new believe_shenqi();
                believe.believe_sort_id = 1;
                var one = new one_shenqi();
                one.ns_pos = 2;
                one.rongtie = 5;
                one.xilians = new List<xilian>();
                believe.shenqis = new List<one_shenqi> { one };
                var msg = new M2C_SHENQI_GET_INFO();
                msg.shenqi = new List<believe_shenqi> { believe };
                int op = (int)OpCodes_S2C.M2C_SHENQI_GET_INFO;
                Assert.True(OpcodeMap.DispatchProbuf((uint)op, Wire.EncodeDecode(M2C_SHENQI_GET_INFO.GetPBMsgInfo(), msg, op)));

                Assert.Single(model.last_shengqilist);
                Assert.Equal(1, model.last_shengqilist[0].believe_sort_id);
                Assert.Equal(2, model.last_shengqilist[0].shenqis[0].ns_pos);
                Assert.Equal(0, updates);
            }
            finally
            {
                model.OnDataUpdata -= on_update;
                PluginMM.role.model.role = role;
            }
        }
            // a tap on a shengqi item's box (sort 1080, table EquipSQBase) opens ShenqiTipsPanel through the item tips: its
        // title; the share and put-in buttons only for the role's own item
        [Fact]
        public void TipsPanelShowsTitleAndOwnItemsButtonsOnly()
        {
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.EquipSQBaseList.Clear();
            DB.ParseAndInitCsvData("EquipSQBase", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "EquipSQBase.xml")));
            foreach (entity.EquipSQBase item in DB.EquipSQBaseList)
                if (!DB.EquipBaseMap.HasKey(item.id))
                    DB.EquipBaseMap.Add(item.id, item);
            var panel = new ShenqiTipsPanel();
            panel.now_equip_id = 10801001;
            panel.Param = EquipTipsPanel.NewFakePackItem(DB.EquipBaseMap[10801001]); // as the item tips hand it on
            var go = PanelView.Show("shenqitipspanel.json", panel);
            try
            {
                Assert.Equal("shengqi 1", panel.FindChild<UnityEngine.UI.Text>("TitleText").text);
                Assert.False(PanelView.Find(go, "BtnChipTag").activeSelf);
                Assert.False(PanelView.Find(go, "Btns").activeSelf);

                panel.is_my_own = true; // the role's own item (from the bag)
                panel.Visible = false;
                panel.Visible = true;
                Assert.True(PanelView.Find(go, "BtnChipTag").activeSelf);
                Assert.True(PanelView.Find(go, "Btns").activeSelf);
            }
            finally
            {
                PanelView.Hide(go);
            }
        }

        // the goddess panel's shengqi page (ShengqiLogic, shengqi in goddesspanel.json; bound alone: the panel's show stops
        // at the bag): the server's xilian baodi answer redraws its baodi bubble (updatebaodi, which nothing subscribed);
        // with no artifact chosen the bubble hides
        class ShengqiPage : ShengqiLogic
        {
            public void BindTo(UnityEngine.GameObject go) { Bind1(go); }
        }

        static UnityEngine.GameObject Page(out UnityEngine.GameObject view)
        {
            view = PanelView.Load("goddesspanel.json");
            return PanelView.Find(view, "shengqi");
        }

        [Fact]
        public void BaodiAnswerRedrawsThePage()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            if (PluginApp.network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            UnityEngine.GameObject view;
            var root = Page(out view);
            var pao = PanelView.Find(root, "pao");
            var page = new ShengqiPage();
            try
            {
                page.BindTo(root);
                root.SetActive(true);
                var msg = new M2C_SHENQI_XILIAN_BAODI_ACTIVE();
                msg.start_time = 1;
                msg.end_time = 2;
                int op = (int)OpCodes_S2C.M2C_SHENQI_XILIAN_BAODI_ACTIVE;
                Assert.True(OpcodeMap.DispatchProbuf((uint)op, Wire.EncodeDecode(M2C_SHENQI_XILIAN_BAODI_ACTIVE.GetPBMsgInfo(), msg, op)));
                Assert.False(pao.activeSelf);
            }
            finally
            {
                UnityEngine.Object.DestroyImmediate(view);
            }
        }

        // a confirmed replace (M2C_SHENQI_XILIAN_CONFIRM after SendSure(.., true)) tips the skills the page's xilian view
        // gains and loses (ReplaceSkillOK, which nothing subscribed to the model's OnReplaceSkill)
        [Fact]
        public void ReplaceAnswerTipsTheChangedSkills()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            if (PluginApp.network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            var notice_go = PanelView.Notice();
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character();
            UnityEngine.GameObject view;
            var root = Page(out view);
            var page = new ShengqiPage();
            try
            {
                page.BindTo(root);
                root.SetActive(true);
                // the skills as the xilian view lists them: the current one, and the one the new value reaches
                ((List<string>)typeof(ShengqiLogic).GetField("cur_skill_list", flags).GetValue(page)).Add("old skill");
                ((List<string>)typeof(ShengqiLogic).GetField("replace_skill_list", flags).GetValue(page)).Add("new skill");
                PluginMM.shengqi.model.SendSure(1, 2, true);
                var msg = new M2C_SHENQI_XILIAN_CONFIRM();
                msg.believe_sort_id = 1;
                msg.ns_pos = 2;
                msg.shenqi = new List<believe_shenqi>();
                int op = (int)OpCodes_S2C.M2C_SHENQI_XILIAN_CONFIRM;
                Assert.True(OpcodeMap.DispatchProbuf((uint)op, Wire.EncodeDecode(M2C_SHENQI_XILIAN_CONFIRM.GetPBMsgInfo(), msg, op)));
                Assert.Equal(Lang.GetString("4699", "old skill"), PanelView.Tip()); // the last of its tips
            }
            finally
            {
                PluginMM.role.model.role = role;
                PanelView.NoticeBack(notice_go);
                UnityEngine.Object.DestroyImmediate(view);
            }
        }

        // ShenqiTipsPanel for another role's artifact not known yet (a chat link's ShowForOtherPlayer: a stand-in item with
        // the temple place and position; its Show asks for the role) turns to that role's artifact when the role's answer
        // (B2C_CHARACTERS_VIEW_OTHER) brings its temples and artifacts: the artifact's close button shows (the handler
        // was never subscribed)
        [Fact]
        public void OtherRolesTipsTurnToTheirArtifactWhenTheRoleArrives()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.EquipSQBaseList.Clear();
            DB.ParseAndInitCsvData("EquipSQBase", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "EquipSQBase.xml")));
            foreach (entity.EquipSQBase item in DB.EquipSQBaseList)
                if (!DB.EquipBaseMap.HasKey(item.id))
                    DB.EquipBaseMap.Add(item.id, item);
            foreach (string table in new[] { "GoddessTemple", "ShenqiBase" }) // temple 701, the artifacts of believe sort 1
                DB.ParseAndInitCsvData(table, System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", table + ".xml")));
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character { level = 1 };
            PanelView.OpenFuncs(174);
            var panel = new ShenqiTipsPanel();
            panel.now_equip_id = 10801001;
            panel.Param = EquipTipsPanel.NewFakePackItem(DB.EquipBaseMap[10801001]);
            panel.gcid = 90420;
            panel.now_temp_sort_id = 1;
            panel.now_pos_id = 2;
            var go = PanelView.Show("shenqitipspanel.json", panel);
            try
            {
                Assert.False(PanelView.Find(go, "BtnRootClose").activeSelf);
                var msg = new PackViewCharacter.B2C_CHARACTERS_VIEW_OTHER();
                msg.character_simple = new PackViewCharacter.ChSimple { gcid = 90420, id = 1, nick = "Bob", prof = 1 };
                msg.item_simple = new PackViewCharacter.ChItemSimple { size = 0, full_jl_level = 0, reach_jewel_lev = 0, reach_strong_lev = 0 };
                msg.item_simple.items = new List<PackChItemBar.ChItemBar>();
                msg.item_simple.item_strongs = new List<PackChItemBar.ChItemStrong>();
                msg.title_id = 0;
                msg.bs_now_suit_id = 0;
                msg.goddess = new PackGoddess.viewGoddess();
                msg.goddess.goddesses = new List<PackGoddess.ChGoddess>();
                msg.goddess.temples = new List<PackGoddess.Temple> { new PackGoddess.Temple { id = 5, temple_id = 701, seat_num = 0, goddesses = new List<int>() } };
                msg.goddess.believe = new List<PackGoddess.Believe> { new PackGoddess.Believe { id = 701, sort_id = 1 } };
                var one = new one_shenqi { ns_pos = 2, equip_id = 10801001, xilians = new List<xilian>() };
                msg.shenqi = new List<believe_shenqi> { new believe_shenqi { believe_sort_id = 1, shenqis = new List<one_shenqi> { one } } };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.B2C_CHARACTERS_VIEW_OTHER, msg)); // as decoded (OtherRoleTests)
                Assert.True(PanelView.Find(go, "BtnRootClose").activeSelf);
                Assert.IsType<Shengqi_data>(panel.Param);
            }
            finally
            {
                PanelView.Hide(go);
                PanelView.OpenFuncs();
                PluginMM.role.model.role = role;
            }
        }
    }
}
