using UnityEngine;

/// <summary>
/// 房间相机的渲染设置: 相机渲染时打开 activeWhenRender (房间的灯光), 渲染完关掉.
/// CustomRoom.AddDefaultRoomConfig 加在房间相机上; 借用房间相机的界面把它关掉.
/// </summary>
public class RoomConfig : MonoBehaviour
{
    public GameObject activeWhenRender;

    void OnPreRender()
    {
        if (enabled && activeWhenRender != null)
            activeWhenRender.SetActive(true);
    }

    void OnPostRender()
    {
        if (activeWhenRender != null)
            activeWhenRender.SetActive(false);
    }
}
