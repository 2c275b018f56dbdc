/*
 * Keeps a red-dot flag and periodic data requests in step with the pet model, and builds the
 * sorted equip list for the auto-exchange panel. App init subscribes to the model's refresh-info
 * event and the pet model's all-pets event. The first all-pets event starts a looping coroutine
 * that re-requests info once the refresh time passes or the data is from an earlier day. Restart
 * stops that coroutine. Each refresh-info or all-pets event recomputes the flag.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

using mygui2;

class PetJitanControl : Control {

	public PetJitanModel model;

	PetJitanAutoExhPanel _jitan_auto_exh_panel;

	/// <summary>
	/// One coroutine runner. OnGetAllPets starts it only when idle, so repeated pet events never
	/// stack loops, and OnRestart stops it.
	/// </summary>
	Task _second_run_task = new Task();
	
	#region Control override functions
	
	public override void OnAppInit()
	{
		model.OnPetJitanGetRefreshInfo += OnPetJitanGetRefreshInfo;
		PluginMM.pet.model.OnGetAllPets += OnGetAllPets;
	}
	
	public override void OnPostFirstEnterScene()
	{
		model.LoadForFileSelChipIds();
	}
	
	public override void OnRestart()
	{
		if (_second_run_task.IsRunning)
			_second_run_task.Stop();

		ActivityMainPanel main = PluginMM.activityMainCtrl.MainPanel as ActivityMainPanel;
		// The cast yields null when the main panel is some other type, so the logic restart is
		// skipped then.
		if (main != null)
			main.pet_jitan_logic.OnRestart();
	}
	
	#endregion

	public void ShowShouhunGetTJPanel()
	{
		PluginMM.packageControl.ShowItemGet(21010007);
	}

	public void ShowJitanAutoExhPanel()
	{
		ShowPanel<PetJitanAutoExhPanel>(ref _jitan_auto_exh_panel);
	}

	void OnPetJitanGetRefreshInfo(bool is_refresh)
	{
		AddDelRefTimesRedFlag();
	}

	void OnGetAllPets()
	{
		if (!_second_run_task.IsRunning)
			_second_run_task.Start(RefreshTimesTimer());

		AddDelRefTimesRedFlag();
	}

	/// <summary>
	/// The dot is only set while function 40 is open. Without info it copies the pet model's
	/// free-refresh flag. With info it shows once remaining refreshes reach the maximum, e.g.
	/// remain 3 and max 3 shows it, while remain 2 removes it.
	/// </summary>
	public void AddDelRefTimesRedFlag()
	{
		bool need_add_red = false;
		if (PluginMM.func_open.IsFuncOpen(40))
		{
			if (model.jitan_info == null)
				need_add_red = PluginMM.pet.model.is_free_ref_jitan_num;
			else
				need_add_red = model.jitan_info.remain_refresh_num >= model.jitan_info.own_refresh_num_max;
		}

		if (need_add_red)
			UILogic.AddFlag("pet_power_ref_btn", FlagType.RedDot);
		else
			UILogic.RemoveFlag("pet_power_ref_btn");
	}
	
	public IEnumerator RefreshTimesTimer()
	{
		var main = PluginMM.activityMainCtrl.MainPanel as ActivityMainPanel;
		PackPetRefresh.JitanRefreshLog log;

		while (true)
		{
			// Outside scene sort 1, or while the main panel and its jitan logic are both visible,
			// the loop skips all requests and rechecks after yielding 38000.
			if (PluginMM.scene.model.scene_base.scene_sort_id != 1 || (main.IsShow && main.pet_jitan_logic.LocalVisible))
			{
				yield return (int)38000;
				continue;
			}

			log = model.jitan_info;

			if (log == null)
			{
				// With no info yet, it waits first and sends a request only if the info is still
				// missing after that wait.
				yield return (int)120000;

				if (model.jitan_info == null)
					model.SendGetJitanInfo();

				yield return (int)60000;
				continue;
			}

			long servertm = TimeUtils.GetServerTimeMs() / 1000;
			// Seconds left until the next refresh. For example, a refresh date of 1000 and server
			// time 940 give 60, so data fetched today just waits.
			int refresh_dur = (int)(log.next_get_refresh_date - servertm);

			if (refresh_dur > 0 && !TimeUtils.isBeforeToday(model.last_get_data_time))
			{
				yield return (int)90000;
				continue;
			}

			// 如果是 第二天 或者已经到了刷新时间，那么马上重新获取数据
			model.SendGetJitanInfo();
			yield return (int)60000;
		}
	}

	/// <summary>
	/// Sorts entries with sort id 2601 first, then by quality and aptitude, both descending. Ties
	/// return 0, and List.Sort does not keep their order.
	/// </summary>
	int _equip_base_cmp(entity.EquipBase a, entity.EquipBase b)
	{
		bool a_is_yl = a.equip_sort_id == 2601;
		bool b_is_yl = b.equip_sort_id == 2601;

		// 御龙契约无论如何要放在最前
		if (a_is_yl && !b_is_yl)
			return -1;
		if (!a_is_yl && b_is_yl)
			return 1;

		// 按照品质、资质从大到小排序
		if (a.quality != b.quality)
			return a.quality > b.quality ? -1 : 1;
		if (a.aptitude != b.aptitude)
			return a.aptitude > b.aptitude ? -1 : 1;

		return 0;
	}

	public List<entity.EquipBase> GetEnAutoExhEquips()
	{
		var result = new List<entity.EquipBase>();

		var equips = PluginMM.qiyue.model.CurrentInfo;

		// 本次可兑换到的单个女神和现在女神的最好资质，值字典
		var goddess_apt_dict = new Dictionary<int, int>();

		// 本次可兑换到的契约女神的sort id
		var qiyue_sort_ids_dict = new Dictionary<int, int>();

		// 得到本次抽奖能兑换到的所有女神的sort和id的对应字典
		// 并且得到最好资质的兑换列表
		foreach (var sid in equips.buyed_list)
		{
			var info = DB.ShouhunShopQiyueMap[sid];
			
			// 如果是 单个女神兑换 ，那么查找本次兑换到的女神的最好资质
			if (info.type_id == 1)
			{
				// Keeps only the highest result aptitude per pet sort id across all bought
				// entries.
				if (!goddess_apt_dict.ContainsKey(info.pet_sort_id) || goddess_apt_dict[info.pet_sort_id] < info.result_pet_aptitude)
					goddess_apt_dict[info.pet_sort_id] = info.result_pet_aptitude;
			}
			// 如果是 契约女神兑换 ，那么记住兑换到的契约女神的sort_id
			else
				qiyue_sort_ids_dict[info.result_goddess] = info.result_goddess;
		}

		// 遍历所有契约自动兑换使用契约中对应这些女神的进行兑换
		foreach (entity.EquipDJBase elem in DB.EquipDJBaseList)
		{
			if (EquipUtils.IsNvShenChip(elem) && qiyue_sort_ids_dict.ContainsKey(elem.goddess_base_id))
			{
				result.Add(elem);
				continue;
			}

			if (EquipUtils.IsPetChip(elem) && elem.pet_base_id > 0)
			{
				var pet_base = DB.PetBaseMap[elem.pet_base_id];
				// A pet chip is included only if its base aptitude is at least 10 and the best
				// exchanged aptitude reaches it. For example, a base of 12 is kept with a best of
				// 13 and dropped with a best of 11.
				if (pet_base.aptitude >= 10 && goddess_apt_dict.ContainsKey(pet_base.sort_id) && goddess_apt_dict[pet_base.sort_id] >= pet_base.aptitude)
					result.Add(elem);
			}
		}

		result.Sort(_equip_base_cmp);

		// 把鲎自动加上
		result.Insert(0, DB.EquipBaseMap[21010014]);

		var yq_equip_ids = EquipUtils.GetActivatedYalongQiyueEquipId();
		if (yq_equip_ids != null && yq_equip_ids.Count > 0)
		{
			foreach (int elem in yq_equip_ids)
			{
				var base_elem = DB.EquipBaseMap[elem];
				// Added after the sort, so these keep the helper's order at the end and only
				// quality 7 or higher is taken.
				if (base_elem.quality >= 7)
					result.Add(base_elem);
			}
		}

		return result;
	}
}
