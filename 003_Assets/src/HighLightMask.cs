using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// 高亮遮罩: 盖住界面, 只露出 targetRectTransform 所在的区域 (射击活动的靶子框)
/// </summary>
public class HighLightMask : UIBehaviour
{
    public Camera uiCamera;
    public RectTransform targetRectTransform;
}
