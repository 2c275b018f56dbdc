/*
 * Drives the marriage and divorce interface: it turns lovers-model events into panels, NPC
 * dialogs, tips and broadcasts, and turns NPC-talk choices into checked model requests. OnAppInit
 * wires the model and auto-play events, and OnPostFirstEnterScene schedules the first lovers-info
 * request. Many responses branch on the current scene's scene_sort_id: when it is 1 the full panel
 * or NPC move is used, otherwise only a tip or log line. Every check reads model.lovers_info and
 * model.IsMarried(), so a lovers-info update re-evaluates both red dots.
 */
using System.Collections;
using System.Collections.Generic;
using entity;
using PackLovers;
using UnityEngine;

internal class LoversControl : Control
{
	public LoversModel model;
	private MarryApplyPanel _marry_apply_panel;
	private MarryReplyPanel _marry_reply_panel;
	private MarryRefusePanel _marry_refuse_panel;
	private MarrySelPanel _marry_sel_panel;
	private MarrySucessPanel _marry_sucess_panel;
	private MarryGiftPreviewPanel _marry_gift_preview_panel;
	private LoversDivorcePanel _lovers_divorce_panel;
	private LoversRingPanel _lovers_ring_buy_panel;

	/// <summary>
	/// Subscriptions are made once here; handlers for model events raised before this runs are not
	/// attached.
	/// </summary>
	public override void OnAppInit()
	{
		model.RecvMarryAgreeEvent += RecvMarryAgreeEvent;
		model.LoversInfoUpEvent += OnLoversInfoUpEvent;
		PluginMM.autoPlay.TalkLoversNpcStartEvent += TalkLoversNpcStartEvent;
		model.RecvMarryRefuseEvent += RecvMarryRefuseEvent;
		model.RecvMarryFromSenderEvent += RecvMarryFromSenderEvent;
		model.RecvBcMarryAgreeEvent += RecvBcMarryAgreeEvent;
	}

	public override void OnPostFirstEnterScene()
	{
		// The enumerator is handed to the runner, which resumes it past the yield of 5000 before
		// the request is sent.
		Task.Run(DelaySendGetLoversInfo());
	}

	private IEnumerator DelaySendGetLoversInfo()
	{
		yield return 5000;
		model.SendGetLoversInfo();
	}

	public void ShowMarryReplyPanel(PackLovers.B2C_LOVERS_APPLY_MARRY_TO_TARGET mapply_from_sender_data)
	{
		// The panel is created here rather than inside ShowPanel so the sender data can be set on
		// it before it is shown.
		if (_marry_reply_panel == null)
		{
			_marry_reply_panel = new MarryReplyPanel();
		}

		_marry_reply_panel.mapply_from_sender_data = mapply_from_sender_data;
		base.ShowPanel(ref _marry_reply_panel, true);
	}

	public void ShowMarryRefusePanel()
	{
		base.ShowPanel(ref _marry_refuse_panel, true);
	}

	public void ShowMarryApplyPanel()
	{
		base.ShowPanel(ref _marry_apply_panel, true);
	}

	public void ShowMarrySelPanel()
	{
		// Creating the panel only when the field is null keeps the selection handler subscribed
		// exactly once, however often the panel is reopened.
		if (_marry_sel_panel == null)
		{
			_marry_sel_panel = new MarrySelPanel();
			_marry_sel_panel.SelMarryTargetEvent += OnSelMarryTargetEvent;
		}

		base.ShowPanel(ref _marry_sel_panel, true);
	}

	public void ShowMarrySucessPanel()
	{
		base.ShowPanel(ref _marry_sucess_panel, true);
	}

	public void ShowMarryGiftPreviewPanel()
	{
		base.ShowPanel(ref _marry_gift_preview_panel, true);
	}

	public void ShowLoversRingBuyPanel()
	{
		base.ShowPanel(ref _lovers_ring_buy_panel, true);
	}

	public void ShowDivorcePanel()
	{
		// Same pattern as the selection panel: constructing it here subscribes DivorceViewedEvent
		// only once.
		if (_lovers_divorce_panel == null)
		{
			_lovers_divorce_panel = new LoversDivorcePanel();
			_lovers_divorce_panel.DivorceViewedEvent += OnDivorceViewedEvent;
		}

		base.ShowPanel(ref _lovers_divorce_panel, true);
	}

	public void ShowMarryGiftDialog()
	{
		NpcTalkPanel npc_talk_panel = PluginMM.task.GetNpcTalkPanel();
		entity.NpcBase npc_base;
		npc_base = DB.NpcBaseMap[10075];

		// Clearing Clicked drops any handler left by an earlier dialog on this shared talk panel.
		npc_talk_panel.Clicked = null;
		// The marry gifts list is passed along so the dialog can show the items.
		npc_talk_panel.Dialog(npc_base, Lang.GetString("#{lovers_giftone}"), AutoPlayControl.TalkType.Npc, null, null, model.lovers_info.marry_gifts, null);
	}

	public void ShowKnowMarryDialog()
	{
		NpcTalkPanel npc_talk_panel = PluginMM.task.GetNpcTalkPanel();
		entity.NpcBase npc_base = DB.NpcBaseMap[10075];

		npc_talk_panel.Clicked = null;
		npc_talk_panel.Dialog(npc_base, Lang.GetString("#{lovers_divorce_cd_result}", new object[] { 1314 }), AutoPlayControl.TalkType.Npc, null, null, null, null);
	}

	public void ShowKnowDivorceDialog()
	{
		NpcTalkPanel npc_talk_panel = PluginMM.task.GetNpcTalkPanel();
		entity.NpcBase npc_base;
		npc_base = DB.NpcBaseMap[10076];

		npc_talk_panel.Clicked = null;
		npc_talk_panel.Dialog(npc_base, Lang.GetString("#{lovers_divorce_hint}"), AutoPlayControl.TalkType.Npc, null, null, null, null);
	}

	public void OnNpcTalkFetchMarryGift()
	{
		bool flag = IsEnFetchMarryGift();
		if (!flag)
		{
			return;
		}

		ShowMarryGiftDialog();
	}

	public void OnNpcTalkApplyMarry()
	{
		// IsFuncOpenAndTip is expected to show its own tip when the function is closed, so the
		// closed case needs no else branch here.
		bool flag = PluginMM.func_open.IsFuncOpenAndTip(100);
		if (flag)
		{
			bool flag2 = model.IsMarried();
			if (!flag2)
			{
				ShowMarryApplyPanel();
			}
			else
			{
				BaseMM.notice.ShowTip(Lang.GetString("#{lovers_notice_cry5}"), false, false);
			}
		}
	}

	public void OnNpcTalkApplyDivorce()
	{
		bool flag = PluginMM.func_open.IsFuncOpenAndTip(100);
		if (flag)
		{
			bool flag2 = model.IsMarried();
			if (flag2)
			{
				ShowDivorcePanel();
			}
			else
			{
				BaseMM.notice.ShowTip(Lang.GetString("#{lovers_notice_cry8}"), false, false);
			}
		}
	}

	private void OnSelMarryTargetEvent(string marry_unikey, string marry_nick)
	{
		// Forwards the chosen target's key and nick from the selection panel into the apply panel.
		_marry_apply_panel.OnSelMarryTargetEvent(marry_unikey, marry_nick);
	}

	private void OnDivorceViewedEvent()
	{
		AddDelDivorceRedFlag();
	}

	private void OnLoversInfoUpEvent()
	{
		AddDelMarryGiftRedFlag();
		AddDelDivorceRedFlag();
	}

	private void RecvMarryFromSenderEvent()
	{
		bool flag = PluginMM.scene.model.scene_base.scene_sort_id == 1;
		if (flag)
		{
			// An incoming request is ignored while a reply panel is still visible, so the data of
			// the open request is not replaced under the player.
			if (_marry_reply_panel != null && _marry_reply_panel.Visible)
			{
				return;
			}

			ShowMarryReplyPanel(model.mapply_from_sender_data);
		}
		else
		{
			// Outside scene_sort_id 1 no reply panel is shown; the request is only logged.
			Log.LogError("#{qt_err_1_0}", new object[0]);
		}
	}

	private void RecvMarryRefuseEvent()
	{
		if (PluginMM.scene.model.scene_base.scene_sort_id == 1)
		{
			ShowMarryRefusePanel();
		}
		else
		{
			BaseMM.notice.ShowTip(Lang.GetString("#{lovers_notice_cry1}", new object[] { model.marry_refuse_data.refuse_nick }), false, false);
		}
	}

	private void TalkLoversNpcStartEvent(int npc_id)
	{
		// The info request is sent only when the model reports it has not been sent yet, so
		// repeated NPC talks do not resend it.
		bool is_send_get_lovers_info = model.is_send_get_lovers_info;
		if (!is_send_get_lovers_info)
		{
			model.SendGetLoversInfo();
		}
	}

	private void RecvMarryAgreeEvent()
	{
		bool flag = PluginMM.scene.model.scene_base.scene_sort_id == 1;
		if (flag)
		{
			ShowMarrySucessPanel();
		}
		else
		{
			// The tip is filled with the current server time and the marriage order value from the
			// agree data.
			string s = Lang.GetString("#{lovers_notice_cry4}", new object[]
			{
				TimeUtils.GetServerTimeAsDateTime(),
				model.marry_agree_data.marry_order_by
			});

			BaseMM.notice.ShowTip(s, false, false);
		}
	}

	private void RecvBcMarryAgreeEvent()
	{
		PackLovers.B2C_LOVERS_AGREE_MARRY_BC b2c_lovers_agree_marry_bc = model.marry_agree_bc_data;
		// Shown to everyone as a broadcast with the requester, accepter and order value, followed
		// by a main-UI effect.
		BaseMM.notice.ShowBroadcast(Lang.GetString("#{lovers_notice_cry6}", new object[]
		{
			b2c_lovers_agree_marry_bc.req_nick,
			b2c_lovers_agree_marry_bc.agree_nick,
			b2c_lovers_agree_marry_bc.marry_order_by
		}), 3);
		PluginMM.mainui.PlayEffect("MainFx_lhfb_01_canvas", 0f);
	}

	public void DoApplyMarry(string target_unikey)
	{
		// Sends the request only for an unmarried player; a married player gets a tip instead.
		bool flag = model.IsMarried();
		if (!flag)
		{
			model.SendApplyMarry(target_unikey);
		}
		else
		{
			BaseMM.notice.ShowTip(Lang.GetString("#{lovers_notice_cry5}"), false, false);
		}
	}

	public void DoFetchMarryGift()
	{
		// IsEnFetchMarryGift shows its own tip on failure, so this method just returns.
		bool flag = IsEnFetchMarryGift();
		if (!flag)
		{
			return;
		}

		bool flag2 = PluginMM.scene.model.scene_base.scene_sort_id == 1;
		if (flag2)
		{
			// The friend panel is hidden before auto-play moves to scene 10001 and talks to NPC
			// 10075.
			PluginMM.friend.PlayHideFriendPanel();
			PluginMM.autoPlay.MoveSceneToTalkNpc(10001, 10075);
		}
		else
		{
			BaseMM.notice.ShowTip(Lang.GetString("#{lovers_notice_cry2}"), false, false);
		}
	}

	public void DoApplyMarry()
	{
		bool flag = model.IsMarried();
		if (flag)
		{
			BaseMM.notice.ShowTip(Lang.GetString("#{lovers_notice_cry2}"), false, false);
		}
		else
		{
			bool flag3 = PluginMM.scene.model.scene_base.scene_sort_id == 1;
			if (flag3)
			{
				PluginMM.autoPlay.MoveSceneToTalkNpc(10001, 10075);
			}
			else
			{
				BaseMM.notice.ShowTip(Lang.GetString("#{lovers_notice_cry2}"), false, false);
			}
		}
	}

	/// <summary>
	/// Returns true only when the player is married and the gift is not yet fetched; each failing
	/// case shows its own tip.
	/// </summary>
	private bool IsEnFetchMarryGift()
	{
		bool result = false;
		bool flag = !model.IsMarried();
		if (flag)
		{
			BaseMM.notice.ShowTip(Lang.GetString("#{lovers_notice_cry3}"), false, false);
		}
		else
		{
			bool flag2 = model.lovers_info.is_fetched_gift;
			if (flag2)
			{
				BaseMM.notice.ShowTip(Lang.GetString("#{lovers_notice_cry9}"), false, false);
			}
			else
			{
				result = true;
			}
		}

		return result;
	}

	public int GetMarryRingId()
	{
		int result = 0;
		// Returns the equip_id of the first gift whose EquipBase has equip_sort_id 1011, or 0 when
		// no gift matches or the list is empty.
		IList<entity.EquipItem> marry_gifts = model.lovers_info.marry_gifts;
		SafeDictionary<int, entity.EquipBase> equipBaseMap = DB.EquipBaseMap;
		foreach (entity.EquipItem current in marry_gifts)
		{
			entity.EquipBase equipBase = equipBaseMap[current.equip_id];
			if (equipBase.equip_sort_id == 1011)
			{
				result = current.equip_id;
				break;
			}
		}

		return result;
	}

	public int GetMarryAvatarId()
	{
		int result = 0;
		// Same scan as GetMarryRingId but for equip_sort_id 1013.
		IList<entity.EquipItem> marry_gifts = model.lovers_info.marry_gifts;
		SafeDictionary<int, entity.EquipBase> equipBaseMap = DB.EquipBaseMap;
		foreach (entity.EquipItem current in marry_gifts)
		{
			entity.EquipBase equipBase = equipBaseMap[current.equip_id];
			if (equipBase.equip_sort_id == 1013)
			{
				result = current.equip_id;
				break;
			}
		}

		return result;
	}

	public int GetDivorceGiftNum()
	{
		LoversInfo lovers_info = model.lovers_info;
		bool flag = !model.IsMarried();
		int result;
		if (flag)
		{
			Log.LogError("GetDivorceGiftNum: not married", new object[0]);
			result = 0;
		}
		else
		{
			int love = PluginMM.friend.getFriendLove(lovers_info.lover_unique_key);
			// Worked example: love 3000 gives num 1500 and num2 (1500 - 500) / 2 = 500; with
			// function_value1 of 100 the result is 5. Love 1000 gives num2 0, so the result is 0.
			// The float product is truncated by the int cast.
			int num = (int)(love * 0.5f);
			int num2 = (num - 500) / 2;
			bool flag2 = num2 <= 0;
			if (flag2)
			{
				result = 0;
			}
			else
			{
				entity.EquipBase equipBase = DB.EquipBaseMap[21013901];
				// Integer division drops the remainder, so a num2 smaller than function_value1
				// yields 0.
				int num3 = num2 / equipBase.function_value1;
				result = num3;
			}
		}

		return result;
	}

	private void AddDelMarryGiftRedFlag()
	{
		bool is_show_flag = false;
		bool is_open_lovers = PluginMM.func_open.IsFuncOpen(100);
		if (is_open_lovers)
		{
			// The dot shows only when the function is open, the player is married and the gift is
			// still unfetched.
			bool is_fetched_gift = !model.IsMarried() || model.lovers_info.is_fetched_gift;
			if (!is_fetched_gift)
			{
				is_show_flag = true;
			}
		}

		if (is_show_flag)
		{
			mygui2.UILogic.AddFlag(PluginMM.mainui.UIRidea, mygui2.FlagType.RedDot, null, false, -17f, -17f);
		}
		else
		{
			mygui2.UILogic.RemoveFlag(PluginMM.mainui.UIRidea);
		}
	}

	public void AddDelDivorceRedFlag()
	{
		bool is_show_flag = false;
		bool flag = PluginMM.func_open.IsFuncOpen(100);
		if (flag)
		{
			LoversInfo lovers_info = model.lovers_info;
			// No dot is shown while divorce_status is 0.
			bool flag2 = lovers_info.divorce_status == 0;
			if (!flag2)
			{
				entity.Character character = PluginMM.role.model.role;
				// The key holds area, character id, divorce status and timeout time, so a new
				// status or timeout produces a new key and the dot returns even if an earlier
				// state was marked.
				string key = string.Concat(new object[]
				{
					"Lovers_DivorceStatus_",
					PluginMM.mainRole.model.area_id,
					"_",
					character.id,
					"_",
					lovers_info.divorce_status,
					"_",
					lovers_info.divorce_timeout_time
				});
				// The dot is suppressed only when the value stored for this exact key is "0".
				bool flag3 = MyPlayerPrefs.GetString(key, "") == "0";
				if (!flag3)
				{
					is_show_flag = true;
				}
			}
		}

		if (is_show_flag)
		{
			mygui2.UILogic.AddFlag(PluginMM.mainui.UIRidea1, mygui2.FlagType.RedDot, null, false, -17f, -17f);
		}
		else
		{
			mygui2.UILogic.RemoveFlag(PluginMM.mainui.UIRidea1);
		}
	}
}
