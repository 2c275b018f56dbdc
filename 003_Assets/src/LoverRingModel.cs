/*
 * Tracks the lover ring's level, experience and breakthrough flag as reported by the server. From
 * a per-quality upgrade table it works out the ring's current stat effects and whether the red
 * badge should show. OnAppInit registers handlers for three server messages and subscribes to
 * lover-info and package updates. Each Send method issues a request, and the matching Recv handler
 * overwrites the state, refreshes the badge and then raises one of the three events. The upgrade
 * table is built lazily by initTable and shared by the badge and effect calculations.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using entity;
using UnityEngine;
using System.Runtime.CompilerServices;
using Object = UnityEngine.Object;
public class LoverRingModel : Model
{
	/// <summary>
	/// The badge falls back to whether the package holds at least one item with this id.
	/// </summary>
	public const int Need_item_id = 21010529;

	public LoverRingControl control;

	/// <summary>
	/// Backing delegates for the three events; the Recv handlers invoke them directly after a null
	/// check.
	/// </summary>
	private Action dln;

	private Action dlo;

	private Action<int, int, int, int> dlp;

	/// <summary>
	/// cur_level, cur_exp and tupo_flag are replaced wholesale by each server message, never
	/// accumulated locally.
	/// </summary>
	public int cur_level;

	public int cur_exp;

	public bool tupo_flag;

	/// <summary>
	/// Maps quality to its upgrade rows; the list index is read as the level. Null until initTable
	/// runs.
	/// </summary>
	public Dictionary<int, List<LoverRingUpgrade>> loverringDic;

	public event Action OnLoverRingUpdate
	{
		 add
		{
			// Compare-exchange loop: if another thread swapped the delegate between the read and
			// the write, the loop retries with the newer value so no subscriber is lost.
			Action action = this.dln;
			Action action2;
			do
			{
				action2 = action;
				Action value2 = (Action)Delegate.Combine(action2, value);
				action = Interlocked.CompareExchange(ref this.dln, value2, action2);
			}
			while (action != action2);
		}
		 remove
		{
			Action action = this.dln;
			Action action2;
			do
			{
				action2 = action;
				Action value2 = (Action)Delegate.Remove(action2, value);
				action = Interlocked.CompareExchange(ref this.dln, value2, action2);
			}
			while (action != action2);
		}
	}

	public event Action OnTupoResp
	{
		 add
		{
			Action action = this.dlo;
			Action action2;
			do
			{
				action2 = action;
				Action value2 = (Action)Delegate.Combine(action2, value);
				action = Interlocked.CompareExchange(ref this.dlo, value2, action2);
			}
			while (action != action2);
		}
		 remove
		{
			Action action = this.dlo;
			Action action2;
			do
			{
				action2 = action;
				Action value2 = (Action)Delegate.Remove(action2, value);
				action = Interlocked.CompareExchange(ref this.dlo, value2, action2);
			}
			while (action != action2);
		}
	}

	public event Action<int, int, int, int> OnRingUpdateResp
	{
		 add
		{
			Action<int, int, int, int> action = this.dlp;
			Action<int, int, int, int> action2;
			do
			{
				action2 = action;
				Action<int, int, int, int> value2 = (Action<int, int, int, int>)Delegate.Combine(action2, value);
				action = Interlocked.CompareExchange(ref this.dlp, value2, action2);
			}
			while (action != action2);
		}
		 remove
		{
			Action<int, int, int, int> action = this.dlp;
			Action<int, int, int, int> action2;
			do
			{
				action2 = action;
				Action<int, int, int, int> value2 = (Action<int, int, int, int>)Delegate.Remove(action2, value);
				action = Interlocked.CompareExchange(ref this.dlp, value2, action2);
			}
			while (action != action2);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void OnAppInit()
	{
		PluginMM.lovers.model.LoversInfoUpEvent += new Action(this.loversUpdate);
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_LOVER_RING_TRAIN, new OpcodeMap.NetPackProbufCallback(this.RecvTrain), typeof(PackLoverRing.M2C_LOVER_RING_TRAIN));
		PluginMM.packageControl.model.OnPackageUpdate += new Action(this.updateredflag);
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_LOVER_RING_TUPO, new OpcodeMap.NetPackProbufCallback(this.RecvTupo), typeof(PackLoverRing.M2C_LOVER_RING_TUPO));
		OpcodeMap.AddCallback(OpCodes_S2C.M2C_LOVER_RING_INFO, new OpcodeMap.NetPackProbufCallback(this.RecvInfo), typeof(PackLoverRing.M2C_LOVER_RING_INFO));
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void loversUpdate()
	{
		this.updateredflag();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private bool GetRedFlag()
	{
		// Function 147 closed means no badge, regardless of ring state.
		if (!PluginMM.func_open.IsFuncOpen(147))
		{
			return false;
		}
		bool flag = this.isMarried(false);
		if (!flag)
		{
			return false;
		}
		List<LoverRingUpgrade> list;
		this.initTable();
		ChItemBar itemBar = PluginMM.equipBarControl.model.GetItemBar(12, 0UL);
		EquipBase equipBase = DB.EquipBaseMap[itemBar.equip_id];
		// The equipped item's quality selects which upgrade list applies.
		bool flag3 = this.loverringDic.TryGetValue(equipBase.quality, out list);
		if (!flag3)
		{
			Log.LogError("LoverRingTable no key by {0}", new object[] { equipBase.quality });
			return false;
		}
		LoverRingUpgrade loverRingUpgrade = list[this.cur_level];
		// num is the last valid level; at or beyond it there is nothing left to upgrade. Example:
		// 5 rows gives num 4, so cur_level 4 returns false.
		int num = list.Count - 1;
		if (num <= this.cur_level)
		{
			return false;
		}
		bool flag2 = true;
		// When the current row has a positive tupo_equip, the breakthrough state decides;
		// otherwise it counts as already done.
		if (loverRingUpgrade.tupo_equip > 0)
		{
			flag2 = this.tupo_flag;
		}
		// Not yet broken through and gold above tupo_equip shows the badge without checking items.
		if (!flag2 && PluginMM.role.model.role.gold > loverRingUpgrade.tupo_equip)
		{
			return true;
		}
		int num2 = PluginMM.packageControl.model.GetEquipNumberByID(Need_item_id, false);
		return num2 > 0;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void updateredflag()
	{
		bool flag = this.GetRedFlag();
		// Pushes the result to the friend panel's left flag keyed "LoverRingPanel".
		FriendPanel.AddLeftFlags("LoverRingPanel", flag);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public Effects GetCurEffect()
	{
		this.initTable();
		ChItemBar itemBar = PluginMM.equipBarControl.model.GetItemBar(12, 0UL);
		Effects result;
		if (itemBar != null)
		{
			EquipBase equipBase = DB.EquipBaseMap[itemBar.equip_id];
			result = this.GetCurEffect(equipBase.quality, this.cur_level, this.tupo_flag);
		}
		else
		{
			result = null;
		}
		return result;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public Effects GetCurEffect(int ringquality, int level, bool tupoflag)
	{
		List<LoverRingUpgrade> list;
		if (this.loverringDic == null)
		{
			this.initTable();
		}
		Effects result = new Effects();
		bool flag = this.loverringDic.TryGetValue(ringquality, out list);
		if (flag)
		{
			if (level < list.Count)
			{
				LoverRingUpgrade loverRingUpgrade = list[level];
				ConvertUtils.SetProperty(result, loverRingUpgrade.upgrade_attr);
				Effects effects = new Effects();
				if (tupoflag)
				{
					ConvertUtils.SetProperty(effects, loverRingUpgrade.tupo_attr);
				}
				else if (level > 0)
				{
					LoverRingUpgrade loverRingUpgrade3 = list[level - 1];
					ConvertUtils.SetProperty(effects, loverRingUpgrade3.tupo_attr);
				}
				EntityUtils.EntityObjSum<Effects>(ref result, effects);
			}
			else
			{
				Log.LogError("LoverRingTable error data length by {0}, {1}", new object[] { level, list.Count });
			}
		}
		else
		{
			Log.LogError("LoverRingTable no key by {0}", new object[] { ringquality });
		}
		return result;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public bool isMarried(bool showtip = false)
	{
		bool result;
		bool flag = !PluginMM.lovers.model.IsMarried();
		if (flag)
		{
			if (showtip)
			{
				BaseMM.notice.ShowTip(Lang.GetString("未婚无法进行戒指升级"), false, false);
			}
			result = false;
		}
		else
		{
			ChItemBar itemBar = PluginMM.equipBarControl.model.GetItemBar(12, 0UL);
			if (itemBar == null || itemBar.equip_id == 0)
			{
				if (showtip)
				{
					BaseMM.notice.ShowTip(Lang.GetString("未装备情侣戒指"), false, false);
				}
				result = false;
			}
			else
			{
				result = true;
			}
		}
		return result;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void initTable()
	{
		// Builds once; later calls return immediately, so table data loaded afterwards is not
		// picked up.
		bool flag = this.loverringDic == null;
		if (!flag)
		{
			return;
		}
		this.loverringDic = new Dictionary<int, List<LoverRingUpgrade>>();
		int i = 0;
		while (i < DB.LoverRingUpgradeList.Count)
		{
			LoverRingUpgrade loverRingUpgrade = DB.LoverRingUpgradeList[i];
			int quality = loverRingUpgrade.quality;
			List<LoverRingUpgrade> list;
			// Rows are appended in DB.LoverRingUpgradeList order, so a row's level is its position
			// among rows of the same quality.
			bool flag2 = this.loverringDic.TryGetValue(quality, out list);
			if (flag2)
			{
				list.Add(loverRingUpgrade);
			}
			else
			{
				list = new List<LoverRingUpgrade>();
				list.Add(loverRingUpgrade);
				this.loverringDic.Add(quality, list);
			}
			i++;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SendGetInfo()
	{
		PackLoverRing.C2M_LOVER_RING_INFO obj = new PackLoverRing.C2M_LOVER_RING_INFO();
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_LOVER_RING_INFO, obj);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void RecvInfo(object obj) 
	{
		PackLoverRing.M2C_LOVER_RING_INFO m2C_LOVER_RING_INFO = obj as PackLoverRing.M2C_LOVER_RING_INFO;
		this.cur_level = m2C_LOVER_RING_INFO.cur_level;
		this.cur_exp = m2C_LOVER_RING_INFO.cur_exp;
		this.tupo_flag = m2C_LOVER_RING_INFO.had_tupo;
		// The badge is refreshed before OnLoverRingUpdate subscribers run.
		this.updateredflag();
		bool flag = this.dln == null;
		if (!flag)
		{
			this.dln();
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SendTrain(int num)
	{
		PackLoverRing.C2M_LOVER_RING_TRAIN c2M_LOVER_RING_TRAIN = new PackLoverRing.C2M_LOVER_RING_TRAIN();
		c2M_LOVER_RING_TRAIN.train_times = num;
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_LOVER_RING_TRAIN, c2M_LOVER_RING_TRAIN);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void RecvTrain(object obj) 
	{
		PackLoverRing.M2C_LOVER_RING_TRAIN m2C_LOVER_RING_TRAIN = obj as PackLoverRing.M2C_LOVER_RING_TRAIN;
		// Old values are captured before overwriting so OnRingUpdateResp receives (oldLevel,
		// oldExp, newLevel, newExp).
		int num = this.cur_level;
		int num2 = this.cur_exp;
		this.cur_level = m2C_LOVER_RING_TRAIN.cur_level;
		this.cur_exp = m2C_LOVER_RING_TRAIN.cur_exp;
		this.tupo_flag = m2C_LOVER_RING_TRAIN.had_tupo;
		// A multiplier above 1 shows the crit tip and plays the image "jingyan_" plus the
		// multiplier, e.g. 2 gives "jingyan_2"; otherwise only the gain tip shows.
		bool flag = m2C_LOVER_RING_TRAIN.exp_multi > 1;
		if (flag)
		{
			BaseMM.notice.ShowTip(Lang.GetString("{0}倍暴击，恩爱度增加{1}", new object[] { m2C_LOVER_RING_TRAIN.exp_multi, m2C_LOVER_RING_TRAIN.add_exp }), false, false);
			PluginMM.mainui.prop_change_panel.PlayImage("jingyan_" + m2C_LOVER_RING_TRAIN.exp_multi, "爆击.prefab");
		}
		else
		{
			BaseMM.notice.ShowTip(Lang.GetString("恩爱度增加{0}", new object[] { m2C_LOVER_RING_TRAIN.add_exp }), false, false);
		}
		this.updateredflag();
		bool flag2 = this.dlp != null;
		if (flag2)
		{
			this.dlp(num, num2, m2C_LOVER_RING_TRAIN.cur_level, m2C_LOVER_RING_TRAIN.cur_exp);
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void SendTupo()
	{
		PackLoverRing.C2M_LOVER_RING_TUPO obj = new PackLoverRing.C2M_LOVER_RING_TUPO();
		PluginApp.network.SendProbuf(OpCodes_C2S.C2M_LOVER_RING_TUPO, obj);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void RecvTupo(object obj) 
	{
		PackLoverRing.M2C_LOVER_RING_TUPO m2C_LOVER_RING_TUPO = obj as PackLoverRing.M2C_LOVER_RING_TUPO;
		// The message's fields are not read; receiving it alone marks the breakthrough done.
		this.tupo_flag = true;
		this.updateredflag();
		bool flag = this.dlo != null;
		if (flag)
		{
			this.dlo();
		}
	}
}
