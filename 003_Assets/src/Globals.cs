using System;

/// <summary>
/// 配对彩蛋 (match egg) 的房间状态和配对条件类型, 及 ToInt
/// </summary>
public static class Globals
{
    // MatchRoom.room_status: 1 空房间, 可放宠物 (MatchPetListPanel 以 1 为没有宠物的房间); 2 配对中; 4 已结束 (matcheggLogic)
    public enum MatchEgg_Condition_State
    {
        FREE = 1,
        BUSY = 2,
        FINISH = 4,
    }

    // 配对条件: conditions 的第 n 位 = 宠物 sort_id n; values not fixed by the code
    public enum MatchEgg_Condition_Type
    {
        SHUI = 1,
        HUO = 2,
        TU = 3,
        JIN = 4,
    }

    public static int ToInt(Enum value)
    {
        return Convert.ToInt32(value);
    }
}
