/*
 * Caches the latest boss state from two server messages and notifies listeners when each arrives.
 * OnAppInit registers both handlers, and the parameterless GetUIBossInfo sends the request whose
 * reply fills _ui_boss_info. The small-map handler also shows or hides a countdown for each boss.
 * The indexed GetUIBossInfo reads the stored reply, so a reply must arrive before it is called.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

internal class ShengyuanModel : Model
{
	public ShengyuanControl control;
	public PackShenyuan.M2C_SHENYUAN_SMALL_MAP _scene_boss_info;
	public PackShenyuan.PKB2C_SHENYUAN_GET_BOSS_INFO _ui_boss_info;

	public event Action EventSceneBossInfoUpdate;

	public event Action EventUIBossUpdate;

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void OnAppInit()
	{
		OpcodeMap.AddCallback(typeof(PackShenyuan.PKB2C_SHENYUAN_GET_BOSS_INFO), ON_PKB2C_SHENYUAN_GET_BOSS_INFO);
		OpcodeMap.AddCallback(typeof(PackShenyuan.M2C_SHENYUAN_SMALL_MAP), ON_M2C_SHENYUAN_SMALL_MAP);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void GetUIBossInfo()
	{
		PackShenyuan.C2PKB_SHENYUAN_GET_BOSS_INFO pkt = new PackShenyuan.C2PKB_SHENYUAN_GET_BOSS_INFO();
		PluginApp.network.SendProbuf(OpCodes_C2S.C2PKB_SHENYUAN_GET_BOSS_INFO, pkt);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void ON_M2C_SHENYUAN_SMALL_MAP(object obj)
	{
		PackShenyuan.M2C_SHENYUAN_SMALL_MAP m2C_SHENYUAN_SMALL_MAP = (PackShenyuan.M2C_SHENYUAN_SMALL_MAP)obj;
		_scene_boss_info = m2C_SHENYUAN_SMALL_MAP;
		int num = 0;
		// Countdown keys are "bss" plus the boss's list position, so the third boss is "bss2". A
		// key names the same boss only if the server keeps the list order stable.
		foreach (PackShenyuan.one_boss bosse in _scene_boss_info.bosses)
		{
			if (bosse.is_dead)
			{
				// The server's y becomes the world z, and height is fixed at 0.
				PluginMM.mainui.small_map.ShowCountDown("bss" + num, bosse.timestamp, new Vector3(bosse.x, 0f, bosse.y));
			}
			else
			{
				PluginMM.mainui.small_map.HideCountDown("bss" + num);
			}
			num++;
		}
		if (EventSceneBossInfoUpdate != null)
		{
			EventSceneBossInfoUpdate();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void ON_PKB2C_SHENYUAN_GET_BOSS_INFO(object obj)
	{
		PackShenyuan.PKB2C_SHENYUAN_GET_BOSS_INFO pKB2C_SHENYUAN_GET_BOSS_INFO = (PackShenyuan.PKB2C_SHENYUAN_GET_BOSS_INFO)obj;
		_ui_boss_info = pKB2C_SHENYUAN_GET_BOSS_INFO;
		if (EventUIBossUpdate != null)
		{
			EventUIBossUpdate();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public PackShenyuan.one_boss_info GetUIBossInfo(int scene_index, int boss_index)
	{
		// Until a reply is stored, _ui_boss_info is null and this throws. Neither index is
		// range-checked.
		PackShenyuan.one_scene_info one_scene_info = _ui_boss_info.all_scenes[scene_index];
		return one_scene_info.bosses[boss_index];
	}
}
