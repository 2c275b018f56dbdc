/*
 * Converts strings and ints to enum values. Parse ignores case, and on any failure it logs the
 * error and returns the given default. ToObject returns the boxed int if conversion throws.
 */
using System;

public static class EnumUtils
{
    public static T Parse<T>(string str, T def_value)
    {
        try
        {
            return (T)Enum.Parse(typeof(T), str, true);
        }
        catch (Exception e)
        {
            Log.LogError("Enum.Parse failed! type:{0}, str:{1}, err:{2}", typeof(T).Name, str, e);
            return def_value;
        }
    }

    public static object ToObject(Type type, int value)
    {
        object ret;
        try
        {
            ret = Enum.ToObject(type, value);
        }
        catch (Exception)
        {
            ret = value;
        }
        return ret;
    }
}
