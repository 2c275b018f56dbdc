extern alias server;
using System;
using PackLovers;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Lovers: the server's marriage messages reach LoversModel through the opcode map, as the game joins it.
    [Collection("UnityPlayerLoop")]
    public class LoversTests
    {
        // the proposal reaches the model; MarryReplyPanel (the Control's show in the main city), built from its view,
        // names the proposer and `btn_agree` answers C2B_LOVERS_AGREE_MARRY
        [Fact]
        public void ServerMarryProposalReachesModelAndReplyPanelAgrees()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.lovers.model;
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var sent = new System.Collections.Generic.List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => { if (text.Contains("C2B_LOVERS_")) sent.Add(text); };
            UnityEngine.GameObject go = null;
            var scene_base = PluginMM.scene.model.scene_base;
            var scene = new entity.SceneBase();
            scene.scene_sort_id = 2; // outside the main city: the Control logs it and opens no reply panel
            PluginMM.scene.model.scene_base = scene;
            int proposals = 0;
            Action on_proposal = () => proposals++;
            model.RecvMarryFromSenderEvent += on_proposal;
            try
            {
                var msg = new B2C_LOVERS_APPLY_MARRY_TO_TARGET();
                msg.req_cid = 77;
                msg.nick = "Bob";
                int opcode = (int)OpCodes_S2C.B2C_LOVERS_APPLY_MARRY_TO_TARGET;
                object decoded = Wire.EncodeDecode(B2C_LOVERS_APPLY_MARRY_TO_TARGET.GetPBMsgInfo(), msg, opcode);

                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, decoded));
                Assert.Equal(1, proposals);
                Assert.Equal(77, model.mapply_from_sender_data.req_cid);
                Assert.Equal("Bob", model.mapply_from_sender_data.nick);

                var panel = new MarryReplyPanel();
                panel.mapply_from_sender_data = model.mapply_from_sender_data;
                go = PanelView.Show("marryreplypanel.json", panel);
                Assert.Equal(Lang.GetString("marry_reply", "\"Bob\""), PanelView.Find(go, "text_desc").GetComponent<UnityEngine.UI.Text>().text);
                UnityEngine.Application.logMessageReceived += on_log;
                PanelView.Click(go, "btn_agree");
                Assert.Contains("C2B_LOVERS_AGREE_MARRY", Assert.Single(sent));
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                PanelView.Hide(go);
                model.RecvMarryFromSenderEvent -= on_proposal;
                PluginMM.scene.model.scene_base = scene_base;
                PluginApp.network = network;
            }
        }

        // the marry NPC (NpcBase 10075, a shipped row placed in the newcomer scene) offers its talk buttons; its third,
        // apply-marry, needs function 100 and an unmarried role (the model's lovers' info, made at its start, as its
        // restart makes it), and then opens MarryApplyPanel
        [Fact]
        public void MarryNpcTalkAppliesForMarriage()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            DB.ParseAndInitCsvData("NpcBase", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "NpcBase.xml")));
            var model = PluginMM.lovers.model;
            var buttons = (System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<string, Action>>)typeof(AutoPlayControl)
                .GetMethod("GetTalkBtnCallBacks", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(PluginMM.autoPlay, new object[] { DB.NpcBaseMap[10075] });
            var role = PluginMM.role.model.role;
            if (role == null)
                PluginMM.role.model.role = new entity.Character();
            int level = PluginMM.role.model.role.level;
            PluginMM.role.model.role.level = 1;
            var notice_go = PanelView.Notice();
            var apply_field = typeof(LoversControl).GetField("_marry_apply_panel", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            mygui2.MyPanel2 apply = null;
            try
            {
                Assert.Equal(Lang.GetString("lovers_btn_apply_marry"), buttons[2].Key); // the talk's btn_area_btn_2
                PanelView.OpenFuncs(); // function 100 closed: its tip, no panel
                buttons[2].Value();
                Assert.Null(apply_field.GetValue(PluginMM.lovers));
                PanelView.OpenFuncs(100);
                buttons[2].Value(); // the model's lovers' info from its start: no lover
                apply = (mygui2.MyPanel2)apply_field.GetValue(PluginMM.lovers);
                Assert.True(apply.IsShow);
                model.lovers_info.lover_cid = 77; // married: the tip instead
                buttons[2].Value();
                Assert.Equal(Lang.GetString("#{lovers_notice_cry5}"), PanelView.Tip());
            }
            finally
            {
                var shown = (System.Collections.IList)typeof(mygui2.MyPanel2).GetField("_show_panel_list", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null);
                shown.Remove(apply);
                apply_field.SetValue(PluginMM.lovers, null);
                PanelView.NoticeBack(notice_go);
                PluginMM.role.model.role.level = level;
                PluginMM.role.model.role = role;
                model.lovers_info.lover_cid = 0;
            }
        }

        [Fact]
        public void OwnRefusalIsKeptButNotShown()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.lovers.model;
            var role = PluginMM.role.model.role;
            var me = new entity.Character();
            me.id = 1001;
            PluginMM.role.model.role = me;
            int refusals = 0;
            Action on_refuse = () => refusals++;
            model.RecvMarryRefuseEvent += on_refuse;
            try
            {
                var msg = new B2C_LOVERS_REFUSE_MARRY();
                msg.refuse_cid = 1001; // the role itself refused: the answer to its own choice
                msg.refuse_nick = "Alice";
                int opcode = (int)OpCodes_S2C.B2C_LOVERS_REFUSE_MARRY;
                object decoded = Wire.EncodeDecode(B2C_LOVERS_REFUSE_MARRY.GetPBMsgInfo(), msg, opcode);

                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, decoded));
                Assert.Equal("Alice", model.marry_refuse_data.refuse_nick);
                Assert.Equal(0, refusals);
            }
            finally
            {
                model.RecvMarryRefuseEvent -= on_refuse;
                PluginMM.role.model.role = role;
            }
        }

        // the lover's answer to the role's summons: op 2 (refused) shows LOVER_ZHAOHUAN_REFUSE, op 1 (coming) no tip
        [Fact]
        public void RefusedSummonsShowsTheRefusalTip()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var role = PluginMM.role.model.role;
            var me = new entity.Character();
            me.gcid = 501;
            PluginMM.role.model.role = me;
            var notice_go = PanelView.Notice();
            try
            {
                var msg = new B2C_LOVERS_EVOKE_CHOICE();
                msg.gcid = 502;
                msg.op_id = 1;
                PanelView.Dispatch(B2C_LOVERS_EVOKE_CHOICE.GetPBMsgInfo(), msg, OpCodes_S2C.B2C_LOVERS_EVOKE_CHOICE);
                Assert.Null(PanelView.Tip());
                msg.op_id = 2;
                PanelView.Dispatch(B2C_LOVERS_EVOKE_CHOICE.GetPBMsgInfo(), msg, OpCodes_S2C.B2C_LOVERS_EVOKE_CHOICE);
                Assert.Equal(Lang.GetString("LOVER_ZHAOHUAN_REFUSE"), PanelView.Tip());
            }
            finally
            {
                PanelView.NoticeBack(notice_go);
                PluginMM.role.model.role = role;
            }
        }

        [Fact]
        public void MarriedUntilTheDivorceEnds()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.lovers.model;
            var lovers_info = model.lovers_info;
            try
            {
                model.OnRestart(); // the model's new lovers' info: no lover
                Assert.Equal(1, (int)model.lovers_info.appear.gender);
                Assert.Empty(model.lovers_info.marry_gifts);
                Assert.False(model.IsMarried());

                model.lovers_info.lover_cid = 77;
                Assert.True(model.IsMarried());
                model.lovers_info.divorce_status = 1; // divorce asked: married until its time runs out
                model.lovers_info.divorce_timeout_time = TimeUtils.GetServerTimeSec() + 3600;
                Assert.True(model.IsMarried());
                model.lovers_info.divorce_timeout_time = TimeUtils.GetServerTimeSec() - 1;
                Assert.False(model.IsMarried());
                model.lovers_info.divorce_status = 3; // divorced
                Assert.False(model.IsMarried());
            }
            finally
            {
                model.lovers_info = lovers_info;
            }
        }

        // a divorce under way marks the main UI's lovers button (UIRidea1) until the role has seen the divorce panel
        // (LoversDivorcePanel saves the key LoversControl's AddDelDivorceRedFlag reads; the two spelled it apart and the
        // mark never went)
        [Fact]
        public void SeenDivorcePanelClearsTheDivorceMark()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.lovers.model;
            var lovers_info = model.lovers_info;
            var role = PluginMM.role.model.role;
            int timeout = TimeUtils.GetServerTimeSec() + 3600;
            PluginMM.role.model.role = new entity.Character { id = 1001, level = 1 }; // (the open function's level condition)
            UnityEngine.GameObject go = null;
            try
            {
                PanelView.OpenFuncs(100);
                model.OnRestart();
                model.lovers_info.lover_cid = 77;
                model.lovers_info.divorce_status = 1; // the role asked for a divorce: married until its time runs out
                model.lovers_info.divorce_req_cid = 1001;
                model.lovers_info.divorce_timeout_time = timeout;
                PluginMM.lovers.AddDelDivorceRedFlag();
                Assert.True(mygui2.UILogic.HasFlag(PluginMM.mainui.UIRidea1));

                var panel = new LoversDivorcePanel(); // as ShowDivorcePanel makes it
                panel.DivorceViewedEvent += (Action)Delegate.CreateDelegate(typeof(Action), PluginMM.lovers, "OnDivorceViewedEvent");
                go = PanelView.Show("loversdivorcepanel.json", panel);
                Assert.False(mygui2.UILogic.HasFlag(PluginMM.mainui.UIRidea1));
            }
            finally
            {
                PanelView.Hide(go);
                PanelView.OpenFuncs();
                MyPlayerPrefs.DeleteKey(UI_Name.LabelStr + PluginMM.mainRole.model.area_id + "_1001_1_" + timeout);
                mygui2.UILogic.RemoveFlag(PluginMM.mainui.UIRidea1);
                PluginMM.role.model.role = role;
                model.lovers_info = lovers_info;
            }
        }

        // the marry apply panel (the marry NPC's apply-marry: ShowMarryApplyPanel) is left by its close button (MyPanel2's
        // default btn_close): its code hides only after an apply, so a player with no one to pick could not leave it
        [Fact]
        public void MarryApplyPanelClosesWithoutAnApply()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var panel = new MarryApplyPanel();
            var go = PanelView.Show("marryapplypanel.json", panel);
            try
            {
                Assert.Same(panel, PanelView.ClickHides(go, "btn_close"));
            }
            finally
            {
                PanelView.Hide(go);
            }
        }

        // the marriage friend pick (MarrySelPanel, from MarryApplyPanel's AddNPC) is left by its close button (MyPanel2's
        // default btn_close) without a pick, also before the friends come or with none, when the panel hides all but
        // its frame (open), greeting and error: the view had no close, so only a picked friend hid it
        [Fact]
        public void MarrySelPanelClosesWithoutAPick()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            UnityEngine.GameObject go = null;
            try
            {
                var panel = new MarrySelPanel();
                go = PanelView.Show("marryselpanel.json", panel); // asks the friends; none yet
                Assert.True(PanelView.Find(go, "error").activeSelf);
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
