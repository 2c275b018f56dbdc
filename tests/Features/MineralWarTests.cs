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
            if (!DB.MineralWarCityMap.HasKey(1))
                DB.MineralWarCityMap.Add(1, new MineralWarCity { id = 1, quality = 2, title = "city 1" });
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
                Assert.Equal(2, info.cbase.quality);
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
    }
}
