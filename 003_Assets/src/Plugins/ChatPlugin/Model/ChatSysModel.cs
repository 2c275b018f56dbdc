/*
 * Builds outgoing chat requests for the world, team, scene, gang and private channels and sends
 * them through PluginApp.network. The current channel in m_iSendChatType decides which message
 * type and opcode are used. SendChatMsg is the main entry: it screens voice and GM-command input
 * and checks channel gates through IsChatFuncOpened. It then either hands off to a
 * channel-specific sender or falls through to a generic C2B_CHAT request. Private chat takes its
 * recipient from the focused target on the secret channel, and failures show a localized tip and
 * return false.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class ChatSysModel : Model
{
#region send msg

	public void SendWorldMsg(string strTxt)
	{
        // Passing the text lets IsChatFuncOpened run its text check first; its channel gates read
        // m_iSendChatType, not the world type set below.
        if (!PluginMM.chat_sys.model.IsChatFuncOpened(strTxt))
        return;

		PackChat.C2B_CHAT req = new PackChat.C2B_CHAT();
		req.chat_content = strTxt;
		req.chat_type = entity.ChatDefs.CHAT_TYPE_WORLD;

	    PluginApp.network.SendProbuf(OpCodes_C2S.C2B_CHAT, req);
	}
    /// <summary>
    /// 发送传音短信息（非语音信息）
    /// </summary>
    /// <param name="strTxt">聊天内容</param>

    public void SendPigeonMsg(string strTxt)
    {
        PackChat.C2B_CHAT req = new PackChat.C2B_CHAT();
        req.chat_content = strTxt;
        // Chat type 7 is the same value GetChatTypeByName returns for "ARENA".
        req.chat_type = 7;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_CHAT, req);
    }

    /// <summary>
    /// Only the scene and world channels are gated, each by its own function id passed to
    /// IsFuncOpenAndTip, which also shows the tip; every other channel passes. Callers pass null so
    /// the gate and its tip still apply to empty messages.
    /// </summary>
    public bool IsChatFuncOpened(string strTxt=null) // 功能是否开启(世界/帮派等发言私聊内容为空也要弹提示，所以strTxt传null）
    {
		if ((null != strTxt)&&(strTxt.Length >2))
		{
		    string strCommand = strTxt.Substring(1, 2);
		    if ("1" == strCommand)
		    {
		        return true;
		    }
		}

        //功能开启检测
        if (m_iSendChatType == entity.ChatDefs.CHAT_TYPE_SCENE)
        {
            if (!PluginMM.func_open.IsFuncOpenAndTip(59))
                return false;
        }
        else if (m_iSendChatType == entity.ChatDefs.CHAT_TYPE_WORLD)
        {
            if (!PluginMM.func_open.IsFuncOpenAndTip(58))
                return false;
        }

        return true;
    }

    public bool CheckVoiceChatIsEnable()//检查语音聊天是否可用
    {
        // Every path returns true, so voice messages are accepted on any channel.
        if ((m_iSendChatType == entity.ChatDefs.CHAT_TYPE_SECRET)||
            (m_iSendChatType == entity.ChatDefs.CHAT_TYPE_TEAM)||
            (m_iSendChatType == entity.ChatDefs.CHAT_TYPE_GANG))
        {
            return true;
        }

        return true;
    }

    /// <summary>
    /// 发送组队聊天信息
    /// </summary>
    /// <param name="strTxt">聊天内容</param>
    /// <param name="bItemProhibit">内容是否屏蔽，true 能发送物品 false 不能发送物品</param>
    /// <returns></returns>
    public bool SendTeamChatMsg(string strTxt, bool bItemProhibit = false, string strVoiceIdReal = null, PackChat.C2PKB_CHAT_TEAM chatTeam = null)
    {
        // Team chat goes over the PK connection, so it fails with a tip when that link is down or
        // the player has no team.
        if (!PluginMM.globak_pk.IsConnected)
        {
            BaseMM.notice.ShowTip(Lang.GetString("LSTR_CHAT_1"));
            return false;
        }

        if (PluginMM.team.model.team_info == null)
        {
            BaseMM.notice.ShowTip(Lang.GetString("LSTR_CHAT_4"));
            return false;
        }

        // A caller-supplied request is reused and its content and vip fields are overwritten;
        // otherwise a fresh one is built.
        PackChat.C2PKB_CHAT_TEAM req = chatTeam;

        if (null == req)
        {
            req = new PackChat.C2PKB_CHAT_TEAM();
        }

        req.chat_content = strTxt;

        req.vip = (uint)PluginMM.role.model.role.vip;

        // Flags are set only when true, so a reused request keeps any earlier true bItemProhibit
        // or voice_id.
        if (bItemProhibit)
        {
            req.bItemProhibit = true;
        }
        if (null != strVoiceIdReal)
        {
            req.voice_id = strVoiceIdReal;
        }
        PluginApp.network.SendProbuf(OpCodes_C2S.C2PKB_CHAT_TEAM, req);

        return true;
    }


	public bool SendChatMsg(string strTxt,bool bItemProhibit=false,string strVoiceIdReal=null)
	{
        // Voice messages are checked against the channel's voice rule before anything else.
        if ((null != strVoiceIdReal) && !CheckVoiceChatIsEnable())
        {
            BaseMM.notice.ShowTip(Lang.GetString("LSTR_CHAT_5"));
            return false;
        }

        // Text-only messages go through ProcessGMCommand, and a false result stops the send, so
        // that call decides whether text continues as ordinary chat.
        if (null == strVoiceIdReal)
        {
            if (strTxt.Length >= 0)
            {
			    bool isSuccess=PluginMM.chat_sys.ProcessGMCommand(strTxt);
                if (!isSuccess)
                    return false;
            }
            else
            {
                BaseMM.notice.ShowTip(Lang.GetString("LSTR_CHAT_6"));
                return false;
            }
        }

        // Called with no text so that the gate for the current channel and its tip always apply.
        if (!PluginMM.chat_sys.model.IsChatFuncOpened())
        {
            return false;
        }

        // Team messages and scene messages inside a PK area use their own PK requests and return
        // here. Scene outside a PK area and gang with a nonzero gang_id break out and are sent as
        // generic C2B_CHAT below, as are world and private.
        switch(m_iSendChatType)
        {
            case entity.ChatDefs.CHAT_TYPE_TEAM:
                {
                    // Returns true whatever SendTeamChatMsg reports; its failures show their own
                    // tips.
                    SendTeamChatMsg(strTxt, bItemProhibit, strVoiceIdReal);
                    return true;
                }
            case entity.ChatDefs.CHAT_TYPE_SCENE:
                {
                    if (PluginMM.globak_pk.IsEntered || PluginMM.dynamic_pk.IsEntered)
                    {
                        PackChat.C2PKB_CHAT_SCENE reqScene = new PackChat.C2PKB_CHAT_SCENE();
                        reqScene.chat_content = strTxt;
					    if (bItemProhibit)
					    {
						    reqScene.bItemProhibit = true;	
					    }
                        if (null != strVoiceIdReal)
                        {
                            reqScene.voice_id = strVoiceIdReal;
                        }
                        PluginApp.network.SendProbuf(OpCodes_C2S.C2PKB_CHAT_SCENE, reqScene);
                        return true;
                    }
                }
                break;
            case entity.ChatDefs.CHAT_TYPE_GANG:
                {
                    if (PluginMM.role.model.role.gang_id == 0)
                    {
                        BaseMM.notice.ShowTip(Lang.GetString("LSTR_CHAT_3"));
                        return false;
                    }
                }
                break;
        }

		PackChat.C2B_CHAT req = new PackChat.C2B_CHAT();
        req.chat_content = strTxt;
		// The channel id is cast to byte for the wire field.
		req.chat_type = (byte)m_iSendChatType;

        if (bItemProhibit)
        {
            req.bItemProhibit = true;
        }

        if (m_iSendChatType == entity.ChatDefs.CHAT_TYPE_SECRET)
        {
		    // Private chat needs a focused recipient on the secret channel; its nick, gcid,
		    // gender, profession and unique key fill the receiver fields.
		    ChatTargetInfo channelInfo = GetChannelFoucsTarget(entity.ChatDefs.CHAT_TYPE_SECRET);
		    if (null == channelInfo)
		    {
			    BaseMM.notice.ShowTip(Lang.GetString("LSTR_CHAT_2"));
			    return false;
		    }

            req.recv_nick = channelInfo.nick;
            req.recv_gcid = channelInfo.gcid;
            req.recv_gender = (byte)channelInfo.gender;
            req.recv_prof = (byte)channelInfo.prof;
            req.recv_unique_key = channelInfo.unique_key;
        }

        if (null != strVoiceIdReal)
        {
            req.voice_id = strVoiceIdReal;
        }

        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_CHAT, req);

		return true;
	}

	/// <summary>
	/// Sends a private message addressed only by unique key, with optional language id and
	/// parameters, and marks it isonline_send. It skips the channel gates and returns true.
	/// </summary>
	public bool sendChatSecretSimple(string recv_unique_key, string chat_content, string langid = null, List<string> langparams = null)
	{
		PackChat.C2B_CHAT req = new PackChat.C2B_CHAT();
		req.chat_content = chat_content;
		req.recv_unique_key = recv_unique_key;
		req.chat_type = entity.ChatDefs.CHAT_TYPE_SECRET;
        req.langid_new = langid;
        req.langparams = langparams;
        req.isonline_send = true;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_CHAT, req);
		return true;
	}

	/// <summary>
	/// 发送对方私聊内容普通信息
	/// </summary>
	/// <param name="strToNick">接收聊天内容的玩家昵称</param>
	/// <param name="aid"></param>
	/// <param name="cid"></param>
	/// <param name="strTxt"></param>
	/// <param name="byGender"></param>
	/// <param name="prof"></param>
	/// <param name="bItemProhibit"></param>
	/// <returns></returns>
	public bool sendChatSecret(string strToNick,uint aid,uint cid,string strTxt,byte byGender,byte prof,bool bItemProhibit = false, string voice_id = null)
	{
		// The gcid is built from aid and cid via ObjUtils.GetGcid, with both cast to int.
		ulong gcid = ObjUtils.GetGcid((int)aid,(int)cid);	
		PackChat.C2B_CHAT req = new PackChat.C2B_CHAT();
		req.recv_gcid		  = gcid;
		req.chat_type 		  = entity.ChatDefs.CHAT_TYPE_SECRET;
		req.recv_gender 	  = byGender;
		req.recv_prof	      = prof;
		req.chat_content	  = strTxt;

        if (bItemProhibit)
        {
            req.bItemProhibit = true;
        }

		// Nick, gcid, gender and profession come from the arguments, but the unique key still
		// comes from the focused secret-channel target, so a missing target aborts the send.
		ChatTargetInfo channelInfo = GetChannelFoucsTarget(entity.ChatDefs.CHAT_TYPE_SECRET);
		if (null == channelInfo)
		{
			BaseMM.notice.ShowTip(Lang.GetString("LSTR_CHAT_2"));
			return false;
		}

		req.recv_nick 		  = strToNick;
		req.recv_unique_key   = channelInfo.unique_key;
        if (null != voice_id)
        {
            req.voice_id = voice_id;
        }

		PluginApp.network.SendProbuf(OpCodes_C2S.C2B_CHAT, req);
		
		return true;
	}
	
#endregion

	/// <summary>
	/// 根据id获取聊天类型
	/// </summary>
	/// <param name="id"></param>
	/// <returns></returns>
	public int GetChatTypeByName(string id)
	{
		// Unknown ids, including null, leave the result at 0.
		int iUi = 0;	
		
		if ("GANG" == id)
			iUi = entity.ChatDefs.CHAT_TYPE_GANG;
		else if ("TEAM" == id)
			iUi = entity.ChatDefs.CHAT_TYPE_TEAM;
		else if ("SCENE" == id)
			iUi = entity.ChatDefs.CHAT_TYPE_SCENE;
		else if ("PRIVATE" == id)
			iUi = entity.ChatDefs.CHAT_TYPE_SECRET;
        else if ("WORLD" == id)
            iUi = entity.ChatDefs.CHAT_TYPE_WORLD;
		else if ("ARENA" == id)
			iUi = 7;
		else if ("CAMP" == id)
			iUi = 8;

		return iUi;
	}

	public void setTempChatTarget(string unique_key)
	{
		m_ukeyTempChatTarget = unique_key;
	}
	public string getTempChatTarget()
	{
		return m_ukeyTempChatTarget;
	}

	public string getLangTxt(string strPrefix,int idx)
	{
		// Builds the key as prefix + "LSTR_" + index; for example, prefix "CHAT_" and 5 give
		// "CHAT_LSTR_5".
		return Lang.GetString(string.Format("{0}LSTR_{1}", strPrefix, idx));
	}
}
