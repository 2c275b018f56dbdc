/*
 * Static string helpers for gameplay code. CompareLikeString scores similarity from
 * LevenshteinDistance, and ReplaceBraceAndGetRandom retries ReplaceBrace on random array entries.
 * PrintStruct and GetListStr both format through the reflection dump in GetStructStr. JoinString
 * shares one static scratch list, which is emptied before and after each call.
 */
using System;
using System.Text;
using System.Reflection;
using System.Collections.Generic;
using System.Text.RegularExpressions;

public static class StringUtils2 {
    /// <summary>
    /// Scratch buffer owned by JoinString; it is cleared at both ends of every call, so it holds
    /// nothing between calls.
    /// </summary>
    static List<string> s_join_list = new List<string>();

    //获得分隔符 |
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static string GetSplitChar() {
        // Returns "@" for lang_id "11" or "14", and "|" for every other value, including null.
        switch (BuilderConfig.lang_id) {
            case "11":
                return "@";
            case "14":
                return "@";
            default:
                return "|";
        }
    }

    //计算出较为相似的字符串，返回的是需要操作的字符数
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static int LevenshteinDistance(string str1, string str2) {
        char[] word1 = str1.ToCharArray();
        char[] word2 = str2.ToCharArray();
        int N = word1.Length + 1, M = word2.Length + 1;
        // dp[i, j] is the edit distance between the first i chars of str2 and the first j chars of
        // str1. Row 0 and column 0 are seeded with plain insert or delete counts.
        int[,] dp = new int[M, N];

        for (int i = 0; i < N; i++)
            dp[0, i] = i;
        for (int j = 0; j < M; j++)
            dp[j, 0] = j;

        for (int i = 1; i < M; i++)
            for (int j = 1; j < N; j++) {
                char ch1 = word2[i - 1];//str2
                char ch2 = word1[j - 1];

                // three1 substitutes (free when the chars match), while three2 and three3 add one
                // deletion or insertion. The cell keeps the smallest, so "abc" against "abd" ends
                // with dp[3,3] = 1.
                int three1 = dp[i - 1, j - 1] + ((ch1 == ch2) ? 0 : 1);
                int three2 = dp[i - 1, j] + 1;
                int three3 = dp[i, j - 1] + 1;

                int minStep;
                if (three1 < three2) minStep = three1; else minStep = three2;
                if (minStep >= three3) { minStep = three3; }

                dp[i, j] = minStep;
            }
        // The bottom-right cell is the distance for the whole strings; an empty string against
        // "abc" gives 3.
        return dp[M - 1, N - 1];
    }

    /// <summary> 两字符串的相似度 </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static float CompareLikeString(string str1, string str2) {
        int dist = LevenshteinDistance(str1, str2);
        // Identical strings, including two empty ones, return 1 here, which also keeps the
        // division below from using a zero length.
        if (dist == 0) {
            return 1f;
        }

        float len = 0;
        if( str1.Length > str2.Length ) {
            len = str1.Length;
        } else {
            len = str2.Length;
        }

        // The distance is scaled by the longer length: "abc" and "abd" give 1 - 1/3 ≈ 0.667, and
        // "abc" and "xyz" give 0.
        return 1f - (float)dist / (float)len;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static string JoinString(string join, params string[] args) {
        s_join_list.Clear();
        // Null and empty args are dropped, so JoinString(",", "a", "", "b") gives "a,b" with no
        // doubled separator.
        for (int i = 0; i < args.Length; ++i) {
            string item = args[i];
            if (!string.IsNullOrEmpty(item)) {
                s_join_list.Add(item);
            }
        }
        string r = string.Join(join, s_join_list.ToArray());
        s_join_list.Clear();
        return r;
    }

    //解析字段
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static int SplitInt(this string str, string prefix) {
        int id = 0;
        // "item12".SplitInt("item") gives 12. A missing prefix gives 0, and so does a non-numeric
        // rest, because TryParse sets id to 0 when it fails.
        if (str.StartsWith(prefix)) {
            int.TryParse(str.Substring(prefix.Length), out id);
        } else {
            id = 0;
        }
        return id;
    }

    //字符串转整数，转不了为0
    public static int ToInt(this string str) {
        return ConvertUtils.ToInt(str);
    }

    //格式化输出列表
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static string Format(this List<UnityEngine.Vector2> list) {
        StringBuilder sb = new StringBuilder();
        foreach (var item in list) {
            // Pairs are appended with no separator, as in "(1, 2)(3, 4)"; an empty list yields "".
            sb.AppendFormat("({0}, {1})", item.x, item.y);
        }
        return sb.ToString();
    }

    #region 截取字符串
    //截取指定最大长度的字符串, 超出部分打 ..
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static string CutStringFormat(string str, int max_len) {
        // The result can be max_len + 2 chars long, so "abcdef" with 4 becomes "abcd..". A null
        // str is returned as null.
        if (str != null && str.Length > max_len) {
            str = str.Substring(0, max_len) + "..";
        }
        return str;
    }
    #endregion

    #region 替换掉字符串里的 {xx}
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static string ReplaceBrace(string str, Func<string, string> handler) {
        // Text with no '{' is returned unchanged without running the regex.
        if (str == null || str.IndexOf('{') < 0) {
            return str;
        }
        string new_str = null;
        try {
            // Each brace group ends at the first '}', and group 1 is its inner text, so "{a}{b}"
            // calls the handler with "a" and then "b".
            Regex m_Regex = new Regex(@"{([^}]*)}");
            bool has_err = false;
            new_str = m_Regex.Replace(str, (Match m) => {
                string s = m.Groups[1].Value;
                string str2 = handler(s);
                if (str2 != null) {
                    return str2;
                }
                // One null from the handler fails the whole string, and the method returns null
                // instead of partly replaced text. A thrown exception is logged and also yields
                // null.
                has_err = true;
                return null;
            });
            if (has_err) { new_str = null; }
        } catch (Exception e) {
            Log.LogError(e.Message);
            new_str = null;
        }
        return new_str;
    }
    #endregion

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static string ReplaceBraceAndGetRandom(string[] arr, Func<string, string> handler) {
        if (arr != null && arr.Length > 0) {
            // Makes up to 100 random picks and returns the first that substitutes fully. A
            // single-element array returns its result even when null, since a retry could not
            // change it. An empty array, or all picks failing, gives null.
            for (int i = 0; i < 100; ++i) {
                string txt = ArrayUtils.GetRandom(arr);
                txt = ReplaceBrace(txt, handler);
                if (txt != null || arr.Length == 1) {
                    return txt;
                }
            }
        }
        return null;
    }

    #region 输出结构体信息
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static void PrintStruct<T>(T info) {
        Log.LogInfo(GetStructStr(info));
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static string GetStructStr<T>(T info) {
        StringBuilder sb = new StringBuilder();
        // Reflects over the static type T, not the runtime type, so an object passed as a base
        // type lists only that base type's members.
        System.Type type = typeof(T);
        sb.Append(info.ToString());
        sb.Append(":");
        // GetFields and GetProperties without flags return public members; the output is
        // ToString(), then ":", then "name=value,\n" for each.
        FieldInfo[] field_list = type.GetFields();
        for (int i = 0; i < field_list.Length; ++i) {
            FieldInfo field = field_list[i];
            sb.Append(field.Name);
            sb.Append("=");
            sb.Append(field.GetValue(info));
            sb.Append(",\n");
        }

        PropertyInfo[] prop_list = type.GetProperties();
        for (int i = 0; i < prop_list.Length; ++i) {
            PropertyInfo prop = prop_list[i];
            sb.Append(prop.Name);
            sb.Append("=");
            sb.Append(prop.GetValue(info, null));
            sb.Append(",\n");
        }
        return sb.ToString();
    }
    #endregion

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static string GetListStr<T>(List<T> info) {
        StringBuilder sb = new StringBuilder();
        if( info != null ) {
            for( int i=0; i< info.Count; ++i ) {
                // Each item's dump is wrapped in brackets on its own line; a null list gives "".
                sb.Append(string.Format("[{0}]\n", GetStructStr(info[i])));
            }
        }
        return sb.ToString();
    }
}
