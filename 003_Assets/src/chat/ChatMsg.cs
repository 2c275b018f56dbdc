/*
 * Handles one part of the chat model: it maps chat and notice type numbers, caches
 * gcid-to-unique-key pairs, turns ban notices into system chat messages, and sends requests for
 * key lookups, ban status and shared hongbao. Server replies arrive as untyped objects and are
 * cast to their packet types. A key reply fills the cache and then notifies listeners. A ban
 * status reply is accepted only if it matches the cid stored by the last sendReqQueryBanStatus
 * call.
 */
using UnityEngine;
using System.Collections.Generic;

public partial class ChatSysModel : Model
{
    #region IChatSysModel

    /// <summary>
    /// Returns a short tag for each listed type, or null for any unlisted value such as 6.
    /// </summary>
    public string GetChatTypeName(int iChatType)
    {
        string result = null;

        switch (iChatType)
        {
            case 3:
            {
                result = "#T";
            }
            break;

            case 2:
            {
                result = "#C";
            }
            break;

            case 4:
            {
                result = "#U";
            }
            break;

            case 1:
            {
                result = "#W";
            }
            break;

            case 5:
            {
                result = "#S";
            }
            break;

            case 7:
            {
                result = "#L";
            }
            break;

            case 8:
            {
                result = "#H";
            }
            break;

            case 100:
            {
                result = "#E";
            }
            break;
        }

        return result;
    }

	/// <summary>
	/// Values up to 100, including negatives, become 5; otherwise the hundreds offset is removed,
	/// so 150 gives 50 and 250 also gives 50.
	/// </summary>
	public int NoticeType2ChatType(int noticeType)
	{
		int result;

		if (noticeType <= 100)
		{
			result = 5;
		}
		else if (noticeType <= 200)
		{
			result = noticeType - 100;
		}
		else
		{
			result = noticeType - 200;
		}

		return result;
	}

    /// <summary>
    /// The new type is stored before the callback runs, so handlers read the updated value; the
    /// channel dialog is hidden afterwards.
    /// </summary>
    public void SetSendChatType(int iChatTypeNew)
    {
        m_iSendChatType = iChatTypeNew;

        if (null != onSetSendChatType)
        {
            onSetSendChatType(iChatTypeNew);
        }

        PluginMM.chat_sys.HideChooseSendChannelDlg();
    }

    void OnRcvQueryUkeyByGcid(object obj)
    {
        var data = (areaCombine.B2C_QUERY_UKEY_BY_GCID)obj;
        // Empty or missing keys are dropped before caching, and listeners are not notified.
        if (data.unique_key == null || data.unique_key == "")
        {
            return;
        }

        // The pair is cached before listeners run, so they can read it back through getUKeyByGcid.
        AddGcid2UKey(data.gcid, data.unique_key);
        if (null != OnQueryUkeyByGcid)
        {
            OnQueryUkeyByGcid(data.gcid, data.unique_key, data.action);
        }
    }

    /// <summary>
    /// The first key stored for a gcid is kept. A different later key is only logged and never
    /// replaces it. A gcid of 0 is never stored.
    /// </summary>
    public void AddGcid2UKey(ulong gcid, string unique_key)
    {
        if (null == unique_key)
            return;
        if (unique_key == "")
            return;
        if (gcid==0)
        {
            return;
        }
        string test="";
        if (m_mapGcid2UKey.TryGetValue(gcid, out test))
        {
            if (test.CompareTo(unique_key)!=0)
            {
                Log.LogError("GetUKeyByGcidId ERROR!! gcid:{0} {1} {2} {3} {4} {5}", gcid, unique_key, test,test.Length,unique_key.Length,test.CompareTo(unique_key));
            }
            return;
        }
        m_mapGcid2UKey.Add(gcid, unique_key);
    }

    /// <summary>
    /// An unknown gcid gives an empty string, not null.
    /// </summary>
    public string getUKeyByGcid(ulong gcid)
    {
        string unique_key;
        if (m_mapGcid2UKey.TryGetValue(gcid, out unique_key))
        {
            return unique_key;
        }
        return "";
    }

    public void sendReqQueryUKeyByGcid(ulong gcid, int action)
    {
        areaCombine.C2B_QUERY_UKEY_BY_GCID req_gsk_info = new areaCombine.C2B_QUERY_UKEY_BY_GCID();
        req_gsk_info.gcid = gcid;
        req_gsk_info.action = action;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_QUERY_UKEY_BY_GCID, req_gsk_info);
    }

    void onRcvBanForbid(object obj)
    {
        var data = (PackChat.B2C_BAN_FORBID)obj;
        // No system message is built when the local role is the one being forbidden.
        if ((long)data.forbid_cid == PluginMM.role.model.role.id)
        {
            return;
        }
        // The notice is posted as a chat type 5 message whose receiver and sender details are left
        // blank, apart from a localized sender nick.
        var cm = new ChatMsg();
        cm.iChatType = 5;
        cm.sender_vip = 0;
        cm.sender_gcid = 0;
        cm.sender_unique_key = "";
        cm.sender_is_online = false;
        cm.sender_nick = Lang.GetString("U7215");
        cm.recv_gcid = 0;
        cm.recv_unique_key = "";
        cm.recv_is_gm = 0;
        cm.recv_is_online = false;
        cm.recv_vip = 0;
        cm.recv_nick = "";
        string op_name = "";
        // An empty operator nick uses a single generic name; otherwise a prefix, chosen by
        // killTitle, is joined with the operator's gcid and nick.
        if (data.nick == "")
        {
            op_name = Lang.GetString("U79");
        }
        else
        {
            var op_desc = "U6695";
            if (data.killTitle == 501)
            {
                op_desc = "U7010";
            }
            op_name = Lang.GetString(op_desc) + Lang.GetString("U7633", data.gcid, data.nick);
        }
        var op = data.ban_op;
	    // Ops 1, 2 and 4 share one text; op 3 adds the hours; any other op trips an assertion.
	    if (1 == op) {
            cm.strContent = Lang.GetString("U5395", op_name, data.forbid_nick);
	    } else if (2 == op) {
            cm.strContent = Lang.GetString("U5395", op_name, data.forbid_nick);   
		 }
		else if (3 == op) {
            cm.strContent = Lang.GetString("U5396", op_name, data.forbid_nick, data.hours);
	    }  
        else if (4 == op) {
            cm.strContent = Lang.GetString("U5395", op_name, data.forbid_nick);   
        }
        else {
            PBAssert.AssertTrue(false);
        }
        
        handleChatMsgData(cm);
    }

    void onRcvBanStatus(object obj)
    {
        var d = (PackChat.B2C_QUERY_BAN_STATUS)obj;
        // Replies for any cid other than the last queried one are ignored, so an older reply
        // cannot overwrite the flag.
        if (m_cidQueryBanTalk != d.id) return;
        m_bIsBanTalk = d.bBanTalk;
        PluginMM.chat_sys.ShowViewRoleMenuOnRcvBanStatus();
    }

    void onRcvBestTeamMsg(object obj)
    {
        var data = (PackChat.B2C_CHAT_BEAST_TEAM_MSGS)obj;
        // The member list is replaced wholesale, then the local player's vip is set from the
        // current role.
        m_pkall_member = data.members;
        foreach (var item in m_pkall_member)
        {
            if (item.gcid == PluginMM.role.model.role.gcid)
            {
                item.vip = (uint)PluginMM.role.model.role.vip;
            }
        }
    }

    void onRcvOpenHongBao(object obj)
    {
        var data = (PackChatHongBao.B2C_OPEN_HONGBAO)obj;
        GoldShareHongbaoPanel.ShowHongbaoResult(data);
    }

    public List<PackChat.CHAT_PERSON> getPkallMembers()
    {
        return m_pkall_member;
    }
    /// <summary>
    /// Returns the flag from the latest matching reply and does not use the cid argument.
    /// </summary>
    public bool IsBanTalk(uint cid) { return m_bIsBanTalk; }
    public void sendReqQueryBanStatus(ChatTargetInfo cti)
    {
        // Without a kill title no query is sent, and the previous flag stays as it was.
        if (0 == PluginMM.title.model.getKillTitle())
        {
            return;
        }
        // The flag is cleared and the target cid is recorded before sending, so onRcvBanStatus can
        // match the reply.
        m_bIsBanTalk = false;
        PackChat.C2B_QUERY_BAN_STATUS req1 = new PackChat.C2B_QUERY_BAN_STATUS();
        req1.id = (uint)ObjUtils.GetCidByGcid(cti.gcid);
        m_cidQueryBanTalk = req1.id;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_QUERY_BAN_STATUS, req1);
    }

    public void sendShareHongBao(int chat_type, int gold_num, int hongbao_num, string chat_content)
    {
        // Nothing is sent unless function 256 is open; the check also handles the tip.
        if (!PluginMM.func_open.IsFuncOpenAndTip(256))
        {
            return;
        }
        PackChatHongBao.C2B_SHARE_HONGBAO req = new PackChatHongBao.C2B_SHARE_HONGBAO();
        req.chat_type = chat_type;
        req.gold_num = gold_num;
        req.hongbao_num = hongbao_num;
        req.chat_content = chat_content;
        PluginApp.network.SendProbuf(OpCodes_C2S.C2B_SHARE_HONGBAO, req);
    }
    #endregion
}
