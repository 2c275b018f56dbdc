/*
 * Builds the message list a chat panel shows and keeps the chosen chat target in step with it.
 * RefreshChatMsgList walks the shared log ChatLog.gs_chatlog.list_chat_msg_all from newest to
 * oldest and inserts each message that passes IsEnableShowChatMsg at the front of
 * m_list_chat_msg_show, which keeps it oldest-first. beforeShowChatMsgList then thins duplicate
 * team invites, and the list is pushed to m_chat_list_control and scrolled to its last item.
 * FocusChatRole picks a target and hands it to OnFocusChatRole, which stores it in the model and,
 * for type 1 only, rebuilds the list with RefreshSecretChatMsgList keyed by the target's
 * unique_key.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

public partial class ChatMainDlg : mygui2.MyPanel2{
	
	/// <summary>
	/// A null target returns before anything is stored, so the model keeps its previous focus
	/// target; every other target is stored whatever the type.
	/// </summary>
	void OnFocusChatRole(int iChatType, ChatTargetInfo cti, bool bRefreshChatMsgList = true)
	{
		if (null == cti) {
			return;
		}
		
		PluginMM.chat_sys.model.SetChannelFoucsTarget(iChatType, cti);
		
		if (iChatType != 1) {
			return;
		}
		
		// A target counts only with a non-zero gcid or a non-empty unique_key; for example gcid 0
		// with key "" stops here before any UI change.
		bool bHasChatTarget = cti.gcid != 0 || (cti.unique_key != null && cti.unique_key != "");
		if (!bHasChatTarget) {
			return;
		}
		
		//设置私聊角色列表的状态
		{
			//分享角色的聊天屏蔽
			bool bIsShareRole = cti.gcid == 1;
			
			// gcid 1 passes false to SysMgrChatUiCtrl and any other gcid passes true.
			if (bIsShareRole) 
			{
				SysMgrChatUiCtrl (false);
			} 
			else
			{
				SysMgrChatUiCtrl(true);
			}
		}
		
		// An empty key still gets the UI toggle above but no message list.
		if (cti.unique_key == "") {
			return;
		}
		
		if (!bRefreshChatMsgList) {
			return;
		}
		
		//私聊显示
		RefreshSecretChatMsgList(cti.unique_key);
	}
	
	/// <summary>
	/// Runs only when the view type is 5, 0, 3 or 2. The loop goes backwards, so RemoveAt(i) never
	/// shifts an unvisited index, and because the list is oldest-first the first invite met for a
	/// sender is that sender's newest.
	/// </summary>
	void beforeShowChatMsgList() {
		
		if (PluginMM.chat_sys.model.GetViewChatType() != 5
			&& PluginMM.chat_sys.model.GetViewChatType() != 0
			&& PluginMM.chat_sys.model.GetViewChatType() != 3
			&& PluginMM.chat_sys.model.GetViewChatType() != 2)
		{
			return;
		}
		
		//                 gcid
		Dictionary<ulong, ChatMsg> dict_send_chat_role = new Dictionary<ulong, ChatMsg>();
		
		//同一角色的组队邀请只保留最新的一条
		for (int i = m_list_chat_msg_show.Count - 1; i >= 0; i--) {
			ChatMsg queryChatMsg = ListUtils.SafeGet<ChatMsg>(m_list_chat_msg_show, i);
			
			if (!queryChatMsg.bIsTeamInvite) {
				continue;
			}
			
			// Types 2 and 3 share one dictionary, so an older type 3 invite is also dropped when
			// the same sender has a newer type 2 invite; invites of other types are never removed.
			if (queryChatMsg.iChatType == 2)
			{
				ChatMsg queryChatMsgByDict;
				if(dict_send_chat_role.TryGetValue(queryChatMsg.sender_gcid, out queryChatMsgByDict))
				{
					m_list_chat_msg_show.RemoveAt(i);
					continue;
				}
				else
				{
					dict_send_chat_role.Add(queryChatMsg.sender_gcid, queryChatMsg);
				}
			}
			
			if (queryChatMsg.iChatType == 3)
			{
				ChatMsg queryChatMsgByDict;
				if(dict_send_chat_role.TryGetValue(queryChatMsg.sender_gcid, out queryChatMsgByDict))
				{
					m_list_chat_msg_show.RemoveAt(i);
					continue;
				}
				else
				{
					dict_send_chat_role.Add(queryChatMsg.sender_gcid, queryChatMsg);
				}
			}
		}
	}
	
	/// <summary>
	/// Team invites are hidden in every view while PluginMM.globak_pk.IsEntered is true.
	/// </summary>
	private bool IsEnableShowChatMsg(int iChatType, ChatMsg chatmsg)
	{
		//决斗赛中屏蔽组队邀请
		if (PluginMM.globak_pk.IsEntered) {
			if (chatmsg.bIsTeamInvite) {
				return false;
			}
		}
		
		if (iChatType == 0)
		{
			// View 0 never shows type 1 messages, and with no disable map every other message is
			// shown.
			if (chatmsg.iChatType == 1) {
				return false;
			}
			
			Dictionary<int, bool> dictIsDisableChannel = PluginMM.chat_sys.model.GetChatViewDisableChannels();
			if (null == dictIsDisableChannel || dictIsDisableChannel.Count <= 0) {
				return true;
			}
			
			bool bIsDisableChannel = false;
			
			//处理特殊的ENUM定义问题
			if (chatmsg.oldtype > 0) {
				// A positive oldtype is the lookup key instead of iChatType; oldtype 7 with
				// iChatType 2 looks up 7. A missing key leaves false, so the message is shown.
				dictIsDisableChannel.TryGetValue(chatmsg.oldtype, out bIsDisableChannel);
			} else {
				dictIsDisableChannel.TryGetValue(chatmsg.iChatType, out bIsDisableChannel);
			}
			
			//关闭频道
			return !bIsDisableChannel;
		}
		
		//私聊对象
		if (iChatType == 1)
		{
			if (chatmsg.iChatType != 1) {
				return false;
			}
			
			var strId = PluginMM.chat_sys.model.GetChatSecretTargetId();
			
			// Together with the next test, any type 1 message the player sent or received is shown
			// whichever target is set.
			if (chatmsg.sender_unique_key == PluginMM.role.model.role.unique_key
			    || chatmsg.recv_unique_key == strId)
			{
				return true;
			}
			
			if (chatmsg.recv_unique_key == PluginMM.role.model.role.unique_key
			    || chatmsg.sender_unique_key == strId)
			{
				return true;
			}
			
			return false;
		}
		
		//帮派频道
		if (iChatType == 3)
		{
			Dictionary<string, bool> dictGangDisable = PluginMM.chat_sys.model.GetChatViewGangDisable();
			bool bIsGangDisable = false;
			// The sender test below applies only when the map holds this key set to true.
			if (null != dictGangDisable && dictGangDisable.TryGetValue("UNREADABLE_KEY", out bIsGangDisable) && bIsGangDisable)
			{
				if (chatmsg.sender_unique_key == "UNREADABLE_SENDER" || chatmsg.sender_gcid == 0)
				{
					return false;
				}
			}
		}
		
		// Any other view shows only messages of exactly its own type.
		return iChatType == chatmsg.iChatType;
	}
	
	
	public void RefreshChatMsgList(int iChatType)
	{
		if (null == m_chat_list_control) {
			return;
		}
		
		// The control is emptied and updated with the cleared list before the rebuild, so it holds
		// no stale items.
		m_list_chat_msg_show.Clear();
		
		m_chat_list_control.RemoveAllItems(true);
		m_chat_list_control.UpdateItems<ChatMsg>(m_list_chat_msg_show, updateChatMsgItem, 0);
		
		ChatMsg chat_msg_temp = null;
		for (int i = ChatLog.gs_chatlog.list_chat_msg_all.Count - 1; i >= 0; i--) {
			chat_msg_temp = ListUtils.SafeGet<ChatMsg>(ChatLog.gs_chatlog.list_chat_msg_all, i);
			
			bool bIsEnableShow = IsEnableShowChatMsg(iChatType, chat_msg_temp);
			
			if(bIsEnableShow)
			{
				m_list_chat_msg_show.Insert(0, chat_msg_temp);
			}
		}
		
		// Duplicates are removed before the empty marker is set, so the marker reflects the list
		// actually shown.
		beforeShowChatMsgList();
		
		if (null != m_msgemptygo) {
			m_msgemptygo.SetActive(m_list_chat_msg_show.Count == 0);
		}
		
		m_chat_list_control.UpdateItems<ChatMsg>(m_list_chat_msg_show, updateChatMsgItem, 0);
		
		//MoveToItem需要在updateItems之后才可以滚动条需要UpdateBounds
		ChatMsg lastItem = UnityEngine.UI.Misc.GetLast<ChatMsg>(m_list_chat_msg_show);
		if(null != lastItem)
		{
			m_chat_list_control.MoveToItem(lastItem, false, false);
		}
		
		// The focus target is selected only after the role list has been rebuilt.
		RefreshRoleList(iChatType, true);
		
		ChatTargetInfo foucsTarget = PluginMM.chat_sys.model.GetChannelFoucsTarget(iChatType);
		if(null != foucsTarget)
		{
			m_chat_role_list.SelectItemByData(foucsTarget, true, true);
		}
	}
	
	void FocusChatRole(int iChatType, ChatTargetInfo cti, bool bRefreshChatMsgList = true)
	{
		//cti == null, 表示没有聊天目标
		if(null == cti)
		{
			// With no target given, the first entry of m_ChatTargetInfoList is used; if that list
			// is empty cti stays null and OnFocusChatRole returns at once.
			bool bIsChatRoleEmpty = m_ChatTargetInfoList.Count <= 0;
			if (!bIsChatRoleEmpty) {
				cti = UnityEngine.UI.Misc.GetFirst<ChatTargetInfo>(m_ChatTargetInfoList);
			}
		}
		
		//设置聊天角色资料
		bool bEnableRolelist = null != m_chat_role_list;
		
		if(null != cti && bEnableRolelist)
		{
			FoucsRole (cti, true);
		}
		
		OnFocusChatRole (iChatType, cti, bRefreshChatMsgList);
	}
	
	void RefreshSecretChatMsgList(string unique_key)
	{
		//注意这里不要让sys_model来存储数据, 数据应尽可能保持在ctrl, model数据只用于过渡数据
		if (null != m_chat_list_control) {
			// The list is rebuilt even without a control, but the return below skips display.
			m_chat_list_control.RemoveAllItems(false);
		}
		
		m_list_chat_msg_show.Clear();
		
		ChatMsg chat_msg_temp = null;
		for (int i = ChatLog.gs_chatlog.list_chat_msg_all.Count - 1; i >= 0; i--) {
			chat_msg_temp = ListUtils.SafeGet<ChatMsg>(ChatLog.gs_chatlog.list_chat_msg_all, i);
			
			if (chat_msg_temp.iChatType != 1) {
				continue;
			}
			
			if(chat_msg_temp.sender_unique_key == unique_key || chat_msg_temp.recv_unique_key == unique_key) {
				m_list_chat_msg_show.Insert(0, chat_msg_temp);
			}
		}
		
		if (null == m_chat_list_control) {
			return;
		}
		
		beforeShowChatMsgList();
		
		if (null != m_msgemptygo) {
			m_msgemptygo.SetActive(m_list_chat_msg_show.Count == 0);
		}
		
		m_chat_list_control.UpdateItems<ChatMsg>(m_list_chat_msg_show, updateChatMsgItem, 0);
		
		//MoveToItem需要在updateItems之后才可以滚动条需要UpdateBounds
		ChatMsg lastItem = UnityEngine.UI.Misc.GetLast<ChatMsg>(m_list_chat_msg_show);
		if(null != lastItem)
		{
			m_chat_list_control.MoveToItem(lastItem, false, false);
		}
	}
	
	protected void onSetSendChatType(int iChatType)
	{
		if(m_btn_choose_channel != null)
		{
			mygui_ext.SetText(m_btn_choose_channel, PluginMM.chat_sys.model.getLangTxt("chat_type_", iChatType));
			
			// Type 8 greys out the channel button; every other type makes it clickable again.
			bool bIsCurrChatMsgShow = iChatType == 8;
			
			if(bIsCurrChatMsgShow)
			{
				m_btn_choose_channel.interactable = false;
			}
			else
			{
				m_btn_choose_channel.interactable = true;
			}
		}
	}
}
