/*
 * Shows one skill of a suit with its current and next-level descriptions and what the next upgrade
 * needs, and sends an upgrade request on click. updateview builds the skill id from skill_pos,
 * finds the upgrade row for level + 1, and fills two lists. The first compares suit equipment
 * levels with required levels. The second compares owned counts of consumed equipment with
 * required counts. It stores whether every level requirement is met in m_condition_flag and the
 * price of missing consumed equipment in m_needmoney, and OnClick reads both as last set by
 * updateview.
 */
using System;
using System.Collections;
using entity;
using mygui2;
using UnityEngine;
using UnityEngine.UI;

public class BianshenSkillupPanel : MyPanel2
{
	/// <summary>
	/// When true, the cost and next-level sections are hidden and updateview returns before
	/// computing requirements.
	/// </summary>
	public bool showOtherflag;

	public Bianshen_suitinfo suitinfo;

	/// <summary>
	/// One-based: it builds the "skill_id_" field name and indexes skill_levels at skill_pos - 1.
	/// </summary>
	public int skill_pos;

	private bool m_condition_flag;

	private int m_needmoney;

	protected override void OnInit()
	{
	}

	protected override void OnShow()
	{
		updateview();
	}

	private void updateview()
	{
		if (!base.Visible)
		{
			return;
		}
		int level = 0;
		int skillid = ReflectionUtils2.GetFieldValue<int>(suitinfo.base_info, "skill_id_" + skill_pos, 0);
		Log.LogInfo("upgradeAttr   is ", new object[1] { skillid });
		if (suitinfo.rolesuitinfo != null && suitinfo.rolesuitinfo.skill_levels != null)
		{
			// Level stays 0 when there is no role suit info or skill_levels, and 0 is shown as not
			// learned.
			level = suitinfo.rolesuitinfo.skill_levels[skill_pos - 1];
		}
		// Reset on every refresh so results for an earlier skill or level do not carry over.
		m_condition_flag = true;
		m_needmoney = 0;
		SkillBase skillBase = DB.SkillBaseMap[skillid];
		FindChild("skill_name", false, true).SetText(skillBase.title);
		FindChild("skill_intro", false, true).SetText(skillBase.intro);
		// Row for the next level. A null row hides the cost and next sections and shows btn_yjsj
		// instead.
		BianshenSkillUpgrade upgradeAttr = DB.BianshenSkillUpgradeList.Find((BianshenSkillUpgrade x) => x.skill_id == skillid && x.level == level + 1);
		GameObject gameObject2 = FindChild("cacuInof", false, true);
		GameObject gameObject = FindChild("img_di", false, true);
		GameObject obj3 = gameObject.FindChild("cur", false, true);
		if (level == 0)
		{
			obj3.SetText(Lang.GetString("SKILL_NOT_LEARNED"));
		}
		else
		{
			SkillDetail skillDetail2 = DB.SkillDetailDict[skillid][level];
			obj3.SetText(SkillUtils.GetSkillDesc(skillDetail2));
		}
		gameObject2.SetActive(upgradeAttr != null && !showOtherflag);
		FindChild("btn_yjsj", false, true).SetActive(upgradeAttr == null && !showOtherflag);
		gameObject.FindChild("img_yjsj_bg", false, true).SetActive(upgradeAttr != null && !showOtherflag);
		GameObject obj4 = gameObject.FindChild("next", false, true);
		obj4.SetActive(upgradeAttr != null && !showOtherflag);
		if (upgradeAttr == null || showOtherflag)
		{
			return;
		}
		List list = gameObject2.FindChild("list", false, true).GetComponent<List>();
		List list2 = gameObject2.FindChild("lvlDown_list", false, true).GetComponent<List>();
		list.RemoveAllItems(false);
		list2.RemoveAllItems(false);
		// Four fixed slots. Slot num reads equip_id_num from base_info and equip_num_level from
		// the upgrade row, and compares the latter with equip_levels[num - 1].
		for (int num = 1; num <= 4; num++)
		{
			GameObject obj = list.AddItem();
			int fieldValue = ReflectionUtils2.GetFieldValue<int>(suitinfo.base_info, "equip_id_" + num, 0);
			int fieldValue2 = ReflectionUtils2.GetFieldValue<int>(upgradeAttr, "equip_" + num + "_level", 0);
			int num5 = (suitinfo.rolesuitinfo != null) ? suitinfo.rolesuitinfo.equip_levels[num - 1] : 0;
			equip_ext.SetEquipBoxUI(obj.FindChild("item_box", false, true), fieldValue, 0L, 0, 2, true, false, true, -1);
			// For example, owned level 3 against required 5 shows a red "3/5" and clears
			// m_condition_flag.
			if (num5 >= fieldValue2)
			{
				obj.FindChild("foundNum", false, true).SetText(string.Format("{0}/{1}", num5, fieldValue2));
			}
			else
			{
				obj.FindChild("foundNum", false, true).SetText(string.Format("<color=red>{0}</color>/{1}", num5, fieldValue2));
				m_condition_flag = false;
			}
		}
		// upgrade_equips maps an equipment id to its required count.
		foreach (DictionaryEntry upgrade_equip in upgradeAttr.upgrade_equips)
		{
			GameObject gameObject5 = list2.AddItem();
			int num2 = Convert.ToInt32(upgrade_equip.Key);
			int num3 = Convert.ToInt32(upgrade_equip.Value);
			int equipNumberByID = PluginMM.packageControl.model.GetEquipNumberByID(num2, false);
			equip_ext.SetEquipBoxUI(gameObject5.FindChild("item_box", false, true), num2, 0L, 0, 2, true, false, true, -1);
			Log.LogInfo("upgradeAttr2   is {0} and base is {1}", new object[2] { num2, num3 });
			if (equipNumberByID >= num3)
			{
				gameObject5.FindChild("foundNum", false, true).SetText(string.Format("{0}/{1}", equipNumberByID, num3));
			}
			else
			{
				// The shortfall is priced, so needing 5, owning 2 at price 10 adds 30 to
				// m_needmoney.
				int equipPrice = PluginMM.equipControl.model.GetEquipPrice(num2);
				m_needmoney += equipPrice * (num3 - equipNumberByID);
				Log.LogInfo("offset{0}  needmony {1} need {2}", new object[3] { equipPrice, m_needmoney, num2 });
				gameObject5.FindChild("foundNum", false, true).SetText(string.Format("<color=red>{0}</color>/{1}", equipNumberByID, num3));
			}
		}
		// Reached only when a next-level row exists, so the level + 1 detail describes the next
		// level.
		SkillDetail skillDetail = DB.SkillDetailDict[skillid][level + 1];
		obj4.SetText(SkillUtils.GetSkillDesc(skillDetail));
	}

	protected override void OnClick(string id)
	{
		if (id == "btnUpgrade")
		{
			// Skill 2 cannot be upgraded while skill 1 is still at level 0.
			if (skill_pos == 2 && PluginMM.bianshen.model.GetSkillLevel(1) == 0)
			{
				BaseMM.notice.ShowTip(Lang.GetString("TIPS10154"), false, false);
			}
			else if (!m_condition_flag)
			{
				BaseMM.notice.ShowTip(Lang.GetString("JNSJBZ10001"), false, false);
			}
			else if (m_needmoney <= 0)
			{
				PluginMM.bianshen.model.SendSkillUp(suitinfo.suit_id, skill_pos);
			}
			else
			{
				string content = Lang.GetString("TIPS10110", new object[1]
				{
					TipsUtils.GetConsumeTips(m_needmoney, true)
				});
				CommonMessagePanel.ShowYesNo("", content, OnConfirmSkillUp, null, "TIPS10008", 0);
			}
		}
	}

	private void OnConfirmSkillUp()
	{
		PluginMM.bianshen.model.SendSkillUp(suitinfo.suit_id, skill_pos);
	}
}
