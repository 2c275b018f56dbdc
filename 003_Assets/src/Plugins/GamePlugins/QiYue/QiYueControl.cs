/*
 * Decides whether any QiYue shop gift is both unlocked and affordable, and shows or removes a
 * red-dot flag to match. OnAppInit subscribes CheckRedDot to model info updates, role shouhun and
 * level changes, and yalong progress updates, so the check reruns whenever any of these change.
 * CheckRedDot walks DB.ShouhunShopQiyueList, skips gifts already bought, and stops at the first
 * one that qualifies.
 */
using System;
using UnityEngine;
using entity;
using mygui2;
using JLSGUbWRWlHBPFk832;

public class QiYueControl : Control
{
	/// <summary>
	/// OnAppInit subscribes to this model's event, so it must be assigned before OnAppInit runs.
	/// </summary>
	public QiYueModel model;

	private QiYuePanel _panel;

	public override void OnAppInit()
	{
		_panel = new QiYuePanel();
		model.EventInfoUpdate += CheckRedDot;
		PluginMM.role.model.RoleShouhunUpEvent += CheckRedDot;
		PluginMM.role.model.RoleLevelUpEvent += CheckRedDot;
		PluginMM.yalong.model.EventProssessUpdate += CheckRedDot;
	}

	public void ShowQiyuePanel()
	{
		ShowPanel<QiYuePanel>(ref _panel);
	}

	private void CheckRedDot()
	{
		// When the function is closed, the method returns without touching the flag, so any
		// existing red dot stays as it was.
		if (!PluginMM.func_open.IsFuncOpen(FuncOpen.QiYue))
			return;

		bool has_red = false;

		int shouhun = PluginMM.role.model.role.shouhun;

		foreach (var it in DB.ShouhunShopQiyueList)
		{
			if (model.CurrentInfo != null && model.CurrentInfo.buyed_list != null && model.CurrentInfo.buyed_list.Contains(it.id))
				continue;
			// 等级面板类型
			if (it.type_id == 1)
			{
				// 检查cond，判断礼包能否购买
				bool can_buy = false;
				// A type 1 gift with no "nv_shen_level" condition is buyable; otherwise
				// model.IsPetConditionOK decides for the gift's pet sort and that level.
				if (it.cond == null || !it.cond.ContainsKey("nv_shen_level"))
				{
					can_buy = true;
				}
				else
				{
					int level = ConvertUtils.ToInt(it.cond["nv_shen_level"].ToString());
					PetBase pet = PetUtils.GetPetBySortAndAptitude(it.pet_sort_id, level);
					can_buy = false;
					if (model.IsPetConditionOK(it.pet_sort_id, level))
						can_buy = true;
				}

				// 检查价格
				if (can_buy && shouhun >= it.price)
				{
					has_red = true;
					break;
				}
			}
            else if (it.type_id == 2)
            {
                // 培养面板类型
                // 检查功能否开启
                if (!PluginMM.func_open.IsFuncOpen(FuncOpen.XiQiQiangHua))
                    continue;

                bool can_buy = true;
                // 检查cond，判断礼包能否购买

                // cond 检查的是器神强化哪个栏位
                if (it.cond == null || it.cond.Count == 0)
                {
                    can_buy = true;
                }
                else
                {
                    // Each cond key is a slot number and each value the minimum level
                    // GetNvShenLevel must report for it; key "2" with value 5 fails when slot 2 is
                    // at level 3.
                    foreach (System.Collections.DictionaryEntry kv in it.cond)
                    {
                        int lan = 1;
                        lan = ConvertUtils.ToInt(kv.Key.ToString());
                        int qq = 0;
                        qq = model.GetNvShenLevel(lan);
                        int ww = 0;
                        ww = ConvertUtils.ToInt(kv.Value.ToString());
                        if (qq < ww)
                        {
                            can_buy = false;
                            break;
                        }
                    }
                }

                // 检查价格
                if (can_buy && shouhun >= it.price)
                {
                    has_red = true;
                    break;
                }
            }
            else
			{
				// 培养面板类型
				YalongBase pet = DB.YalongBaseMap[it.yalong_id];
				bool can_buy = false;

				// 礼包是否可被再次购买
				if (model.CurrentInfo != null && model.CurrentInfo.buyed_list != null && model.CurrentInfo.buyed_list.Contains(it.id))
				{
					can_buy = true;
					continue;
				}

				// 检查cond，判断礼包能否购买
				int fushenlevel = ConvertUtils.ToInt(it.cond["fushen_level"].ToString());
				// 阶段为0，无条件检查
				if (fushenlevel == 0)
				{
					can_buy = true;
					if (shouhun >= it.price)
					{
						has_red = true;
						break;
					}
					continue;
				}

				// 当前辅神等级
				int fs_lv = PluginMM.yalong.GetFushenMaxLevel();
				if (fushenlevel <= fs_lv)
				{
					can_buy = true;
				}
				else
				{
					can_buy = false;
				}

				if (can_buy != true)
					continue;

				// 检查价格
				if (shouhun >= it.price)
				{
					// 满足条件
					has_red = true;
					break;
				}
			}
		}

		// The flag is added with offsets -15, -15 when a gift qualifies.
		string kFlag = sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(501170);
		if (has_red)
			UILogic.AddFlag(kFlag, FlagType.RedDot, null, false, -15f, -15f);
		else
			UILogic.RemoveFlag(kFlag);
	}
}
