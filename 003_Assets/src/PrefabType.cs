/// <summary>
/// SceneResPack 预加载的 prefab 的用途
/// </summary>
public enum PrefabType
{
    SimpleEffect,   // 简单特效
    NoCache,        // 不缓存
    Attachment,     // 挂件
    TmpAppear,      // 临时外观
}
