using System.Collections.Generic;
using entity;
using PackTollgate;
using Xunit;

namespace Tests.Features
{
    using Assert = Xunit.Assert;

    // Tollgate (main dungeons): the server's answers reach TollgateModel through the opcode map, as the game joins it.
    [Collection("UnityPlayerLoop")]
    public class TollgateTests
    {
        [Fact]
        public void ServerTollgateTimesReachModelAndItsUpdateLeavesNoTimes()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.tollgate.model;
            var updated = new List<int>();
            Action<int> on_update = id => updated.Add(id);
            model.TollgateTimesUpdateEvent += on_update;
            try
            {
                var times = new TollgateTimes();
                times.parent_scene_id = 20001;
                times.times_total = 5;
                times.times_used = 2;
                var msg = new M2C_TOLLGATE_TIMES();
                msg.arr_tollgate_times = new List<TollgateTimes> { times };
                int opcode = (int)OpCodes_S2C.M2C_TOLLGATE_TIMES;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(M2C_TOLLGATE_TIMES.GetPBMsgInfo(), msg, opcode)));

                Assert.True(model.is_recv_times);
                TollgateTimes got = model.GetTollgateTimesBySceneId(20001);
                Assert.Equal(3, got.times_total.Value - got.times_used.Value);
                Assert.Equal(new List<int> { 20001 }, updated);

                var up = new M2C_TOLLGATE_TIMES_UPDATE();
                up.parent_scene_id = 20001;
                up.times_total = 5;
                up.times_used = 5;
                opcode = (int)OpCodes_S2C.M2C_TOLLGATE_TIMES_UPDATE;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(M2C_TOLLGATE_TIMES_UPDATE.GetPBMsgInfo(), up, opcode)));

                got = model.GetTollgateTimesBySceneId(20001);
                Assert.Equal(0, got.times_total.Value - got.times_used.Value);
                Assert.Equal(new List<int> { 20001, 20001 }, updated);
            }
            finally
            {
                model.TollgateTimesUpdateEvent -= on_update;
                model.ClearDataMy();
            }
        }

        // A chapter opens only when the one before it is all passed; before the server's progress arrives the list is empty.
        [Fact]
        public void ChapterAfterAnUnpassedChapterStaysLocked()
        {
            Tests.Scene.PluginStart.FireOnAppInit();
            var model = PluginMM.tollgate.model;
            var saved_list = DB.TollgateChapterBaseList;
            var ch1 = new TollgateChapterBase { id = 1, title = "chapter 1", start_tollgate_id = 20001, tollgate_num = 3 };
            var ch2 = new TollgateChapterBase { id = 2, title = "chapter 2", pre_chapter_id = 1, start_tollgate_id = 20004, tollgate_num = 3 };
            DB.TollgateChapterBaseList = new List<TollgateChapterBase> { ch1, ch2 };
            DB.TollgateChapterBaseMap[1] = ch1;
            DB.TollgateChapterBaseMap[2] = ch2;
            int list_updates = 0;
            Action on_list = () => list_updates++;
            model.ChapterListUpdateEvent += on_list;
            try
            {
                model.ClearDataMy();
                Assert.Empty(model.ChapterList);

                var msg = new M2C_TOLLGATE_CHAPTER_ALLINFO_GET(); // no progress yet: TollgateChapter's field names only hidden strings hold
                int opcode = (int)OpCodes_S2C.M2C_TOLLGATE_CHAPTER_ALLINFO_GET;
                Assert.True(OpcodeMap.DispatchProbuf((uint)opcode, Wire.EncodeDecode(M2C_TOLLGATE_CHAPTER_ALLINFO_GET.GetPBMsgInfo(), msg, opcode)));

                Assert.Equal(1, list_updates);
                Assert.True(model.is_recv_chapters);
                Assert.Equal(new[] { 1, 2 }, model.ChapterList.ConvertAll(c => c.chapter_id).ToArray());
                string lock_desc;
                Assert.True(model.isChapterOpen(ch1, out lock_desc));
                Assert.False(model.isChapterOpen(ch2, out lock_desc));
                Assert.Equal(Lang.GetString("tollgate_chapter_need_pass", "chapter 1"), lock_desc);
            }
            finally
            {
                model.ChapterListUpdateEvent -= on_list;
                model.ClearDataMy();
                DB.TollgateChapterBaseList = saved_list;
                DB.TollgateChapterBaseMap.Remove(1);
                DB.TollgateChapterBaseMap.Remove(2);
            }
        }
    }
}
