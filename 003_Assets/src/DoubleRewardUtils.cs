/*
 * Adds a temporary badge to a GameObject only when the server's reward_double_wanfa_ids list
 * contains the given wanfa_id, and otherwise does nothing. The x2 badge shakes with a 2-unit
 * vertical offset, while the 200p badge runs scale and alpha animations.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

static class DoubleRewardUtils {
    /// <summary>
    /// 判断奖励双倍功能是否全局开启
    /// </summary>
    public static bool IsGlobalOpen(int wanfa_id) {
        var ids = PluginMM.server_info.model.server_info_data.reward_double_wanfa_ids;
        // Zero or negative ids and a null list both count as closed.
        if (wanfa_id > 0 && ids != null) {
            return ids.Contains(wanfa_id);
        } else {
            return false;
        }
    }

    public static void AddFlag_x2(int wanfa_id, object go, Vector2 flag_anchor, Vector2 flag_pos) {
        if (IsGlobalOpen(wanfa_id)) {
            // go must be a GameObject, or the cast throws.
            var flag_go = GuiUtils2.AddTempGo((GameObject)go, "double_award_multi_flag", true, flag_anchor, flag_pos, "sprite_mulity_2");
            PosShakeAnim pos_shaker = GameObjectUtils.GetOrCreateComponent<PosShakeAnim>(flag_go);
            pos_shaker.offset = new Vector3(0, 2, 0);
        }
    }

    public static void AddFlag_200p(int wanfa_id, object go, Vector2 flag_anchor, Vector2 flag_pos) {
        if (IsGlobalOpen(wanfa_id)) {
            var flag_go = GuiUtils2.AddTempGo((GameObject)go, "double_award_multi_flag", true, flag_anchor, flag_pos, "sprite_mulity_200plus");
            // The scale and alpha animations share this 0.2-second duration and ease-in curve, so
            // they run in step.
            float time = 0.2f;
            var easeFunc = new easing.EaseFunc(easing.Quint.easeIn);
            Task.Run(flag_go.transform.PlayScale(5f, time, easeFunc));
            Image img = flag_go.GetComponent<Image>();
            Task.Run(img.canvasRenderer.ChangeAlpha(0f, 1f, time, false, easeFunc));
        }
    }
}
