/*
 * Builds rich-text markup strings for UI text. SetColor and MakeLink wrap text in tags without
 * escaping either argument. MakeLinkAndColor puts the link inside a color tag.
 * DeleteInvalidChatFace rewrites each "#" plus digits, keeping one "#" for ids IsValidChatFace
 * accepts and doubling it for the rest.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Text.RegularExpressions;
using System.Runtime.CompilerServices;


public static class HtmlUtils
{
	// 文本的绿色
	public const TextStyleId ColorGreen = TextStyleId.Green;

	// 接在战力数值后的文字: its text is not in the tree, so it is the fixed placeholder
	public const string homa = "<hidden>";

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string SetColor(this string str, TextStyleId color)
	{
		// Concatenating the enum inserts its ToString text as the color attribute.
		return "<color=\"" + color + "\">" + str + "</color>";
	}
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string SetColor(this string str, string color)
    {
        return "<color=\"" + color + "\">" + str + "</color>";
    }

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string MakeLink(string id, string text)
	{
		return "<link=" + id + ">" + text + "</link>";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string MakeLinkAndColor(string id, string text, TextStyleId color = TextStyleId.Empty)
	{
		string htmlStr = HtmlUtils.MakeLink(id, text);
		// Empty means no style was chosen, so the fixed hex color is used instead.
		if (color == TextStyleId.Empty) {
			htmlStr = HtmlUtils.SetColor(htmlStr, "#48DAFF");
		}
		else {
			htmlStr = HtmlUtils.SetColor(htmlStr, color);
		}
		return htmlStr;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string DeleteInvalidChatFace(string str)
	{
		Regex regex = new Regex(@"#+(\d+)");

		if (str == null || str.IndexOf('#') < 0) {
			return str;
		}

		// A run of '#' before digits collapses, so "###5" becomes "#5", while "#40" becomes
		// "##40"; digits too long for int parse to -1 and count as invalid.
		return regex.Replace(str, m => {
			string numStr = m.Groups[1].Value;
			int id;
			if (!int.TryParse(numStr, out id)) {
				id = -1;
			}

			if (!IsValidChatFace(id)) {
				return "##" + numStr;
			}

			return "#" + numStr;
		});
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private static bool IsValidChatFace(int id)
	{
		// Only 0 through 33 and 63 pass; -1 from a failed parse fails.
		if (id >= 0 && id <= 33) {
			return true;
		}
		else if (id == 63) {
			return true;
		}

		return false;
	}
}
