/*
 * Shows the skill slots of one Bianshen suit and lets the player upgrade a slot's skill or pick
 * among alternative skills. OnShow takes the role id and suit from BianshenOperPanel's static
 * fields and sets showOtherflag when the role is not the current player. updateview then rebuilds
 * the slot list from GetSkillList and calls updateContent for the slot at m_curindex.
 * updateContent fills the detail area through updateAttribItem, which looks up the next-level
 * upgrade row. When the slot can be upgraded and belongs to the player, updateContent also fills
 * the cost lists and sets m_condition_flag and m_needmoney, which OnClick checks before sending
 * SendSkillUp.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using entity;
using mygui2;
using UnityEngine;
using UnityEngine.UI;

public class BianshenUpLogic : UILogic
{
	private ulong gcid;

	/// <summary>
	/// Suit being shown. It is replaced on every OnShow, and all rebuilds read it.
	/// </summary>
	private Bianshen_suitinfo suitinfo;

	private List m_skilllist;

	private GameObject m_contentGo;

	private GameObject m_fulllevelGo;

	private GameObject m_mainaddboxGo;

	private List m_effectList;

	private GameObject m_effectbox;

	private GameObject m_xiaohaoGo;

	private BianshenModel m_model = PluginMM.bianshen.model;

	/// <summary>
	/// True when the shown role is not the current player. It hides the full-level marker, the
	/// next-level widgets and the whole cost area.
	/// </summary>
	private bool showOtherflag;

	/// <summary>
	/// Total price of the missing upgrade items, summed by updateContent. A value of 0 lets OnClick
	/// send the upgrade without a confirmation.
	/// </summary>
	private int m_needmoney;

	/// <summary>
	/// One entry per skill slot. Index 0 is the slot built from skill_id_1.
	/// </summary>
	private List<BianshenSkillInfo> m_skilInfolList;

	/// <summary>
	/// Zero-based index of the selected slot in m_skilInfolList. Requests to the model send
	/// m_curindex + 1.
	/// </summary>
	private int m_curindex;

	/// <summary>
	/// Set to false by updateContent when any of the four equip levels is below the level the
	/// upgrade row requires.
	/// </summary>
	private bool m_condition_flag;

	/// <summary>
	/// Number of shown slots that have more than one alternative and a level of at least 1. It
	/// selects the hint text for single-skill slots.
	/// </summary>
	private int m_activeSkillNum;

	/// <summary>
	/// Does nothing while hidden. Otherwise it plays an effect on the panel, writes the new level
	/// into that effect once its object exists, and rebuilds the whole view.
	/// </summary>
	private void onuplevel(int level)
	{
		if (!Visible)
		{
			return;
		}
		SimpleEffect simpleEffect = PlayEffect(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(246438), base.gameObject, Vector2.zero, 5f, -5);
		// Runs when the effect's object has been created. The lambda captures level, so each call
		// shows its own value.
		simpleEffect.OnInitEffect = delegate(GameObject go)
		{
			GameObject gameObject = mygui_ext.FindChild(go, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(246838), false, true);
			mygui_ext.SetSprite(gameObject, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(26554), JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(246856));
			mygui_ext.SetText(gameObject, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(246902), level.ToString());
		};
		updateview();
	}

	/// <summary>
	/// Caches the list and container widgets. updateview and updateContent dereference these
	/// fields, so this must run before them.
	/// </summary>
	protected override void OnInit()
	{
		m_skilllist = FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(246458), false, true).GetComponent<List>();
		m_contentGo = FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(58112), false, true);
		m_fulllevelGo = mygui_ext.FindChild(m_contentGo, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(244034), false, true);
		m_effectbox = mygui_ext.FindChild(m_contentGo, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(246502), false, true);
		m_effectList = mygui_ext.FindChild(m_effectbox, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(246534), false, true).GetComponent<List>();
		m_xiaohaoGo = mygui_ext.FindChild(m_contentGo, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(245880), false, true);
		m_mainaddboxGo = mygui_ext.FindChild(m_contentGo, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(246560), false, true);
	}

	/// <summary>
	/// BianshenOperPanel.gcid and suitinfo must be set before the panel is shown, because they are
	/// read here and not passed in.
	/// </summary>
	protected override void OnShow()
	{
		gcid = BianshenOperPanel.gcid;
		suitinfo = BianshenOperPanel.suitinfo;
		showOtherflag = gcid != PluginMM.role.model.role.gcid;
		updateview();
	}

	/// <summary>
	/// Builds one slot. index is 1-based and picks entries skill_levels[index - 1] and
	/// chooses[index - 1]; every id in skilllist is resolved through DB.SkillBaseMap. If chooses is
	/// null, choose keeps whatever value the new object has.
	/// </summary>
	public static BianshenSkillInfo GetSuitInfo(int index, ArrayList skilllist, Bianshen_suitinfo suitinfo)
	{
		BianshenSkillInfo bianshenSkillInfo = new BianshenSkillInfo();
		bianshenSkillInfo.baseinfoList = new List<SkillBase>();
		for (int num = 0; num < skilllist.Count; num++)
		{
			int skillId = (int)skilllist[num];
			bianshenSkillInfo.baseinfoList.Add(DB.SkillBaseMap[skillId]);
		}
		bianshenSkillInfo.skill_level = suitinfo.rolesuitinfo.skill_levels[index - 1];
		if (suitinfo.rolesuitinfo.chooses != null)
		{
			bianshenSkillInfo.choose = suitinfo.rolesuitinfo.chooses[index - 1];
		}
		return bianshenSkillInfo;
	}

	/// <summary>
	/// Slot 1 always holds skill_id_1 alone. Each element of skills_after_bianshen is an ArrayList
	/// of alternative ids that becomes slot i + 2. Example: two groups give three slots, which read
	/// skill_levels[0], [1] and [2].
	/// </summary>
	public static List<BianshenSkillInfo> GetSkillList(Bianshen_suitinfo suitinfo)
	{
		int skill_id_ = suitinfo.base_info.skill_id_1;
		List<BianshenSkillInfo> list = new List<BianshenSkillInfo>();
		List<BianshenSkillInfo> obj = list;
		int num = 1;
		ArrayList arrayList = new ArrayList();
		arrayList.Add(skill_id_);
		obj.Add(GetSuitInfo(num, arrayList, suitinfo));
		ArrayList skills_after_bianshen = suitinfo.base_info.skills_after_bianshen;
		for (int i = 0; i < skills_after_bianshen.Count; i++)
		{
			ArrayList skilllist = (ArrayList)skills_after_bianshen[i];
			list.Add(GetSuitInfo(i + 2, skilllist, suitinfo));
		}
		return list;
	}

	/// <summary>
	/// Rebuilds the slot list from scratch and then refreshes the detail area. It returns early
	/// while hidden, so onuplevel and OnShow only take effect when the panel is visible.
	/// </summary>
	private void updateview()
	{
		if (!base.Visible)
		{
			return;
		}
		m_skilInfolList = GetSkillList(suitinfo);
		m_skilllist.RemoveAllItems(false);
		m_activeSkillNum = 0;
		for (int num = 0; num < m_skilInfolList.Count; num++)
		{
			// While function 311 is closed, only the first two slots are shown; later slots still
			// exist in m_skilInfolList.
			if (!PluginMM.func_open.IsFuncOpen(311) && num >= 2)
			{
				continue;
			}
			BianshenSkillInfo baseSillInfo = m_skilInfolList[num];
			// choose is 1-based, so a choose of 1 picks baseinfoList[0] as the skill whose picture
			// is shown.
			SkillBase skillBase = baseSillInfo.baseinfoList[baseSillInfo.choose - 1];
			GameObject gameObject = m_skilllist.AddItem();
			// The item name is a prefix followed by the slot index. OnChange parses this back into
			// m_curindex, so the two prefixes must match.
			gameObject.name = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(245012) + num;
			mygui_ext.SetSprite(mygui_ext.FindChild(gameObject, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(217378), false, true), JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(245034) + skillBase.picture);
			mygui_ext.SetText(mygui_ext.FindChild(gameObject, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13566), false, true), JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(245062) + baseSillInfo.skill_level);
			gameObject.GetComponent<Toggle>().isOn = m_curindex == num;
			if (baseSillInfo.baseinfoList.Count > 1 && baseSillInfo.skill_level >= 1)
			{
				m_activeSkillNum++;
			}
			// Slots at level 0 are grayed out.
			ugui_ext.SetGrayAll(gameObject, baseSillInfo.skill_level == 0, true, false);
			// The per-slot flag key includes the item name, so each slot keeps its own marker.
			if (m_model.isSkillCanupdate(suitinfo, skillBase.id, baseSillInfo.skill_level))
			{
				AddFlag(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(246586) + gameObject.name, default(FlagType), null, false, -8f, -10f);
			}
			else
			{
				RemoveFlag(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(246586) + gameObject.name);
			}
		}
		updateContent();
	}

	/// <summary>
	/// Fills the detail area for m_curindex. It also resets and recomputes m_condition_flag and
	/// m_needmoney, which are what OnClick checks.
	/// </summary>
	private void updateContent()
	{
		BianshenSkillInfo bianshenSkillInfo = m_skilInfolList[m_curindex];
		SkillBase skillBase = bianshenSkillInfo.baseinfoList[bianshenSkillInfo.choose - 1];
		mygui_ext.SetText(mygui_ext.FindChild(m_contentGo, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(68206), false, true), skillBase.title);
		mygui_ext.SetText(FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(222344), false, true), skillBase.intro);
		m_effectbox.SetActive(bianshenSkillInfo.baseinfoList.Count > 1);
		BianshenSkillUpgrade skillUpgrade = null;
		if (m_model.isSkillCanupdate(suitinfo, skillBase.id, bianshenSkillInfo.skill_level))
		{
			AddFlag(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(246622), default(FlagType), null, false, -8f, -10f);
		}
		else
		{
			RemoveFlag(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(246622));
		}
		// Single-skill slot: the upgrade row comes from this skill. The hint is one text below two
		// active multi-choice slots, another at exactly two, and empty above two.
		if (bianshenSkillInfo.baseinfoList.Count == 1)
		{
			skillUpgrade = updateAttribItem(m_mainaddboxGo, skillBase.id, bianshenSkillInfo.skill_level);
			m_fulllevelGo.SetActive(skillUpgrade == null && !showOtherflag);
			if (m_activeSkillNum < 2)
			{
				mygui_ext.SetText(FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(246680), false, true), Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(246692)));
			}
			else if (m_activeSkillNum == 2)
			{
				mygui_ext.SetText(FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(246680), false, true), Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(246722)));
			}
			else
			{
				mygui_ext.SetText(FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(246680), false, true), "");
			}
		}
		else
		{
			// Multi-choice slot: level and upgrade come from the first alternative's id, and one
			// effect row is built per alternative.
			mygui_ext.SetText(FindChild(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(246680), false, true), "");
			m_effectList.RemoveAllItems(false);
			// At level 0 the effect toggles cannot change, and each one is switched off.
			m_effectList.gameObject.GetComponent<ToggleGroup>().canChange = bianshenSkillInfo.skill_level > 0;
			skillUpgrade = updateAttribItem(m_mainaddboxGo, bianshenSkillInfo.baseinfoList[0].id, bianshenSkillInfo.skill_level);
			m_fulllevelGo.SetActive(skillUpgrade == null && !showOtherflag);
			for (int num = 0; num < bianshenSkillInfo.baseinfoList.Count; num++)
			{
				SkillBase skillBase2 = bianshenSkillInfo.baseinfoList[num];
				GameObject gameObject = m_effectList.AddItem();
				// Rows are named with a prefix plus the 1-based alternative number. OnChange reads
				// that number back as choose.
				gameObject.name = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(246752) + (num + 1);
				GameObject gameObject2 = mygui_ext.FindChild(gameObject, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(245906), false, true);
				GameObject gameObject3 = mygui_ext.FindChild(gameObject, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(245930), false, true);
				GameObject gameObject4 = mygui_ext.FindChild(gameObject, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(245946), false, true);
				if (bianshenSkillInfo.skill_level != 0)
				{
					// Skill details are keyed by skill id and then by level.
					SkillDetail skillDetail = DB.SkillDetailDict[skillBase2.id][bianshenSkillInfo.skill_level];
					mygui_ext.SetText(gameObject2, skillDetail.intro2);
					if (skillUpgrade != null)
					{
						gameObject3.SetActive(true);
						mygui_ext.SetText(gameObject4, skillDetail.intro2_next);
					}
					else
					{
						gameObject3.SetActive(false);
						mygui_ext.SetText(gameObject4, "");
					}
				}
				else
				{
					// At level 0 there is no current detail, so a fixed text is shown and the
					// level-1 intro is shown as the next value.
					mygui_ext.SetText(gameObject2, Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(243352)));
					gameObject3.SetActive(true);
					SkillDetail skillDetail2 = DB.SkillDetailDict[skillBase2.id][bianshenSkillInfo.skill_level + 1];
					mygui_ext.SetText(gameObject4, skillDetail2.intro2);
				}
				bool isOn = num + 1 == bianshenSkillInfo.choose;
				if (bianshenSkillInfo.skill_level <= 0)
				{
					gameObject.GetComponent<Toggle>().isOn = false;
				}
				else
				{
					gameObject.GetComponent<Toggle>().isOn = isOn;
				}
			}
		}
		m_xiaohaoGo.SetActive(skillUpgrade != null && !showOtherflag);
		if (bianshenSkillInfo.skill_level != 0)
		{
			mygui_ext.SetText(mygui_ext.FindChild(m_contentGo, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(244080), false, true), Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(246808)));
		}
		else
		{
			mygui_ext.SetText(mygui_ext.FindChild(m_contentGo, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(244080), false, true), Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(246778)));
		}
		// These are reset before the early return, so with no upgrade row, or when viewing another
		// role, OnClick sees true and 0.
		m_condition_flag = true;
		m_needmoney = 0;
		if (skillUpgrade == null || showOtherflag)
		{
			return;
		}
		List component = mygui_ext.FindChild(m_xiaohaoGo, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(245968), false, true).GetComponent<List>();
		List component2 = mygui_ext.FindChild(m_xiaohaoGo, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(245990), false, true).GetComponent<List>();
		component.RemoveAllItems(false);
		component2.RemoveAllItems(false);
		// Checks four equip slots. The equip id is read by reflection from a numbered field on
		// base_info, and the required level from a numbered field on skillUpgrade; both default to
		// 0 when read fails. The current level is equip_levels[num4 - 1].
		for (int num4 = 1; num4 <= 4; num4++)
		{
			GameObject gameObject10 = component.AddItem();
			int equip_id = ReflectionUtils2.GetFieldValue<int>(suitinfo.base_info, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(242792) + num4, 0);
			int needLevel = ReflectionUtils2.GetFieldValue<int>(skillUpgrade, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(242924) + num4 + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(242940), 0);
			int num2 = suitinfo.rolesuitinfo.equip_levels[num4 - 1];
			equip_ext.SetEquipBoxUI(mygui_ext.FindChild(gameObject10, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(244328), false, true), equip_id, 0L, 0, 2, true, false, true, -1);
			// Both branches show current and required level; any shortfall switches to the second
			// format and blocks the upgrade.
			if (num2 >= needLevel)
			{
				mygui_ext.SetText(mygui_ext.FindChild(gameObject10, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13556), false, true), string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(246074), num2, needLevel));
			}
			else
			{
				mygui_ext.SetText(mygui_ext.FindChild(gameObject10, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13556), false, true), string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(246016), num2, needLevel));
				m_condition_flag = false;
			}
		}
		// upgrade_equips maps an item id to a required count. The held count comes from the
		// package model. Example: need 5, hold 2, price 10 adds 30 to m_needmoney.
		foreach (DictionaryEntry current in skillUpgrade.upgrade_equips)
		{
			GameObject gameObject11 = component2.AddItem();
			int xhequipid = System.Convert.ToInt32(current.Key);
			int num7 = System.Convert.ToInt32(current.Value);
			int num8 = PluginMM.packageControl.model.GetEquipNumberByID(xhequipid, false);
			equip_ext.SetEquipBoxUI(mygui_ext.FindChild(gameObject11, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(244328), false, true), xhequipid, 0L, 0, 2, true, false, true, -1);
			Log.LogInfo(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(246136), new object[] { xhequipid, num7 });
			if (num8 >= num7)
			{
				mygui_ext.SetText(mygui_ext.FindChild(gameObject11, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13556), false, true), string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(246074), num8, num7));
			}
			else
			{
				int num5 = PluginMM.equipControl.model.GetEquipPrice(xhequipid);
				m_needmoney += num5 * (num7 - num8);
				Log.LogInfo(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(246186), new object[] { num5, m_needmoney, xhequipid });
				mygui_ext.SetText(mygui_ext.FindChild(gameObject11, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(13556), false, true), string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(246016), num8, num7));
			}
		}
	}

	/// <summary>
	/// Finds the upgrade row for level curlevel + 1 of this skill. A null result means there is no
	/// next level, and callers use it to show the full-level marker and hide costs.
	/// </summary>
	private BianshenSkillUpgrade updateAttribItem(GameObject itemGo, int skillid, int curlevel)
	{
		BianshenSkillUpgrade skillUpgrade = DB.BianshenSkillUpgradeList.Find((BianshenSkillUpgrade x) => x.skill_id == skillid && x.level == curlevel + 1);
		GameObject gameObject = mygui_ext.FindChild(itemGo, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(245906), false, true);
		// Level 0 has no detail entry, so a fixed text is shown instead of the current
		// description.
		if (curlevel == 0)
		{
			mygui_ext.SetText(gameObject, Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(243352)));
		}
		else
		{
			SkillDetail skillDetail = DB.SkillDetailDict[skillid][curlevel];
			mygui_ext.SetText(gameObject, SkillUtils.GetSkillDesc(skillDetail));
		}
		// The next-level widgets stay hidden when there is no upgrade row or the role is not the
		// current player.
		mygui_ext.FindChild(itemGo, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(245930), false, true).SetActive(skillUpgrade != null && !showOtherflag);
		GameObject gameObject2 = mygui_ext.FindChild(itemGo, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(245946), false, true);
		gameObject2.SetActive(skillUpgrade != null && !showOtherflag);
		if (skillUpgrade == null)
		{
			mygui_ext.SetText(gameObject2, "");
		}
		else
		{
			SkillDetail skillDetail2 = DB.SkillDetailDict[skillid][curlevel + 1];
			mygui_ext.SetText(gameObject2, SkillUtils.GetSkillDesc(skillDetail2));
		}
		return skillUpgrade;
	}

	/// <summary>
	/// Slot selection updates m_curindex and redraws only the detail area; the slot list is not
	/// rebuilt. Choosing an effect sends the 1-based slot and 1-based choice to the model, and this
	/// method redraws nothing.
	/// </summary>
	protected override void OnChange(string id)
	{
		if (id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(245344))
		{
			string name = m_skilllist.gameObject.GetComponent<ToggleGroup>().GetSelectedItem().gameObject.name;
			m_curindex = StringUtils2.SplitInt(name, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(245012));
			updateContent();
		}
		else if (id == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(246534))
		{
			string name2 = m_effectList.gameObject.GetComponent<ToggleGroup>().GetSelectedItem().gameObject.name;
			int choose = StringUtils2.SplitInt(name2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(246752));
			PluginMM.bianshen.model.SendUseSkill(suitinfo.suit_id, m_curindex + 1, choose);
		}
	}

	/// <summary>
	/// Checks run in order: a slot after the first needs GetSkillLevel(1) to be nonzero, then the
	/// equip levels must be met, then any missing items require a confirmation that shows the cost.
	/// </summary>
	protected override void OnClick(string id)
	{
		if (id != JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(244080))
		{
			return;
		}
		if (m_curindex > 0 && PluginMM.bianshen.model.GetSkillLevel(1) == 0)
		{
			BaseMM.notice.ShowTip(Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(246276)), false, false);
			return;
		}
		if (!m_condition_flag)
		{
			BaseMM.notice.ShowTip(Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(246390)), false, false);
			return;
		}
		if (m_needmoney <= 0)
		{
			PluginMM.bianshen.model.SendSkillUp(suitinfo.suit_id, m_curindex + 1);
			return;
		}
		string text = Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(246306), new object[] { TipsUtils.GetConsumeTips(m_needmoney, true) });
		// The callback reads m_curindex when the player confirms, not when the dialog opens.
		CommonMessagePanel.ShowYesNo("", text, delegate
		{
			PluginMM.bianshen.model.SendSkillUp(suitinfo.suit_id, m_curindex + 1);
		}, null, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(246360), 0);
	}
}
