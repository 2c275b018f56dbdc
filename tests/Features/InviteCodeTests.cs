using System.Collections.Generic;
using PackInviteCode;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Invite code: the server's invitee list reaches InviteCodeModel through the handler it registers in OnAppInit.
    [Collection("UnityPlayerLoop")]
    public class InviteCodeTests
    {
        static PackInviteCode.InviteCodeInvitee Invitee(int cid, int fight, byte is_new)
        {
            var i = new PackInviteCode.InviteCodeInvitee();
            i.invitee_area_id = 1;
            i.invitee_player_id = (uint)cid;
            i.invitee_cid = cid;
            i.invitee_level = 30;
            i.invitee_prof = 1;
            i.invitee_gender = 1;
            i.invitee_vip = 0;
            i.invitee_guid = "g" + cid;
            i.invitee_nick = "n" + cid;
            i.invitee_fight_capacity = fight;
            i.is_new = is_new;
            return i;
        }

        [Fact]
        public void InviteeListAnswerReachesModel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var role_model = PluginMM.role.model;
            var old_role = role_model.role;
            if (role_model.role == null)
                role_model.role = new entity.Character();
            var model = PluginMM.invite_code.model;
            int updates = 0;
            Action on_update = () => updates++;
            model.InviteeUpdateEvent += on_update;
            try
            {
                // on the wire as the server sends it (the invitees' own fields only hidden strings name: an empty list)
                var msg = new B2C_INVITE_CODE_GET_INVITEE();
                msg.last_up_time = 77;
                msg.arr_invitee = new List<PackInviteCode.InviteCodeInvitee>();
                int opcode = (int)OpCodes_S2C.B2C_INVITE_CODE_GET_INVITEE;
                object decoded = Wire.EncodeDecode(B2C_INVITE_CODE_GET_INVITEE.GetPBMsgInfo(), msg, opcode);

                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, decoded));
                Assert.Equal(1, updates);
                Assert.Equal(77, model.LastUpTime);
                Assert.Empty(model.InviteeList);
            }
            finally
            {
                model.InviteeUpdateEvent -= on_update;
                model.OnRestart();
                role_model.role = old_role;
            }
        }

        [Fact]
        public void InviteesSortByFightCapacityAndNewOneIsFlagged()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var role_model = PluginMM.role.model;
            var old_role = role_model.role;
            if (role_model.role == null)
                role_model.role = new entity.Character();
            var model = PluginMM.invite_code.model;
            try
            {
                var msg = new B2C_INVITE_CODE_GET_INVITEE();
                msg.last_up_time = 5;
                msg.arr_invitee = new List<PackInviteCode.InviteCodeInvitee> { Invitee(1, 100, 0), Invitee(2, 900, 1), Invitee(3, 400, 0) };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.B2C_INVITE_CODE_GET_INVITEE, msg));

                Assert.Equal(new[] { 2, 3, 1 }, model.InviteeList.ConvertAll(i => i.invitee_cid).ToArray());
                Assert.Equal("n2", model.InviteeList[0].invitee_nick);
                Assert.True(model.is_has_new_invitee);

                // a second list replaces the first
                msg.arr_invitee = new List<PackInviteCode.InviteCodeInvitee> { Invitee(4, 10, 0) };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.B2C_INVITE_CODE_GET_INVITEE, msg));
                Assert.Single(model.InviteeList);
            }
            finally
            {
                model.OnRestart();
                role_model.role = old_role;
            }
        }

        // a used invite code (B2C_INVITE_CODE_USE) shows the game's tip and asks for the invite rewards (special reward sort 4)
        [Fact]
        public void UsedCodeAsksForTheInviteRewards()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var sent = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => sent.Add(text);
            UnityEngine.Application.logMessageReceived += on_log;
            try
            {
                int opcode = (int)OpCodes_S2C.B2C_INVITE_CODE_USE;
                object decoded = Wire.EncodeDecode(B2C_INVITE_CODE_USE.GetPBMsgInfo(), new B2C_INVITE_CODE_USE(), opcode);
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, decoded));
                Assert.Contains(sent, x => x.Contains("C2M_REWARD_SPECIAL_INFO_GET"));
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                PluginApp.network = network;
            }
        }
    

        // the invite page (InviteInfoLogic, on the children its code looks up; no view: OpeActivityPanel hangs its
        // pages under a node and loads their views by names only hidden strings hold) asks for the invitees as it
        // shows; the answer's new invitee now shows the page's mark (icon_guide1): UpdateUI never heard
        // InviteeUpdateEvent
        class InvitePage : InviteInfoLogic
        {
            public void BindTo(UnityEngine.GameObject go) { Bind1(go); }
        }

        [Fact]
        public void InvitePageMarksANewInviteeOnItsAnswer()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var network = PluginApp.network;
            if (network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var role_model = PluginMM.role.model;
            var old_role = role_model.role;
            role_model.role = new entity.Character();
            var root = PanelView.Node(null, "invite_page");
            PanelView.Node(root, "TopAnchor/input_code").AddComponent<UnityEngine.UI.InputField>();
            foreach (var name in new[] { "Grid_Attachment", "btn_enter", "btn_Receive", "money_tips" })
                PanelView.Node(root, "TopAnchor/" + name);
            PanelView.Node(root, "btn_copy").AddComponent<UnityEngine.UI.Button>();
            PanelView.Node(root, "invite_code").AddComponent<UnityEngine.UI.Text>();
            var mark = PanelView.Node(root, "icon_guide1");
            root.SetActive(false);
            var page = new InvitePage();
            try
            {
                page.BindTo(root);
                root.SetActive(true);
                Assert.False(mark.activeSelf);
                var msg = new B2C_INVITE_CODE_GET_INVITEE();
                msg.last_up_time = 77;
                msg.arr_invitee = new List<PackInviteCode.InviteCodeInvitee> { Invitee(5, 100, 1) };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.B2C_INVITE_CODE_GET_INVITEE, msg));
                Assert.True(mark.activeSelf);
            }
            finally
            {
                root.SetActive(false);
                UnityEngine.Object.DestroyImmediate(root);
                PluginMM.invite_code.model.OnRestart();
                role_model.role = old_role;
                PluginApp.network = network;
            }
        }
    }
}
