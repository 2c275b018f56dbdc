/*
 * Drives the mineral war client code from outside, the way the PK server's answers would: messages
 * are built, mostly encoded and decoded through Wire, then handed to OpcodeMap.DispatchProbuf. The
 * tests check what lands in MineralWarModel, or on panels built by hand with LineupView. Each test
 * first calls FireOnAppInit so the PluginMM plugins and their models exist. Those singletons, the
 * DB tables and PluginApp.network are shared between tests, so most changes are put back in
 * finally blocks, and the class joins the UnityPlayerLoop collection, whose tests xUnit runs one
 * at a time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using entity;
using PackMineralWar;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Mineral war: the war's start and the cities, sent by the PK server, reach MineralWarModel through the opcode map.
    [Collection("UnityPlayerLoop")]
    public class MineralWarTests
    {
        [Fact]
        public void ServerStartAndCitiesReachModel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.minera_war.model;
            // The table row gives FindCityById its cbase, and its quality 2 is the key the start
            // message's income table uses. It is added only when absent and is not removed
            // afterwards; the bounty test adds the same row under the same guard.
            if (!DB.MineralWarCityMap.HasKey(1))
                DB.MineralWarCityMap.Add(1, new MineralWarCity { id = 1, quality = 2, title = "city 1" });
            // Counts CityChangeEvent raises: the first cities message, sent before the war's
            // start, must leave it at 0, and the second must raise it once.
            int changes = 0;
            Action on_change = () => changes++;
            model.CityChangeEvent += on_change;
            try
            {
                var c = new city();
                c.id = 1;
                c.own_gang_uk = "g1";
                c.own_gang_title = "Alpha";
                var cities = new PKB2C_MINERAL_WAR_GET_ALL_CITYS_INFO();
                cities.citys = new List<city> { c };
                int op_cities = (int)OpCodes_S2C.PKB2C_MINERAL_WAR_GET_ALL_CITYS_INFO;

                // before the war's start the cities have nowhere to go
                Assert.True(OpcodeMap.DispatchProbuf((uint)op_cities, Wire.EncodeDecode(PKB2C_MINERAL_WAR_GET_ALL_CITYS_INFO.GetPBMsgInfo(), cities, op_cities)));
                // war_info stays null until a start update arrives, so cities sent first have no
                // WarInfo to go into and are dropped.
                Assert.Null(model.war_info);
                Assert.Equal(0, changes);

                var start = new PKB2C_MINERAL_WAR_START_UPDATE();
                start.is_start = true;
                // Maps a city quality to its income: quality 2 earns 30. The model keeps it under
                // the same key 2 after the wire round trip.
                start.quality_2_income = new Hashtable { { 2, 30 } };
                start.own_city_calc_time = 600;
                int op_start = (int)OpCodes_S2C.PKB2C_MINERAL_WAR_START_UPDATE;
                Assert.True(OpcodeMap.DispatchProbuf((uint)op_start, Wire.EncodeDecode(PKB2C_MINERAL_WAR_START_UPDATE.GetPBMsgInfo(), start, op_start)));
                Assert.Equal(30, model.war_info.quality_2_income[2]);
                // The message's own_city_calc_time is kept in WarInfo as city_calc_time.
                Assert.Equal(600, model.war_info.city_calc_time);

                // The very same cities message, sent again now that a WarInfo exists, fills it and
                // raises CityChangeEvent.
                Assert.True(OpcodeMap.DispatchProbuf((uint)op_cities, Wire.EncodeDecode(PKB2C_MINERAL_WAR_GET_ALL_CITYS_INFO.GetPBMsgInfo(), cities, op_cities)));
                Assert.Equal(1, changes);
                // The entry pairs the server's city (owner gang uk and title) with the table row
                // of the same id (cbase). FindCityByGang reaches that same object by the owner's
                // gang uk "g1".
                var info = model.war_info.FindCityById(1);
                Assert.Equal("Alpha", info.city.own_gang_title);
                Assert.Equal(2, info.cbase.quality);
                Assert.Same(info, model.war_info.FindCityByGang("g1"));
            }
            finally
            {
                // Removed in finally so a failing assert does not leave the counter on the shared
                // model.
                model.CityChangeEvent -= on_change;
                model.OnRestart();
            }
        }

        // The move cost between two cities is the cheapest way along the distance table's links, both ways.
        [Fact]
        public void MoveCostIsTheShortestWayAlongTheLinks()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            // The distance table is a static list shared by all tests: it is swapped for a
            // three-link one here and restored in finally.
            var saved = DB.MineralWarCityDistanceList;
            DB.MineralWarCityDistanceList = new List<MineralWarCityDistance>
            {
                new MineralWarCityDistance { id = 1, city_1 = 101, city_2 = 102, distance = 3 },
                new MineralWarCityDistance { id = 2, city_1 = 102, city_2 = 103, distance = 4 },
                new MineralWarCityDistance { id = 3, city_1 = 101, city_2 = 103, distance = 10 },
            };
            try
            {
                // A city to itself costs 0, with no link needed.
                Assert.Equal(0, PluginMM.minera_war.CalculateDistance(101, 101));
                // The direct link 101–103 costs 10, but 101–102–103 costs 3 + 4 = 7, so the
                // cheaper path along two links wins.
                Assert.Equal(7, PluginMM.minera_war.CalculateDistance(101, 103));
                // Each link is listed once, city_1 to city_2, yet it is walked both ways: 103 back
                // to 101 also gives 7.
                Assert.Equal(7, PluginMM.minera_war.CalculateDistance(103, 101));
            }
            finally
            {
                DB.MineralWarCityDistanceList = saved;
            }
        }

        // MIneralWarEnemyListPanel (opened from the city panel, behind the world panel's hidden children; built here with
        // the children its code looks up) asks for the enemies and redraws on the answer (its handler was never
        // subscribed): an enemy without a mine gets no "go" button
        [Fact]
        public void EnemyAnswerFillsTheShownEnemyList()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.minera_war.model;
            // The panel sends a request as it shows, so a Network is needed. The previous value,
            // null or not, is put back in finally.
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            LineupView.Ready();
            var root = LineupView.Node(null, "panel");
            // The root is kept inactive while its children are built, the panel bound and the
            // model cleared; it is activated only after that.
            root.SetActive(false);
            // The item node is the list's prototype, holding the texts and buttons each row looks
            // up by name.
            var item = LineupView.Node(root, "MineralWarEnemyListPanel_Bg/enemyList/item");
            item.AddComponent<UnityEngine.EventSystems.UIState>();
            foreach (string name in new[] { "Text_city", "Text_tribe", "Label_available/num", "Text_NoEnemy" })
                LineupView.Node(item, name).AddComponent<UnityEngine.UI.Text>();
            foreach (string name in new[] { "Image_bottom", "Btn_go", "Btn_lookover" })
                LineupView.Node(item, name);
            var list = LineupView.Node(root, "MineralWarEnemyListPanel_Bg/enemyList").AddComponent<UnityEngine.UI.List>();
            list.item_proto_id = "item";
            list.list_uni_id = "mineral_enemy_list";
            var empty = LineupView.Node(root, "MineralWarEnemyListPanel_Bg/Text_NoEnemy");
            var panel = new MIneralWarEnemyListPanel();
            LineupView.Bind(panel, root);
            // With no enemy list the "no enemy" text starts visible, which the first assert
            // checks.
            model.enemy_list = null;
            root.SetActive(true);
            try
            {
                Assert.True(empty.activeSelf);
                var msg = new PKB2C_MINERAL_WAR_GET_ENEMY();
                // mineral_id 0 is an enemy without a mine, the case in which the row's Btn_go
                // stays hidden.
                msg.enemies = new List<enemy> { new enemy { id = 5, nick = "Bob", gang_title = "Alpha", fight_capacity = 1200, mineral_id = 0, page_num = 1 } };
                int opcode = (int)OpCodes_S2C.PKB2C_MINERAL_WAR_GET_ENEMY;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(PKB2C_MINERAL_WAR_GET_ENEMY.GetPBMsgInfo(), msg, opcode)));
                Assert.False(empty.activeSelf);
                // The row's Text_city node shows the enemy's nick, not a city name.
                Assert.Equal("Bob", list.GetItem(0).transform.Find("Text_city").GetComponent<UnityEngine.UI.Text>().text);
                Assert.False(list.GetItem(0).transform.Find("Btn_go").gameObject.activeSelf);
            }
            finally
            {
                root.SetActive(false);
                UnityEngine.Object.DestroyImmediate(root);
                PluginApp.network = network;
                model.enemy_list = null;
            }
        }

        // MineralWarXuanshangListPanel (opened from the world panel's hidden children; built here with the children its
        // code looks up) asks for the bounties at its show and redraws on the answer (its handler was never subscribed)
        [Fact]
        public void BountyAnswerFillsTheShownBountyList()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.minera_war.model;
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            // Same guarded table row as the first test, for the bounty's target city 1.
            if (!DB.MineralWarCityMap.HasKey(1))
                DB.MineralWarCityMap.Add(1, new MineralWarCity { id = 1, quality = 2, title = "city 1" });
            LineupView.Ready();
            var root = LineupView.Node(null, "panel");
            root.SetActive(false);
            var item = LineupView.Node(root, "list/item");
            item.AddComponent<UnityEngine.EventSystems.UIState>();
            LineupView.Node(item, "imgsort").AddComponent<UnityEngine.UI.Image>();
            foreach (string name in new[] { "label/cityinfo", "label/roleinfo", "label/wincoin" })
                LineupView.Node(item, name).AddComponent<UnityEngine.UI.Text>();
            foreach (string name in new[] { "biaobiao", "closebtn", "btn0" })
                LineupView.Node(item, name);
            var list = LineupView.Node(root, "list").AddComponent<UnityEngine.UI.List>();
            list.item_proto_id = "item";
            list.list_uni_id = "mineral_xuanshang_list";
            var empty = LineupView.Node(root, "msg_sign");
            var panel = new MineralWarXuanshangListPanel();
            LineupView.Bind(panel, root);
            // Cleared so the empty-list sign msg_sign starts visible.
            model.xuanshang_list = null;
            // No start update is sent in this test, so a WarInfo holding city 1, the bounty's
            // target_city_id, is set by hand.
            model.war_info = new mineral_war.WarInfo();
            model.war_info.SetCitys(new List<city> { new city { id = 1 } });
            root.SetActive(true);
            try
            {
                Assert.True(empty.activeSelf);
                var msg = new PKB2C_MINERAL_WAR_GET_XUSHANG_LIST();
                msg.xuanshangs = new List<xuanshanglin> { new xuanshanglin { mcid = 7, nick = "Bob", target_city_id = 1, target_mcid = 9, target_nick = "Carl", sort_id = 1 } };
                // Both ids are 0 and match neither mcid in the bounty (7 and 9).
                msg.accept_xs_mcid = 0;
                msg.xsing_mcid = 0;
                msg.update_timestamp = 5;
                int opcode = (int)OpCodes_S2C.PKB2C_MINERAL_WAR_GET_XUSHANG_LIST;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(PKB2C_MINERAL_WAR_GET_XUSHANG_LIST.GetPBMsgInfo(), msg, opcode)));
                Assert.False(empty.activeSelf);
                Assert.True(list.GetItem(0).transform.Find("biaobiao").gameObject.activeSelf); // another's bounty: accept
                Assert.False(list.GetItem(0).transform.Find("btn0").gameObject.activeSelf);
            }
            finally
            {
                root.SetActive(false);
                UnityEngine.Object.DestroyImmediate(root);
                PluginApp.network = network;
                model.xuanshang_list = null;
                // The hand-made WarInfo is left for the model's OnRestart to reset.
                model.OnRestart();
            }
        }
    
        // The mine fight scene (sort 33, MineralWarSceneControl): entering it turns on the war's notices and asks the PK
        // server for the enemy to fight (their fight data only hidden strings name, so no fight starts)
        [Fact]
        public void FightSceneAsksForTheEnemyAtItsEnter()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            // The scene plugin maps the mineral war sort id to a behaviour, and it must be the
            // very minera_war_scene instance that PluginMM holds.
            var behavior = PluginMM.scene.GetBehaviour(entity.SceneDefs.SCENE_SORT_ID_MINERAL_WAR);
            Assert.Same(PluginMM.minera_war_scene, behavior);
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var sent = new List<string>();
            // Outgoing requests are observed through Unity's log: every logged line naming
            // C2PKB_MINERAL_WAR is kept, and the asserts look for the start update request and the
            // enemy data request.
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => { if (text.Contains("C2PKB_MINERAL_WAR")) sent.Add(text); };
            UnityEngine.Application.logMessageReceived += on_log;
            try
            {
                // Both enter steps run before the log is checked, so the asserts do not tell which
                // of the two sends each request.
                behavior.PrepareEnter();
                behavior.EnterScene();
                Assert.Contains(sent, s => s.Contains("C2PKB_MINERAL_WAR_START_UPDATE"));
                Assert.Contains(sent, s => s.Contains("C2PKB_MINERAL_WAR_GET_ENEMY_DATA"));
            }
            finally
            {
                // The log handler is removed before leaving, so lines logged while the scene is
                // left do not reach sent; LeaveScene and LeaveBehavior then undo the enter even
                // when an assert failed.
                UnityEngine.Application.logMessageReceived -= on_log;
                behavior.LeaveScene();
                behavior.LeaveBehavior();
                PluginApp.network = network;
            }
        }
    }
}
