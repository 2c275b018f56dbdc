using UnityEngine;

// 通用的小工具和常量
public static class GameCommon
{
    public static class Common
    {
        public const string CHAT_URL_PREFIX = "CHAT_URL_PREFIX"; // 聊天里链接的前缀; value not fixed by the code
    }

    // 从角度 from 转到 to 最近的方向: 1 角度增加, -1 角度减少
    public static float get_clockdir(float from, float to)
    {
        return Mathf.DeltaAngle(from, to) >= 0f ? 1f : -1f;
    }
}
