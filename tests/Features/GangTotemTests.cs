extern alias server;
using System;
using System.Collections.Generic;
using PackGangTotem;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Gang totem (tuteng): the server's toplist and register details of a totem type reach GangTutengModel through the
    // handlers it registers in OnAppInit, as the game joins it, each filed under its type.
    [Collection("UnityPlayerLoop")]
    public class GangTotemTests
    {
        // The gang panel shows its totem tab under the totem's function 231, the id its red dot checks (it asked for
        // 161, the gang battle's).
        [Fact]
        public void TotemTabShowsUnderTheTotemFunction()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            List<entity.ShopEquip> saved;
            bool had = DB.ShopEquipDic.TryGetValue(1, out saved);
            DB.ShopEquipDic[1] = new List<entity.ShopEquip>(); // the panel's shop page (shop 1)
            var gang = PluginMM.gang.model;
            var member = gang.RoleGangInfo;
            int gang_id = gang.GangInfo.id;
            gang.GangInfo.id = 7;
            gang.RoleGangInfo = new entity.GangMember { gang_job = 1 };
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character();
            PluginMM.role.model.role.level = 1; // the open functions' level condition
            PanelView.OpenFuncs(231);
            GangPanel panel;
            var go = PanelView.Show("gangpanel.json", out panel);
            try
            {
                Assert.True(PanelView.Find(go, "tuteng").activeSelf);
            }
            finally
            {
                PanelView.Hide(go);
                PanelView.OpenFuncs();
                PluginMM.role.model.role = role;
                gang.GangInfo.id = gang_id;
                gang.RoleGangInfo = member;
                PluginApp.network = network;
                if (had) DB.ShopEquipDic[1] = saved; else DB.ShopEquipDic.Remove(1);
            }
        }

        [Fact]
        public void ToplistAndRegisterDetailAreFiledUnderTheirTotemType()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.gangtuteng.model;
            int updates = 0;
            Action on_update = () => updates++;
            model.OnToplistUpdate += on_update;
            try
            {
                var top = new B2C_GANG_TOTEM_TOPLIST();
                top.type_id = 2;
                top.detail = new List<GangTotemToplist>();
                top.gang_id = 77;
                top.unique_key = "k";
                top.fc_gang_total = 123456;
                int opcode = (int)OpCodes_S2C.B2C_GANG_TOTEM_TOPLIST;
                object decoded = Wire.EncodeDecode(B2C_GANG_TOTEM_TOPLIST.GetPBMsgInfo(), top, opcode);
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, decoded));
                Assert.Equal(1, updates);
                Assert.NotNull(model.toplist[1]);
                Assert.Null(model.toplist[0]);
                Assert.Equal(77, model.my_gangid);
                Assert.Equal(123456, model.my_gangfc);

                var reg = new GangTotemRegister();
                reg.type_id = 5;
                reg.gcid = 10001;
                reg.nick = "Alice";
                reg.fc_register_obj = 900;
                reg.obj_id_base = 1001;
                var detail = new B2C_GANG_TOTEM_REGISTER_DETAIL();
                detail.type_id = 5;
                detail.detail = new List<GangTotemRegister> { reg };
                opcode = (int)OpCodes_S2C.B2C_GANG_TOTEM_REGISTER_DETAIL;
                decoded = Wire.EncodeDecode(B2C_GANG_TOTEM_REGISTER_DETAIL.GetPBMsgInfo(), detail, opcode);
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, decoded));
                Assert.Equal("Alice", model.signinfoList[4][0].nick);
                Assert.Equal(900, model.signinfoList[4][0].fc_register_obj);
            }
            finally
            {
                model.OnToplistUpdate -= on_update;
                model.toplist[1] = null;
                model.signinfoList[4] = null;
            }
        }

        // The welfare panel asks for the cups and redraws on their answer (its handler was never subscribed): before the
        // totem's award state says the cups are given, it shows the four cups to pick with the tip.
        [Fact]
        public void CupAnswerRedrawsTheWelfarePanel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.gangtuteng.model;
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var go = PanelView.Show("gangcuplistpanel.json", new GangCupListPanel());
            try
            {
                var list2 = PanelView.Find(go, "list2");
                Assert.Null(list2.transform.Find("item4/item4")); // no cups yet
                var msg = new B2C_GANG_TOTEM_CUP_INFO();
                msg.detail_cup = new List<GangTotemCup> { new GangTotemCup { type_id = 1, gang_rank = 1 } };
                msg.award_state = 0;
                msg.left_cnt = 1;
                msg.detail_title = new List<GangTotemToplistTitle>();
                msg.title_id = 0;
                int opcode = (int)OpCodes_S2C.B2C_GANG_TOTEM_CUP_INFO;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(B2C_GANG_TOTEM_CUP_INFO.GetPBMsgInfo(), msg, opcode)));
                Assert.True(list2.activeSelf);
                Assert.NotNull(list2.transform.Find("item4/item4")); // the fourth cup put in its slot
                Assert.Equal("cup.tips", PanelView.Find(go, "tips").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                PanelView.Hide(go);
                PluginApp.network = network;
                model.cup_info = null;
            }
        }

        // The totem page asks for the totems at its show and redraws on their answer (its handler was never subscribed):
        // the five totems' tabs and the first open one's info. The answer's fields only hidden strings name, so it is
        // handed on as decoded.
        [Fact]
        public void TotemAnswerRedrawsTheTotemPage()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.gangtuteng.model;
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            List<entity.ShopEquip> saved;
            bool had = DB.ShopEquipDic.TryGetValue(1, out saved);
            DB.ShopEquipDic[1] = new List<entity.ShopEquip>(); // the panel's shop page (shop 1)
            GangPanel panel;
            var go = PanelView.Show("gangpanel.json", out panel);
            try
            {
                var list = PanelView.Find(go, "tutenglist");
                Assert.False(list.activeSelf); // no totems yet
                var msg = new B2C_GANG_TOTEM_INFO();
                msg.detail = new List<GangTotem>();
                int level = PluginMM.role.model.role.level; // open at the role's level (no red flag check of its items)
                for (int i = 1; i <= 5; i++)
                    msg.detail.Add(new GangTotem { type_id = i, gang_rank = 0, my_rank = 0, open_level = i == 5 ? 999 : level, fc_gang_total = 400, fc_register_obj = 100, obj_id_base = 0, obj_id_ch = 0, obj_order_by = 0 });
                msg.rank_config = new List<int>();
                msg.register_time_begin = msg.register_time_end = 0;
                msg.award_state = 0;
                msg.left_cnt = 0;
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.B2C_GANG_TOTEM_INFO, msg));
                Assert.True(list.activeSelf);
                Assert.True(PanelView.Find(list, "type1").GetComponent<UnityEngine.UI.Toggle>().isOn);
                Assert.True(PanelView.Find(PanelView.Find(list, "type5"), "mask").activeSelf); // above the role's level
                Assert.Equal("gangutuche_name_1", PanelView.Find(go, "title").transform.Find("name").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                PanelView.Hide(go);
                PluginApp.network = network;
                if (had) DB.ShopEquipDic[1] = saved; else DB.ShopEquipDic.Remove(1);
                model.tutenglist = null;
            }
        }

        // The cup wipe panel (opened by the cup fetch answer) asks for the cups and redraws on their answer (its handler
        // was never subscribed): the wipes left and the gang's title holders.
        [Fact]
        public void CupAnswerRedrawsTheWipePanel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.gangtuteng.model;
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            if (!DB.TitleBaseMap.ContainsKey(301))
                DB.ParseAndInitCsvData("TitleBase", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "TitleBase.xml")));
            var go = PanelView.Show("gangcupwipepanel.json", new GangCupWipePanel());
            try
            {
                var rows = PanelView.Find(go, "rewardlist").transform;
                var msg = new B2C_GANG_TOTEM_CUP_INFO();
                msg.detail_cup = new List<GangTotemCup>();
                msg.award_state = 2;
                msg.left_cnt = 3;
                msg.detail_title = new List<GangTotemToplistTitle> { new GangTotemToplistTitle { rank = 1, title_id = 301, nick = "Bob" } };
                msg.title_id = 0;
                int opcode = (int)OpCodes_S2C.B2C_GANG_TOTEM_CUP_INFO;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(B2C_GANG_TOTEM_CUP_INFO.GetPBMsgInfo(), msg, opcode)));
                Assert.NotEqual("", PanelView.Find(go, "txt_limit").GetComponent<UnityEngine.UI.Text>().text);
                var row = rows.GetChild(rows.childCount - 1);
                Assert.Equal("Bob", row.Find("titlelab").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                PanelView.Hide(go);
                PluginApp.network = network;
                model.cup_info = null;
            }
        }

        // GangTutenglistPanel's info page (its shipped view; opened from the totem page's btn_guz once a totem is
        // registered, a state only hidden fields carry) asks for the register details and redraws on the answer (its
        // handlers were never subscribed)
        [Fact]
        public void RegisterDetailAnswerRedrawsTheShownInfoPage()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.gangtuteng.model;
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var role = PluginMM.role.model.role;
            if (role == null)
                PluginMM.role.model.role = new entity.Character();
            GoddessPartyTests.LoadItems(server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory));
            model.tutenglist = new List<entity.GangTotem> { new entity.GangTotem { type_id = 1, open_level = 0 } };
            var panel = new GangTutenglistPanel();
            panel.curpagetype = GangTutenglistPanel.InfoType;
            var root = PanelView.Show("gangtutenglistpanel.json", panel);
            var top = PanelView.Find(root, "Toplist");
            var list = PanelView.Find(top, "TopsList").GetComponent<UnityEngine.UI.List>();
            try
            {
                Assert.True(PanelView.Find(top, "TextZero").activeSelf); // no details yet
                var detail = new B2C_GANG_TOTEM_REGISTER_DETAIL();
                detail.type_id = 1;
                detail.detail = new List<GangTotemRegister> { new GangTotemRegister { type_id = 1, gcid = 10001, nick = "Bob", fc_register_obj = 900, obj_id_base = 21010101 } };
                int opcode = (int)OpCodes_S2C.B2C_GANG_TOTEM_REGISTER_DETAIL;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(B2C_GANG_TOTEM_REGISTER_DETAIL.GetPBMsgInfo(), detail, opcode)));
                Assert.False(PanelView.Find(top, "TextZero").activeSelf);
                Assert.Equal("Bob", list.GetItem(0).transform.Find("TextName").GetComponent<UnityEngine.UI.Text>().text);
                Assert.Equal("potion", list.GetItem(0).transform.Find("TextGangMasterName").GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                PanelView.Hide(root);
                PluginApp.network = network;
                PluginMM.role.model.role = role;
                model.tutenglist = null;
                model.signinfoList[0] = null;
            }
        }

        // the totem page's "welfare" panel (GangCupListPanel) takes only `buttonget`, which sends the cup's take: its view
        // lacked MyPanel2's default btn_close, so a player could not leave it
        [Fact]
        public void WelfarePanelClosesByItsCloseButton()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var panel = new GangCupListPanel();
            var go = PanelView.Show("gangcuplistpanel.json", panel);
            try
            {
                Assert.Same(panel, PanelView.ClickHides(go, "btn_close"));
            }
            finally
            {
                PanelView.Hide(go);
                PluginApp.network = network;
            }
        }

        // GangCupWipePanel (opened by B2C_GANG_TOTEM_CUP_GET) compares its clicks with paths (`Right/btn_swip`), which
        // click ids never are, and its view lacked MyPanel2's default btn_close, so a player could not leave it
        [Fact]
        public void WipePanelClosesByItsCloseButton()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var panel = new GangCupWipePanel();
            var go = PanelView.Show("gangcupwipepanel.json", panel);
            try
            {
                Assert.Same(panel, PanelView.ClickHides(go, "btn_close"));
            }
            finally
            {
                PanelView.Hide(go);
                PluginApp.network = network;
            }
        }
    }
}
