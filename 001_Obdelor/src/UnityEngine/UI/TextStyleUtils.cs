/*
 * Maps TextStyleId values to fixed RGB colours, held both as Color and as "#rrggbb" strings, and
 * rewrites rich-text tags. A colour tag naming a style becomes its hex value, and a size tag is
 * scaled by pixelsPerUnit. Unknown ids fall back to white, and tags that fail to convert are left
 * unchanged.
 */
using System;
using System.Text.RegularExpressions;
using UnityEngine;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public static class TextStyleUtils
    {
        /// <summary>
        /// Keyed by the enum's int value and filled together by AddColor, so both dictionaries hold
        /// the same keys.
        /// </summary>
        static Dictionary<int, Color> _color_values = new Dictionary<int, Color>();
        static Dictionary<int, string> _color_strs = new Dictionary<int, string>();

        static TextStyleUtils()
        {
            AddColor(TextStyleId.purple1, 242, 39, 255);
            AddColor(TextStyleId.red1, 239, 62, 62);
            AddColor(TextStyleId.white1, 255, 255, 255);
            AddColor(TextStyleId.blue1, 0, 192, 255);
            AddColor(TextStyleId.green1, 116, 250, 26);
            AddColor(TextStyleId.gray1, 129, 49, 13);
            AddColor(TextStyleId.gold1, 255, 240, 0);
            AddColor(TextStyleId.gold2, 255, 222, 164);
            AddColor(TextStyleId.gold8, 255, 198, 0);
            AddColor(TextStyleId.brown, 129, 49, 13);
            AddColor(TextStyleId.gray2, 129, 143, 119);
        }

        public static Color GetColor(TextStyleId id)
        {
            Color c;
            if (!_color_values.TryGetValue((int)id, out c))
            {
                c = Color.white;
            }

            return c;
        }

        public static string GetColorStr(TextStyleId id)
        {
            string str;
            if (!_color_strs.TryGetValue((int)id, out str))
            {
                str = "#ffffff";
            }

            return str;
        }

        public static int GetSize(TextSizeId id)
        {
            return (int)id;
        }

        static void AddColor(TextStyleId id, byte r, byte g, byte b)
        {
            _color_values[(int)id] = new Color32(r, g, b, 255);
            // Lower-case hex, so 0,192,255 becomes "#00c0ff".
            _color_strs[(int)id] = string.Format("#{0:x2}{1:x2}{2:x2}", r, g, b);
        }

        public static string TranslateRichTextColorId(string text)
        {
            // Needs word characters ending in a digit: "<color=gold2>" matches, while
            // "<color=red>" and "<color=#ff0000>" do not.
            var reg = new Regex(@"<color=(\w+\d+)>");

            return reg.Replace(text, TranslateColorId);
        }

        static string TranslateColorId(Match m)
        {
            string s = m.Groups[1].Value;

            string res;
            try
            {
                // Names not in the enum throw and keep the original tag; a numeric string like
                // "12" parses to value 12 and, if undefined, falls back to white.
                var tsi_id = (TextStyleId)Enum.Parse(typeof(TextStyleId), s);
                res = "<color=" + GetColorStr(tsi_id) + ">";
            }
            catch (Exception)
            {
                res = m.Value;
            }

            return res;
        }

        public static string TranslateRichTextSize(string text, float pixelsPerUnit)
        {
            var reg = new Regex(@"<size=(\w+\d+)>");
            // TranslateSize reads this static value during Replace.
            s_pixelsPerUnit = pixelsPerUnit;
            return reg.Replace(text, TranslateSize);
        }

        static string TranslateSize(Match m)
        {
            string s = m.Groups[1].Value;

            string res;
            try
            {
                // A value such as "big1" matches the pattern but fails int.Parse, so the tag is
                // kept.
                int v = int.Parse(s);
                v = TranslateFontSize(v, s_pixelsPerUnit);
                res = "<size=" + v + ">";
            }
            catch (Exception)
            {
                res = m.Value;
            }

            return res;
        }

        static float s_pixelsPerUnit;

        public static int TranslateFontSize(int fontSize, float pixelsPerUnit)
        {
            // Example: 24 at 1.5 gives 36, and 25 at 1.5 gives 37.5, floored to 37.
            return Mathf.FloorToInt(fontSize * pixelsPerUnit);
        }
    }
}
