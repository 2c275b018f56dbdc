using UnityEngine;

// 编辑器中挂在相机根节点上的标尺源 (CameraControl 只在编辑器里添加)
public class RulerSource : MonoBehaviour
{
}
