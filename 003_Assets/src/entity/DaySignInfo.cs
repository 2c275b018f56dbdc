/*
 * One sign-in day: its number, its award_date string and a list of DayAwardInfo awards.
 */
using System.Collections.Generic;

namespace entity
{
    public class DaySignInfo
    {
        public int day_num;
        public string award_date;
        public List<DayAwardInfo> equips;
    }
}
