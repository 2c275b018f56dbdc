namespace mainui
{
    using UnityEngine;
    using UnityEngine.EventSystems;

    // 主界面背景上的点击: 交给场景 (点物件/地面)
    internal class TouchScreenHandler : UIBehaviour, IPointerClickHandler
    {
        public void OnPointerClick(PointerEventData eventData)
        {
            PluginMM.scene.TouchScreen(eventData.GetPositionYDown());
        }
    }
}
