/*
 * Turns a server chat packet into a ChatMsg and routes it. OnRcvChatMsg fills missing receiver
 * fields, drops messages whose sender and receiver share a gcid, and skips one language id while
 * function 255 is closed. It copies sender and receiver details into the message, rebuilds the
 * text for hongbao and language-keyed messages, and records new hongbao ids with their expiry.
 * Type 7 messages go to the pigeon list and panel, and unless that channel is disabled a copy goes
 * on as type 5; all others go straight to handleChatMsgData.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public partial class ChatSysModel : Model
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	void OnRcvChatMsg(object obj)
	{
		PackChat.B2C_CHAT rcv_data = obj as PackChat.B2C_CHAT;

		// These receiver defaults let the later receiver reads run without null checks; a missing
		// gcid becomes 0 and a missing nick an empty string.
		if (null == rcv_data.receiver)
		{
			rcv_data.receiver = new PackChat.CHAT_PERSON();
		}
		if (null == rcv_data.receiver.gcid)
		{
			rcv_data.receiver.gcid = 0;
		}
		if (null == rcv_data.receiver.nick)
		{
			rcv_data.receiver.nick = "";
		}

		// With the defaults above, a sender gcid of 0 matches an absent receiver, so such a
		// message is dropped too.
		if (null != rcv_data.receiver.gcid && rcv_data.sender.gcid == rcv_data.receiver.gcid)
		{
			return;
		}

		Debug.Log(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(252874) + rcv_data.langid + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(58112) + rcv_data.chat_content);

		if (rcv_data.langid == JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(252902) && !PluginMM.func_open.IsFuncOpen(255))
		{
			return;
		}

		ChatMsg msg = new ChatMsg();

		if (rcv_data.bGangCmd == true)
		{
			msg.bGangCmd = true;
		}

		msg.strContent = rcv_data.chat_content;

		msg.sender_gcid = rcv_data.sender.gcid ?? 0;
		// Sender gcid 1 marks a system sender: it gets the backend GM unique key here and the
		// localized system nick below.
		msg.sender_unique_key = rcv_data.sender.gcid == 1 ? entity.ChatDefs.ROLE_SYS_BACKEND_GM_UK : rcv_data.sender.unique_key;
		msg.sender_head_id = rcv_data.sender.head_id ?? 0;
		msg.sender_head_frame_id = rcv_data.sender.head_frame_id ?? 0;
		msg.iChatType = rcv_data.chat_type;
		// For the local player the VIP level comes from the role model, not from the packet.
		if (rcv_data.sender.gcid != PluginMM.role.model.role.gcid)
		{
			msg.sender_vip = (int)rcv_data.sender.vip.Value;
		}
		else
		{
			msg.sender_vip = PluginMM.role.model.role.vip;
		}
		msg.sender_nick = rcv_data.sender.gcid == 1 ? Lang.GetString(CommonLangID.L12_1_IUD_SYSTEM) : rcv_data.sender.nick;
		msg.recv_nick = rcv_data.receiver.nick ?? "";
		msg.sender_is_online = rcv_data.sender.is_online ?? false;
		msg.sender_is_gm = rcv_data.sender.is_gm.Value;
		// A sender gcid of 0, including a missing one, replaces the nick set above with a fixed
		// localized name.
		if (0 == msg.sender_gcid)
		{
			msg.sender_nick = Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(252830));
		}

		msg.recv_gcid = rcv_data.receiver.gcid ?? 0;
		msg.recv_is_gm = (rcv_data.receiver.is_gm ?? false) ? 1 : 0;
		msg.recv_is_online = rcv_data.receiver.is_online ?? false;
		msg.recv_nick = rcv_data.receiver.nick;
		msg.recv_vip = (int)(rcv_data.receiver.vip ?? 0);
		msg.recv_unique_key = rcv_data.receiver.unique_key;
		msg.recv_head_id = rcv_data.receiver.head_id ?? 0;
		msg.recv_head_frame_id = rcv_data.receiver.head_frame_id ?? 0;

		msg.chat_timestamp = rcv_data.chat_timestamp ?? 0;

		if (null != rcv_data.hongbao_id && rcv_data.hongbao_id > 0)
		{
			msg.hongbao_id = rcv_data.hongbao_id.Value;
			msg.hongbao_gold = rcv_data.hongbao_gold.Value;
			msg.hongbao_expire_sec = rcv_data.hongbao_expire_sec.Value;

			// An id enters m_hongBaoIds only when it first enters m_hongBaoExpire, so a repeated
			// hongbao adds nothing to either.
			if (!m_hongBaoExpire.ContainsKey(rcv_data.hongbao_id.Value))
			{
				m_hongBaoIds.Add(rcv_data.hongbao_id.Value);

				m_hongBaoExpire.Add(rcv_data.hongbao_id.Value, msg.hongbao_expire_sec);
			}

			// A nonzero equip id shows the equipment intro from DB.EquipBaseMap between two
			// markers, then a localized line with gold, equipment title and hongbao id; otherwise
			// the original text is wrapped instead.
			if ((rcv_data.hongbao_equip_id ?? 0) != 0)
			{
				int equip_id = rcv_data.hongbao_equip_id ?? 0;
				string equip_intro = DB.EquipBaseMap[equip_id].intro;
				string equip_msg = Lang.GetString(CommonLangID.L7_476_DEEP_OAR, msg.hongbao_gold, DB.EquipBaseMap[equip_id].title, msg.hongbao_id);
				msg.strContent = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(208298) + equip_intro + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(208298);
				msg.strContent += equip_msg;
			}
			else
			{
				msg.strContent = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(208298) + Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(252976), msg.strContent) + JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(208298);
				msg.strContent = msg.strContent + Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(253020), msg.hongbao_gold, msg.hongbao_id);
			}
		}

		// For other players, gang member info supplies profession and gender first and any packet
		// values then override it; the local player takes them from the role model.
		if (msg.sender_unique_key != PluginMM.role.model.role.unique_key)
		{
			entity.GangMember member = PluginMM.gang.model.GetMemberInfo(msg.sender_gcid);
			if (null != member)
			{
				msg.sender_prof = member.prof;
				msg.sender_gender = member.gender;
			}
			if (null != rcv_data.sender.prof)
			{
				msg.sender_prof = rcv_data.sender.prof.Value;
			}
			if (null != rcv_data.sender.gender)
			{
				msg.sender_gender = rcv_data.sender.gender.Value;
			}
		}
		else
		{
			msg.sender_prof = (byte)PluginMM.role.model.role.prof;
			msg.sender_gender = (byte)PluginMM.role.model.role.gender;
		}

		if (msg.recv_unique_key != PluginMM.role.model.role.unique_key)
		{
			entity.GangMember member = PluginMM.gang.model.GetMemberInfo(msg.recv_gcid);
			if (null != member)
			{
				msg.recv_prof = member.prof;
				msg.recv_gender = member.gender;
			}
			if (null != rcv_data.receiver.prof)
			{
				msg.recv_prof = rcv_data.receiver.prof.Value;
			}
			if (null != rcv_data.receiver.gender)
			{
				msg.recv_gender = rcv_data.receiver.gender.Value;
			}
		}
		else
		{
			msg.recv_prof = (byte)PluginMM.role.model.role.prof;
			msg.recv_gender = (byte)PluginMM.role.model.role.gender;
		}

		msg.voice_id = rcv_data.voice_id;

		DateTime now = DateTime.Now;
		// Date, time and milliseconds all come from the same DateTime.Now read.
		msg.strRcvDT = string.Format(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(252856), TimeUtils.ToDateTimeStr(now), now.Millisecond);

		msg.bIsTeamInvite = rcv_data.bTeamInvite ?? false;
		// Team invite text is decoded before the language-id steps below, which can replace it.
		if (msg.bIsTeamInvite && null != msg.strContent)
		{
			msg.strContent = LocalChatUtils.Decode(msg.strContent);
		}

		// Order matters: langid_new text overwrites langid text, and for hongbao messages
		// langid_new text is appended to the content built so far.
		if (null != rcv_data.langid)
		{
			msg.strContent = PluginMM.serverMsgControl.model.GetLangMsg(rcv_data.langid, rcv_data.langparams);
		}
		if (null != rcv_data.langid_new)
		{
			msg.strContent = LocalChatUtils.getChatString(rcv_data.langid_new, rcv_data.langparams);
		}
		if (null != rcv_data.hongbao_id)
		{
			msg.strContent += LocalChatUtils.getChatString(rcv_data.langid_new, rcv_data.langparams);
		}

		if (7 == msg.iChatType)
		{
			Dictionary<int, bool> disable_channels = PluginMM.chat_sys.model.GetChatViewDisableChannels();
			bool disabled = false;
			if (null != disable_channels && disable_channels.Count > 0)
			{
				disable_channels.TryGetValue(msg.iChatType, out disabled);
			}

			ChatSysModel model = PluginMM.chat_sys.model;
			// Both gcid-to-unique-key pairs are recorded in the model for every type 7 message,
			// whether or not its channel is disabled.
			model.AddGcid2UKey(msg.sender_gcid, msg.sender_unique_key);
			model.AddGcid2UKey(msg.recv_gcid, msg.recv_unique_key);

			msg.strContent = msg.strContent.Replace(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(253084), "");
			msg.strContent = msg.strContent.Replace(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(221950), JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(221942));

			// The pigeon list and panel are updated even for a disabled channel; the disabled flag
			// only stops the copy below.
			m_pigeon_list.Add(msg);

			UpdatePigeonShowPanel();

			if (disabled)
			{
				return;
			}

			// Cloning leaves the stored pigeon message unchanged while the copy, marked with
			// oldtype 7, is handled as type 5.
			ChatMsg copyMsg = (ChatMsg)msg.Clone();
			copyMsg.oldtype = 7;
			copyMsg.iChatType = 5;
			handleChatMsgData(copyMsg);
		}
		else
		{
			handleChatMsgData(msg);
		}
	}
}
