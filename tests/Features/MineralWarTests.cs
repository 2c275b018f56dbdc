extern alias server;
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
        // the war's cities (MineralWarCity), as the game loads them
        static void LoadCities()
        {
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.ParseAndInitCsvData("MineralWarCity", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "MineralWarCity.xml")));
        }

        [Fact]
        public void ServerStartAndCitiesReachModel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.minera_war.model;
            LoadCities();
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
                Assert.Null(model.war_info);
                Assert.Equal(0, changes);

                var start = new PKB2C_MINERAL_WAR_START_UPDATE();
                start.is_start = true;
                start.quality_2_income = new Hashtable { { 2, 30 } };
                start.own_city_calc_time = 600;
                int op_start = (int)OpCodes_S2C.PKB2C_MINERAL_WAR_START_UPDATE;
                Assert.True(OpcodeMap.DispatchProbuf((uint)op_start, Wire.EncodeDecode(PKB2C_MINERAL_WAR_START_UPDATE.GetPBMsgInfo(), start, op_start)));
                Assert.Equal(30, model.war_info.quality_2_income[2]);
                Assert.Equal(600, model.war_info.city_calc_time);

                Assert.True(OpcodeMap.DispatchProbuf((uint)op_cities, Wire.EncodeDecode(PKB2C_MINERAL_WAR_GET_ALL_CITYS_INFO.GetPBMsgInfo(), cities, op_cities)));
                Assert.Equal(1, changes);
                var info = model.war_info.FindCityById(1);
                Assert.Equal("Alpha", info.city.own_gang_title);
                Assert.Equal("city 1", info.cbase.title); // the city's row (MineralWarCity)
                Assert.Same(info, model.war_info.FindCityByGang("g1"));
            }
            finally
            {
                model.CityChangeEvent -= on_change;
                model.OnRestart();
            }
        }

        // The move cost between two cities is the cheapest way along the distance table's links, both ways.
        [Fact]
        public void MoveCostIsTheShortestWayAlongTheLinks()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var saved = DB.MineralWarCityDistanceList;
            DB.MineralWarCityDistanceList = new List<MineralWarCityDistance>
            {
                new MineralWarCityDistance { id = 1, city_1 = 101, city_2 = 102, distance = 3 },
                new MineralWarCityDistance { id = 2, city_1 = 102, city_2 = 103, distance = 4 },
                new MineralWarCityDistance { id = 3, city_1 = 101, city_2 = 103, distance = 10 },
            };
            try
            {
                Assert.Equal(0, PluginMM.minera_war.CalculateDistance(101, 101));
                Assert.Equal(7, PluginMM.minera_war.CalculateDistance(101, 103));
                Assert.Equal(7, PluginMM.minera_war.CalculateDistance(103, 101));
            }
            finally
            {
                DB.MineralWarCityDistanceList = saved;
            }
        }

        // MIneralWarEnemyListPanel (its shipped view; opened from the city panel, behind the world panel's hidden children)
        // asks for the enemies and redraws on the answer (its handler was never subscribed): an enemy without a mine gets
        // no "go" button
        [Fact]
        public void EnemyAnswerFillsTheShownEnemyList()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.minera_war.model;
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            model.enemy_list = null;
            var root = PanelView.Show("mineralwarenemylistpanel.json", new MIneralWarEnemyListPanel());
            var list = PanelView.Find(root, "enemyList").GetComponent<UnityEngine.UI.List>();
            var empty = root.transform.Find("MineralWarEnemyListPanel_Bg/Text_NoEnemy").gameObject;
            try
            {
                Assert.True(empty.activeSelf);
                var msg = new PKB2C_MINERAL_WAR_GET_ENEMY();
                msg.enemies = new List<enemy> { new enemy { id = 5, nick = "Bob", gang_title = "Alpha", fight_capacity = 1200, mineral_id = 0, page_num = 1 } };
                int opcode = (int)OpCodes_S2C.PKB2C_MINERAL_WAR_GET_ENEMY;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(PKB2C_MINERAL_WAR_GET_ENEMY.GetPBMsgInfo(), msg, opcode)));
                Assert.False(empty.activeSelf);
                Assert.Equal("Bob", list.GetItem(0).transform.Find("Text_city").GetComponent<UnityEngine.UI.Text>().text);
                Assert.False(list.GetItem(0).transform.Find("Btn_go").gameObject.activeSelf);
            }
            finally
            {
                PanelView.Hide(root);
                PluginApp.network = network;
                model.enemy_list = null;
            }
        }

        // MineralWarXuanshangListPanel (its shipped view; opened from the world panel's hidden children) asks for the
        // bounties at its show and redraws on the answer (its handler was never subscribed)
        [Fact]
        public void BountyAnswerFillsTheShownBountyList()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.minera_war.model;
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            LoadCities();
            model.xuanshang_list = null;
            model.war_info = new mineral_war.WarInfo();
            model.war_info.SetCitys(new List<city> { new city { id = 1 } });
            var root = PanelView.Show("mineralwarxuanshanglistpanel.json", new MineralWarXuanshangListPanel());
            var list = PanelView.Find(root, "list").GetComponent<UnityEngine.UI.List>();
            var empty = PanelView.Find(root, "msg_sign");
            try
            {
                Assert.True(empty.activeSelf);
                var msg = new PKB2C_MINERAL_WAR_GET_XUSHANG_LIST();
                msg.xuanshangs = new List<xuanshanglin> { new xuanshanglin { mcid = 7, nick = "Bob", target_city_id = 1, target_mcid = 9, target_nick = "Carl", sort_id = 1 } };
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
                PanelView.Hide(root);
                PluginApp.network = network;
                model.xuanshang_list = null;
                model.OnRestart();
            }
        }
    
        // The mine fight scene (sort 33, MineralWarSceneControl): entering it turns on the war's notices and asks the PK
        // server for the enemy to fight (their fight data only hidden strings name, so no fight starts)
        [Fact]
        public void FightSceneAsksForTheEnemyAtItsEnter()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var behavior = PluginMM.scene.GetBehaviour(entity.SceneDefs.SCENE_SORT_ID_MINERAL_WAR);
            Assert.Same(PluginMM.minera_war_scene, behavior);
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var sent = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => { if (text.Contains("C2PKB_MINERAL_WAR")) sent.Add(text); };
            UnityEngine.Application.logMessageReceived += on_log;
            try
            {
                behavior.PrepareEnter();
                behavior.EnterScene();
                Assert.Contains(sent, s => s.Contains("C2PKB_MINERAL_WAR_START_UPDATE"));
                Assert.Contains(sent, s => s.Contains("C2PKB_MINERAL_WAR_GET_ENEMY_DATA"));
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                behavior.LeaveScene();
                behavior.LeaveBehavior();
                PluginApp.network = network;
            }
        }
    }
}
