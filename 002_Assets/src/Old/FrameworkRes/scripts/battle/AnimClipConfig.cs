/*
 * Converts a flat table of text values into per-animation hit, end and length times.
 * ParseAnimTimeInfo fills a shared float table. GetAnimTimeInfo builds each path's entry on its
 * first request and caches it, so parsing has to happen before that first lookup.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;

public class AnimTimeInfo
{
    public float hit;

    public float end;

    public float length;

    public static AnimTimeInfo Default;

    static AnimTimeInfo()
    {
        Default = new AnimTimeInfo();
        Default.length = 1.0f;
        Default.hit = Default.length * 0.5f;
        Default.end = Default.length * 0.9f;
    }
}

public static class AnimClipConfig
{
    private static Dictionary<string, float> _config = new Dictionary<string,float>();

    private static Dictionary<string, AnimTimeInfo> _time_info = new Dictionary<string, AnimTimeInfo>();

    public static void ParseAnimTimeInfo(Dictionary<string, string> dict)
    {
        foreach(var kv in dict)
        {
            // float.Parse throws on text that is not a number. A repeated key keeps the last
            // value.
            _config[kv.Key] = float.Parse(kv.Value, CultureInfo.InvariantCulture);
        }
    }

    public static AnimTimeInfo GetAnimTimeInfo(string fname)
    {
        AnimTimeInfo info;
        if(! _time_info.TryGetValue(fname, out info))
        {
            info = new AnimTimeInfo();
			// The entry is cached before its fields are filled. It is never rebuilt, even if more
			// values are parsed later.
			_time_info.Add(fname, info);
                        
            // The cache is keyed by the full path, but table keys use the bare file name:
            // "fx/attack.anim" reads "attack.Length", "attack.EventFire" and "attack.EventEnd".
            string name = Path.GetFileNameWithoutExtension(fname);
            if (!_config.TryGetValue(name + ".Length", out info.length))
            {
                info.length = AnimTimeInfo.Default.length;
                Log.LogInfo("GetAnimTimeInfo, cand find name:{0}, use default!", name);
            }
            
            if (!_config.TryGetValue(name + ".EventFire", out info.hit))
            {
                // Missing times come from this entry's own length: a length of 2.0 gives hit 1.0
                // and end 1.8.
                info.hit = info.length * 0.5f;
            }
            if (!_config.TryGetValue(name + ".EventEnd", out info.end))
            {
                info.end = info.length * 0.9f;
            }
        }
        return info;
    }

    public static float GetAnimLength(string fname)
    {
        AnimTimeInfo info = GetAnimTimeInfo(fname);
        return (info != null) ? info.length : 0.0f;
    }
}
