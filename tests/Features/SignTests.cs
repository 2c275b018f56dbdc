extern alias server;
using System;
using System.Collections.Generic;
using PackSign;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Sign-in: the server's sign info reaches SignModel through the handlers it registers in OnAppInit, as the game joins it.
    [Collection("UnityPlayerLoop")]
    public class SignTests
    {
        static object Decoded(long signed_days, long last_signed_sec, int signed_8days = 0, long last_8day_sec = 0, long login_sec = 0)
        {
            var sign = new Sign();
            sign.signed_days_num = (int)signed_days;
            sign.signed_8days_num = signed_8days;
            sign.last_signed_day = last_signed_sec;
            sign.last_signed_8day = last_8day_sec;
            sign.accum_time = 0;
            sign.login_time = login_sec;
            var msg = new M2C_SIGN_GET_INFO();
            msg.sign = sign;
            return Wire.EncodeDecode(M2C_SIGN_GET_INFO.GetPBMsgInfo(), msg, (int)OpCodes_S2C.M2C_SIGN_GET_INFO);
        }

        [Fact]
        public void ServerSignInfoReachesModelWithTodaysState()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            TimeUtils.SetServerTime(TimeUtils.GetClientTimeMs(), System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), 0);
            TimeUtils.UpdateFrame();
            var model = PluginMM.sign.model;
            int updates = 0;
            Action on_update = () => updates++;
            model.OnSignUpdate += on_update;
            try
            {
                // 3 days signed, the last one 40 days ago (another day of the month): today can be signed
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_SIGN_GET_INFO, Decoded(3, TimeUtils.GetServerTimeSec() - 40 * 86400)));
                Assert.Equal(1, updates);
                Assert.Equal(3, model.signed_days_num);
                Assert.False(model.TodaySignFlag);
                Assert.Equal(1, model.SignStarDay);
                Assert.Equal(28, model.SignStopDay);
            }
            finally
            {
                model.OnSignUpdate -= on_update;
            }
        }

        [Fact]
        public void SignedTodayAndPastAMonthStartsTheNextMonth()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            TimeUtils.SetServerTime(TimeUtils.GetClientTimeMs(), System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), 0);
            TimeUtils.UpdateFrame();
            var model = PluginMM.sign.model;
            // 30 days signed, the last one now: today is signed, the panel shows days 29 to 56
            Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_SIGN_GET_INFO, Decoded(30, TimeUtils.GetServerTimeSec())));
            Assert.True(model.TodaySignFlag);
            Assert.Equal(29, model.SignStarDay);
            Assert.Equal(56, model.SignStopDay);
        }

        [Fact]
        public void SignedOnThisDayLastMonthLeavesTodayToSign()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            TimeUtils.SetServerTime(TimeUtils.GetClientTimeMs(), System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), 0);
            TimeUtils.UpdateFrame();
            // the last sign a month ago, on the same day of the month: today is not signed yet
            int last = TimeUtils.GetServerTimeSecByDateTime(TimeUtils.GetServerTimeAsDateTime().AddMonths(-1));
            Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_SIGN_GET_INFO, Decoded(3, last)));
            Assert.False(PluginMM.sign.model.TodaySignFlag);
        }

        // Eight-day sign-in: the table's days are the model's count (the Days8 button and Sign8DayPanel follow it);
        // with nothing got, day 1 (no online time) sends C2M_SIGN_8DAY; with day 1 got before today (the open panel
        // redraws on it), day 2 waits for its online time: the timer shows and the button sends nothing
        [Fact]
        public void EightDaySignInGetsTheDaysRewardOnlyAfterItsOnlineTime()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            TimeUtils.SetServerTime(TimeUtils.GetClientTimeMs(), System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), 0);
            TimeUtils.UpdateFrame();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            GoddessPartyTests.LoadItems(repo);
            foreach (string table in new[] { "GoddessBase", "Sign8Day" }) // day 1 shows goddess 101
                DB.ParseAndInitCsvData(table, System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", table + ".xml")));
            var model = PluginMM.sign.model;
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character();
            PluginMM.role.model.role.prof = 1;
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network();
            var sent = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => sent.Add(text);
            UnityEngine.GameObject go = null;
            try
            {
                long now = TimeUtils.GetServerTimeSec();
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_SIGN_GET_INFO, Decoded(0, 0, 0, 0, now)));
                Assert.Equal(8, model.max_8day_num);
                Assert.False(model.is8DayOver());
                Assert.Equal("day 2 reward", model.next_award_name);
                go = PanelView.Show("sign8daypanel.json", new Sign8DayPanel());
                UnityEngine.Application.logMessageReceived += on_log;
                PanelView.Click(go, "Button_LingQu");
                Assert.Contains(sent, x => x.Contains("C2M_SIGN_8DAY"));

                sent.Clear();
                Assert.False(PanelView.Find(go, "Text_Shijian").activeSelf);
                // the open panel redraws on the sign info (its handler was never subscribed)
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_SIGN_GET_INFO, Decoded(0, 0, 1, now - 2 * 86400, now)));
                Assert.True(PanelView.Find(go, "Text_Shijian").activeSelf);
                PanelView.Click(go, "Button_LingQu");
                Assert.DoesNotContain(sent, x => x.Contains("C2M_SIGN_8DAY"));

                // 30 s of day 2's 1200 s left: the timer shows seconds (it showed them as minutes)
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_SIGN_GET_INFO, Decoded(0, 0, 1, now - 2 * 86400, now - 1170)));
                var timer = PanelView.Find(go, "Text_Shijian");
                typeof(mygui2.DynTextBehaviour).GetMethod("Update", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(timer.GetComponent<mygui2.DynTextBehaviour>(), null);
                Assert.Matches("^[0-9]+秒$", timer.GetComponent<UnityEngine.UI.Text>().text);
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                PanelView.Hide(go);
                PluginMM.role.model.role = role;
                PluginApp.network = network;
                DB.Sign8DayList.Clear(); // the other sign-in tests run without the eight-day table
            }
        }

        // day 1 got before today and day 2's online time not passed when the panel first opens: the panel selects day 2
        // as it shows (its toggle not yet enabled in the new copy; the group threw, so no timer showed and the button
        // sent the request early); the timer shows and the button is greyed out
        [Fact]
        public void EightDayPanelOpenedOnDayTwoShowsTheOnlineTimer()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            TimeUtils.SetServerTime(TimeUtils.GetClientTimeMs(), System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), 0);
            TimeUtils.UpdateFrame();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            GoddessPartyTests.LoadItems(repo);
            foreach (string table in new[] { "GoddessBase", "Sign8Day" })
                DB.ParseAndInitCsvData(table, System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", table + ".xml")));
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character();
            PluginMM.role.model.role.prof = 1;
            UnityEngine.GameObject go = null;
            try
            {
                long now = TimeUtils.GetServerTimeSec();
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_SIGN_GET_INFO, Decoded(0, 0, 1, now - 2 * 86400, now - 1170)));
                go = PanelView.Show("sign8daypanel.json", new Sign8DayPanel(), true);
                Assert.NotNull(PanelView.Find(go, "Text_Shijian").GetComponent<mygui2.DynTextBehaviour>());
                Assert.False(PanelView.Find(go, "Button_LingQu").GetComponent<UnityEngine.UI.Button>().interactable);
            }
            finally
            {
                PanelView.Hide(go);
                PluginMM.role.model.role = role;
                DB.Sign8DayList.Clear(); // the other sign-in tests run without the eight-day table
            }
        }

        // SignPanel redraws on the server's answer to a tap on today (its handler was never subscribed): today shows signed
        [Fact]
        public void SignPanelShowsTodaySignedOnTheAnswer()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            TimeUtils.SetServerTime(TimeUtils.GetClientTimeMs(), System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), 0);
            TimeUtils.UpdateFrame();
            string repo = server::GameServer.HttpServer.FindRepoRoot(AppContext.BaseDirectory);
            PanelView.LoadEquipment();
            if (DB.SignBaseList.Count == 0)
                DB.ParseAndInitCsvData("SignBase", System.IO.File.ReadAllText(System.IO.Path.Combine(repo, "003_Assets", "data", "producedata2", "SignBase.xml")));
            var role = PluginMM.role.model.role;
            PluginMM.role.model.role = new entity.Character();
            PluginMM.role.model.role.prof = 1;
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network();
            UnityEngine.GameObject go = null;
            try
            {
                long now = TimeUtils.GetServerTimeSec();
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_SIGN_GET_INFO, Decoded(3, now - 40 * 86400)));
                go = PanelView.Show("signpanel.json", new SignPanel());
                Assert.False(PanelView.Find(PanelView.Find(go, "dayindex4"), "Btn_Sign.Image_signed").activeSelf);
                PanelView.Click(go, "dayindex4"); // sends C2M_SIGN_SIGN for day 4

                var answer = new M2C_SIGN_SIGN();
                answer.sign = ((M2C_SIGN_GET_INFO)Decoded(4, now)).sign;
                int opcode = (int)OpCodes_S2C.M2C_SIGN_SIGN;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(M2C_SIGN_SIGN.GetPBMsgInfo(), answer, opcode)));
                Assert.True(PanelView.Find(PanelView.Find(go, "dayindex4"), "Btn_Sign.Image_signed").activeSelf);
            }
            finally
            {
                PanelView.Hide(go);
                PluginMM.role.model.role = role;
                PluginApp.network = network;
            }
        }

        // Double sign: the server's double-award info reaches DoubleSignModel (its panel's children only hidden strings name)
        [Fact]
        public void ServerDoubleAwardInfoReachesModel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.doublesign.model;
            int updates = 0;
            Action on_update = () => updates++;
            model.OndateUpdate += on_update;
            try
            {
                var msg = new PackDoubleAward.M2C_DOUBLE_AWARD_INFO();
                msg.equip_id = 10071004;
                msg.equip_num = 2;
                msg.award_state = 0;
                int opcode = (int)OpCodes_S2C.M2C_DOUBLE_AWARD_INFO;
                object decoded = Wire.EncodeDecode(PackDoubleAward.M2C_DOUBLE_AWARD_INFO.GetPBMsgInfo(), msg, opcode);

                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, decoded));
                Assert.Equal(1, updates);
                Assert.Equal(10071004, model.info.equip_id);
                Assert.Equal(2, model.info.equip_num);
                Assert.Equal(0, model.info.award_state);
            }
            finally
            {
                model.OndateUpdate -= on_update;
            }
        }
    }
}
