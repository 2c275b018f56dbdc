/*
 * Caches rank lists received from the server, one per sort id, plus a list of first-place entries
 * across boards, and raises an event when either changes. OnAppInit registers three receive
 * handlers. The Send methods build requests, and some sort ids are handed to other plugin models
 * instead. RecvGetToplist and RecvAchievelist both end in SetToplistData, which merges pages and
 * records a server-time stamp for each board. RecvGetAllTop1 replaces the first-place list and
 * orders it by _toplist_sort_list, and OnRestart clears all cached state.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;

internal class ToplistModel : Model
{
	public ToplistControl control;

	/// <summary>
	/// Display order of sort ids; _cmpTop1s orders first-place entries by each id's index here.
	/// </summary>
	private List<int> _toplist_sort_list = new List<int>();

	/// <summary>
	/// Latest response per sort id; when later pages arrive, their members are merged into the
	/// stored toplist.
	/// </summary>
	public Dictionary<int, PackToplist.B2C_TOPLIST_GET> toplist_data = new Dictionary<int, PackToplist.B2C_TOPLIST_GET>();

	/// <summary>
	/// Server time in milliseconds of the last SetToplistData call for each sort id.
	/// </summary>
	private Dictionary<int, long> _toplist_up_mtime_list = new Dictionary<int, long>();

	private List<PackToplist.Top1Entity> _top1_list = new List<PackToplist.Top1Entity>();

	/// <summary>
	/// Server time of the last first-place receive; SetToplistData and OnRestart reset it to 0.
	/// </summary>
	public long top1_list_up_mtime;

	private Action _toplist_update_event;

	private Action _toplist_top1_update_event;

	public List<int> ToplistSortList
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return _toplist_sort_list;
		}
	}

	public Dictionary<int, long> ToplistUpMTimeList
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return _toplist_up_mtime_list;
		}
	}

	public List<PackToplist.Top1Entity> Top1List
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return _top1_list;
		}
	}

	public event Action ToplistUpdateEvent
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		add
		{
			// Lock-free subscribe: retries until CompareExchange finds the field unchanged, so
			// concurrent add or remove calls do not overwrite each other's handler.
			Action action = _toplist_update_event;
			Action action2;
			do
			{
				action2 = action;
				Action value2 = (Action)Delegate.Combine(action2, value);
				action = Interlocked.CompareExchange(ref _toplist_update_event, value2, action2);
			}
			while (action != action2);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		remove
		{
			Action action = _toplist_update_event;
			Action action2;
			do
			{
				action2 = action;
				Action value2 = (Action)Delegate.Remove(action2, value);
				action = Interlocked.CompareExchange(ref _toplist_update_event, value2, action2);
			}
			while (action != action2);
		}
	}

	public event Action ToplistTop1UpdateEvent
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		add
		{
			Action action = _toplist_top1_update_event;
			Action action2;
			do
			{
				action2 = action;
				Action value2 = (Action)Delegate.Combine(action2, value);
				action = Interlocked.CompareExchange(ref _toplist_top1_update_event, value2, action2);
			}
			while (action != action2);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		remove
		{
			Action action = _toplist_top1_update_event;
			Action action2;
			do
			{
				action2 = action;
				Action value2 = (Action)Delegate.Remove(action2, value);
				action = Interlocked.CompareExchange(ref _toplist_top1_update_event, value2, action2);
			}
			while (action != action2);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void InitToplistSortList()
	{
		_toplist_sort_list.Clear();
		// Sort ids missing from this list get IndexOf -1 in _cmpTop1s and so sort before every
		// listed id.
		_toplist_sort_list.Add(1);
		_toplist_sort_list.Add(2);
		_toplist_sort_list.Add(3);
		_toplist_sort_list.Add(4);
		_toplist_sort_list.Add(5);
		_toplist_sort_list.Add(12);
		_toplist_sort_list.Add(8);
		_toplist_sort_list.Add(10);
		_toplist_sort_list.Add(14);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void OnRestart()
	{
		InitToplistSortList();
		top1_list_up_mtime = 0L;
		_top1_list.Clear();
		_toplist_up_mtime_list.Clear();
		// A new dictionary is assigned rather than cleared, so any reference taken earlier still
		// sees the old contents.
		toplist_data = new Dictionary<int, PackToplist.B2C_TOPLIST_GET>();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void OnAppInit()
	{
		InitToplistSortList();
		// Each opcode's payload type is registered alongside its handler; the handlers cast obj to
		// that type.
		OpcodeMap.AddCallback(OpCodes_S2C.B2C_TOPLIST_GET, RecvGetToplist, typeof(PackToplist.B2C_TOPLIST_GET));
		OpcodeMap.AddCallback(OpCodes_S2C.B2C_ACHIEVESTAMP_TOPLIST, RecvAchievelist, typeof(PackAchieveStamp.B2C_ACHIEVESTAMP_TOPLIST));
		OpcodeMap.AddCallback(OpCodes_S2C.B2C_TOPLIST_GET_ALL_TOP1, RecvGetAllTop1, typeof(PackToplist.B2C_TOPLIST_GET_ALL_TOP1));
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SendGetToplist(int sort_id, bool is_req_more = false, bool is_cache_expire = false)
	{
		PackToplist.C2B_TOPLIST_GET c2B_TOPLIST_GET;
		PackToplist.B2C_TOPLIST_GET b2C_TOPLIST_GET;
		// Sort ids 30, 32, 14 and 33 are fetched through other requests and return without sending
		// C2B_TOPLIST_GET.
		if (sort_id == 30)
		{
			PluginMM.ope_act_comm.model.SendGetVoucherToplist();
			return;
		}
		if (sort_id == 32)
		{
			PluginMM.getPet.model.SendGettoplistinfo();
			return;
		}
		if (sort_id == 14)
		{
			SendAchieveToplist();
			return;
		}
		if (sort_id == 33)
		{
			PluginMM.ope_act_comm.model.SendGetConsumeToplist();
			return;
		}
		// Default request: the first 50 ranks.
		c2B_TOPLIST_GET = new PackToplist.C2B_TOPLIST_GET();
		c2B_TOPLIST_GET.sort_id = sort_id;
		c2B_TOPLIST_GET.num = 50;
		c2B_TOPLIST_GET.start_rank = 1;
		c2B_TOPLIST_GET.is_get_all = false;
		// Paging example: 50 of 120 cached, so a normal call asks start_rank 51, num 50, while an
		// expired cache asks start_rank 1, num 100 to refetch everything held so far.
		if (is_req_more && toplist_data.ContainsKey(sort_id))
		{
			b2C_TOPLIST_GET = toplist_data[sort_id];
			if (b2C_TOPLIST_GET.toplist.Count > 0 && b2C_TOPLIST_GET.toplist.Count < b2C_TOPLIST_GET.total_num)
			{
				if (is_cache_expire)
				{
					c2B_TOPLIST_GET.start_rank = 1;
					c2B_TOPLIST_GET.num = b2C_TOPLIST_GET.toplist.Count + 50;
				}
				else
				{
					c2B_TOPLIST_GET.start_rank = b2C_TOPLIST_GET.toplist.Count + 1;
					c2B_TOPLIST_GET.num = 50;
				}
				c2B_TOPLIST_GET.is_get_all = false;
			}
			// A fully loaded board is skipped unless the cache expired; a cached list of 0 with
			// total_num 0 also counts as complete.
			if (b2C_TOPLIST_GET.toplist.Count >= b2C_TOPLIST_GET.total_num && !is_cache_expire)
			{
				Log.LogInfo("Toplist request skipped: no more entries", new object[0]);
				return;
			}
		}
		// Sort id 6 always asks for the whole board, overriding any paging values set above.
		if (sort_id == 6)
		{
			c2B_TOPLIST_GET.num = 0;
			c2B_TOPLIST_GET.start_rank = 0;
			c2B_TOPLIST_GET.is_get_all = true;
		}
		// Sort id 101 carries the same four fields but goes out under a different opcode.
		if (sort_id == 101)
		{
			PackToplist.C2PKB_TOPLIST_GET c2PKB_TOPLIST_GET = new PackToplist.C2PKB_TOPLIST_GET();
			c2PKB_TOPLIST_GET.is_get_all = c2B_TOPLIST_GET.is_get_all;
			c2PKB_TOPLIST_GET.num = c2B_TOPLIST_GET.num;
			c2PKB_TOPLIST_GET.sort_id = c2B_TOPLIST_GET.sort_id;
			c2PKB_TOPLIST_GET.start_rank = c2B_TOPLIST_GET.start_rank;
			PluginApp.network.SendProbuf(OpCodes_C2S.C2PKB_TOPLIST_GET, c2PKB_TOPLIST_GET);
			return;
		}
		PluginApp.network.SendProbuf(OpCodes_C2S.C2B_TOPLIST_GET, c2B_TOPLIST_GET);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private int VoucherToplistCmp(PackToplist.ToplistMember a, PackToplist.ToplistMember b)
	{
		// Orders members by ascending rank.
		if (a.rank < b.rank)
		{
			return -1;
		}
		if (a.rank > b.rank)
		{
			return 1;
		}
		return 0;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void RecvGetToplist(object obj)
	{
		PackToplist.B2C_TOPLIST_GET b2C_TOPLIST_GET = obj as PackToplist.B2C_TOPLIST_GET;
		// For sort ids 153 and 154 the list is padded to exactly 50 slots, one per rank 1 to 50.
		if (b2C_TOPLIST_GET.sort_id == 153 || b2C_TOPLIST_GET.sort_id == 154)
		{
			List<PackToplist.ToplistMember> list = new List<PackToplist.ToplistMember>();
			int num = 0;
			SortUtils.InsertionSort(b2C_TOPLIST_GET.toplist, VoucherToplistCmp);
			// Trace with ranks [1,3]: i=0 takes rank 1; at i=1 rank 3 does not match, so a
			// placeholder is added and num-- then num++ leaves num at 1; at i=2 rank 3 matches.
			// Ranks 2 and 4 to 50 become placeholders.
			for (int i = 0; i < 50; i++)
			{
				PackToplist.ToplistMember toplistMember = null;
				if (b2C_TOPLIST_GET.toplist != null && num < b2C_TOPLIST_GET.toplist.Count)
				{
					toplistMember = b2C_TOPLIST_GET.toplist[num];
				}
				if (toplistMember == null || toplistMember.rank != i + 1)
				{
					toplistMember = new PackToplist.ToplistMember();
					toplistMember.rank = (byte)(i + 1);
					// Placeholder values: gcid 0, oldrank 999 and an empty gang title.
					toplistMember.gcid = 0uL;
					toplistMember.fc = 0;
					toplistMember.level = 0;
					toplistMember.prof = 0;
					toplistMember.oldrank = 999;
					toplistMember.gang_title = "";
					toplistMember.gang_type = 0;
					num--;
				}
				list.Add(toplistMember);
				num++;
			}
			// The padded list replaces the received one before it is cached.
			b2C_TOPLIST_GET.toplist = list;
		}
		SetToplistData(b2C_TOPLIST_GET);
		// Subscribers are notified only after the data is stored.
		if (_toplist_update_event != null)
		{
			_toplist_update_event();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SendAchieveToplist()
	{
		PackAchieveStamp.C2B_ACHIEVESTAMP_TOPLIST c2B_ACHIEVESTAMP_TOPLIST = new PackAchieveStamp.C2B_ACHIEVESTAMP_TOPLIST();
		PluginApp.network.SendProbuf(OpCodes_C2S.C2B_ACHIEVESTAMP_TOPLIST, c2B_ACHIEVESTAMP_TOPLIST);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void RecvAchievelist(object obj)
	{
		PackAchieveStamp.B2C_ACHIEVESTAMP_TOPLIST b2C_ACHIEVESTAMP_TOPLIST = obj as PackAchieveStamp.B2C_ACHIEVESTAMP_TOPLIST;
		// my_rank is read from the achieve model, not from this packet.
		int my_rank = PluginMM.achieve.model.my_rank;
		NewAchieveCommonToplist(b2C_ACHIEVESTAMP_TOPLIST.toplist, 14, my_rank, b2C_ACHIEVESTAMP_TOPLIST.next_up_time);
		if (_toplist_update_event != null)
		{
			_toplist_update_event();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void NewAchieveCommonToplist(List<PackToplist.ToplistMember> toplistarr, int sortid, int myrank, int nextuptime)
	{
		PackToplist.B2C_TOPLIST_GET b2C_TOPLIST_GET = new PackToplist.B2C_TOPLIST_GET();
		b2C_TOPLIST_GET.my_rank = myrank;
		b2C_TOPLIST_GET.next_up_time = nextuptime;
		b2C_TOPLIST_GET.sort_id = sortid;
		b2C_TOPLIST_GET.toplist = toplistarr;
		// start_rank 0 is not 1, so when sort id 14 is already cached the members are merged by
		// rank into the old list instead of replacing it.
		b2C_TOPLIST_GET.start_rank = 0;
		b2C_TOPLIST_GET.total_num = toplistarr.Count;
		b2C_TOPLIST_GET.num = toplistarr.Count;
		SetToplistData(b2C_TOPLIST_GET);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SetToplistData(PackToplist.B2C_TOPLIST_GET data)
	{
		int sort_id = data.sort_id;
		PackToplist.B2C_TOPLIST_GET b2C_TOPLIST_GET;
		List<PackToplist.ToplistMember> list;
		// A new sort id is stored as it is, a start_rank of 1 replaces the cached entry, and any
		// other start_rank merges the page into the cached entry.
		if (!toplist_data.ContainsKey(sort_id))
		{
			toplist_data.Add(sort_id, data);
		}
		else if (data.start_rank == 1)
		{
			toplist_data[sort_id] = data;
		}
		else
		{
			b2C_TOPLIST_GET = toplist_data[sort_id];
			b2C_TOPLIST_GET.total_num = data.total_num;
			b2C_TOPLIST_GET.my_rank = data.my_rank;
			b2C_TOPLIST_GET.next_up_time = data.next_up_time;
			b2C_TOPLIST_GET.start_rank = data.start_rank;
			b2C_TOPLIST_GET.num = data.num;
			list = b2C_TOPLIST_GET.toplist;
			for (int i = 0; i < data.toplist.Count; i++)
			{
				PackToplist.ToplistMember toplistMember = data.toplist[i];
				// Rank r goes to index r-1 when the list is long enough; otherwise it is appended.
				// With 50 cached, rank 51 is appended at index 50 and rank 10 overwrites index 9.
				if (list.Count < toplistMember.rank)
				{
					list.Add(toplistMember);
				}
				else
				{
					list[toplistMember.rank - 1] = toplistMember;
				}
			}
		}
		// Stamped after every store, including replaces and merges.
		if (!_toplist_up_mtime_list.ContainsKey(sort_id))
		{
			_toplist_up_mtime_list.Add(sort_id, TimeUtils.GetServerTimeMs());
		}
		else
		{
			_toplist_up_mtime_list[sort_id] = TimeUtils.GetServerTimeMs();
		}
		// Every board update, including merges, resets the first-place timestamp to 0, the same
		// value OnRestart uses.
		top1_list_up_mtime = 0L;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SendGetAllTop1()
	{
		PackToplist.C2B_TOPLIST_GET_ALL_TOP1 c2B_TOPLIST_GET_ALL_TOP = new PackToplist.C2B_TOPLIST_GET_ALL_TOP1();
		PluginApp.network.SendProbuf(OpCodes_C2S.C2B_TOPLIST_GET_ALL_TOP1, c2B_TOPLIST_GET_ALL_TOP);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private int _cmpTop1s(PackToplist.Top1Entity a, PackToplist.Top1Entity b)
	{
		// IndexOf returns -1 for unlisted ids, and equal indexes compare as 0.
		int num = _toplist_sort_list.IndexOf(a.sort_id);
		int num2 = _toplist_sort_list.IndexOf(b.sort_id);
		if (num < num2)
		{
			return -1;
		}
		if (num > num2)
		{
			return 1;
		}
		return 0;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void RecvGetAllTop1(object obj)
	{
		PackToplist.B2C_TOPLIST_GET_ALL_TOP1 b2C_TOPLIST_GET_ALL_TOP = obj as PackToplist.B2C_TOPLIST_GET_ALL_TOP1;
		// The packet's list object is used directly and sorted in place; List.Sort is not stable,
		// so entries with equal index may change order.
		_top1_list = b2C_TOPLIST_GET_ALL_TOP.arr_top1;
		// The timestamp is set before sorting and notifying.
		top1_list_up_mtime = TimeUtils.GetServerTimeMs();
		_top1_list.Sort(_cmpTop1s);
		if (_toplist_top1_update_event != null)
		{
			_toplist_top1_update_event();
		}
	}
}
