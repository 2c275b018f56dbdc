extern alias server;
using PackHHJTollgate;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // DHH tollgate: the server's times answer (an HHJ tollgate message) reaches DHHTollgateModel through the opcode map.
    [Collection("UnityPlayerLoop")]
    public class DHHTollgateTests
    {
        [Fact]
        public void ServerTimesReachModelAsTimesLeft()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.dhh_tollgate.model;
            int updates = 0;
            Action on_update = () => updates++;
            model.OnTollgateTimesUpdate += on_update;
            try
            {
                var msg = new M2C_HHJ_TOLLGATE_TIMES();
                msg.free_times = 3;
                msg.buyed_times = 2;
                msg.used_times = 4;
                int opcode = (int)OpCodes_S2C.M2C_HHJ_TOLLGATE_TIMES;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(M2C_HHJ_TOLLGATE_TIMES.GetPBMsgInfo(), msg, opcode)));

                Assert.Equal(1, updates);
                Assert.Equal(1, model.GetLeaveTimes()); // free and bought, less the used
            }
            finally
            {
                model.OnTollgateTimesUpdate -= on_update;
                model.OnRestart();
            }
        }

        // The server's tollgate info for the DHH tollgate the role stands in reaches the Control, which hands the drops
        // out to the scene's monsters (the drops panel shows them while in the tollgate).
        [Fact]
        public void TollgateInfoHandsDropsToSceneMonsters()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var scene = PluginMM.scene.model;
            int saved_id = scene.scene_id;
            var saved_base = scene.scene_base;
            string repo = server::GameServer.HttpServer.FindRepoRoot(System.AppContext.BaseDirectory);
            foreach (string t in new[] { "SceneBase", "SceneAoi", "MonsterBase" }) // the DHH tollgate 20043 and its one monster (aoi 2004301)
                DB.ParseAndInitCsvData(t, System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", t + ".xml")));
            try
            {
                scene.scene_id = 20043;
                scene.scene_base = DB.SceneBaseMap[20043];
                var msg = new M2C_HHJ_TOLLGATE_INFO_GET();
                msg.tollgate_info = new HHJTollgate { scene_id = 20043, drop_equips = new System.Collections.Hashtable { { 21010005, 2 } }, is_finished = 0 };
                int opcode = (int)OpCodes_S2C.M2C_HHJ_TOLLGATE_INFO_GET;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(M2C_HHJ_TOLLGATE_INFO_GET.GetPBMsgInfo(), msg, opcode)));

                var drop = PluginMM.dhh_tollgate.model.monster_drop_equip_dic[2004301];
                Assert.Equal(21010005, drop.equip_id);
                Assert.Equal(2, drop.stack_num); // the one monster takes both
            }
            finally
            {
                scene.scene_id = saved_id;
                scene.scene_base = saved_base;
                PluginMM.dhh_tollgate.model.ClearCurTollgateInfo();
                PluginMM.dhh_tollgate.model.monster_drop_equip_dic.Clear();
            }
        }

        // In a DHH tollgate the drops panel (DHHTollgateDropsPanel, as the tollgate info shows it) lists the tollgate's drops,
        // its view loaded hidden as the game loads it: its item carries its own UIState (else its first drop threw)
        [Fact]
        public void DropsPanelListsTheTollgatesDrops()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            GoddessPartyTests.LoadItems(server::GameServer.HttpServer.FindRepoRoot(System.AppContext.BaseDirectory)); // the tollgate times ticket 21010005
            var info = typeof(DHHTollgateModel).GetField("_cur_tollaget_info", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            info.SetValue(PluginMM.dhh_tollgate.model, new HHJTollgate { scene_id = 20043, drop_equips = new System.Collections.Hashtable { { 21010005, 3 } }, is_finished = 0 });
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("dhhtollgatedropspanel.json", new DHHTollgateDropsPanel(), true);
                Assert.Equal("Item/21010005", PanelView.Find(go, "equip_item_panel").GetComponent<UnityEngine.UI.List>().GetItem(0).name);
            }
            finally
            {
                PanelView.Hide(go);
                PluginMM.dhh_tollgate.model.ClearCurTollgateInfo();
            }
        }

        // DHHTollgatePanel (DHHTollgateControl.ShowDHHTollgatePanel; its view dhhtollgatepanel.json and the shipped
        // HHJChapterBase row, one chapter with no tollgate): the server's times answer redraws its times left, and the chapters' answer draws
        // it as at its show (an open chapter list closes again); neither handler was subscribed
        class TollgatePanel : DHHTollgatePanel
        {
            public void BindTo(UnityEngine.GameObject go) { Bind1(go); }
            public void Close() { Unbind1(); } // as MyPanel2's hide
        }

        [Fact]
        public void PanelRedrawsOnTheServersTimesAndChapters()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var model = PluginMM.dhh_tollgate.model;
            var saved = DB.HHJChapterBaseList;
            string repo = server::GameServer.HttpServer.FindRepoRoot(System.AppContext.BaseDirectory);
            DB.ParseAndInitCsvData("HHJChapterBase", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "HHJChapterBase.xml")));
            var scene = PluginMM.scene.model;
            int saved_id = scene.scene_id;
            foreach (string t in new[] { "SceneBase", "SceneAoi", "MonsterBase" }) // the DHH tollgate 20043
                DB.ParseAndInitCsvData(t, System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", t + ".xml")));
            var root = PanelView.Load("dhhtollgatepanel.json", true); // its view, not yet shown
            var frame = PanelView.Find(root, PanelEvent.ID_FRAME_DHHTOLLGATE_CHAPTER);
            var slot = PanelView.Find(root, PanelEvent.ID_FRAME_DHHTOLLGATE_CHAPTER_NAME + 1); // the view's tollgate slot
            var times = PanelView.Find(root, PanelEvent.ID_TXT_DHHTOLLGATE_TIMES).GetComponent<UnityEngine.UI.Text>();
            var panel = new TollgatePanel();
            try
            {
                panel.BindTo(root);
                root.SetActive(true);
                Assert.False(frame.activeSelf);
                times.text = ""; // the times left are drawn again (the language table holding their text is not shipped)
                var msg = new M2C_HHJ_TOLLGATE_TIMES();
                msg.free_times = 3;
                msg.buyed_times = 0;
                msg.used_times = 1;
                int opcode = (int)OpCodes_S2C.M2C_HHJ_TOLLGATE_TIMES;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(M2C_HHJ_TOLLGATE_TIMES.GetPBMsgInfo(), msg, opcode)));
                Assert.Equal("DHHTOLLGATE_LEAVE_TIMES", times.text);

                frame.SetActive(true); // the chapter list open, as ID_SWITCH_TO_GROUP opens it
                var all = new M2C_HHJ_TOLLGATE_CHAPTER_ALLINFO_GET();
                all.arr_ch_chapter = new System.Collections.Generic.List<PackHHJTollgate.HHJChapter>();
                opcode = (int)OpCodes_S2C.M2C_HHJ_TOLLGATE_CHAPTER_ALLINFO_GET;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(M2C_HHJ_TOLLGATE_CHAPTER_ALLINFO_GET.GetPBMsgInfo(), all, opcode)));
                Assert.False(frame.activeSelf);

                slot.SetActive(true); // the tollgate info redraws the chapter's tollgates (this chapter has none: all hidden); not subscribed either
                scene.scene_id = 20043;
                var info = new M2C_HHJ_TOLLGATE_INFO_GET();
                info.tollgate_info = new HHJTollgate { scene_id = 20043, is_finished = 0 };
                opcode = (int)OpCodes_S2C.M2C_HHJ_TOLLGATE_INFO_GET;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(M2C_HHJ_TOLLGATE_INFO_GET.GetPBMsgInfo(), info, opcode)));
                Assert.False(slot.activeSelf);

                // a chapter's update redraws the times too, and a raid's answer shows its rewards (OnChapterUpdate,
                // OnRaidOK; never subscribed; their messages' fields are hidden: they go to the handlers undecoded)
                times.text = "";
                var update = new M2C_HHJ_TOLLGATE_CHAPTER_UPDATE();
                update.ch_chapter = new PackHHJTollgate.HHJChapter { chapter_id = 1 };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_HHJ_TOLLGATE_CHAPTER_UPDATE, update));
                Assert.Equal("DHHTOLLGATE_LEAVE_TIMES", times.text);
                var shown = new System.Collections.Generic.List<mygui2.MyPanel2>();
                global::Action<mygui2.MyPanel2> on_show = p => shown.Add(p);
                mygui2.MyPanel2.OnStartShowEvent += on_show;
                var raid = new M2C_HHJ_TOLLGATE_RAID();
                raid.scene_id = 20043;
                raid.reward_equips = new System.Collections.Hashtable { { 21010005, 2 } };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_HHJ_TOLLGATE_RAID, raid));
                mygui2.MyPanel2.OnStartShowEvent -= on_show;
                Assert.Contains(shown, p => p is CommonRewardPanel);

                // the panel opened a second time (closed and opened again) shows a raid's rewards once: its handlers go
                // with the panel (OnTerm)
                mygui2.UIManager.HidePanel("CommonRewardPanel");
                panel.Close();
                panel.BindTo(root);
                shown.Clear();
                mygui2.MyPanel2.OnStartShowEvent += on_show;
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_HHJ_TOLLGATE_RAID, raid));
                mygui2.MyPanel2.OnStartShowEvent -= on_show;
                Assert.Single(shown.FindAll(p => p is CommonRewardPanel)); // was 2
            }
            finally
            {
                mygui2.UIManager.HidePanel("CommonRewardPanel");
                scene.scene_id = saved_id;
                PluginMM.dhh_tollgate.model.ClearCurTollgateInfo();
                root.SetActive(false);
                UnityEngine.Object.DestroyImmediate(root);
                DB.HHJChapterBaseList = saved;
                model.OnRestart();
                PluginApp.network = network;
            }
        }

        // a won DHH tollgate whose info the client lacks (the show logs it as an error) still shows its pass panel, for
        // the scene the role stands in: the show read the missing info's finish flag and threw
        [Fact]
        public void WinWithoutTheTollgateInfoShowsThePassPanel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            string repo = server::GameServer.HttpServer.FindRepoRoot(System.AppContext.BaseDirectory);
            DB.ParseAndInitCsvData("SceneBase", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "SceneBase.xml")));
            var scene = PluginMM.scene.model;
            int saved_id = scene.scene_id;
            var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            var end_field = typeof(DHHTollgateControl).GetField("_is_end", flags);
            var win_field = typeof(DHHTollgateControl).GetField("_is_win", flags);
            object was_end = end_field.GetValue(PluginMM.dhh_tollgate), was_win = win_field.GetValue(PluginMM.dhh_tollgate);
            var shown = new System.Collections.Generic.List<mygui2.MyPanel2>();
            global::Action<mygui2.MyPanel2> on_show = p => shown.Add(p);
            try
            {
                scene.scene_id = 20043;
                PluginMM.dhh_tollgate.model.ClearCurTollgateInfo();
                mygui2.MyPanel2.OnStartShowEvent += on_show;
                PluginMM.dhh_tollgate.ScenarioEndGame(true);
                PluginMM.dhh_tollgate.ScenarioShowRewards();
                Assert.Contains(shown, p => p is TollgatePassOKPanel);
            }
            finally
            {
                mygui2.MyPanel2.OnStartShowEvent -= on_show;
                end_field.SetValue(PluginMM.dhh_tollgate, was_end);
                win_field.SetValue(PluginMM.dhh_tollgate, was_win);
                scene.scene_id = saved_id;
                PluginApp.network = network;
            }
        }

        // at role login (PluginLoaderModel's login event, which the character base answer fires) the DHH tollgate takes
        // back the fruits the role kept for it, saved on the device under the role's key (OnLoginEvent; never subscribed)
        [Fact]
        public void LoginTakesBackTheKeptFruits()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var role_model = PluginMM.role.model;
            var old_role = role_model.role;
            role_model.role = new entity.Character { unique_key = "dhh_k1" };
            var model = PluginMM.dhh_tollgate.model;
            try
            {
                MyPlayerPrefs.SetString("FUYAOJIE_RESERVE_FRUIT_TYPES_dhh_k1", "2,5");
                var fire = (Action)typeof(PluginLoaderModel).GetField("onLoginEvent", System.Reflection.BindingFlags.NonPublic
                    | System.Reflection.BindingFlags.Instance).GetValue(PluginMM.plugin_loader.model);
                foreach (System.Delegate d in fire.GetInvocationList())
                    if (d.Target is DHHTollgateControl) // (the SDK's handler needs the SDK, which tests lack)
                        d.DynamicInvoke();
                Assert.Equal(new[] { 2, 5 }, model.sel_fruit_types.ToArray());
            }
            finally
            {
                MyPlayerPrefs.DeleteKey("FUYAOJIE_RESERVE_FRUIT_TYPES_dhh_k1");
                model.sel_fruit_types.Clear();
                role_model.role = old_role;
            }
        }

        // the fruits the pick panel keeps (SetSelFruitTypes, which saves them under the role's key) come back as the role
        // logs in again (LoadForFileSelFruitTypes splits the saved text on ',': the list's text had brackets and threw)
        [Fact]
        public void KeptFruitsSavedByThePickComeBack()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var role_model = PluginMM.role.model;
            var old_role = role_model.role;
            role_model.role = new entity.Character { unique_key = "dhh_k2" };
            var model = PluginMM.dhh_tollgate.model;
            try
            {
                model.SetSelFruitTypes(new System.Collections.Generic.List<object> { 2, 5 });
                model.sel_fruit_types.Clear();
                model.LoadForFileSelFruitTypes();
                Assert.Equal(new[] { 2, 5 }, model.sel_fruit_types.ToArray());
            }
            finally
            {
                MyPlayerPrefs.DeleteKey("FUYAOJIE_RESERVE_FRUIT_TYPES_dhh_k2");
                model.sel_fruit_types.Clear();
                role_model.role = old_role;
            }
        }
    }
}
