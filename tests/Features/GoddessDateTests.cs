using System;
using PackGoddess;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Goddess date: the server's date state reaches GoddnessDateModel through the handler it registers in OnAppInit (the
    // message's field names only hidden strings hold, so it is handed to the opcode map as decoded, not through the
    // codec); the client data "phrase_q1,q2,..." gives the phrase and the question list.
    [Collection("UnityPlayerLoop")]
    public class GoddessDateTests
    {
        static M2C_GODDESS_MIHUI_BATTLE_INFO Info(string client_data)
        {
            var msg = new M2C_GODDESS_MIHUI_BATTLE_INFO();
            msg.goddess_id = 101;
            msg.times = 2;
            msg.data = new C2M_GODDESS_HIHUI_UPLOAD();
            msg.data.score = 80;
            msg.data.status = 1;
            msg.data.client_data = client_data;
            return msg;
        }

        [Fact]
        public void ServerDateInfoFillsModelAndEmptyClientDataClearsQuestions()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.goddness_date.model;
            int updates = 0;
            Action on_update = () => updates++;
            model.EventUpdate += on_update;
            try
            {
                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_GODDESS_MIHUI_BATTLE_INFO, Info("3_-1,Exam:questions,101")));
                Assert.Equal(1, updates);
                Assert.Equal(101, model.GoddessID);
                Assert.Equal(80, model.Score);
                Assert.Equal(2, model.ScoreTimes);
                Assert.Equal(3, model.Phrase);
                Assert.Equal(new[] { "-1", "Exam:questions", "101" }, model.QuestionType.ToArray());

                Assert.True(OpcodeMap.DispatchProbuf((uint)OpCodes_S2C.M2C_GODDESS_MIHUI_BATTLE_INFO, Info("")));
                Assert.Equal(0, model.Phrase);
                Assert.Empty(model.QuestionType);
            }
            finally
            {
                model.EventUpdate -= on_update;
                model.OnRestart();
            }
        }
    }
}
