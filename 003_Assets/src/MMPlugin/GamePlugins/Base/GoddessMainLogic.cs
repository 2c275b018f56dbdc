/*
 * Shows the player's goddesses as a list of head icons, renders the selected one as a 3D model,
 * and fills in her name, power, effect text, set bonus, skill and the split and follow buttons.
 * OnInit finds the widgets, creates the render room and subscribes to two model events, which
 * OnTerm removes again. OnShow and goddess updates rebuild the list through updateView, which
 * picks a goddess and hands it to selectGod. Clicking a list item goes through OnChange to
 * selectGod as well. The selection is kept in m_curgodinfo and m_curgodid, so a rebuild stays on
 * the same goddess while the model still has her id.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using entity;
using mygui2;

public class GoddessMainLogic : mygui2.UILogic
{
	/// <summary>
	/// Holds one head item per goddess, named "glist_item" plus the goddess id so updateView can
	/// find it again.
	/// </summary>
	private List m_headlist;
	private ToggleGroup m_headtoggle;
	private GuiAppearRoom m_godroom;
	private ChGoddessInfo m_curgodinfo;
	/// <summary>
	/// Kept apart from m_curgodinfo so updateView can ask the model whether this id still exists
	/// after a refresh.
	/// </summary>
	private int m_curgodid;
	private GameObject m_addboxGo;
	private GameObject m_splitBtnGo;
	private GameObject m_followBtnGo;
	/// <summary>
	/// Selection highlight; it is stopped before a new one plays, so only one shows at a time.
	/// </summary>
	private SimpleEffect lasteffect;

	public void onViewUpdate()
	{
		// Passing true marks the rebuild as a model refresh, so no voice line is played.
		updateView(true);
	}

	public void OnUpdateNum()
	{
		// Updates are skipped while hidden, because updateView rewrites the count whenever the
		// panel is rebuilt.
		if (Visible)
		{
			GoddessModel model = PluginMM.goddess.model;
			// With three goddesses and a limit of five this shows "3/5".
			mygui_ext.SetText(FindChild("num_text"), string.Concat(model.roleGodessList.Count, "/", model.max_godnum));
		}
	}

	protected override void OnInit()
	{
		m_curgodinfo = null;
		m_headlist = FindChild("list_view").GetComponent<List>();
		m_headtoggle = FindChild("list_view").GetComponent<ToggleGroup>();
		GameObject gameObject = FindChild("right_box");
		m_splitBtnGo = mygui_ext.FindChild(gameObject, "split_btn");
		m_followBtnGo = mygui_ext.FindChild(gameObject, "follow_btn");
		m_addboxGo = FindChild("equip_box");
		m_godroom = CustomRoom.CreateRoom<GuiAppearRoom>("goddess_room");
		m_godroom.SetImage(FindChild<RawImage>("appear_image"));
		m_godroom.SetTouchArea(FindChild("model_image"));
		m_godroom.SetCameraAdjust(0.28f, 0.2f, 0.43f);
		m_godroom.ViewType = AppearViewType.All;
		m_godroom.RotateY = 0f;
		// Both handlers must be removed in OnTerm so the model holds no reference to a closed
		// panel.
		PluginMM.goddess.model.OnGodMaxNumUpdate += OnUpdateNum;
		PluginMM.goddess.model.OnGoddessUpdate += onViewUpdate;
	}

	protected override void OnShow()
	{
		// Clearing the selection makes every newly shown panel start on the first goddess.
		m_curgodinfo = null;
		updateView();
	}

	private void updateHeadItem(GameObject item, ChGoddessInfo godinfo)
	{
		// This name must match the one updateView builds to locate the item.
		item.name = "glist_item" + godinfo.id;
		GoddessUtils.SetGodHead(item, godinfo);
		mygui_ext.SetData(item, godinfo);
	}

	private void updateView(bool updateFlag = false)
	{
		if (!Visible)
		{
			return;
		}
		m_splitBtnGo.SetActive(false);
		m_followBtnGo.SetActive(false);
		// Clears the old items before the list is refilled from the model.
		m_headlist.RemoveAllItems(false);
		List<ChGoddessInfo> roleGodessList = PluginMM.goddess.model.roleGodessList;
		// With no goddesses the buttons stay hidden, and the model and texts are left as they
		// were.
		if (roleGodessList.Count == 0)
		{
			Log.LogError("goddess list is empty");
			return;
		}
		m_headlist.UpdateItems(roleGodessList, updateHeadItem, 0);
		ChGoddessInfo chGoddessInfo = null;
		// Keeps the previous goddess if the model still returns her id; otherwise, or when nothing
		// was selected, falls back to the first in the list.
		if (m_curgodinfo != null)
		{
			if (PluginMM.goddess.model.GetGodInfoByid(m_curgodid) == null)
			{
				chGoddessInfo = roleGodessList[0];
			}
			else
			{
				chGoddessInfo = m_curgodinfo;
			}
		}
		else
		{
			chGoddessInfo = roleGodessList[0];
		}
		// Finds the head item of the chosen goddess so the highlight can be attached to it.
		string n = "glist_item" + chGoddessInfo.id;
		GameObject gameObject = mygui_ext.FindChild(m_headlist.gameObject, n);
		entity.GoddessBase baseinfo = chGoddessInfo.baseinfo;
		m_headlist.SelectItemByData(chGoddessInfo, true, true);
		m_headlist.MoveToItem(chGoddessInfo, true, true);
		if (lasteffect != null)
		{
			lasteffect.StopNow();
		}
		lasteffect = PlayEffect("effect_selece", gameObject, Vector2.zero, 0f, -5);
		if (!updateFlag)
		{
			SoundManager.PlaySpeak(baseinfo.sound_id);
		}
		mygui_ext.SetText(FindChild("num_text"), string.Concat(roleGodessList.Count, "/", PluginMM.goddess.model.max_godnum));
		selectGod(chGoddessInfo, updateFlag);
	}

	protected override void OnTerm()
	{
		PluginMM.goddess.model.OnGodMaxNumUpdate -= OnUpdateNum;
		PluginMM.goddess.model.OnGoddessUpdate -= onViewUpdate;
		if (m_godroom != null)
		{
			m_godroom.Destroy();
			m_godroom = null;
		}
	}

	private void selectGod(ChGoddessInfo info, bool updateFlag)
	{
		m_curgodinfo = info;
		m_curgodid = info.id;
		NvshenAppearData nvshenAppearData = new NvshenAppearData();
		nvshenAppearData.SetBaseId(info.goddess_id);
		// A goddess with a horse level above 0 is shown on her mount and turned to 315 degrees;
		// otherwise she faces forward.
		if (info.horse_level > 0)
		{
			nvshenAppearData.horse_id = info.horse_id;
			m_godroom.RotateY = 315f;
		}
		else
		{
			m_godroom.RotateY = 0f;
		}
		m_godroom.SetAppearData(nvshenAppearData);
		string godName = GoddessUtils.GetGoddessName(info);
		mygui_ext.SetText(FindChild("name_text"), godName);
		FindChild("power_text").GetComponent<ArtText>().text = info.fightforce.ToString();
		if (!updateFlag)
		{
			SoundManager.PlaySpeak(m_curgodinfo.baseinfo.sound_id);
		}
		GameObject value = mygui_ext.FindChild(m_addboxGo, "describe_effect_text");
		value.SetActive(true);
		mygui_ext.FindChild(m_addboxGo, "describe_box").SetActive(true);
		Hashtable allTemplateEffect = GoddessUtils.GetAllTemplateEffect(info, 0f);
		mygui_ext.SetText(value, qishiUtils.GetEffectString(allTemplateEffect, "\n"));
		ChTaoHaoInfo goddessMakeupinfo = PluginMM.goddess.model.GetGoddessMakeupinfo(info.goddess_id);
		if (goddessMakeupinfo != null)
		{
			mygui_ext.FindChild(m_addboxGo, "receipt_box").SetActive(true);
			mygui_ext.SetText(mygui_ext.FindChild(m_addboxGo, "receipt_effect_text"), GoddessUtils.GetTaoHaoAddString(info.goddess_id, goddessMakeupinfo.level));
		}
		else
		{
			mygui_ext.SetText(mygui_ext.FindChild(m_addboxGo, "receipt_effect_text"), string.Empty);
			mygui_ext.FindChild(m_addboxGo, "receipt_box").SetActive(false);
		}
		// Split is offered only for goddesses above level 0.
		m_splitBtnGo.SetActive(info.level > 0);
		m_followBtnGo.SetActive(true);
		// The button label depends on whether this goddess is the one being followed.
		if (info.id != PluginMM.goddess.model.follow_god_id)
		{
			mygui_ext.SetText(mygui_ext.FindChild(m_followBtnGo, "Text"), Lang.GetString("GODDESS_FOLLOW"));
		}
		else
		{
			mygui_ext.SetText(mygui_ext.FindChild(m_followBtnGo, "Text"), Lang.GetString("GODDESS_UNFOLLOW"));
		}
		// The skill section needs function 318 to be open and the base entry to list at least one
		// skill.
		bool flag = PluginMM.func_open.IsFuncOpen(318);
		int[] skills = info.baseinfo.skills;
		bool active = skills != null && skills.Length > 0;
		mygui_ext.FindChild(m_addboxGo, "goddess_skill_name").SetActive(flag && active);
		GameObject gameObject = mygui_ext.FindChild(m_addboxGo, "skill_box");
		gameObject.SetActive(flag && active);
		if (!flag || !active)
		{
			return;
		}
		entity.SkillBase skillBase = DB.SkillBaseMap[skills[0]];
		// The skill level is read with the goddess level as a string key, so level 2 reads key
		// "2"; a result of 0 or less hides the box.
		int @int = HashtableUtils.GetInt(info.baseinfo.jj_skill_levels, info.level.ToString());
		gameObject.SetActive(@int > 0);
		mygui_ext.FindChild(m_addboxGo, "goddess_skill_name").SetActive(@int > 0);
		if (@int <= 0)
		{
			return;
		}
		mygui_ext.SetSprite(mygui_ext.FindChild(gameObject, "icon_lv"), "skill_icon_" + skillBase.picture);
		mygui_ext.SetText(mygui_ext.FindChild(gameObject, "rank_text"), "rank " + @int);
		Log.LogInfo("AddAbleNvshenSkill: {0} - {1}", skillBase.id, @int);
		// Skill details are indexed first by skill id, then by skill level.
		entity.SkillDetail o = DB.SkillDetailDict[skillBase.id][@int];
		mygui_ext.SetText(mygui_ext.FindChild(gameObject, "describe_text"), SkillUtils.GetSkillDesc(o));
	}

	protected override void OnClick(string id)
	{
		switch (id)
		{
		case "split_btn":
			if (m_curgodinfo != null)
			{
				PluginMM.goddess.ShowSplitGod(m_curgodinfo);
			}
			break;
		case "follow_btn":
			if (m_curgodinfo != null)
			{
				// Sending 0 stops following the current goddess.
				if (m_curgodinfo.id != PluginMM.goddess.model.follow_god_id)
				{
					PluginMM.goddess.model.SendFollowGod(m_curgodinfo.id);
				}
				else
				{
					PluginMM.goddess.model.SendFollowGod(0);
				}
			}
			break;
		case "expand_btn":
			PluginMM.goddess.ExtendGodSeat();
			break;
		}
	}

	protected override void OnChange(string id)
	{
		if (id != "list_view")
		{
			return;
		}
		// The sender is the list view; its first selected toggle is the clicked item, whose data
		// was set in updateHeadItem.
		ToggleGroup toggleGroup = _cur_sender.GetComponent<ToggleGroup>();
		GameObject gameObject = toggleGroup.GetFirstSelected().gameObject;
		ChGoddessInfo chGoddessInfo = mygui_ext.GetData(gameObject) as ChGoddessInfo;
		entity.GoddessBase baseinfo = chGoddessInfo.baseinfo;
		if (lasteffect != null)
		{
			lasteffect.StopNow();
		}
		lasteffect = PlayEffect("effect_selece", gameObject, Vector2.zero, 0f, -5);
		selectGod(chGoddessInfo, updateFlag: false);
		SoundManager.PlaySpeak(baseinfo.sound_id);
	}
}
