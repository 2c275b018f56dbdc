/*
 * Drives a tournament panel with three stage objects (_baoming, _chusai, _juesai), a schedule tip,
 * and a 3D room that renders five NPC models into a RawImage. OnInit finds the UI objects, fills
 * five fixed NPC ids and creates the room. OnShow subscribes UpdateUI to the model's time-info
 * event and runs it once, and OnHide unsubscribes it. UpdateUI greys or enables the stage objects
 * from the event status and the player's level, then refreshes the tip text and repositions the
 * room models.
 */
using System.Collections.Generic;
using mygui2;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
 
public class BT_SaiChenLogic : UILogic
{
	/*通用接口：begin*/

	//初始化（创建时调用）
	protected override void OnInit()
	{
		_model = PluginMM.best_team.model;

		_juesai = FindChild("绝赛");
		_chusai = FindChild("初赛");
		_baoming = FindChild("报名");
		_room_img = FindChild<RawImage>("3Droom");
		_role_list = FindChild<List>("role_list");

		// Clearing first keeps a repeated init from duplicating ids; UpdateRoom reads indices 0 to
		// 4, so exactly these five entries are expected.
		_npc_ids.Clear();
		_npc_ids.Add(10083);
		_npc_ids.Add(10084);
		_npc_ids.Add(10085);
		_npc_ids.Add(10086);
		_npc_ids.Add(10087);

		_room = CustomRoom.CreateRoom<GuiMultiAppearRoom>("BestTeamRoom");
		
		// The room draws into _room_img, so UpdateRoom computes model positions relative to that
		// image's rect.
		_room.SetImage(_room_img);
		_room.SetCameraOrtho(2f, .1f, 20f);
	}

	//清理（销毁时调用）
	protected override void OnTerm()
	{
		_room_img = null;
		_role_list = null;
		// OnTerm may run when the room was never created, so the guard skips Destroy in that case.
		if (_room == null) return;
		_room.Destroy();
		_room = null;
	}

	//显示（打开界面（创建后或隐藏后再次显示）调用）
	protected override void OnShow()
	{
		// Subscribing on every show is balanced by the unsubscribe in OnHide, so show/hide cycles
		// never stack handlers.
		_model.EventTimeInfoUpdate += UpdateUI;
		
		UpdateUI();
	}

	//隐藏（关闭界面（非销毁方式。如：切换场景、打开其他界面等）调用）
	protected override void OnHide()
	{
		_model.EventTimeInfoUpdate -= UpdateUI;
	}

	/*通用接口：end*/


	/*UI接口：begin*/

	private void UpdateUI()
	{
		var level = PluginMM.best_team.model.TimeInfo.level;
		// For example, with a required level of 40, a role at level 40 gives true and one at 39
		// gives false; only the PreWar and FinalWar cases read it.
		var over = PluginMM.role.model.role.level >= level;
		switch (_model.GetBestTeamStatus())
		{
			case BestTeamStatus.NotOpen:
				mygui_ext.SetActive(_chusai, "img_hui", false);
				mygui_ext.SetActive(_baoming, "img_hui", false);
				mygui_ext.SetActive(_juesai, "img_hui", false);
				SetText("tex_tips", Lang.GetString("#{642184}", level));
				SetActive("tex_tips", true);
				break;
			case BestTeamStatus.Prepare:
				mygui_ext.SetActive(_baoming, "img_hui", false);
	
				UnityEngine.ugui_ext.SetGrayAll(_chusai, true, true);
				UnityEngine.ugui_ext.SetGrayAll(_juesai, true, true);
				
				SetActive("tex_tips", false);
				break;
			// Only the _chusai object can be enabled here, and only when the level requirement is
			// met; otherwise a tip explains why all three are grey.
			case BestTeamStatus.PreWar:
				if (over)
				{
					SetActive("tex_tips", false);
				
					UnityEngine.ugui_ext.SetGrayAll(_chusai, false, true);
					UnityEngine.ugui_ext.SetGrayAll(_baoming, true, true);
					UnityEngine.ugui_ext.SetGrayAll(_juesai, true, true);
				}
				else
				{
					SetActive("tex_tips", true);
					SetText("tex_tips", Lang.GetString("#{642138}"));

					UnityEngine.ugui_ext.SetGrayAll(_chusai, true, true);
					UnityEngine.ugui_ext.SetGrayAll(_baoming, true, true);
					UnityEngine.ugui_ext.SetGrayAll(_juesai, true, true);
				}
				break;
			case BestTeamStatus.FinalWar:
				UnityEngine.ugui_ext.SetGrayAll(_chusai, true, true);
				UnityEngine.ugui_ext.SetGrayAll(_baoming, true, true);
				if (over)
				{
					SetActive("tex_tips", false);
					UnityEngine.ugui_ext.SetGrayAll(_juesai, false, true);
				}
				else
				{
					SetActive("tex_tips", true);
					SetText("tex_tips", Lang.GetString("#{642145}"));

					UnityEngine.ugui_ext.SetGrayAll(_juesai, true, true);
				}
				break;
			case BestTeamStatus.Zhanshi:
				UnityEngine.ugui_ext.SetGrayAll(_chusai, true, true);
				UnityEngine.ugui_ext.SetGrayAll(_juesai, true, true);
				
				SetActive("tex_tips", false);
		
				UnityEngine.ugui_ext.SetGrayAll(_baoming, true, true);
				
				break;
			// End hides every "img_hui" child and greys all three objects, leaving nothing
			// enabled.
			case BestTeamStatus.End:
				mygui_ext.SetActive(_chusai, "img_hui", false);
				mygui_ext.SetActive(_baoming, "img_hui", false);
				mygui_ext.SetActive(_juesai, "img_hui", false);
				UnityEngine.ugui_ext.SetGrayAll(_chusai, true, true );
				UnityEngine.ugui_ext.SetGrayAll(_baoming, true, true );
				UnityEngine.ugui_ext.SetGrayAll(_juesai, true, true );
				SetActive("tex_tips", false);
				break;
		}
		UpdateTips();
		UpdateRoom();
	}

	private void UpdateTips()
	{
		//说明
		string str = null;
		var now = TimeUtils.GetServerTimeSec();
		var time_info = _model.TimeInfo;
		// The chain shows the first phase boundary still ahead of now. For example, a time after
		// registration ends but before the preliminary starts shows the preliminary start time.
		// This relies on the boundaries being in increasing order.
		if (now < time_info.baoming.end_time) str = Lang.GetString("#{642078}", FormatTime(time_info.baoming.end_time));
		else if (now < time_info.chusai.start_time) str = Lang.GetString("#{642114}", FormatTime(time_info.chusai.start_time));
		else if (now < time_info.chusai.end_time) str = Lang.GetString("#{642150}", FormatTime(time_info.chusai.end_time));
		else if (now < time_info.juesai.start_time) str = Lang.GetString("#{642186}", FormatTime(time_info.juesai.start_time));
		else if (now < time_info.juesai.end_time) str = Lang.GetString("#{642222}", FormatTime(time_info.juesai.end_time));
		else str = Lang.GetString("#{642132}");
		SetText("tips", str);
	}

	private void UpdateRoom()
	{
		// UpdateMember does nothing, so items are created but not filled. Rebuilding layouts here
		// makes item positions valid before the loop reads them.
		_role_list.UpdateItems(_npc_ids, UpdateMember);
		_role_list.RebuildSelfLayout();
		_room_img.RebuildSelfLayout();

		RectTransform rt = _room_img.transform as RectTransform;
		Rect rect = rt.rect;

		// The fixed count of five matches _npc_ids and needs at least five list items, or the
		// indexing fails.
		for (int i = 0; i < 5; i++)
		{
			int npc_id = _npc_ids[i];

			GameObject go = _role_list.GetItem(i);

			string str = "npc" + i;

			Transform trans = mygui_ext.FindChild(go, "img_bg").transform;

			// Maps the item's img_bg origin into the image's space and then to a view position, so
			// each model sits over its list slot.
			Vector3 trans_pos = TransformUtils.CalculatePos2(trans, Vector3.zero, rt);

			Vector2 pos = TransformUtils.GetViewPos(rt, trans_pos);

			ObjAppearData data = ObjUtils.CreateNpcAppearData(npc_id, false);

			RoleAppearData role_data = data as RoleAppearData;
			if (role_data != null)
			{
				role_data.wing_equip_id = 0;
			}

			// The key "npc"+i is the same on every refresh for a given slot.
			_room.SetAppearPos(str, pos, Vector3.zero , 10f, 0f);
			_room.SetAppearData(str, data, 1f);
		}
	}

	private void UpdateMember(GameObject go, int npc_id)
	{
	}

	/// <summary>
	/// The input is server time in seconds, as returned by TimeUtils.GetServerTimeSec.
	/// </summary>
	private string FormatTime(int time)
	{
		return TimeUtils.Format_MonthTime_ServerSec(time);
	}

	/*UI接口：end*/

	protected override void OnClick(string str)
	{
		switch (str)
		{
			case "btn_xiangqing":
				_model.control.ShowHelpPanel();
				break;
		}
	}

	/// <summary>
	/// OnInit assigns the same model again.
	/// </summary>
	private BestTeamModel _model = PluginMM.best_team.model;

	//UI
	private GameObject _baoming;
	private GameObject _chusai;
	private GameObject _juesai;
	
	private RawImage _room_img;
	private List _role_list;
	private GuiMultiAppearRoom _room;
	private List<int> _npc_ids = new List<int>();
}
