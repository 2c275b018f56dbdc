/*
 * Returns a new list of the special rewards with the given sort id, leaving out every entry whose
 * id is below 100. The list is empty if none match.
 */
using entity;
using System.Collections.Generic;

public static class RewardSpecialUtils
{
    public static List<RewardSpecialBase> GetRewardSpecialBasesBySort(int sort_id)//获得类型的特殊
    {
        List<RewardSpecialBase> _temp = new List<RewardSpecialBase>();
        foreach (RewardSpecialBase _base in DB.RewardSpecialBaseList)
        {
            if (_base.id < 100)//屏蔽服务器特殊奖
                continue;
            if (_base.sort_id == sort_id)
                _temp.Add(_base);
        }
        return _temp;//返回
    }
}
