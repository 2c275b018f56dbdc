/*
 * Keeps the client-side state of a gang-war boss fight and relays server messages to listeners.
 * OnAppInit registers one handler per incoming packet type. Each handler stores the packet, or a
 * part of it, in a public field and then raises an event, so listeners read the fields after they
 * are told. Requests are fire-and-forget sends; their replies come back later through those
 * handlers. The event accessors use a lock-free retry loop, so subscribing or unsubscribing from
 * several threads does not lose a handler.
 */
using System;
using System.Threading;

internal class GangWarBossModel : Model
{
	public GangWarBossControl control;

	/// <summary>
	/// Raised for both the boss-info and boss-HP replies, so a listener cannot tell which one
	/// changed and should read BossInfo and BossHpInfo together.
	/// </summary>
	private Action mBossUpdateEvent;

	private Action mBattleInfoEvent;

	private Action mInfoEvent;

	private Action mBattleResultEvent;

	public PackGangWarBoss.B2C_GANGWAR_BOSS_GET_INFO BossInfo;

	public PackGangWarBoss.B2C_GANGWAR_BOSS_GET_HP BossHpInfo;

	public PackGangWarBoss.M2C_GANGWAR_BOSS_BATTLE_INFO BattleInfo;

	public PackGangWarBoss.boss_ch_info SelfInfo;

	public PackGangWarBoss.M2C_GANGWAR_BOSS_FINISH BattleReslt;

	/// <summary>
	/// Each accessor reads the current delegate, builds the combined list and swaps it in only if
	/// the field still holds what was read. If another thread changed it in between, the loop
	/// retries with the fresh value. The read before the loop is overwritten inside it.
	/// </summary>
	public event Action EventBossUpdate
	{
		add
		{
			Action action = this.mBossUpdateEvent;
			while (true)
			{
				Action action2 = this.mBossUpdateEvent;
				Action value2 = (Action)Delegate.Combine(action2, value);
				action = Interlocked.CompareExchange(ref this.mBossUpdateEvent, value2, action2);
				if (action == action2)
				{
					break;
				}
			}
		}
		remove
		{
			Action action = this.mBossUpdateEvent;
			while (true)
			{
				Action action2 = this.mBossUpdateEvent;
				Action value2 = (Action)Delegate.Remove(action2, value);
				action = Interlocked.CompareExchange(ref this.mBossUpdateEvent, value2, action2);
				if (action == action2)
				{
					break;
				}
			}
		}
	}

	public event Action EventBossBattleInfoUpdate
	{
		add
		{
			Action action = this.mBattleInfoEvent;
			while (true)
			{
				Action action2 = this.mBattleInfoEvent;
				Action value2 = (Action)Delegate.Combine(action2, value);
				action = Interlocked.CompareExchange(ref this.mBattleInfoEvent, value2, action2);
				if (action == action2)
				{
					break;
				}
			}
		}
		remove
		{
			Action action = this.mBattleInfoEvent;
			while (true)
			{
				Action action2 = this.mBattleInfoEvent;
				Action value2 = (Action)Delegate.Remove(action2, value);
				action = Interlocked.CompareExchange(ref this.mBattleInfoEvent, value2, action2);
				if (action == action2)
				{
					break;
				}
			}
		}
	}

	public event Action EventSelfInfoUpdate
	{
		add
		{
			Action action = this.mInfoEvent;
			while (true)
			{
				Action action2 = this.mInfoEvent;
				Action value2 = (Action)Delegate.Combine(action2, value);
				action = Interlocked.CompareExchange(ref this.mInfoEvent, value2, action2);
				if (action == action2)
				{
					break;
				}
			}
		}
		remove
		{
			Action action = this.mInfoEvent;
			while (true)
			{
				Action action2 = this.mInfoEvent;
				Action value2 = (Action)Delegate.Remove(action2, value);
				action = Interlocked.CompareExchange(ref this.mInfoEvent, value2, action2);
				if (action == action2)
				{
					break;
				}
			}
		}
	}

	public event Action EventBattleResultUpdate
	{
		add
		{
			Action action = this.mBattleResultEvent;
			while (true)
			{
				Action action2 = this.mBattleResultEvent;
				Action value2 = (Action)Delegate.Combine(action2, value);
				action = Interlocked.CompareExchange(ref this.mBattleResultEvent, value2, action2);
				if (action == action2)
				{
					break;
				}
			}
		}
		remove
		{
			Action action = this.mBattleResultEvent;
			while (true)
			{
				Action action2 = this.mBattleResultEvent;
				Action value2 = (Action)Delegate.Remove(action2, value);
				action = Interlocked.CompareExchange(ref this.mBattleResultEvent, value2, action2);
				if (action == action2)
				{
					break;
				}
			}
		}
	}

	/// <summary>
	/// The handlers below receive packets only through these registrations, so this must run before
	/// Enter or the Get requests.
	/// </summary>
	public override void OnAppInit()
	{
		OpcodeMap.AddCallback(typeof(PackGangWarBoss.B2C_GANGWAR_BOSS_GET_INFO), ON_B2C_GANGWAR_BOSS_GET_INFO);
		OpcodeMap.AddCallback(typeof(PackGangWarBoss.B2C_GANGWAR_BOSS_GET_HP), ON_B2C_GANGWAR_BOSS_GET_HP);
		OpcodeMap.AddCallback(typeof(PackGangWarBoss.M2C_GANGWAR_BOSS_BATTLE_INFO), ON_M2C_GANGWAR_BOSS_BATTLE_INFO);
		OpcodeMap.AddCallback(typeof(PackGangWarBoss.M2C_GANGWAR_BOSS_CH_INFO), ON_M2C_GANGWAR_BOSS_CH_INFO);
		OpcodeMap.AddCallback(typeof(PackGangWarBoss.M2C_GANGWAR_BOSS_FINISH), ON_M2C_GANGWAR_BOSS_FINISH);
		OpcodeMap.AddCallback(typeof(PackGangWarBoss.M2C_GANGWAR_BOSS_CH_TIMEOUT), ON_M2C_GANGWAR_BOSS_CH_TIMEOUT);
	}

	/// <summary>
	/// Resets only the per-battle data. BossInfo and BossHpInfo are kept until a new reply
	/// overwrites them.
	/// </summary>
	public void Clear()
	{
		BattleInfo = null;
		SelfInfo = null;
		BattleReslt = null;
	}

	/// <summary>
	/// Only sends the request and returns at once. Any result arrives later through one of the
	/// registered handlers.
	/// </summary>
	public void Enter()
	{
		PackGangWarBoss.C2B_GANGWAR_BOSS_ENTRY pack = new PackGangWarBoss.C2B_GANGWAR_BOSS_ENTRY();
		PluginApp.network.SendProbuf(OpCodes_C2S.C2B_GANGWAR_BOSS_ENTRY, pack);
	}

	public void GetBossInfo()
	{
		PackGangWarBoss.C2B_GANGWAR_BOSS_GET_INFO pack = new PackGangWarBoss.C2B_GANGWAR_BOSS_GET_INFO();
		PluginApp.network.SendProbuf(OpCodes_C2S.C2B_GANGWAR_BOSS_GET_INFO, pack);
	}

	private void ON_B2C_GANGWAR_BOSS_GET_INFO(object obj)
	{
		// A direct cast, so a packet of another type throws InvalidCastException rather than
		// yielding null.
		PackGangWarBoss.B2C_GANGWAR_BOSS_GET_INFO bOSS_GANGWAR_BOSS_GET_INFO = (PackGangWarBoss.B2C_GANGWAR_BOSS_GET_INFO)obj;
		BossInfo = bOSS_GANGWAR_BOSS_GET_INFO;
		if (mBossUpdateEvent != null)
		{
			mBossUpdateEvent();
		}
	}

	public void GetBossHpInfo()
	{
		PackGangWarBoss.C2B_GANGWAR_BOSS_GET_HP pack = new PackGangWarBoss.C2B_GANGWAR_BOSS_GET_HP();
		PluginApp.network.SendProbuf(OpCodes_C2S.C2B_GANGWAR_BOSS_GET_HP, pack);
	}

	private void ON_B2C_GANGWAR_BOSS_GET_HP(object obj)
	{
		PackGangWarBoss.B2C_GANGWAR_BOSS_GET_HP bOSS_GANGWAR_BOSS_GET_HP = (PackGangWarBoss.B2C_GANGWAR_BOSS_GET_HP)obj;
		BossHpInfo = bOSS_GANGWAR_BOSS_GET_HP;
		if (mBossUpdateEvent != null)
		{
			mBossUpdateEvent();
		}
	}

	private void ON_M2C_GANGWAR_BOSS_BATTLE_INFO(object obj)
	{
		PackGangWarBoss.M2C_GANGWAR_BOSS_BATTLE_INFO mM2C_GANGWAR_BOSS_BATTLE_INFO = (PackGangWarBoss.M2C_GANGWAR_BOSS_BATTLE_INFO)obj;
		BattleInfo = mM2C_GANGWAR_BOSS_BATTLE_INFO;
		if (mBattleInfoEvent != null)
		{
			mBattleInfoEvent();
		}
	}

	private void ON_M2C_GANGWAR_BOSS_CH_INFO(object obj)
	{
		PackGangWarBoss.M2C_GANGWAR_BOSS_CH_INFO mM2C_GANGWAR_BOSS_CH_INFO = (PackGangWarBoss.M2C_GANGWAR_BOSS_CH_INFO)obj;
		// Only the nested character info is kept, not the whole packet.
		SelfInfo = mM2C_GANGWAR_BOSS_CH_INFO.ch_info;
		if (mInfoEvent != null)
		{
			mInfoEvent();
		}
	}

	private void ON_M2C_GANGWAR_BOSS_CH_TIMEOUT(object obj)
	{
		PackGangWarBoss.M2C_GANGWAR_BOSS_CH_TIMEOUT mM2C_GANGWAR_BOSS_CH_TIMEOUT = (PackGangWarBoss.M2C_GANGWAR_BOSS_CH_TIMEOUT)obj;
		SelfInfo = mM2C_GANGWAR_BOSS_CH_TIMEOUT.ch_info;
		// Creates a holder when no HP reply has come yet, so the percentage from the timeout
		// packet is still recorded.
		if (BossHpInfo == null)
		{
			BossHpInfo = new PackGangWarBoss.B2C_GANGWAR_BOSS_GET_HP();
		}
		BossHpInfo.hp_perc = mM2C_GANGWAR_BOSS_CH_TIMEOUT.hp_perc;
		// Self-info listeners are notified before result listeners, so they see the updated
		// SelfInfo first.
		if (mInfoEvent != null)
		{
			mInfoEvent();
		}
		// BattleReslt is not set here, so result listeners find whatever the last finish packet
		// stored, or null after Clear.
		if (mBattleResultEvent != null)
		{
			mBattleResultEvent();
		}
	}

	private void ON_M2C_GANGWAR_BOSS_FINISH(object obj)
	{
		PackGangWarBoss.M2C_GANGWAR_BOSS_FINISH mM2C_GANGWAR_BOSS_FINISH = (PackGangWarBoss.M2C_GANGWAR_BOSS_FINISH)obj;
		// The whole finish packet is stored before result listeners run, so they can read it when
		// they are called.
		BattleReslt = mM2C_GANGWAR_BOSS_FINISH;
		if (mBattleResultEvent != null)
		{
			mBattleResultEvent();
		}
	}
}
