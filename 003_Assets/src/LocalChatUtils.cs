/*
 * Turns chat payloads into text: EncodeTeamInvite joins a fixed tag and four ids with '|', and
 * Decode splits such a string, checks the tag and passes the fields to DecodeTeamInvite. For
 * example, EncodeTeamInvite(7, 2, 1, 0) yields "__TEAM_INVITE__|7|2|1|0".
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

internal static class LocalChatUtils
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string EncodeTeamInvite(uint team_id, uint child_game_type_id, uint is_code, uint is_private)
	{
		return LocalChatUtils.EncodeArray(new object[]
		{
			"__TEAM_INVITE__",
			team_id,
			child_game_type_id,
			is_code,
			is_private
		});
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private static string DecodeTeamInvite(object arr)
	{
		// Fields 1 to 3 must exist and hold unsigned decimal text, or the index or uint.Parse
		// throws.
		uint num = uint.Parse((string)((object[])arr)[1]);
		uint num2 = uint.Parse((string)((object[])arr)[2]);
		uint num3 = uint.Parse((string)((object[])arr)[3]);
		uint num4 = ArrayUtils.SafeGet2<string, uint>((string[])arr, 4);
		string result = PluginMM.team.FormatTeamInvite(num, num2, num3, num4);
		return result;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string getChatString(object chatid, List<string> param)
	{
		// Only this id maps to localized text; any other id yields an empty string.
		if ((string)chatid == "__GRAB_RED_PACKAGE__")
		{
			return Lang.GetString("SEND_RED_PACKAGE_TEXT");
		}
		return "";
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string Decode(object encoded_string)
	{
		string[] array = ((string)encoded_string).Split(new char[]
		{
			'|'
		});
		string result;
		string text = array[0];
		// On an unknown tag, Decode logs the input and returns a fixed message instead of
		// throwing.
		if (text == "__TEAM_INVITE__")
		{
			result = LocalChatUtils.DecodeTeamInvite(array);
		}
		else
		{
			Log.LogError("无法解析聊天字符串: {0}", new object[]
			{
				encoded_string
			});
			result = "无效的聊天字符串";
		}
		return result;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private static string EncodeArray(params object[] args)
	{
		// ToString renders each uint as decimal digits, which uint.Parse reads back.
		string[] array = Array.ConvertAll<object, string>(args, (object x) => x.ToString());
		return string.Join("|", array);
	}
}
