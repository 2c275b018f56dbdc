using System.Collections;

namespace scenario
{
    /// <summary>
    /// 在自定义房间里播放的过场动画 (TriggerRunner.PlayCutScene_BackScreenWithRoom)
    /// </summary>
    delegate IEnumerator PlayCutSceneFunc(TriggerRunner runner, GuiSceneRoom room);
}
