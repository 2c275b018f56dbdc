/*
 * Two tournament panels. The main panel chooses which page tabs to show and which page to select,
 * based on the tournament phase, whether the player has a registered team, and the player's level.
 * The second panel shows another team's roster and renders each member's appearance into a
 * RawImage through a custom room. Each panel subscribes to a model event in OnShow, unsubscribes
 * in OnHide, and redraws through UpdateUI whenever the model raises that event.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using mygui2;

public class BestTeamMainPanel : MyPanel2
{
	private BT_SaiChenLogic _saichen_logic;
	private BT_TeamLogic _team_logic;
	private BT_ChusaiLogic _chusai_logic;
	private BT_juesai_logic _juesai_logic;
	private BTZhanshiLogic _zhanshi_logic;
	private ToggleGroup m_pageToggle;
	/// <summary>
	/// When the page toggle group initializes, the registration page is selected as its default.
	/// </summary>
	protected override void OnInitComp(string id)
	{
		if (id == UIID.BT_BEST_TEAM)
		{
			(_cur_sender as ToggleGroup).SelectItemById(UIID.BT_BEST_BAOMING);
		}
	}

	
	public void SelectPage(string pageid)
	{
		m_pageToggle.SelectItemById(pageid);
	}

	
	/// <summary>
	/// SelectPage and UpdateUI both use m_pageToggle, so OnInit must run before either is called.
	/// </summary>
	protected override void OnInit()
	{
		m_pageToggle = FindChild(UIID.BT_BEST_TEAM, false, true).GetComponent<ToggleGroup>();
	}

	
	/// <summary>
	/// The panel draws once right away from current model data, then redraws when the self-team
	/// request answers through EventSelfTeamUpdate.
	/// </summary>
	protected override void OnShow()
	{
		BestTeamStatus bestTeamStatus = PluginMM.best_team.model.GetBestTeamStatus();
		if (bestTeamStatus == BestTeamStatus.PreWar)
		{
			PluginMM.best_team.model.GetPreWarTopList();
		}
		PluginMM.best_team.model.EventSelfTeamUpdate += UpdateUI;
		PluginMM.best_team.model.GetSelfTeamInfo();
		UpdateUI();
	}

	/// <summary>
	/// The dynamic_pk connection is kept only while the current scene is the tournament scene.
	/// </summary>
	protected override void OnHide()
	{
		PluginMM.best_team.model.EventSelfTeamUpdate -= UpdateUI;
		if (!PluginMM.best_team.IsCurrentBestTeamScene())
		{
			PluginMM.dynamic_pk.Disconnect();
		}
	}

	private void UpdateUI()
	{
		BestTeamModel bestTeamModel = PluginMM.best_team.model;
		// With no self-team data yet, the later tabs are hidden and the registration page stays
		// selected.
		if (bestTeamModel.SelfTeam == null)
		{
			m_pageToggle.SelectItemById(UIID.BT_BEST_BAOMING);
			SetActive(UIID.BT_BAOMING, false);
			SetActive(UIID.BT_PK, false);
			SetActive(UIID.BT_FINAL, false);
			SetActive(UIID.BT_ZHANSHI, false);
			return;
		}
		int level = PluginMM.best_team.model.TimeInfo.level;
		bool flag = PluginMM.role.model.role.level >= level;
		bool flag2 = bestTeamModel.SelfTeam.team_info != null && bestTeamModel.SelfTeam.team_info.id > 0;
		BestTeamStatus bestTeamStatus = bestTeamModel.GetBestTeamStatus();
		// flag is the level check and flag2 means a team with a positive id exists. Without a
		// team, the registration tab stays only during Prepare, up to the registration end time.
		// Example: role level 40, required level 30, no team, Prepare phase, server time past
		// end_time gives a hidden tab.
		if (!flag2)
		{
			bool num = bestTeamStatus == BestTeamStatus.Prepare && TimeUtils.GetServerTimeSec() <= bestTeamModel.TimeInfo.baoming.end_time;
			if (!num)
			{
				flag = false;
			}
		}
		SetActive(UIID.BT_BAOMING, flag);
		// Each later phase adds one tab: PreWar shows PK, FinalWar also shows FINAL, and Zhanshi
		// also shows ZHANSHI. The selected page follows the phase.
		switch (bestTeamStatus)
		{
		case BestTeamStatus.Invalid:
			Log.LogError("绝世武将未开始!!!!!!!");
			Hide();
			break;
		case BestTeamStatus.Prepare:
			SetActive(UIID.BT_PK, false);
			SetActive(UIID.BT_FINAL, false);
			SetActive(UIID.BT_ZHANSHI, false);
			if (flag2)
			{
				m_pageToggle.SelectItemById(UIID.BT_BEST_PREPARE);
			}
			else
			{
				m_pageToggle.SelectItemById(UIID.BT_BEST_BAOMING);
			}
			break;
		case BestTeamStatus.PreWar:
			SetActive(UIID.BT_PK, true);
			SetActive(UIID.BT_FINAL, false);
			SetActive(UIID.BT_ZHANSHI, false);
			m_pageToggle.SelectItemById(UIID.BT_BEST_PK);
			break;
		case BestTeamStatus.FinalWar:
			SetActive(UIID.BT_PK, true);
			SetActive(UIID.BT_FINAL, true);
			SetActive(UIID.BT_ZHANSHI, false);
			m_pageToggle.SelectItemById(UIID.BT_BEST_CHUSAI);
			break;
		case BestTeamStatus.Zhanshi:
			SetActive(UIID.BT_PK, true);
			SetActive(UIID.BT_FINAL, true);
			SetActive(UIID.BT_ZHANSHI, true);
			m_pageToggle.SelectItemById(UIID.BT_BEST_ZHANSHI);
			break;
		}
	}
}
/// <summary>
/// TeamId must be set before the panel is shown. UpdateUI returns without drawing until
/// OtherTeamInfo holds that id.
/// </summary>
public class BTViewOtherTeamPanel : MyPanel2
{
	private RawImage _room_img;
	private List _role_list;
	private GuiMultiAppearRoom _room;
	public int TeamId;
	protected override void OnInit()
	{
		_room_img = FindChild<RawImage>(UIID.BT_VIEW_OTHER_TEAM_ROOM, false, true);
		_role_list = FindChild<List>(UIID.BT_VIEW_OTHER_TEAM_IMG, false, true);
		// The room renders its appearances into _room_img with an orthographic camera. OnTerm
		// destroys the room.
		_room = CustomRoom.CreateRoom<GuiMultiAppearRoom>(CustomRoom.MULTI_APPEAR_ID1);
		_room.SetImage(_room_img);
		_room.SetCameraOrtho(2f, 0.1f, 20f);
	}

	
	protected override void OnTerm()
	{
		_room_img = null;
		_role_list = null;
		if (_room != null)
		{
			_room.Destroy();
			_room = null;
		}
	}

	
	protected override void OnShow()
	{
		PluginMM.best_team.model.EventOtherTeamInfoUpdate += UpdateUI;
		UpdateUI();
	}

	
	protected override void OnHide()
	{
		PluginMM.best_team.model.EventOtherTeamInfoUpdate -= UpdateUI;
	}

	
	private void UpdateUI()
	{
		if (!PluginMM.best_team.model.OtherTeamInfo.ContainsKey(TeamId))
		{
			return;
		}
		PackBestTeam.team_detail_info team_detail_info = PluginMM.best_team.model.OtherTeamInfo[TeamId];
		SetText(UIID.UIID_002_020, team_detail_info.title);
		List<PackBestTeam.team_member> list = team_detail_info.members;
		// The model's own member list is padded with blank entries up to five, for example three
		// members gain two blanks. A list of five or more gets no blanks.
		int num = 5 - list.Count;
		for (int i = 0; i < num; i++)
		{
			list.Add(new PackBestTeam.team_member());
		}
		_role_list.UpdateItems(list, UpdateMember, 0);
		// Layouts are rebuilt first so that slot positions are current when they are mapped into
		// view positions on the room image.
		_role_list.RebuildSelfLayout(true);
		_room_img.RebuildSelfLayout(true);
		RectTransform rectTransform = _room_img.transform as RectTransform;
		for (int num2 = 0; num2 < _role_list.ItemCount; num2++)
		{
			GameObject item = _role_list.GetItem(num2);
			PackBestTeam.team_member team_member = item.GetData() as PackBestTeam.team_member;
			// Keys follow the slot index, from "viewteam0" upward. A blank slot clears whatever
			// appearance was at its key.
			string appearKey = "viewteam" + num2;
			if (team_member.appear_base_data != null)
			{
				Transform transform = item.FindChild(UIID.UIID_002_020_s_16_, false, true).transform;
				Vector3 targetPos = TransformUtils.CalculatePos2(transform, Vector3.zero, rectTransform);
				Vector2 viewPos = TransformUtils.GetViewPos(rectTransform, targetPos);
				RoleAppearData appearData = RoleAppearData.FromTeamAppear(team_member.appear_base_data);
				appearData.horse_id = 0;
				_room.SetAppearPos(appearKey, viewPos, Vector3.zero, 10f, 0f, false);
				_room.SetAppearData(appearKey, appearData, 1f);
			}
			else
			{
				_room.ClearAppear(appearKey);
			}
		}
	}

	
	/// <summary>
	/// Each row stores its member as data, which UpdateUI later reads back. A filled member shows
	/// the nick and the formatted fc text and hides the UIID_002_001 child. A blank member hides
	/// UIID_002_001_x.
	/// </summary>
	private void UpdateMember(GameObject go, PackBestTeam.team_member data)
	{
		go.SetData(data);
		go.FindChild(UIID.UIID_002_001, false, true).SetData(data);
		if (data.appear_base_data != null)
		{
			go.SetActive(UIID.UIID_002_001_x, true, true);
			Text text = go.FindChild<Text>(UIID.UIID_002_020_s_12_, false, true);
			text.text = data.nick;
			text.supportRichText = true;
			string member_info = Lang.GetString(UIID.UIID_002_020_s_23_, data.fc);
			go.SetText(UIID.UIID_002_020_s_6_, member_info);
			go.SetActive(UIID.UIID_002_001, false, true);
		}
		else
		{
			go.SetActive(UIID.UIID_002_001_x, false, true);
		}
	}

	
	protected override void OnClick(string id)
	{
	}
}
