/*
 * Looks up a signal item string by id in values, returning "-" when the id has no entry.
 */
using System.Collections.Generic;

namespace entity
{
    // 信号道具表: id -> "道具1-道具2"
    public class SignalData
    {
        public Dictionary<string, string> values = new Dictionary<string, string>();

        public string GetValue(string id)
        {
            string value;
            if (values.TryGetValue(id, out value))
                return value;
            return "-";
        }
    }
}
