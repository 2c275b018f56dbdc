using System;
using System.Collections.Generic;
using entity;
using PackHHJTollgate;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // HHJ tollgate: its messages serve the DHH tollgate. The chapters' answer with no chapter of the role's yet reaches
    // DHHTollgateModel and starts every chapter of the table unpassed (the chapter's own field names are scrambled
    // text no property matches, so a chapter with data cannot be sent).
    [Collection("UnityPlayerLoop")]
    public class HHJTollgateTests
    {
        [Fact]
        public void EmptyChapterAnswerStartsTheTablesChaptersUnpassed()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.dhh_tollgate.model;
            var saved = DB.HHJChapterBaseList;
            DB.HHJChapterBaseList = new List<HHJChapterBase>
            {
                new HHJChapterBase { id = 2, title = "chapter 2" },
                new HHJChapterBase { id = 1, title = "chapter 1" },
            };
            int updates = 0;
            Action on_update = () => updates++;
            model.OnChapterListUpdate += on_update;
            try
            {
                var msg = new M2C_HHJ_TOLLGATE_CHAPTER_ALLINFO_GET();
                msg.arr_ch_chapter = new List<PackHHJTollgate.HHJChapter>();
                int opcode = (int)OpCodes_S2C.M2C_HHJ_TOLLGATE_CHAPTER_ALLINFO_GET;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(M2C_HHJ_TOLLGATE_CHAPTER_ALLINFO_GET.GetPBMsgInfo(), msg, opcode)));

                Assert.Equal(1, updates);
                Assert.True(model.is_recv_chapters);
                Assert.Equal(new[] { 1, 2 }, model.ChapterList.ConvertAll(c => c.chapter_id).ToArray()); // sorted by id
                Assert.All(model.ChapterList, c => { Assert.Equal(0, c.is_all_pass); Assert.Empty(c.pass_scene_ids); });
                Assert.Same(model.ChapterList[1], model.ChaptersMap[2]);
            }
            finally
            {
                model.OnChapterListUpdate -= on_update;
                DB.HHJChapterBaseList = saved;
                model.OnRestart();
            }
        }
    }
}
