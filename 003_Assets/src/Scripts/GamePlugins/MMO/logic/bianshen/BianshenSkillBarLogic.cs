/*
 * Drives the single skill button shown for a transformation suit. When shown, it rebuilds a list
 * of skills from the role's effects, with the main skill first and the extra skills after it. Each
 * frame, OnUpdate works out the transformation phase and the index of the last used skill. It
 * picks the icon of the next skill, fills two cooldown overlays and sets a countdown text. OnClick
 * reads the state, index and cooldown flag from the latest update, so a click acts on the previous
 * frame's result.
 */
using entity;
using mygui2;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BianshenSkillBarLogic : UILogic
{
	/// <summary>
	/// Index in m_skillList of the last used skill, matched by the id the main role reports. It is
	/// reset to 0 every frame.
	/// </summary>
	int m_useFightSkillIndex;

	/// <summary>
	/// Set in OnUpdate: After while the role reports an active transformation, Before when the time
	/// is outside the first skill's cooldown window, and Over when it is inside that window with no
	/// transformation.
	/// </summary>
	private enum BianshenState
	{
		BianShenBefore,
		BianShenAfter,
		BianShenOver
	}

	private BianshenSkillBarLogic.BianshenState m_state;
	private GameObject m_skillGo;
	private List<BianshenSlotSkillInfo> m_skillList = new List<BianshenSlotSkillInfo>();
	private Image m_bianshencd;
	private Image m_totalcd;
	/// <summary>
	/// Zero hides the button and stops OnUpdate early, which also keeps it from indexing the empty
	/// list.
	/// </summary>
	private int m_usessuitid;
	private Text m_numGo;
	private bool m_incd;
	
	protected override void OnInit()
	{
		this.m_skillGo = base.FindChild("skill", false, true);
		this.m_bianshencd = this.m_skillGo.FindChild("BIANSHEN_CD_CHILD", false, true).GetComponent<Image>();
		this.m_totalcd = this.m_skillGo.FindChild("totalcd", false, true).GetComponent<Image>();
		this.m_numGo = this.m_skillGo.FindChild("cdtxt", false, true).GetComponent<Text>();
		this.m_numGo.text = "";
		this.m_totalcd.SetActive(false);
		this.m_bianshencd.SetActive(false);
		RectTransform component = base.gameObject.GetComponent<RectTransform>();
		Vector2 anchoredPosition = component.anchoredPosition;
		Debug.Log(anchoredPosition.ToString());
		component.anchoredPosition = SkillUtils.GetSkillRefinedPosition(component.anchoredPosition.x, component.anchoredPosition.y, -1);
	}

	
	protected override void OnShow()
	{
		this.updateview();
	}
	
	/// <summary>
	/// Each entry pairs the skill data for the id with the main role's cooldown record for it.
	/// </summary>
	private void addSkillToList(int skillid, int level)
	{
		ObjBehaviour mainRole = PluginMM.mainRole.GetMainRole();
		BianshenSlotSkillInfo bianshenSlotSkillInfo = new BianshenSlotSkillInfo();
		bianshenSlotSkillInfo.baseinfo = DB.SkillBaseMap[skillid];
		bianshenSlotSkillInfo.skill_level = level;
		bianshenSlotSkillInfo.timeinfo = mainRole.GetSkillTimeInfo().GetInfo(bianshenSlotSkillInfo.baseinfo);
		this.m_skillList.Add(bianshenSlotSkillInfo);
	}
	
	private void updateview()
	{
		if (!base.Visible)
		{
			return;
		}
		this.m_usessuitid = PluginMM.bianshen.model.used_suitid;
		// Cleared before the suit check, so a hidden button keeps no stale skills.
		this.m_skillList.Clear();
		if (this.m_usessuitid == 0)
		{
			this.m_skillGo.SetActive(false);
			return;
		}
		this.m_skillGo.SetActive(true);
		entity.Character role = PluginMM.role.model.role;
		BianshenSkill bs_skill = role.effects_ex.bs_skill;
		this.addSkillToList(bs_skill.id, bs_skill.level);
		List<BianshenSkill> bs_skill_exs = role.effects_ex.bs_skill_exs;
		for (int i = 0; i < bs_skill_exs.Count; i++)
		{
			this.addSkillToList(bs_skill_exs[i].id, bs_skill_exs[i].level);
		}
		// The rebuilt list starts with no follow-up skill marked as used.
		PluginMM.mainRole.ClearLastBianshenSkillid();
	}

	protected override void OnUpdate()
	{
		if (this.m_usessuitid == 0)
		{
			return;
		}
		SkillCoolTimeInfo.TimeInfo firstTimeInfo = this.m_skillList[0].timeinfo;
		if (firstTimeInfo == null)
		{
			return;
		}
		float now = Time.time;
		long startMs = 0L;
		long endMs = 0L;
		// startMs and endMs are game-time milliseconds, while the cooldown windows below are
		// compared with Time.time in seconds.
		bool inBianshen = PluginMM.mainRole.GetBianshenInfo(out startMs, out endMs);
		PluginMM.mainRole.HasUseBianshenSkill();
		int lastSkillid = PluginMM.mainRole.GetLastBianshenSkillid();
		this.m_useFightSkillIndex = 0;
		// An id that is not found leaves the index at 0, the same as having used the first skill.
		if (lastSkillid > 0)
		{
			for (int i = 0; i < this.m_skillList.Count; i++)
			{
				if (this.m_skillList[i].baseinfo.id == lastSkillid)
				{
					this.m_useFightSkillIndex = i;
					break;
				}
			}
		}
		if (inBianshen)
		{
			this.m_state = BianshenSkillBarLogic.BianshenState.BianShenAfter;
		}
		else if (now < firstTimeInfo.start || now > firstTimeInfo.end)
		{
			PluginMM.mainRole.ClearLastBianshenSkillid();
			this.m_state = BianshenSkillBarLogic.BianshenState.BianShenBefore;
		}
		else
		{
			PluginMM.mainRole.ClearLastBianshenSkillid();
			this.m_state = BianshenSkillBarLogic.BianshenState.BianShenOver;
		}
		SkillBase nextSkill = this.NextSkill();
		string sprite = "SKILL_ICON_PREFIX" + nextSkill.picture;
		this.m_skillGo.FindChild("SKILL_ICON_CHILD", false, true).SetSprite(sprite);
		if (!inBianshen)
		{
			this.m_bianshencd.SetActive(false);
		}
		else
		{
			float progress = 1f;
			long total = endMs - startMs;
			long passed = TimeUtils.GetGameTimeMs() - startMs;
			if (total > 0L)
			{
				// Example: start 1000, end 11000 and game time 6000 give 0.5, so the overlay is
				// half filled. A zero span leaves progress at 1 and the overlay empty.
				progress = Mathf.Clamp01((float)passed / (float)total);
			}
			this.m_bianshencd.fillAmount = 1f - progress;
			this.m_bianshencd.SetActive(true);
		}
		this.m_incd = false;
		// Idle means Before, or After when only the first skill has been used. In that case no
		// overall cooldown is drawn.
		bool idle = this.m_state != BianshenSkillBarLogic.BianshenState.BianShenOver
			&& (this.m_state != BianshenSkillBarLogic.BianshenState.BianShenAfter || this.m_useFightSkillIndex <= 0);
		if (idle)
		{
			this.m_totalcd.SetActive(false);
			this.m_numGo.text = "";
			return;
		}
		float end;
		float start;
		// During After, when a skill follows the used one, the used skill's cooldown is shown. In
		// Over, or after the last skill, the first skill's window is used.
		if (this.m_useFightSkillIndex + 1 < this.m_skillList.Count && this.m_state != BianshenSkillBarLogic.BianshenState.BianShenOver)
		{
			SkillCoolTimeInfo.TimeInfo usedTimeInfo = this.m_skillList[this.m_useFightSkillIndex].timeinfo;
			start = usedTimeInfo.start;
			end = usedTimeInfo.end;
		}
		else
		{
			end = firstTimeInfo.end;
			start = firstTimeInfo.start;
		}
		float ratio = 1f;
		float duration = end - start;
		float elapsed = now - start;
		if (duration > 0f)
		{
			ratio = Mathf.Clamp01(elapsed / duration);
		}
		this.m_totalcd.fillAmount = 1f - ratio;
		// The cast truncates, so 2.7 seconds shows "2". Under one second the text is empty and
		// m_incd turns false, which lets a click fire.
		int remain = (int)(end - now);
		this.m_numGo.text = remain > 0 ? remain.ToString() : "";
		this.m_totalcd.SetActive(true);
		this.m_incd = remain > 0;
	}
	
	/// <summary>
	/// In After this is the skill following the used one, wrapping to entry 0 past the end. Every
	/// other state gives entry 0.
	/// </summary>
	private SkillBase NextSkill()
	{
		if (this.m_state == BianshenSkillBarLogic.BianshenState.BianShenAfter)
		{
			if (this.m_skillList.Count <= this.m_useFightSkillIndex + 1)
			{
				return this.m_skillList[0].baseinfo;
			}
			return this.m_skillList[this.m_useFightSkillIndex + 1].baseinfo;
		}
		return this.m_skillList[0].baseinfo;
	}

	protected override void OnClick(string id)
	{
		if (id != "skill")
		{
			return;
		}
		if (this.m_state == BianshenSkillBarLogic.BianshenState.BianShenBefore)
		{
			SkillBase baseinfo = this.m_skillList[0].baseinfo;
			Log.LogError("sendskill {0} {1}", new object[] { baseinfo.id, baseinfo.title });
			PluginMM.mainRole.UseSkill(this.m_skillList[0].baseinfo.id);
			return;
		}
		if (this.m_state != BianshenSkillBarLogic.BianshenState.BianShenAfter)
		{
			Log.LogError("errorstate {0}", new object[] { this.m_state });
			return;
		}
		// No skill follows the used one, so nothing is sent.
		if (this.m_skillList.Count <= this.m_useFightSkillIndex + 1)
		{
			Log.LogError("error {0} <= {1}", new object[] { this.m_useFightSkillIndex, this.m_skillList.Count });
			return;
		}
		if (!this.m_incd)
		{
			SkillBase skillBase = this.m_skillList[this.m_useFightSkillIndex + 1].baseinfo;
			Log.LogError("sendskill {0} {1}", new object[] { skillBase.id, skillBase.title });
			PluginMM.mainRole.UseSkill(skillBase.id);
			return;
		}
		Log.LogError("no idle cd", new object[0]);
	}
}
/// <summary>
/// Holds one skill's info together with a slot position and a sort value.
/// </summary>
class BianshenSkillSelect
{
    public BianshenSkillInfo skillinfo;
    public entity.SkillBase baseinfo;
    public int skillpos;
    public int skillorderby;
}
