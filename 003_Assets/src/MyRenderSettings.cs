using UnityEngine;

// 房间摄像机渲染时用的环境设置 (见 RoomConfig.settings)
public class MyRenderSettings
{
    public Color ambientLight;

    public void Apply()
    {
        RenderSettings.ambientLight = ambientLight;
    }
}
