using System.Collections.Generic;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Activation code: the server's answers reach ActivationCodeModel through the handlers it registers in OnAppInit.
    // The messages go to OpcodeMap as decoded objects: their field names only hidden strings hold, so the game's
    // codec can neither encode nor decode them (known, see README).
    [Collection("UnityPlayerLoop")]
    public class ActivationCodeTests
    {
        [Fact]
        public void BatchListAndCodeUsedAnswersReachModel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.act_code.model;
            int got = 0, used = 0;
            System.Action on_got = () => got++;
            System.Action on_used = () => used++;
            model.ActCodeBatchsGetEvent += on_got;
            model.ActCodeUsedEvent += on_used;
            try
            {
                var batch = new PackActivationCode.ActivationCodeBatch();
                batch.activation_code_sort_id = 1;
                batch.activation_prefix = "AB";
                batch.reward_equip_nums = new System.Collections.Hashtable { { 7002, 2 } };
                var msg = new PackActivationCode.B2C_ACTIVATION_CODE_BATCH_GET();
                msg.last_updated = 100;
                msg.activation_code_batchs = new List<PackActivationCode.ActivationCodeBatch> { batch };

                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.B2C_ACTIVATION_CODE_BATCH_GET, msg));
                Assert.Equal(1, got);
                Assert.True(model.ActCodeBatchDic.ContainsKey("AB"));
                Assert.Equal(1, model.ActCodeBatchDic["AB"].activation_code_sort_id);
                Assert.Equal(2, model.ActCodeBatchDic["AB"].reward_equip_nums[7002]);

                // a second list replaces the first
                msg.activation_code_batchs = new List<PackActivationCode.ActivationCodeBatch>();
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.B2C_ACTIVATION_CODE_BATCH_GET, msg));
                Assert.Empty(model.ActCodeBatchDic);

                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.B2C_ACTIVATION_CODE_USE, new PackActivationCode.B2C_ACTIVATION_CODE_USE()));
                Assert.Equal(1, used);
            }
            finally
            {
                model.ActCodeBatchsGetEvent -= on_got;
                model.ActCodeUsedEvent -= on_used;
            }
        }
            class CodePage : ActivationCodeLogic
        {
            public void BindTo(UnityEngine.GameObject go) { Bind1(go); }
        }

        // the settings panel's activation-code page (its node act_code_logic in settingpanel.json) checks a typed code
        // before it asks: an empty one tips please_get_code, one whose first two letters no batch holds
        // err_code_notfound; a batch's code goes out
        [Fact]
        public void CheckCodeTipsAnEmptyOrUnknownCodeAndSendsABatchsCode()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            if (PluginApp.network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            var notice_go = PanelView.Notice();
            var view = PanelView.Load("settingpanel.json"); // the page's node inside the settings panel's view
            var root = PanelView.Find(view, "act_code_logic");
            root.SetActive(false);
            var input = PanelView.Find(root, "GameObject").GetComponent<UnityEngine.UI.InputField>();
            var model = PluginMM.act_code.model;
            var events = typeof(ActivationCodeModel).GetFields(flags);
            var events_saved = new object[events.Length]; // the page subscribes in its init and never leaves
            for (int i = 0; i < events.Length; i++)
                events_saved[i] = events[i].GetValue(model);
            var bag = PluginMM.packageControl.model;
            int bag_size = bag.bagSize;
            var sent = new List<string>();
            UnityEngine.Application.LogCallback on_log = (text, stack, type) => sent.Add(text);
            try
            {
                new CodePage().BindTo(root);
                root.SetActive(true);
                var batch = new PackActivationCode.ActivationCodeBatch();
                batch.activation_code_sort_id = 1;
                batch.activation_prefix = "AB";
                batch.reward_equip_nums = new System.Collections.Hashtable { { 7002, 2 } };
                var msg = new PackActivationCode.B2C_ACTIVATION_CODE_BATCH_GET();
                msg.last_updated = 100;
                msg.activation_code_batchs = new List<PackActivationCode.ActivationCodeBatch> { batch };
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.B2C_ACTIVATION_CODE_BATCH_GET, msg));
                bag.bagSize = bag.packageDic.Count + 1; // room in the bag
                UnityEngine.Application.logMessageReceived += on_log;

                input.text = "  ";
                PanelView.Click(root, "Btn_check_code");
                Assert.Equal(Lang.GetString("please_get_code"), PanelView.Tip());
                input.text = "ZZ123";
                PanelView.Click(root, "Btn_check_code");
                Assert.Equal(Lang.GetString("err_code_notfound"), PanelView.Tip());
                Assert.DoesNotContain(sent, x => x.Contains("C2B_ACTIVATION_CODE_USE"));
                input.text = "AB123";
                PanelView.Click(root, "Btn_check_code");
                Assert.Contains(sent, x => x.Contains("C2B_ACTIVATION_CODE_USE"));
            }
            finally
            {
                UnityEngine.Application.logMessageReceived -= on_log;
                bag.bagSize = bag_size;
                for (int i = 0; i < events.Length; i++)
                    events[i].SetValue(model, events_saved[i]);
                PanelView.NoticeBack(notice_go);
                PanelView.Hide(view);
            }
        }
    }
}
