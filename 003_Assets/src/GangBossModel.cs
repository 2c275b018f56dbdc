/*
 * Handles the gang boss network exchange: it registers receive handlers for three server opcodes
 * at app start, sends field-less requests, and caches the main and top list replies in public
 * fields. Each of those two replies is stored before its event fires, so subscribers read the
 * cached packet rather than receiving it as an argument. The main reply also refreshes a gang
 * panel flag and clears the boss scene panel first.
 */
using System;

public class GangBossModel : Model
{
	/// <summary>
	/// Latest main reply; null until the first one is received.
	/// </summary>
	public PackGangBoss.B2C_GANG_BOSS_MAIN _boss_main;

	/// <summary>
	/// Latest top list reply; null until the first one is received.
	/// </summary>
	public PackGangBoss.B2C_GANG_BOSS_TOPLIST _top_list;

	private Action _onRecvGangBossMain;

	private Action _onRecvGangBossTopList;

	public event Action OnRecvGangBossMain
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		add
		{
			// Lock-free add: Combine builds a new delegate from the snapshot, and CompareExchange
			// installs it only if the field still holds that snapshot; otherwise the returned
			// current value becomes the next snapshot and the loop retries, so concurrent
			// subscriptions are not lost.
			Action action = _onRecvGangBossMain;
			while (true)
			{
				Action action2 = action;
				Action value2 = (Action)Delegate.Combine(action2, value);
				action = System.Threading.Interlocked.CompareExchange(ref _onRecvGangBossMain, value2, action2);
				if ((object)action != action2)
				{
					continue;
				}
				break;
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		remove
		{
			// Same retry loop as add, using Delegate.Remove; removing a handler that was never
			// added leaves the list unchanged.
			Action action = _onRecvGangBossMain;
			while (true)
			{
				Action action2 = action;
				Action value2 = (Action)Delegate.Remove(action2, value);
				action = System.Threading.Interlocked.CompareExchange(ref _onRecvGangBossMain, value2, action2);
				if ((object)action != action2)
				{
					continue;
				}
				break;
			}
		}
	}

	public event Action OnRecvGangBossTopList
	{
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		add
		{
			// Same compare-and-swap pattern as the main event's accessors.
			Action action = _onRecvGangBossTopList;
			while (true)
			{
				Action action2 = action;
				Action value2 = (Action)Delegate.Combine(action2, value);
				action = System.Threading.Interlocked.CompareExchange(ref _onRecvGangBossTopList, value2, action2);
				if ((object)action != action2)
				{
					continue;
				}
				break;
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		remove
		{
			Action action = _onRecvGangBossTopList;
			while (true)
			{
				Action action2 = action;
				Action value2 = (Action)Delegate.Remove(action2, value);
				action = System.Threading.Interlocked.CompareExchange(ref _onRecvGangBossTopList, value2, action2);
				if ((object)action != action2)
				{
					continue;
				}
				break;
			}
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void OnAppInit()
	{
		// Each handler is paired with its packet type so the dispatcher delivers an object the
		// handler can cast directly.
		OpcodeMap.AddCallback(OpCodes_S2C.B2C_GANG_BOSS_MAIN, RecvB2C_GANG_BOSS_MAIN, typeof(PackGangBoss.B2C_GANG_BOSS_MAIN));
		OpcodeMap.AddCallback(OpCodes_S2C.B2C_GANG_BOSS_TOPLIST, RecvB2C_GANG_BOSS_TOPLIST, typeof(PackGangBoss.B2C_GANG_BOSS_TOPLIST));
		OpcodeMap.AddCallback(OpCodes_S2C.B2C_GANG_BOSS_ENTRY, RecvB2C_GANG_BOSS_ENTRY, typeof(PackGangBoss.B2C_GANG_BOSS_ENTRY));
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void OnRestart()
	{
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void SendC2B_GANG_BOSS_MAIN()
	{
		// The reply arrives later through RecvB2C_GANG_BOSS_MAIN, not as a return value.
		PluginApp.network.SendProbuf(OpCodes_C2S.C2B_GANG_BOSS_MAIN, new PackGangBoss.C2B_GANG_BOSS_MAIN());
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void RecvB2C_GANG_BOSS_MAIN(object obj)
	{
		PackGangBoss.B2C_GANG_BOSS_MAIN packet = (PackGangBoss.B2C_GANG_BOSS_MAIN)obj;
		// Cached before the panel updates and listeners run, so all of them see the new reply.
		_boss_main = packet;
		// The flag's state comes from red flag id 106.
		GangPanel.AddLeftFlags(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(330940), PluginMM.redflag.model.IsHasRedFlag(106));
		PluginMM.gangbossscene.ClearPanel();
		// The delegate field is null when nobody has subscribed.
		if (_onRecvGangBossMain != null)
		{
			_onRecvGangBossMain();
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void SendC2B_GANG_BOSS_TOPLIST()
	{
		PluginApp.network.SendProbuf(OpCodes_C2S.C2B_GANG_BOSS_TOPLIST, new PackGangBoss.C2B_GANG_BOSS_TOPLIST());
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void RecvB2C_GANG_BOSS_TOPLIST(object obj)
	{
		PackGangBoss.B2C_GANG_BOSS_TOPLIST packet = (PackGangBoss.B2C_GANG_BOSS_TOPLIST)obj;
		// Cached first so OnRecvGangBossTopList listeners can read _top_list.
		_top_list = packet;
		if (_onRecvGangBossTopList != null)
		{
			_onRecvGangBossTopList();
		}
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void SendC2B_GANG_BOSS_ENTRY()
	{
		PluginApp.network.SendProbuf(OpCodes_C2S.C2B_GANG_BOSS_ENTRY, new PackGangBoss.C2B_GANG_BOSS_ENTRY());
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void RecvB2C_GANG_BOSS_ENTRY(object obj)
	{
	}
}
