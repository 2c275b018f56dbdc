using UnityEngine;

// 挂在房间摄像机上: target 的模型渲染到小尺寸的 RenderTexture 时的贴图 mipmap 修正
class FixMipMap : MonoBehaviour
{
    public GameObject target;
}
