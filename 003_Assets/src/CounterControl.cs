/// <summary>
/// Looks up counters by id in model.counters and reports remaining uses as now_storeup_count minus
/// count, never below zero; on a day change it calls model.SendGetCounter.
/// </summary>
public class CounterControl : Control
{
	public CounterModel model;

	public override void OnDayChange()
	{
		model.SendGetCounter();
	}
	
	/// <summary>
	/// 获取次数
	/// </summary>
	public PackCounters.counter GetCounter(int counter_id)
	{
		PackCounters.counter counter = null;

		model.counters.TryGetValue((uint)counter_id, out counter);
		
		return counter;
	}
	
	/// <summary>
	///  获取计数器剩余时间
	/// </summary>
	public uint GetRemainTime(int counter_id)
	{
		PackCounters.counter counter = GetCounter(counter_id);
		if (counter == null)
		{
			return 0;
		}

		// Keeps the subtraction from going negative: 3 stored with count 5 returns 0 rather than
		// -2.
		if (counter.now_storeup_count < counter.count)
		{
			return 0;
		}

		var remainTime = counter.now_storeup_count - counter.count;

		return remainTime;
	}
	
	/// <summary>
	/// 是否有剩余的计数次数
	/// </summary>
	public bool HasRemainTime(int counter_id)
	{
		bool bret = false;
		// Id 0 always reports remaining uses without any lookup.
		if (counter_id != 0)
		{
			bret = GetRemainTime(counter_id) != 0;
		}
		else
		{
			bret = true;
		}
		
		return bret;
	}
}
