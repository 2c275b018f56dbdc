using System.Collections;
using System.Collections.Generic;
using PackFacebook;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Facebook share: the server's friend info reaches FacebookModel through the handler it registers in OnAppInit.
    [Collection("UnityPlayerLoop")]
    public class FacebookShareTests
    {
        static build_conf Conf(int level, int friends)
        {
            var c = new build_conf();
            c.level = level;
            c.friend_num = friends;
            c.reward = new Hashtable();
            return c;
        }

        [Fact]
        public void FriendInfoAnswerReachesModel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.facebook.model;
            int friend_updates = 0, donate_updates = 0;
            Action on_friend = () => friend_updates++;
            Action on_donate = () => donate_updates++;
            model.OnFriendInfoUpdate += on_friend;
            model.OnDonateInfoUpdate += on_donate;
            try
            {
                var fb = new facebook_info();
                fb.fb_id = "fb42";
                fb.picture = "";
                fb.name = "Bob";
                var ch = new facebook_ch();
                ch.id = 42;
                ch.level = 12;
                ch.nick = "Bob";
                ch.prof = 1;
                var friend = new fb_friend();
                friend.player_id = 42;
                friend.fb_info = fb;
                friend.fb_ch = ch;
                var donates = new donate_info();
                donates.send_pids = new List<uint>();
                donates.recv_pids = new List<uint> { 42 };
                donates.last_donate = 0;
                donates.has_fetch_num = 0;
                donates.endurance = 2;
                donates.max_num = 5;
                var build = new build_info();
                build.level_2_conf = new List<build_conf> { Conf(2, 5), Conf(1, 1) };
                var msg = new B2C_FACEBOOK_GET_FRIEND_INFO();
                msg.build_level = 3;
                msg.friends = new List<fb_friend> { friend };
                msg.donates = donates;
                msg.build = build;
                msg.mark_reward = new Hashtable();
                int opcode = (int)OpCodes_S2C.B2C_FACEBOOK_GET_FRIEND_INFO;
                object decoded = Wire.EncodeDecode(B2C_FACEBOOK_GET_FRIEND_INFO.GetPBMsgInfo(), msg, opcode);

                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, decoded));
                Assert.Equal(1, friend_updates);
                Assert.Equal(1, donate_updates);
                Assert.Equal(3, model.citylevel);
                Assert.Equal("Bob", model.GetFriendByPid(42).fb_info.name);
                Assert.Equal(1, model.BuildInfo.level_2_conf[0].level); // the city's levels sort ascending
                Assert.Equal(2, model.BuildInfo.level_2_conf[1].level);
            }
            finally
            {
                model.OnFriendInfoUpdate -= on_friend;
                model.OnDonateInfoUpdate -= on_donate;
                model.OnRestart();
            }
        }

        static donate_info Donates(uint last_donate)
        {
            var d = new donate_info();
            d.send_pids = new List<uint> { 7 };
            d.recv_pids = new List<uint> { 8 };
            d.last_donate = last_donate;
            d.has_fetch_num = 0;
            d.endurance = 1;
            d.max_num = 5;
            return d;
        }

        [Fact]
        public void DonatesOfAnEarlierDayAreForgotten()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            TimeUtils.SetServerTime(TimeUtils.GetClientTimeMs(), System.DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(), 0);
            TimeUtils.UpdateFrame();
            var model = PluginMM.facebook.model;
            uint now = (uint)TimeUtils.GetServerTimeSec();
            var msg = new B2C_FACEBOOK_DONATE_RECV();

            msg.donates = Donates(now);
            Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.B2C_FACEBOOK_DONATE_RECV, msg));
            Assert.Single(model.DonateInfo.send_pids); // today's stay
            Assert.Single(model.DonateInfo.recv_pids);

            msg.donates = Donates(now - 2 * 86400);
            Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.B2C_FACEBOOK_DONATE_RECV, msg));
            Assert.Empty(model.DonateInfo.send_pids); // two days old: a new day starts empty
            Assert.Empty(model.DonateInfo.recv_pids);
            Assert.Equal(1, model.DonateInfo.endurance);
        }

        class CityPage : FBFriendshipCityLogic
        {
            public void BindTo(UnityEngine.GameObject go) { Bind1(go); }
        }

        static B2C_FACEBOOK_GET_FRIEND_INFO CityInfo(int friends)
        {
            var msg = new B2C_FACEBOOK_GET_FRIEND_INFO();
            msg.build_level = 2; // the top level of the two
            msg.friends = new List<fb_friend>();
            for (int i = 0; i < friends; i++)
                msg.friends.Add(new fb_friend());
            msg.build = new build_info();
            msg.build.level_2_conf = new List<build_conf> { Conf(1, 1), Conf(2, 5) };
            return msg;
        }

        // the friendship city page (an operations-activity tab; no view: OpeActivityPanel hangs its pages under a node
        // and loads their views by names only hidden strings hold) listens to the friend info from its init (its
        // handler was never subscribed): at the top level its label counts the friends the server's latest answer sends
        [Fact]
        public void CityPageRedrawsItsFriendCountOnTheFriendAnswer()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            PanelView.Ready(); // the city picture asks for its bundle
            var model = PluginMM.facebook.model;
            var root = PanelView.Node(null, "fbfriendshipcity");
            var label = PanelView.Node(root, "Frame_OfficialLikesUnlockingCityFrames1/Label").AddComponent<UnityEngine.UI.Text>();
            PanelView.Node(root, "Frame_OfficialLikesUnlockingCityFrames1/Frame_MaxCity").AddComponent<UnityEngine.UI.Text>();
            PanelView.Node(root, "Frame_OfficialLikesUnlockingCityFrames1/Frame_MaxCity/Frame_Image").AddComponent<UnityEngine.UI.RawImage>();
            PanelView.Node(root, "Frame_OfficialLikesEnterUnlockFrames1");
            PanelView.Node(root, "Frame_EnterDoubleCoinCallFrames2").AddComponent<UnityEngine.UI.Button>();
            PanelView.Node(root, "Frame_ButtonInviteFrames11");
            try
            {
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.B2C_FACEBOOK_GET_FRIEND_INFO, CityInfo(0)));
                new CityPage().BindTo(root);
                root.SetActive(true);
                Assert.EndsWith("(0)", label.text);
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.B2C_FACEBOOK_GET_FRIEND_INFO, CityInfo(2)));
                Assert.EndsWith("(2)", label.text);
            }
            finally
            {
                root.SetActive(false);
                UnityEngine.Object.DestroyImmediate(root);
                model.OnRestart();
            }
        }
    }
}
