extern alias server;
using System.Collections.Generic;
using PackShootActivity;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Shoot (penalty) activity: the server's targets reach ShootModel through the opcode map, as the game joins it;
    // a shot's result names its target: a known one is told to the page and the next round's targets replace the
    // old, an unknown one is dropped. (The shot result's field names only hidden strings hold, so it is handed on
    // decoded.)
    [Collection("UnityPlayerLoop")]
    public class ShootTests
    {
        static M2C_SHOOT_ACTIVITY_INFO Info(int equip_id, params int[] target_ids)
        {
            var msg = new M2C_SHOOT_ACTIVITY_INFO();
            msg.targets = new List<target>();
            foreach (int id in target_ids)
            {
                var t = new target();
                t.id = id;
                t.equip_id = 21010101;
                t.quality = 2;
                t.once_num = 1;
                msg.targets.Add(t);
            }
            msg.equip_id = equip_id;
            msg.is_use_gold = false;
            return msg;
        }

        [Fact]
        public void ServerTargetsReachModel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            int opcode = (int)OpCodes_S2C.M2C_SHOOT_ACTIVITY_INFO;
            object decoded = Wire.EncodeDecode(M2C_SHOOT_ACTIVITY_INFO.GetPBMsgInfo(), Info(21011200, 1, 2, 3), opcode);
            int updated = 0;
            System.Action on_update = () => updated++;
            PluginMM.shoot.model.OnDataUpdate += on_update;
            try
            {
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, decoded));
            }
            finally
            {
                PluginMM.shoot.model.OnDataUpdate -= on_update;
            }
            Assert.Equal(1, updated);
            Assert.Equal(21011200, PluginMM.shoot.model.equip_id);
            Assert.Equal(new[] { 1, 2, 3 }, PluginMM.shoot.model.targetlist.ConvertAll(x => x.id).ToArray());
        }

        [Fact]
        public void ShotResultOfAKnownTargetIsToldAndAnUnknownOneDropped()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.shoot.model;
            Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_SHOOT_ACTIVITY_INFO, Info(21011200, 1, 2)));
            var told = new List<int>();
            global::Action<target, bool> on_resp = (t, hit) => { if (hit) told.Add(t.id); };
            model.OnFightResp += on_resp;
            try
            {
                var shot = new M2C_SHOOT_ACTIVITY_SHOOT();
                shot.id = 9; // no such target
                shot.is_hit = true;
                shot.next_shoot = Info(21011200, 5);
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_SHOOT_ACTIVITY_SHOOT, shot));
                Assert.Empty(told);
                Assert.Equal(2, model.targetlist.Count);

                shot.id = 2;
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_SHOOT_ACTIVITY_SHOOT, shot));
                Assert.Equal(new[] { 2 }, told.ToArray());
                Assert.Equal(5, model.targetlist[0].id); // the next round's targets
            }
            finally
            {
                model.OnFightResp -= on_resp;
            }
        }

        // the operations-activity panel's shoot page (ShootLogic, panel type 32) on the children its code looks up (no
        // view ships: OpeActivityPanel hangs its pages under a node and loads their views by names only hidden strings
        // hold): the server's targets draw it and a shot's result starts its play (updateview and FightResp, which
        // nothing subscribed); a dearer bullet than the role's gold falls back to the plain one
        class ShootPage : ShootLogic
        {
            public void BindTo(UnityEngine.GameObject go) { Bind1(go); }
            public bool Playing { get { return IsTaskRuning("countdown_3355"); } }
        }

        // the children the shoot page's code looks up; the target boxes start hidden
        static UnityEngine.GameObject PageNodes(out UnityEngine.GameObject reward)
        {
            var root = PanelView.Node(null, "shoot_page");
            reward = PanelView.Node(PanelView.Node(root, "mask"), "rewardbox");
            for (int i = 1; i <= 11; i++)
            {
                var box = PanelView.Node(reward, "ItemBox" + i + "/BoxOut");
                box.AddComponent<UnityEngine.UI.Image>();
                PanelView.Node(box, "item_icon").AddComponent<UnityEngine.UI.Image>();
                box.transform.parent.gameObject.SetActive(false);
            }
            PanelView.Node(PanelView.Node(root, "TargetBox"), "Shoot");
            var bullets = PanelView.Node(root, "BulletBox");
            bullets.AddComponent<UnityEngine.UI.ToggleGroup>();
            foreach (string n in new[] { "BulletToggle", "BulletToggle1" })
                PanelView.Node(bullets, n + "/BoxBullet/value").AddComponent<UnityEngine.UI.Text>();
            PanelView.Node(bullets, "BulletToggle0").AddComponent<UnityEngine.UI.Toggle>();
            PanelView.Node(root, "ItemNum").AddComponent<UnityEngine.UI.Text>();
            return root;
        }

        [Fact]
        public void ShotResultPlaysOnThePageAndADearBulletFallsBack()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            if (PluginApp.network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            GoddessPartyTests.LoadItems(server::GameServer.HttpServer.FindRepoRoot(System.AppContext.BaseDirectory)); // the targets' 21010101
            var model = PluginMM.shoot.model;
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character();
            PluginMM.role.model.role.gold = 0;
            model.targetlist = null;
            UnityEngine.GameObject reward;
            var root = PageNodes(out reward);
            var page = new ShootPage();
            page.shoottype = ShootModel.common_shoot_DABA;
            try
            {
                page.BindTo(root);
                root.SetActive(true);
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_SHOOT_ACTIVITY_INFO, Info(21011200, 1, 2)));
                Assert.True(PanelView.Find(reward, "ItemBox2").activeSelf); // the targets drawn (redraw never subscribed)
                page.m_select_bullet_type = 2; // a bullet dearer than the role's gold
                var shot = new M2C_SHOOT_ACTIVITY_SHOOT();
                shot.id = 2;
                shot.is_hit = true;
                shot.next_shoot = Info(21011200, 1, 2);
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_SHOOT_ACTIVITY_SHOOT, shot));
                Assert.True(page.Playing);
                Assert.Equal(1, page.m_select_bullet_type);
            }
            finally
            {
                UnityEngine.Object.DestroyImmediate(root);
                PluginMM.role.model.role = role;
            }
        }

        // the shoot page in its food mode (panel type with shoottype 4): its TargetBox tap sends C2M_SHOOT_ACTIVITY_COMMON_SHOOT,
        // whose answer never started the page's play (FightResp heard only OnFightResp, not OnCommonShootResp)
        [Fact]
        public void FoodShotResultPlaysOnThePage()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            if (PluginApp.network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            GoddessPartyTests.LoadItems(server::GameServer.HttpServer.FindRepoRoot(System.AppContext.BaseDirectory));
            UnityEngine.GameObject reward;
            var root = PageNodes(out reward);
            var page = new ShootPage();
            page.shoottype = ShootModel.common_shoot_food;
            try
            {
                var info = new M2C_SHOOT_ACTIVITY_COMMON_SHOOT_INFO();
                info.act_type = ShootModel.common_shoot_food;
                info.targets = Info(0, 1, 2).targets;
                info.ticket_eid = 21011565;
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_SHOOT_ACTIVITY_COMMON_SHOOT_INFO, info));
                page.BindTo(root);
                root.SetActive(true);
                var shot = new M2C_SHOOT_ACTIVITY_COMMON_SHOOT();
                shot.act_type = ShootModel.common_shoot_food;
                shot.id = 2;
                shot.bullet_type = 1;
                shot.is_hit = true;
                shot.next_shoot = info;
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_SHOOT_ACTIVITY_COMMON_SHOOT, shot));
                Assert.True(page.Playing);
            }
            finally
            {
                UnityEngine.Object.DestroyImmediate(root);
                PluginMM.shoot.model.commonTargetDic.Clear();
            }
        }

        // the candy shoot page (TangGuoShootLogic, panel type 51; no view, as the shoot page's) on the children its
        // code looks up: the server's targets (M2C_SHOOT_ACTIVITY_COMMON_SHOOT_INFO, act type 1; its dictionaries were
        // never made) and a shot's result (M2C_SHOOT_ACTIVITY_COMMON_SHOOT; ShootResp was never subscribed) start the
        // page's play; new targets redraw it
        class CandyPage : TangGuoShootLogic
        {
            public void BindTo(UnityEngine.GameObject go) { Bind1(go); }
            public bool Playing { get { return IsTaskRuning("TangGuoShootLogic::ShootResp 袵(spring)"); } }
            public void Close() { Unbind1(); } // as the operations-activity panel's hide unbinds its pages
        }

        [Fact]
        public void CandyShotResultPlaysOnThePage()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            if (PluginApp.network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            GoddessPartyTests.LoadItems(server::GameServer.HttpServer.FindRepoRoot(System.AppContext.BaseDirectory));
            var root = PanelView.Node(null, "candy_page");
            var boxes = PanelView.Node(root, "bd_ll");
            for (int i = 1; i <= 2; i++)
            {
                var equip_box = PanelView.Node(PanelView.Node(boxes, "Box#" + i), "EquipBox");
                equip_box.AddComponent<UnityEngine.UI.Image>();
                PanelView.Node(equip_box, "item_icon").AddComponent<UnityEngine.UI.Image>();
            }
            var bullets = PanelView.Node(root, "bd_bullet");
            foreach (string n in new[] { "Count", "Count1", "Count2" })
                PanelView.Node(PanelView.Node(bullets, "bd_bulletprice"), n).AddComponent<UnityEngine.UI.Text>();
            PanelView.Node(bullets, "Sprite0").AddComponent<UnityEngine.UI.Toggle>();
            var page = new CandyPage();
            UnityEngine.GameObject notice_go = null;
            try
            {
                var info = new M2C_SHOOT_ACTIVITY_COMMON_SHOOT_INFO();
                info.act_type = ShootModel.common_shoot_tangguo;
                info.targets = Info(0, 1, 2).targets;
                info.ticket_eid = 21011565;
                int op = (int)OpCodes_S2C.M2C_SHOOT_ACTIVITY_COMMON_SHOOT_INFO;
                Assert.True(OpcodeMap.DispatchProbuf((uint)op, Wire.EncodeDecode(M2C_SHOOT_ACTIVITY_COMMON_SHOOT_INFO.GetPBMsgInfo(), info, op)));
                Assert.Equal(21011565, PluginMM.shoot.model.GetTargeTieckId(ShootModel.common_shoot_tangguo));
                page.BindTo(root); // the page shown on the server's targets
                root.SetActive(true);
                PanelView.Find(boxes, "Box#2").SetActive(false);
                Assert.True(OpcodeMap.DispatchProbuf((uint)op, Wire.EncodeDecode(M2C_SHOOT_ACTIVITY_COMMON_SHOOT_INFO.GetPBMsgInfo(), info, op)));
                Assert.True(PanelView.Find(boxes, "Box#2").activeSelf); // the targets drawn again (redraw never subscribed)
                var shot = new M2C_SHOOT_ACTIVITY_COMMON_SHOOT();
                shot.act_type = ShootModel.common_shoot_tangguo;
                shot.id = 2;
                shot.bullet_type = 1;
                shot.is_hit = false;
                shot.next_shoot = info;
                op = (int)OpCodes_S2C.M2C_SHOOT_ACTIVITY_COMMON_SHOOT;
                Assert.True(OpcodeMap.DispatchProbuf((uint)op, Wire.EncodeDecode(M2C_SHOOT_ACTIVITY_COMMON_SHOOT.GetPBMsgInfo(), shot, op)));
                Assert.True(page.Playing);

                // the page opened a second time (the panel closed and opened again) tips a shot's result once: its
                // handlers go with the page (OnTerm)
                page.Close();
                page.BindTo(root);
                notice_go = PanelView.Notice();
                var tips = (System.Collections.ICollection)typeof(NoticeView).GetField("m_displayQue", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .GetValue(typeof(NoticeControl).GetField("m_noticeview", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(BaseMM.notice));
                Assert.True(OpcodeMap.DispatchProbuf((uint)op, Wire.EncodeDecode(M2C_SHOOT_ACTIVITY_COMMON_SHOOT.GetPBMsgInfo(), shot, op)));
                Assert.Equal(1, tips.Count); // was 2
            }
            finally
            {
                if (notice_go != null)
                    PanelView.NoticeBack(notice_go);
                UnityEngine.Object.DestroyImmediate(root);
                PluginMM.shoot.model.commonTargetDic.Clear();
            }
        }
    }
}
