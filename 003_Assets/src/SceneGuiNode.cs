using UnityEngine;

/// <summary>
/// 标记场景视图要画调试图形的节点, 由父节点上的 ISceneGuiDrawer 来画
/// </summary>
public class SceneGuiNode : MonoBehaviour
{
}
