/*
 * Maps a leaderboard sort id to what the leaderboard screen shows for it: an icon name, a
 * localized board name, a value text for the top entry, help text and reward rows. The reward
 * methods scan DB.ToplistRewardList in table order and keep rows whose sort_id matches.
 * GetToplistRewardByRank also tests the rank against each row's inclusive srank..erank range.
 * Unknown ids mostly log an error with the id and give an empty string. GetToplistHelpIntro also
 * reads the toplist model's toplist_data for the next refresh time, so for most ids that entry
 * must already be loaded.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Runtime.CompilerServices;
using entity;

public static class ToplistUtils
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string GetIconNameBySort(int sort_id)
	{
		// Only ids 1 to 5 have an icon; any other id is logged and the empty string is returned.
		string text = string.Empty;
		switch (sort_id)
		{
		case 5:
			text = GStrings.UpCoorSymbol("122");
			break;
		case 2:
			text = GStrings.UpCoorSymbol("160");
			break;
		case 3:
			text = GStrings.UpCoorSymbol("136");
			break;
		case 1:
			text = GStrings.UpCoorSymbol("184");
			break;
		case 4:
			text = GStrings.UpCoorSymbol("146");
			break;
		default:
			Log.LogError(GStrings.UpCoorSymbol("226"), new object[]
			{
				sort_id
			});
			break;
		}
		return text;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string GetToplistNameBySort(int sort_id)
	{
		string result = string.Empty;
		switch (sort_id)
		{
		case 1:
			result = Lang.GetString(GStrings.UpCoorSymbol("78"));
			break;
		case 2:
			result = Lang.GetString(GStrings.UpCoorSymbol("26"));
			break;
		case 3:
			result = Lang.GetString(GStrings.UpCoorSymbol("238"));
			break;
		case 4:
			result = Lang.GetString(GStrings.UpCoorSymbol("170"));
			break;
		case 5:
			result = Lang.GetString(GStrings.UpCoorSymbol("138"));
			break;
		default:
			// Id 104 has no case label, so it is handled here; ids such as 6, 7, 9, 11 or 13 also
			// reach this branch and are logged.
			if (sort_id != 104)
			{
				Log.LogError(GStrings.UpCoorSymbol("226"), new object[]
				{
					sort_id
				});
				result = string.Empty;
			}
			else
			{
				result = Lang.GetString(GStrings.UpCoorSymbol("236"));
			}
			break;
		case 8:
			result = Lang.GetString(GStrings.UpCoorSymbol("122"));
			break;
		case 10:
			result = Lang.GetString(GStrings.UpCoorSymbol("94"));
			break;
		case 12:
			result = Lang.GetString(GStrings.UpCoorSymbol("70"));
			break;
		case 14:
			result = Lang.GetString(GStrings.UpCoorSymbol("229728"));
			break;
		}
		return result;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string GetTop1ValueText(int sort_id, PackToplist.ToplistMember top)
	{
		string result;
		// Ids 1 to 5, 8, 10 and 12 each read a different field of top; any other id is logged and
		// gives an empty string.
		switch (sort_id)
		{
		case 1:
			result = Lang.GetString(GStrings.UpCoorSymbol("86"), new object[]
			{
				top.kill_force
			});
			break;
		case 2:
			result = Lang.GetString(GStrings.UpCoorSymbol("270"), new object[]
			{
				top.fc
			});
			break;
		case 3:
			result = Lang.GetString(GStrings.UpCoorSymbol("200"), new object[]
			{
				top.level
			});
			break;
		case 4:
			result = Lang.GetString(GStrings.UpCoorSymbol("248"), new object[]
			{
				top.pet_fc
			});
			break;
		default:
			if (sort_id != 5)
			{
				if (sort_id != 8)
				{
					if (sort_id != 10)
					{
						if (sort_id != 12)
						{
							Log.LogError(GStrings.UpCoorSymbol("226"), new object[]
							{
								sort_id
							});
							result = string.Empty;
						}
						else
						{
							// goddess_fc is nullable, so a missing value prints 0: null gives
							// label, separator and "0" rather than an empty tail.
							result = Lang.GetString(GStrings.UpCoorSymbol("66")) + GStrings.UpCoorSymbol("62") + (top.goddess_fc ?? 0);
						}
					}
					else
					{
						// kill_player_num is nullable too and prints 0 when absent.
						result = Lang.GetString(GStrings.UpCoorSymbol("90")) + GStrings.UpCoorSymbol("62") + (top.kill_player_num ?? 0);
					}
				}
				else
				{
					// fc_up is first formatted with its own pattern, and that string is then
					// placed into the localized template.
					result = Lang.GetString(GStrings.UpCoorSymbol("214"), new object[]
					{
						string.Format(GStrings.UpCoorSymbol("8"), top.fc_up)
					});
				}
			}
			else
			{
				result = Lang.GetString(GStrings.UpCoorSymbol("166"), new object[]
				{
					top.horse_fc
				});
			}
			break;
		}
		return result;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static List<ToplistReward> GetToplistRewardsBySort(int sort_id)
	{
		// A new list is built on each call, in table order; it is empty when no row has this
		// sort_id.
		List<ToplistReward> toplistRewardList = DB.ToplistRewardList;
		List<ToplistReward> list = new List<ToplistReward>();
		using (List<ToplistReward>.Enumerator enumerator = toplistRewardList.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				ToplistReward current = enumerator.Current;
				if (current.sort_id == sort_id)
				{
					list.Add(current);
				}
			}
		}
		return list;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static string GetToplistHelpIntro(int sort_id)
	{
		Dictionary<int, PackToplist.B2C_TOPLIST_GET> toplist_data = PluginMM.toplist.model.toplist_data;
		string text;
		// Ids 104 and 152 start with no intro text; id 151 swaps the intro for its own text just
		// below.
		if (sort_id == 104 || sort_id == 152)
		{
			text = string.Empty;
		}
		else
		{
			text = Lang.GetString(GStrings.UpCoorSymbol("204"));
		}
		if (sort_id == 151)
		{
			text = Lang.GetString(GStrings.UpCoorSymbol("230206"));
		}
		// Ids 151 to 200 inclusive get no refresh-time line. Every other id indexes toplist_data
		// directly, and the Dictionary indexer throws KeyNotFoundException if that id has no
		// entry.
		if (sort_id < 151 || sort_id > 200)
		{
			// next_up_time is a timestamp that is turned into a DateTime and formatted for
			// display.
			DateTime timeFromStamp = TimeUtils.GetTimeFromStamp((long)toplist_data[sort_id].next_up_time);
			text += Lang.GetString(GStrings.UpCoorSymbol("218"), new object[]
			{
				TimeUtils.Format_DateTime(timeFromStamp)
			});
		}
		using (List<ToplistReward>.Enumerator enumerator = DB.ToplistRewardList.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				ToplistReward current = enumerator.Current;
				if (current.sort_id == sort_id)
				{
					if (!string.IsNullOrEmpty(current.intro))
					{
						text = text + GStrings.UpCoorSymbol("218") + current.intro;
					}
					// Only the first matching row is used; the loop stops there even when its
					// intro is empty, so later rows never add text.
					break;
				}
			}
		}
		return text;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static List<KeyValuePair<string, int>> GetToplistRewardsInfo(int sort_id)
	{
		List<KeyValuePair<string, int>> list = new List<KeyValuePair<string, int>>();
		using (List<ToplistReward>.Enumerator enumerator = DB.ToplistRewardList.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				ToplistReward current = enumerator.Current;
				if (current.sort_id == sort_id)
				{
					// Each matching row becomes a label paired with its chenghao_id. For example,
					// srank 4 and erank 10 give a range label, while srank 1 and erank 1 give a
					// single-rank label.
					if (current.srank != current.erank)
					{
						KeyValuePair<string, int> item = new KeyValuePair<string, int>(Lang.GetString(GStrings.UpCoorSymbol("292"), new object[]
						{
							current.srank,
							current.erank
						}), current.chenghao_id);
						list.Add(item);
					}
					else
					{
						KeyValuePair<string, int> item = new KeyValuePair<string, int>(Lang.GetString(GStrings.UpCoorSymbol("128"), new object[]
						{
							current.srank
						}), current.chenghao_id);
						list.Add(item);
					}
				}
			}
		}
		return list;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public static ToplistReward GetToplistRewardByRank(int sort_id, int rank)
	{
		List<ToplistReward> toplistRewardList = DB.ToplistRewardList;
		ToplistReward result = null;
		using (List<ToplistReward>.Enumerator enumerator = toplistRewardList.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				ToplistReward current = enumerator.Current;
				if (current.sort_id == sort_id)
				{
					// Both bounds are inclusive, so rank 10 matches a row with srank 4 and erank
					// 10. The first match in table order wins; when no row matches, null is
					// returned and callers must handle it.
					if (current.srank <= rank)
					{
						if (current.erank >= rank)
						{
							result = current;
							break;
						}
					}
				}
			}
		}
		return result;
	}
}
