using UnityEngine;

/// <summary>
/// 界面条目上的常驻特效: go 的子节点 id 下的 frame 节点上显示 (或清掉) 特效 effect_id
/// </summary>
public static class ItemEffectUtils
{
    public static void SetItemEffect(GameObject go, string id, string frame, string effect_id, bool show)
    {
        GameObject node = mygui_ext.FindChild(go, id, false, false);
        if (node == null)
            return;
        GameObject target = mygui_ext.FindChild(node, frame, false, false);
        if (target == null)
            target = node;
        BaseApp.simpleEffect.ClearEffect(target.transform);
        if (show && !string.IsNullOrEmpty(effect_id))
            BaseApp.simpleEffect.AddEffect(effect_id, Vector3.zero, 0f, float.MaxValue, null, target.transform, null, true, false);
    }
}
