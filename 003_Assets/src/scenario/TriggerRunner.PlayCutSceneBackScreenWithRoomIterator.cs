using System.Collections;

namespace scenario
{
    internal partial class TriggerRunner
    {
        // 黑屏后在房间场景里播放过场 (见 RunLogin)
        class PlayCutSceneBackScreenWithRoomIterator : RunnerIterator
        {
            public string room_res_id;
            public PlayCutSceneFunc play_fn;

            public PlayCutSceneBackScreenWithRoomIterator(int state)
            {
            }

            protected override IEnumerator Body()
            {
                return _trunner.RunLogin(room_res_id, play_fn);
            }
        }
    }
}
