/*
 * Two records: a ranking row with rank, score and gcid, and an award step whose DayAwardInfo list
 * stays null until assigned.
 */
using System;
using System.Collections.Generic;

using UnityEngine;


namespace entity
{
    public class SnowmanRankInfo
    {
        // 这些信息都由svr给出
        public int rank;	// 排名
        public string nick;	// 昵称
        public int score;	// 积分
        public int prof;
        public System.UInt64 gcid;
    }

    public class SnowmanAwardInfo
    {
        public int step_id;	// 阶梯
        public List<DayAwardInfo> equips;
    }
}
