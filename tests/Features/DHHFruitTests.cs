extern alias server;
using System;
using System.Collections.Generic;
using PackGuoShi;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // DHH fruit / GuoShi: its messages serve DHHFruitModel; the server's fruit info reaches it through the handlers it
    // registers in OnAppInit, as the game joins it: the eight fruit kinds start at level 0 and the server's rows replace
    // theirs.
    [Collection("UnityPlayerLoop")]
    public class DHHFruitTests
    {
        [Fact]
        public void ServerFruitInfoReplacesKindsRows()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.dhh_fruit.model;
            model.OnRestart();
            int updates = 0;
            Action on_update = () => updates++;
            model.DHHFruitUpdate += on_update;
            try
            {
                Assert.Equal(8, model.dhh_fruit_types.Count);
                var fruit = new one_guoshi();
                fruit.guoshi_type = 3;
                fruit.level = 2;
                fruit.score = 150;
                var msg = new M2C_GUOSHI_INFO();
                msg.guoshis = new List<one_guoshi> { fruit };
                int op = (int)OpCodes_S2C.M2C_GUOSHI_INFO;
                Assert.True(OpcodeMap.DispatchProbuf((uint)op, Wire.EncodeDecode(M2C_GUOSHI_INFO.GetPBMsgInfo(), msg, op)));
                Assert.Equal(1, updates);
                Assert.Equal(2, model.dhh_fruit_dic[3].level);
                Assert.Equal(150, model.dhh_fruit_dic[3].score);
                Assert.Equal(0, model.dhh_fruit_dic[4].level);
            }
            finally
            {
                model.DHHFruitUpdate -= on_update;
                model.OnRestart();
            }
        }

        // the shipped fruit rows (GuoShi)
        static void LoadFruits(string repo)
        {
            DB.ParseAndInitCsvData("GuoShi", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "GuoShi.xml")));
        }

        // DHHFruitPanel (DHHFruitControl's, `dhhfruitpanel.json`) from its view, with one fruit row per kind: the
        // server's level-up and inject answers (M2C_GUOSHI_UP_LEVEL, _INJECT) redraw its fruit list and its right side, a
        // bag change its inject item's count (its OnInit was empty: the inject and level-up handlers were never
        // subscribed, nor the bag's)
        [Fact]
        public void PanelRedrawsOnTheServersLevelUp()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.dhh_fruit.model;
            model.OnRestart();
            string repo = server::GameServer.HttpServer.FindRepoRoot(System.AppContext.BaseDirectory);
            LoadFruits(repo); // each kind's first level; kinds 1 and 2 lead no further
            GoddessPartyTests.LoadItems(repo); // the inject item, the dew 21011022
            UnityEngine.GameObject root = null;
            var made = new System.Collections.Generic.HashSet<int>();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it: a bag change asks for the pet equip bars
            try
            {
                root = PanelView.Show("dhhfruitpanel.json", new DHHFruitPanel(), true);
                var list = PanelView.Find(root, "@ownfruits").GetComponent<UnityEngine.UI.List>();
                var name = PanelView.Find(root, "fruit_name").GetComponent<UnityEngine.UI.Text>();
                Assert.Equal(0, list.ItemCount); // no fruit owned yet
                Assert.Equal("fruit 1 LV.0 —— LV.1", name.text);

                var fruit = new one_guoshi();
                fruit.guoshi_type = 1;
                fruit.level = 1;
                fruit.score = 0;
                var msg = new M2C_GUOSHI_UP_LEVEL();
                msg.guoshi = fruit;
                int op = (int)OpCodes_S2C.M2C_GUOSHI_UP_LEVEL;
                Assert.True(OpcodeMap.DispatchProbuf((uint)op, Wire.EncodeDecode(M2C_GUOSHI_UP_LEVEL.GetPBMsgInfo(), msg, op)));
                Assert.Equal(1, list.ItemCount);
                Assert.Equal("fruit 1 LV.1", name.text); // its top level
                Assert.True(PanelView.Find(root, "max_level").activeSelf);

                var second = new one_guoshi();
                second.guoshi_type = 2;
                second.level = 0;
                second.score = 30;
                var inject = new M2C_GUOSHI_INJECT();
                inject.guoshi = second;
                op = (int)OpCodes_S2C.M2C_GUOSHI_INJECT;
                Assert.True(OpcodeMap.DispatchProbuf((uint)op, Wire.EncodeDecode(M2C_GUOSHI_INJECT.GetPBMsgInfo(), inject, op)));
                Assert.Equal(2, list.ItemCount); // the injected kind now owned
                var num = PanelView.Find(root, "num").GetComponent<UnityEngine.UI.Text>();
                num.text = ""; // a bag change redraws the inject item's count (its bag handler was never subscribed either)
                var bag = new PackChItemPackage.M2C_CHITEM_PACKAGE_GET();
                bag.size_show = 60; // the role's bag as it logs in, then a change in it
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CHITEM_PACKAGE_GET, bag));
                foreach (int t in new[] { 6, 9, 10, 12, 13, 17, 19 }) // the classes the red flags read, as the bag's answer makes them
                    if (!PluginMM.packageControl.model.packageTypeDic.ContainsKey(t) && made.Add(t))
                        PluginMM.packageControl.model.packageTypeDic[t] = new System.Collections.Generic.List<entity.ChItemPackage>();
                var change = new PackChItemPackage.M2C_CHITEM_PACKAGE_UPDATE();
                change.items = new System.Collections.Generic.List<PackChItemPackage.ItemPackage>();
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_CHITEM_PACKAGE_UPDATE, change));
                Assert.NotEqual("", num.text);
            }
            finally
            {
                if (root != null)
                    root.SetActive(false);
                PanelView.Hide(root);
                model.OnRestart();
                foreach (int t in made)
                    PluginMM.packageControl.model.packageTypeDic.Remove(t);
                PluginApp.network = network;
            }
        }

        // FruitSkillPanel (shown as the role enters the DHH tollgate, `fruitskillpanel.json`) from its view, with the
        // engine's UI root its init places it by: each chosen fruit shows its uses left this tollgate, one less after its
        // skill is used (OnSkillUse, the fight's hook); `bg` opens the fruit list
        [Fact]
        public void FruitBarShowsUsesLeftAndCountsAUse()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.dhh_fruit.model;
            var sel = PluginMM.dhh_tollgate.model.sel_fruit_types;
            LoadFruits(server::GameServer.HttpServer.FindRepoRoot(System.AppContext.BaseDirectory)); // fruit 3002: skill 70301, twice a tollgate
            model.dhh_fruit_dic[3] = new one_guoshi { guoshi_type = 3, level = 2, score = 0 };
            sel.Clear();
            sel.Add(3);
            var refined = new UnityEngine.GameObject("UguiRefined(Clone)", typeof(UnityEngine.RectTransform));
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("fruitskillpanel.json", new FruitSkillPanel());
                var touch = PanelView.Find(go, "touch");
                Func<UnityEngine.GameObject, string> num = x => x.transform.Find("fruit_num").GetComponent<UnityEngine.UI.Text>().text;
                Assert.Equal("2", num(touch));
                Assert.Equal("2", num(PanelView.Find(go, "skill_btn1")));
                Assert.False(PanelView.Find(go, "skill_list").activeSelf);
                PanelView.Click(go, "bg");
                Assert.True(PanelView.Find(go, "skill_list").activeSelf);

                FruitSkillPanel.OnSkillUse(new entity.SkillBase { id = 70301, sort_id = 7 });
                Assert.Equal("1", num(touch));
                Assert.Equal("1", num(PanelView.Find(go, "skill_btn1")));
            }
            finally
            {
                PanelView.Hide(go);
                UnityEngine.Object.Destroy(refined);
                sel.Clear();
                model.OnRestart();
            }
        }

        // FruitSkillPanel with no fruit chosen for the tollgate: its slot (`touch`) tips FruitCard_018 and uses no skill
        [Fact]
        public void SlotWithoutAFruitTipsAndUsesNoSkill()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            PluginMM.dhh_tollgate.model.sel_fruit_types.Clear();
            var refined = new UnityEngine.GameObject("UguiRefined(Clone)", typeof(UnityEngine.RectTransform));
            var notice_go = PanelView.Notice();
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("fruitskillpanel.json", new FruitSkillPanel());
                PanelView.Click(go, "touch");
                Assert.Equal(Lang.GetString("FruitCard_018"), PanelView.Tip());
            }
            finally
            {
                PanelView.NoticeBack(notice_go);
                PanelView.Hide(go);
                UnityEngine.Object.Destroy(refined);
            }
        }
    }
}
