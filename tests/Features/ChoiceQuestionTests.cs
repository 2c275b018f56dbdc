using PackChoiceQuestion;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Choice question (quiz): the server's question reaches ChoiceQuestionModel through the opcode map, as the game
    // joins it; the answer's option is kept on the question and the page hears of both.
    [Collection("UnityPlayerLoop")]
    public class ChoiceQuestionTests
    {
        [Fact]
        public void ServerQuestionAndAnswerReachModel()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var msg = new B2C_CHOICE_QUESTION_INFO();
            msg.question_id = 3;
            msg.option_id = 0;
            msg.state = 1;
            msg.end_time = 2000000000;
            msg.percent = 40;
            var answer = new B2C_CHOICE_QUESTION_ANSWER();
            answer.option_id = 2;
            int updated = 0;
            global::Action on_update = () => updated++;
            var model = PluginMM.choicequs.model;
            model.OnChoiceUpdate += on_update;
            try
            {
                int opcode = (int)OpCodes_S2C.B2C_CHOICE_QUESTION_INFO;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(B2C_CHOICE_QUESTION_INFO.GetPBMsgInfo(), msg, opcode)));
                Assert.Equal(3, model.info.question_id);
                Assert.Equal(0, model.info.option_id); // not answered yet
                opcode = (int)OpCodes_S2C.B2C_CHOICE_QUESTION_ANSWER;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(B2C_CHOICE_QUESTION_ANSWER.GetPBMsgInfo(), answer, opcode)));
            }
            finally
            {
                model.OnChoiceUpdate -= on_update;
            }
            Assert.Equal(2, updated);
            Assert.Equal(2, model.info.option_id);
        }

        // the quiz page (ChoiceQuestionLogic, a page of the operations-activity panel; no view: the panel hangs its
        // pages under a node and loads their views by names only hidden strings hold) asks for the question as it
        // shows; the question's answer now draws the shown page (its redraw was never subscribed)
        [Fact]
        public void ShownPageDrawsTheServersQuestion()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            if (PluginApp.network == null)
                PluginApp.network = new Network(); // as PluginApp's start makes it
            var model = PluginMM.choicequs.model;
            model.info = null; // none yet: the page hides its content
            var root = PanelView.Node(null, "choice_page");
            var content = PanelView.Node(root, "contentGo");
            try
            {
                PanelView.Bind(new ChoiceQuestionLogic(), root);
                Assert.False(content.activeSelf);
                var msg = new B2C_CHOICE_QUESTION_INFO();
                msg.question_id = 999; // no row: the page shows its content and logs the missing question
                msg.option_id = 0;
                msg.state = 1;
                msg.end_time = 2000000000;
                msg.percent = 40;
                int opcode = (int)OpCodes_S2C.B2C_CHOICE_QUESTION_INFO;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(B2C_CHOICE_QUESTION_INFO.GetPBMsgInfo(), msg, opcode)));
                Assert.True(content.activeSelf);
            }
            finally
            {
                UnityEngine.Object.DestroyImmediate(root);
                model.info = null;
            }
        }
    }
}
