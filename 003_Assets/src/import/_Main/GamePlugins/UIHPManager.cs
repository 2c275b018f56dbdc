/*
 * Delays changes to a unit's displayed HP and plays them back in time order. AddHpChange stamps
 * each change with a due time in game milliseconds and keeps the list sorted by it. Update applies
 * the earliest change once it is due, through the owner given to Init, and calls the owner's
 * ResetUIHp when the list empties. Init must therefore run before Update has a due change to
 * apply.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class UIHPManager
{
	private struct UIHPChange
	{
		public byte change_index;
		public long change_hp;
		public long change_time;
	}
	
	private ObjBehaviour _obj;
	private List<UIHPChange> _change_list = new List<UIHPChange>();
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void Init(ObjBehaviour obj)
	{
		_obj = obj;
	}
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void AddHpChange(byte change_index, long change_hp, long delay = 0)
	{
		UIHPChange change ;
		change.change_index = change_index;
		change.change_hp = change_hp;
		// Due time is now plus delay: now 1000 with delay 300 gives 1300. A delay of 0 makes the
		// change due on the next Update.
		change.change_time = TimeUtils.GetGameTimeMs() + delay;
		
		_change_list.Add(change);
		if(_change_list.Count >= 2)
		{
			SortChangeList();
		}
	}
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void Clear()
	{
		_change_list.Clear();
	}
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void Update()
	{
		if(_change_list.Count == 0)
			return ;
		
		// The list is sorted, so if the first entry is not yet due, none of them are.
		if(_change_list[0].change_time > TimeUtils.GetGameTimeMs())
			return ;
		
		// Only one change is applied per call, even if several are already due.
		DoChange(_change_list[0]);
		_change_list.RemoveAt(0);
		
		if(_change_list.Count == 0)
		{
			// The reset happens only when the last queued change has been applied, not after each
			// one.
			ResetUIHp();
		}
	}
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void DoChange(UIHPChange data)
	{
		_obj.DoChangeUIHp(data.change_index, data.change_hp);
	}
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void ResetUIHp()
	{
		_obj.ResetUIHp();
	}
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void SortChangeList()
	{
		if(_change_list.Count < 2)
			return ;

		_change_list.Sort(_SortObj);
	}
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	static private int _SortObj(UIHPChange a, UIHPChange b)
	{
		// Returns the sign rather than the long difference, which an int result could not hold.
		// List.Sort is not stable, so changes with equal times may swap order.
		var ret = a.change_time - b.change_time;
		if(ret < 0)
			return -1;
		else if(ret > 0)
			return 1;
		else
			return 0;
	}
	
}
