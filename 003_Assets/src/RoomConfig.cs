using UnityEngine;

/// <summary>
/// 房间相机的渲染设置: 相机渲染时打开 activeWhenRender (房间的灯光), 渲染完关掉.
/// CustomRoom.AddDefaultRoomConfig 加在房间相机上; 借用房间相机的界面把它关掉.
/// </summary>
public class RoomConfig : MonoBehaviour
{
    public GameObject activeWhenRender;
    // 相机渲染时用的环境设置 (渲染完还原环境光)
    public MyRenderSettings settings;
    Color _prev_ambient;

    void OnPreRender()
    {
        if (enabled && activeWhenRender != null)
            activeWhenRender.SetActive(true);
        if (enabled && settings != null)
        {
            _prev_ambient = RenderSettings.ambientLight;
            settings.Apply();
        }
    }

    void OnPostRender()
    {
        if (activeWhenRender != null)
            activeWhenRender.SetActive(false);
        if (enabled && settings != null)
            RenderSettings.ambientLight = _prev_ambient;
    }
}
