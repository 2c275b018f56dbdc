/*
 * Keeps a cache of counters keyed by base_id, filled by three server packet types that all go to
 * one handler. OnAppInit must run first, as it creates the dictionary and registers the callbacks.
 * SendGetCounter sends two request packets, and each reply or update merges into the cache and
 * raises CountersChangeEvent.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

public class CounterModel : Model
{
	// Events
	public event Action CountersChangeEvent;

	// Fields
	public CounterControl control;
	public Dictionary<uint, PackCounters.counter> counters;

	// Methods
	public override void OnAppInit()
	{
		counters = new Dictionary<uint, PackCounters.counter>();
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_COUNTER_GET_COUNTER, new OpcodeMap.NetPackProbufCallback(RecvCounts), typeof(PackCounters.M2C_COUNTER_GET_COUNTER));
		OpcodeMap.AddCallback(OpCodes_S2C.B2C_COUNTER_GET_COUNTER, new OpcodeMap.NetPackProbufCallback(RecvCounts), typeof(PackCounters.B2C_COUNTER_GET_COUNTER));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_COUNTER_UPDATE, new OpcodeMap.NetPackProbufCallback(RecvCounts), typeof(PackCounters.M2C_COUNTER_UPDATE));
	}

	public override void OnRestart()
	{
		counters.Clear();
	}

	public void SendGetCounter()
	{
		PackCounters.C2B_COUNTER_GET_COUNTER val2 = new PackCounters.C2B_COUNTER_GET_COUNTER();
		PluginApp.network.SendProbuf(OpCodes_C2S.C2B_COUNTER_GET_COUNTER, val2);
		PackCounters.C2M_COUNTER_GET_COUNTER val = new PackCounters.C2M_COUNTER_GET_COUNTER();
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_COUNTER_GET_COUNTER, val);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void RecvCounts(object obj)
	{
		List<PackCounters.counter> val = null;
		bool flag;
		// Picks the counter list from whichever of the three packet types arrived; any other
		// object returns without changes.
		if (!(obj is PackCounters.B2C_COUNTER_GET_COUNTER)) {
			flag = (obj is PackCounters.M2C_COUNTER_GET_COUNTER);
			if (!flag) {
				if (!(obj is PackCounters.M2C_COUNTER_UPDATE)) {
					return;
				}
				val = (obj as PackCounters.M2C_COUNTER_UPDATE).counters;
			}
			else {
				val = (obj as PackCounters.M2C_COUNTER_GET_COUNTER).counters;
			}
		}
		else {
			val = (obj as PackCounters.B2C_COUNTER_GET_COUNTER).counters;
		}
		// A null list leaves the cache alone and raises no event, but an empty list still raises
		// it.
		if (val == null) {
			return;
		}
		for (int i = 0; i < val.Count; i++) {
			PackCounters.counter counter = val[i];
			// Same base_id overwrites, so updates replace entries, while counters absent from the
			// packet stay cached.
			counters[counter.base_id] = counter;
		}
		if (null != CountersChangeEvent) {
			CountersChangeEvent();
		}
	}
}
