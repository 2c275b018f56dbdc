using PackCoinDozer;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Coin dozer: the operations activity's coin dozer info reaches CoinDozerModel through the opcode map, as the game
    // joins it, and its page hears of it.
    [Collection("UnityPlayerLoop")]
    public class CoinDozerTests
    {
        [Fact]
        public void ServerActivityInfoReachesModel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var msg = new M2C_COIN_DOZER_OPE_GET_INFO();
            msg.ope_data = new ope_coin_dozer();
            msg.ope_data.start_time = 1000;
            msg.ope_data.end_time = 2000000000;
            msg.ope_data.coin_equip_id = 21011157;
            msg.ch_data = new my_ope_coin_dozer();
            msg.ch_data.is_finish = false;
            msg.ch_data.level = 3;
            msg.ch_data.monster_hp = 40;
            int opcode = (int)OpCodes_S2C.M2C_COIN_DOZER_OPE_GET_INFO;
            object decoded = Wire.EncodeDecode(M2C_COIN_DOZER_OPE_GET_INFO.GetPBMsgInfo(), msg, opcode);
            int updated = 0;
            global::Action on_update = () => updated++;
            var model = PluginMM.coindozer.model;
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character(); // the role's saved coin places are looked up by its id
            PluginMM.role.model.role.gcid = 4242;
            model.OnDozerUpdate += on_update;
            try
            {
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, decoded));
            }
            finally
            {
                model.OnDozerUpdate -= on_update;
                PluginMM.role.model.role = role;
            }
            Assert.Equal(1, updated);
            Assert.Equal(21011157, model.opedata.coin_equip_id);
            Assert.Equal(2000000000, model.opedata.end_time);
            Assert.Equal(3, model.opeChdata.level);
            Assert.Empty(model.opehaveItems);
        }

        // the dozer panel (CoindozerPanel, its view coindozerpanel.json; it opens through the team check, whose team
        // info has hidden fields; its 3D room's scene is not shipped, so the room never loads): the dozer's info and a
        // push's result redraw its luck bar (its handlers were never subscribed)
        static CoinDozer Dozer(int accum)
        {
            var info = new CoinDozer();
            info.luck_num = 4;
            info.accum_num = accum;
            info.equips = new System.Collections.Generic.List<Equips>();
            info.geted_equips = new System.Collections.Generic.List<Equips>();
            info.small_lucks = new System.Collections.Generic.List<int>();
            return info;
        }

        [Fact]
        public void PanelRedrawsItsLuckBarOnTheDozerInfoAndAPush()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            if (PluginApp.network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            CoindozerPanel.showtype = CoindozerPanel.NOMRAL_TYPE;
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character(); // the role's saved coin places are looked up by its id
            PluginMM.role.model.role.gcid = 4243;
            UnityEngine.GameObject go = null;
            try
            {
                go = PanelView.Show("coindozerpanel.json", new CoindozerPanel());
                var text = PanelView.Find(PanelView.Find(go, "guazi"), "Text_bg").GetComponent<UnityEngine.UI.Text>();
                var info = new M2C_COIN_DOZER_GET_INFO();
                info.coin_dozer = Dozer(2);
                // the dozer's field names only hidden strings hold: its messages are handed on decoded
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_COIN_DOZER_GET_INFO, info));
                Assert.Equal("50%", text.text);

                var push = new M2C_COIN_DOZER_DOZER(); // a gold coin fell: no reward shown, the bar moves on
                push.floor_equips = new System.Collections.Generic.List<Equips> { new Equips { equip_id = 21010119, equip_num = 1 } };
                push.new_equips = new System.Collections.Generic.List<Equips>();
                push.coin_dozer = Dozer(3);
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_COIN_DOZER_DOZER, push));
                Assert.Equal("75%", text.text);
            }
            finally
            {
                PanelView.Hide(go);
                PluginMM.role.model.role = role;
            }
        }

        // the operations activity's coin dozer page (CoindozerActivityLogic, OpeActivityPanel page type 35; no view:
        // the panel hangs its pages under a node and loads their views by names only hidden strings hold; on the
        // children its code looks up) asks for the activity info as it shows; its updateview never heard OnDozerUpdate,
        // so the page stayed empty until shown again
        class ActivityPage : CoindozerActivityLogic
        {
            public void BindTo(UnityEngine.GameObject go) { Bind1(go); }
        }

        [Fact]
        public void ActivityPageDrawsTheActivityInfoOnItsAnswer()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var model = PluginMM.coindozer.model;
            var root = PanelView.Node(null, "coindozer_activity");
            PanelView.Node(root, "Root/Panel/Item/nf/nf/Item/Scroll View/Content").AddComponent<UnityEngine.UI.List>();
            PanelView.Node(root, "Root/Panel/Item/nf/Item/jsq").AddComponent<UnityEngine.UI.Text>();
            var coins = PanelView.Node(root, "Item/jbzl/Text").AddComponent<UnityEngine.UI.Text>();
            root.SetActive(false);
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character(); // the role's saved coin places are looked up by its id
            PluginMM.role.model.role.gcid = 4244;
            try
            {
                new ActivityPage().BindTo(root);
                root.SetActive(true);
                Assert.Equal("", coins.text); // no activity info yet
                var msg = new M2C_COIN_DOZER_OPE_GET_INFO();
                msg.ope_data = new ope_coin_dozer();
                msg.ope_data.coin_equip_id = 21011157;
                msg.ch_data = new my_ope_coin_dozer();
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_COIN_DOZER_OPE_GET_INFO, msg));
                Assert.Equal("0", coins.text); // the activity coins the bag holds
            }
            finally
            {
                root.SetActive(false);
                UnityEngine.Object.DestroyImmediate(root);
                PluginMM.role.model.role = role;
                model.opedata = null;
                model.opeChdata = null;
                PluginApp.network = network;
            }
        }
    }
}
