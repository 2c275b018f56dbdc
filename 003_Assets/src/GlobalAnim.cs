/*
 * Defers callbacks while an animation plays. DelayPlay runs a callback immediately when not
 * playing, otherwise queues it; End clears the flag, runs queued callbacks in subscription order,
 * then empties the queue, while OnRestart drops them unrun.
 */
using System.Runtime.CompilerServices;

internal static class GlobalAnim
{
	private static bool _is_playing;

	private static Action _delayTasks;

	private static event Action __delay_tasks
	{
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		add
		{
			Action action = _delayTasks;
			Action action2;
			do
			{
				action2 = action;
				// Retries until no other thread replaced the delegate between the read and the
				// swap, so no concurrent add is lost.
				action = System.Threading.Interlocked.CompareExchange(ref _delayTasks, action2 + value, action2);
			}
			while (action != action2);
		}
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		remove
		{
			Action action = _delayTasks;
			Action action2;
			do
			{
				action2 = action;
				action = System.Threading.Interlocked.CompareExchange(ref _delayTasks, action2 - value, action2);
			}
			while (action != action2);
		}
	}

	public static bool IsPlaying
	{
		[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
		get
		{
			return _is_playing;
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
	public static void OnRestart()
	{
		_is_playing = false;
		_delayTasks = null;
	}

	[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
	public static void Start()
	{
		_is_playing = true;
	}

	[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
	public static void End()
	{
		// Cleared first, so a queued task that calls DelayPlay runs immediately instead of being
		// queued and then wiped below.
		_is_playing = false;
		if (_delayTasks != null)
		{
			_delayTasks();
		}
		_delayTasks = null;
	}

	[System.Runtime.CompilerServices.MethodImpl(MethodImplOptions.NoInlining)]
	public static void DelayPlay(object fn)
	{
		if (!_is_playing)
		{
			((Action)fn)();
		}
		else
		{
			__delay_tasks += (Action)fn;
		}
	}
}
