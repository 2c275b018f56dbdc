using UnityEngine;

/// <summary>
/// 场景资源中记录一组光照贴图 (远/近) 的组件
/// </summary>
public class LightmapDataBehaviour : MonoBehaviour
{
    public Texture2D far;
    public Texture2D near;
}
