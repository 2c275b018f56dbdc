using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
using System.Collections;
public class ChatLog
{
    public static ChatLog gs_chatlog = new ChatLog();

    //===============================================================================================   
    private object _log_lock = new object();
    //===============================================================================================   
    //保留私聊的天数。为了节约内存 30 天是最多的了。
    int CHAT_SAVE_PRIVATE_DAYS = 30;

    //===============================================================================================   
    String chatmsg_log_private;
    //===============================================================================================   
    public Dictionary<string, int> m_mapUKey2NotReadSecretChatCount = new Dictionary<string, int>();
    public Dictionary<string, int> m_curPageNeedSave = new Dictionary<string, int>();
    int m_iNotReadSecretChatCountAll = 0;
    //===============================================================================================   
    //===============================================================================================   
    public List<ChatMsg> list_chat_msg_secret = new List<ChatMsg>();
    public List<ChatMsg> list_chat_msg_gang = new List<ChatMsg>();
    public List<ChatMsg> list_chat_msg_world = new List<ChatMsg>();
    public List<ChatMsg> list_chat_msg_team = new List<ChatMsg>();
    public List<ChatMsg> list_chat_msg_pkall = new List<ChatMsg>();
    public List<ChatMsg> list_chat_msg_all = new List<ChatMsg>();
    Dictionary<string, int> secret_chat_target_list = new Dictionary<string, int>();//密聊对象
    uint g_idx = 0;
    int m_iIdx = 0;
    int m_saveLocal = 0;

    //===============================================================================================   
    StringBuilder sbLog = new StringBuilder();

    string getChatLogFilePath()
    {
        return Path.Combine(App.GetLocalSavePath(), "chat_log");
    }
    //===============================================================================================   
    string getLogFile(string strLogFileName, string targetUniquekey = null)
    {
        string log_file = getChatLogFilePath();
        if (null == targetUniquekey) log_file += string.Format("/{0}_{1}.txt", strLogFileName, PluginMM.role.model.role.unique_key);
        else log_file += string.Format("/{0}_{1}-{2}.txt", strLogFileName, PluginMM.role.model.role.unique_key, targetUniquekey);
        return log_file;
    }

    string getRoleChatLogPrefex( string strChatLogName ) 
    {
        return string.Format("{0}_{1}", strChatLogName, PluginMM.role.model.role.unique_key);
    }

    void Log2File(string msg, string strLogFileName, string targetUniquekey = null)
    {
        try
        {
            bool bTargetUniquekey = (null == targetUniquekey) ? true : false;
            if (!bTargetUniquekey)
            {
                string strLog = getLogFile(strLogFileName, targetUniquekey);
                string wirte_string = msg + Environment.NewLine;
                File.AppendAllText(strLog, wirte_string, Encoding.UTF8);
            }
        }
        catch (Exception)
        {

        }
    }

    //===============================================================================================   
    /*
     *  取出 strBegin 与其后第一个 strEnd 之间的字符串，找不到时返回空字符串。
     */
    string getTxtFromLine(string strLine, string strBegin, string strEnd)
    {        
        String ret = "";
        int pos = strLine.IndexOf(strBegin);
        if (pos >= 0)
        {
            string str1 = strLine.Substring(pos + strBegin.Length);

            ret = "";
            int pos2 = str1.IndexOf(strEnd);
            if (pos2 >= 0)
            {
                ret = str1.Substring(0, pos2);
            }
        }

        return ret;
    }

    int getIntFromLine(string strLine, string strBegin, string strEnd)
    {
        int ret;
        string strVal = getTxtFromLine(strLine, strBegin, strEnd);
        if(strVal != "" )
        {
            ret = System.Convert.ToInt32(strVal);
        }
        else
        {
            ret = 0;
        }        
        return ret;
    }

    long getLongFromLine(string strLine, string strBegin, string strEnd)
    {
        long ret;
        string strVal = getTxtFromLine(strLine, strBegin, strEnd);
        if (strVal != "")
        {
            ret = System.Convert.ToInt64(strVal);
        }
        else
        {
            ret = 0;
        }
        return ret;
    }    
    //===============================================================================================   
    void NotReadSecretAdd(string unique_key , int iDelta )
    {
        int iCount = 0;
        if(m_mapUKey2NotReadSecretChatCount.TryGetValue(unique_key, out iCount))
        {
            m_mapUKey2NotReadSecretChatCount[unique_key] = iCount + iDelta;
        }
        else
        {
            m_mapUKey2NotReadSecretChatCount.Add(unique_key , iDelta);
        }
    
    
        m_iNotReadSecretChatCountAll += iDelta;
    }

    public void ClearNotReadTag()
    {
        //清除红点就是要把所有的bNotRead的状态置为false
        m_mapUKey2NotReadSecretChatCount.Clear();
        m_iNotReadSecretChatCountAll = 0;

        //===============================================================================================   
        int i=0;
        ChatMsg chatmsg = null;
        string unique_key;
        //-----------------------------------------------------------------------------------------------   
        for (i = 0; i < ListUtils.SafeGetCount<ChatMsg>(list_chat_msg_secret); i++)
        {
            chatmsg = ListUtils.SafeGet<ChatMsg>(list_chat_msg_secret, i);
            PBAssert.AssertTrue(entity.ChatDefs.CHAT_TYPE_SECRET == chatmsg.iChatType);
            if (chatmsg.bNotRead)
            {
                chatmsg.bNotRead = false;
                unique_key = getChatMsgNotRoleUniquekey(ref chatmsg);
                SaveNotReadSecretChatCounts(unique_key, chatmsg);
            }
        }
    }

    public void DumpNotRead()
    {
        StringBuilder sb = new StringBuilder();
        sb.AppendFormat("当前未读密聊总计：{0} \r\n", m_iNotReadSecretChatCountAll);
        IEnumerator<KeyValuePair<string, int>> it2 = m_mapUKey2NotReadSecretChatCount.GetEnumerator();
        while (it2.MoveNext())
        {
            sb.AppendFormat("{0}:{1};\r\n", it2.Current.Key, it2.Current.Value);
        }

        BaseMM.notice.ShowTip(sb.ToString() , false, false);
    }

    public void setNeedSaveLocalUniquekey(string uniqueKey)
    {
    }

    //===============================================================================================   
    void LoadNotReadSecretChatCounts()	//根据密聊列表重新统计未读的聊天数量   
    {
        int i = 0;
        ChatMsg chatmsg = null;
        
        m_iNotReadSecretChatCountAll = 0;
        m_mapUKey2NotReadSecretChatCount.Clear();
        for (i = 0; i < ListUtils.SafeGetCount<ChatMsg>(list_chat_msg_secret); i++)
        {
            chatmsg = ListUtils.SafeGet<ChatMsg>(list_chat_msg_secret, i);

            //确保全部is私聊的chat：
            PBAssert.AssertTrue(entity.ChatDefs.CHAT_TYPE_SECRET == chatmsg.iChatType);
            bool bLoadNodeRead = (chatmsg.bNotRead);
            if(!bLoadNodeRead)
            {
                continue;
            }
            if ((chatmsg.sender_unique_key == "") || (null == chatmsg.sender_unique_key))
            {
                continue;
            }

            if (PluginMM.role.model.role.unique_key != chatmsg.sender_unique_key)
            {
                NotReadSecretAdd(chatmsg.sender_unique_key, 1);
            }
            else
            {
                chatmsg.bNotRead = false;
            }
        }
    }


    void SaveNotReadSecretChatCounts(string unique_key, ChatMsg needSaveChatMsgs)
    {
        SaveChatLog(unique_key, needSaveChatMsgs, false);
    }

    //===============================================================================================   
    public void NotReadSecretChatCountClear(string unique_key)
    {
        int i = 0;
        ChatMsg chatmsg = null;

        if (null == unique_key)
        {
            return;
        }

        //必须从notread重新计算
        m_iNotReadSecretChatCountAll = 0;
        for (i = 0; i < ListUtils.SafeGetCount<ChatMsg>(list_chat_msg_secret); i++)
        {
            chatmsg = ListUtils.SafeGet<ChatMsg>(list_chat_msg_secret, i);

            bool bLoadNodeRead = (chatmsg.bNotRead);
            if (!bLoadNodeRead)
            {
                continue;
            }
            if (chatmsg.iChatType == entity.ChatDefs.CHAT_TYPE_SECRET)
            {
                if (chatmsg.sender_unique_key == unique_key)
                {
                    chatmsg.bNotRead = false;
                    SaveNotReadSecretChatCounts(unique_key, chatmsg);
                }
                else
                {
                    m_iNotReadSecretChatCountAll++;
                }
            }
            else
            {
                chatmsg.bNotRead = false;
            }
        }

        m_mapUKey2NotReadSecretChatCount.Remove(unique_key);
    }

    public void NotReadSecretChatCountAdd(ChatMsg chatmsg, string unique_key, int iDelta, bool isIgnore = false)	//收到一条新的聊天消息，记录新的聊天数量   
    {
        if (isIgnore)
        {
            return;
        }
        if (null == unique_key)
        {
            Log.LogError("Delta is negative:{0}", iDelta);
            return;
        }

        NotReadSecretAdd(unique_key, iDelta);
    }

    public int NotReadSecretChatCountGetAll()
    {
        return m_iNotReadSecretChatCountAll;
    }

    public int NotReadSecretChatCountGet(string unique_key)
    {
        int out_iCount = 0;
        m_mapUKey2NotReadSecretChatCount.TryGetValue(unique_key, out out_iCount);
        return out_iCount;
    }




    //---------------------------------------
    //string 转 ChatMsg   
    ChatMsg Line2ChatMsg(string strLine, ref bool bDTExpired, ref Dictionary<string, int> predt, ref bool bOK, ref bool ignore)
    {
        ChatMsg needSaveChatMsgs = null;
        bOK = true;

        string str;
        int iChatType;
        int date_cnt;
        int iKeep;

        str = getTxtFromLine(strLine, "ROLE_CHAT_DT[", "]");
        iKeep = (int)getLongFromLine(strLine, "ROLE_CHAT_IDX[", "]");
        if (predt.ContainsKey(str))
        {
            ignore = true;
            return null;
        }
        predt.Add(str, 1);

        iChatType = getIntFromLine(strLine, "ROLE_CHAT_CHAT_TYPE[", "]");
        if (iChatType != entity.ChatDefs.CHAT_TYPE_SECRET)
        {
            ignore = true;
            return null;
        }

        DateTime dt = DateTime.Parse(str);
        DateTime now = DateTime.Now;
        TimeSpan span = now - dt;
        long span_days = span.Ticks / 864000000000;

        if (span_days >= CHAT_SAVE_PRIVATE_DAYS && 0 == iKeep)
        {
            bDTExpired = true;
            bOK = false;
        }

        date_cnt = getIntFromLine(strLine, "ROLE_CHAT_DATE_CNT[", "]");
        if (date_cnt < 2)
        {
            bOK = false;
        }

        needSaveChatMsgs = new ChatMsg();
        needSaveChatMsgs.iChatType = iChatType;

        needSaveChatMsgs.sender_nick = getTxtFromLine(strLine, "ROLE_CHAT_SENDER_NICK[", "]");
        needSaveChatMsgs.sender_vip = getIntFromLine(strLine, "ROLE_CHAT_SENDER_VIP[", "]");
        needSaveChatMsgs.sender_is_gm = getIntFromLine(strLine, "ROLE_CHAT_SENDER_IS_GM[", "]") > 0;
        needSaveChatMsgs.sender_gcid = (ulong)getLongFromLine(strLine, "g_chat_channel_from_gcid[", "]");
        needSaveChatMsgs.sender_prof = (byte)getLongFromLine(strLine, "g_chat_channel_from_prof[", "]");
        needSaveChatMsgs.sender_gender = (byte)getLongFromLine(strLine, "ROLE_CHAT_SENDER_GENDER[", "]");
        needSaveChatMsgs.sender_unique_key = getTxtFromLine(strLine, "ROLE_CHAT_SENDER_UNIQUE_KEY[", "]");
        needSaveChatMsgs.m_islocal = true;
        needSaveChatMsgs.bNotRead = (getLongFromLine(strLine, "ROLE_CHAT_NOT_READ[", "]") > 0);
        if (needSaveChatMsgs.sender_gcid != 0 && needSaveChatMsgs.sender_unique_key == "")
        {
            needSaveChatMsgs.sender_unique_key = PluginMM.chat_sys.model.getUKeyByGcid(needSaveChatMsgs.sender_gcid);
        }

        needSaveChatMsgs.recv_nick = getTxtFromLine(strLine, "ROLE_CHAT_RECV_NICK[", "]");
        needSaveChatMsgs.recv_vip = getIntFromLine(strLine, "ROLE_CHAT_RECV_VIP[", "]");
        needSaveChatMsgs.recv_is_gm = getIntFromLine(strLine, "ROLE_CHAT_RECV_IS_GM[", "]");
        needSaveChatMsgs.bGangCmd = (getIntFromLine(strLine, "ROLE_CHAT_GANG_COMMAND[", "]") > 0);
        needSaveChatMsgs.recv_gcid = (ulong)getLongFromLine(strLine, "ROLE_CHAT_RECV_GCID[", "]");
        needSaveChatMsgs.recv_prof = (int)getLongFromLine(strLine, "ROLE_CHAT_RECV_PROF[", "]");
        needSaveChatMsgs.recv_gender = (int)getLongFromLine(strLine, "ROLE_CHAT_RECV_GENDER[", "]");
        needSaveChatMsgs.oldtype = (int)getLongFromLine(strLine, "ROLE_CHAT_OLDTYPE[", "]");
        needSaveChatMsgs.recv_unique_key = getTxtFromLine(strLine, "ROLE_CHAT_RECV_UNIQUE_KEY[", "]");

        needSaveChatMsgs.sender_head_id = getIntFromLine(strLine, "ROLE_CHAT_SENDER_HEAD_ID[", "]");
        needSaveChatMsgs.sender_head_frame_id = getIntFromLine(strLine, "ROLE_CHAT_SENDER_HEAD_FRAME_ID[", "]");
        needSaveChatMsgs.recv_head_id = getIntFromLine(strLine, "ROLE_CHAT_RECV_HEAD_ID[", "]");
        needSaveChatMsgs.recv_head_frame_id = getIntFromLine(strLine, "ROLE_CHAT_RECV_HEAD_FRAME_ID[", "]");
        needSaveChatMsgs.chat_timestamp = getIntFromLine(strLine, "ROLE_CHAT_TIMESTAMP[", "]");
        needSaveChatMsgs.m_ignore = 0;
        if (needSaveChatMsgs.recv_gcid != 0 && needSaveChatMsgs.recv_unique_key == "")
        {
            needSaveChatMsgs.recv_unique_key = PluginMM.chat_sys.model.getUKeyByGcid(needSaveChatMsgs.recv_gcid);
        }

        ChatSysModel chatModel = PluginMM.chat_sys.model;
        chatModel.AddGcid2UKey(needSaveChatMsgs.sender_gcid, needSaveChatMsgs.sender_unique_key);
        chatModel.AddGcid2UKey(needSaveChatMsgs.recv_gcid, needSaveChatMsgs.recv_unique_key);

        //我是发送者
        if (needSaveChatMsgs.sender_unique_key == PluginMM.role.model.role.unique_key)
        {
            needSaveChatMsgs.sender_prof = PluginMM.role.model.role.prof;
            needSaveChatMsgs.sender_gender = PluginMM.role.model.role.gender;
        }
        //我是接受者
        if (needSaveChatMsgs.recv_unique_key == PluginMM.role.model.role.unique_key)
        {
            needSaveChatMsgs.recv_prof = PluginMM.role.model.role.prof;
            needSaveChatMsgs.recv_gender = PluginMM.role.model.role.gender;
        }

        needSaveChatMsgs.strContent = getTxtFromLine(strLine, "ROLE_CHAT_CONTENT[", "]ROLE_CHAT_FROM_SVR[");
        needSaveChatMsgs.strRcvDT = str;
        needSaveChatMsgs.strFromSvr = getTxtFromLine(strLine, "ROLE_CHAT_FROM_SVR[", "]");
        needSaveChatMsgs.voice_id = getTxtFromLine(strLine, "ROLE_CHAT_VOICE_ID[", "]");
        if (needSaveChatMsgs.voice_id == "")
        {
            needSaveChatMsgs.voice_id = null;
        }

        return needSaveChatMsgs;
    }


    //===============================================================================================
    public void deleteSecretConfirm(string unique_key)
    {
        var msg = Lang.GetString("CHAT_DEL_PRIVATE_REQUEST");
        var title = Lang.GetString("TIPS");
        TaskEx.RunOnce(_deleteSecretConfirm(unique_key, msg, title), "Chat");
    }

    IEnumerator _deleteSecretConfirm(string unique_key, string msg, string title)
    {
        Task dele = Task.Call(CommonMessagePanel.ConfirmContinueWithTitle(msg, title));
        yield return dele;

        ClearMsgByChannel(entity.ChatDefs.CHAT_TYPE_SECRET, unique_key);
        PluginMM.chat_sys.OpenChatWithChannel(1u);
        BaseMM.notice.ShowTip(Lang.GetString("LEARN_210157"), false, false);
        PluginMM.chat_sys.m_chat_main_dialog.InitSecretChatUI();
    }

    /*
     * 删除消息
     */
    public bool ClearMsgByChannel(int iChatType, string unique_key = null)
    {

        List<ChatMsg> chat_msg_list;
        bool ret = false;
        string filename;
        string log_file;

        //----------------------------------------------------   
        List<ChatMsg> needSaveChatMsgs = new List<ChatMsg>();
        chat_msg_list = null;
        
        Dictionary<string, int> predt = null;
        int i;

        ChatMsg chatmsg = null;
        //----------------------------------------------------   

        switch (iChatType)
        {
            case entity.ChatDefs.CHAT_TYPE_WORLD: chat_msg_list = list_chat_msg_world; break;
            case entity.ChatDefs.CHAT_TYPE_SECRET: chat_msg_list = list_chat_msg_secret; break;
            case entity.ChatDefs.CHAT_TYPE_GANG: chat_msg_list = list_chat_msg_gang; break;
            case entity.ChatDefs.CHAT_TYPE_TEAM: chat_msg_list = list_chat_msg_team; break;
            case entity.ChatDefs.CHAT_TYPE_PKALL: chat_msg_list = list_chat_msg_pkall; break;
            default: break;
        }

        if (null == chat_msg_list)
        {
            return false;
        }
        ret = ListUtils.SafeGetCount<ChatMsg>(chat_msg_list) > 0;

        //============================================================================================   
        if (null != unique_key)
        {
            if (entity.ChatDefs.CHAT_TYPE_SECRET != iChatType)
            {
                return ret;
            }

            //删除所有指向该目标（包括发出和接受）的密聊消息
            for (i = ListUtils.SafeGetCount<ChatMsg>(chat_msg_list) - 1; i >= 0; i--)
            {
                chatmsg = ListUtils.SafeGet<ChatMsg>(chat_msg_list, i);
                if (chatmsg.iChatType != iChatType)
                {
                    continue;
                }
                if (unique_key == chatmsg.recv_unique_key || unique_key == chatmsg.sender_unique_key)
                {
                    needSaveChatMsgs.Add(chatmsg);
                    chat_msg_list.RemoveAt(i);
                }
            }

            for (i = ListUtils.SafeGetCount<ChatMsg>(list_chat_msg_all) - 1; i >= 0; i--)
            {
                chatmsg = ListUtils.SafeGet<ChatMsg>(list_chat_msg_all, i);
                if (chatmsg.iChatType != iChatType)
                {
                    continue;
                }
                if (unique_key == chatmsg.recv_unique_key || unique_key == chatmsg.sender_unique_key)
                {
                    list_chat_msg_all.RemoveAt(i);
                }
            }

            RemoveVoiceFiles(needSaveChatMsgs);

            //清除本地文件
            filename = chatmsg_log_private;
            log_file = getLogFile(filename, unique_key);
            if (File.Exists(log_file))
            {
                File.Delete(log_file);
            }
            return true;
        }
        //============================================================================================   
        chat_msg_list.Clear();
        predt = new Dictionary<string, int>();

        for (i = ListUtils.SafeGetCount<ChatMsg>(list_chat_msg_all) - 1; i >= 0; i--)
        {
            chatmsg = ListUtils.SafeGet<ChatMsg>(list_chat_msg_all, i);
            if (chatmsg.iChatType != iChatType)
            {
                continue;
            }
            needSaveChatMsgs.Add(chatmsg);
            list_chat_msg_all.RemoveAt(i);

            //如果为私聊，记下所有的聊天对象
            if (entity.ChatDefs.CHAT_TYPE_SECRET == iChatType)
            {
                if (!predt.ContainsKey(chatmsg.sender_unique_key))
                {
                    predt.Add(chatmsg.sender_unique_key, 1);
                }
                if (!predt.ContainsKey(chatmsg.recv_unique_key))
                {
                    predt.Add(chatmsg.recv_unique_key, 1);
                }
            }
        }

        RemoveVoiceFiles(needSaveChatMsgs);

        if (entity.ChatDefs.CHAT_TYPE_SECRET == iChatType)
        {
            filename = chatmsg_log_private;
            foreach (KeyValuePair<string, int> kv in predt)
            {
                log_file = getLogFile(filename, kv.Key);
                if (File.Exists(log_file))
                {
                    File.Delete(log_file);
                }
            }
        }

        return ret;
    }


    //==============================================================================================   
    void InitChatLog(bool bFirstPostEnterScene)
    {
        int idx;
        ChatMsg chatmsg = null;
        bool bSave;

        if (!bFirstPostEnterScene)
        {
            for (idx = ListUtils.SafeGetCount<ChatMsg>(list_chat_msg_all) - 1; idx >= 0; idx--)
            {
                chatmsg = ListUtils.SafeGet<ChatMsg>(list_chat_msg_all, idx);
                bSave = (chatmsg.iChatType == entity.ChatDefs.CHAT_TYPE_SECRET);

                if (bSave)
                {
                    list_chat_msg_all.RemoveAt(idx);
                }
            }
        }
        else
        {
            list_chat_msg_all.Clear();
            list_chat_msg_gang.Clear();
            list_chat_msg_world.Clear();
            list_chat_msg_team.Clear();
        }

        //-----------------------------------------------------
        list_chat_msg_secret.Clear();
        m_mapUKey2NotReadSecretChatCount.Clear();
        m_iNotReadSecretChatCountAll = 0;
    }

    //============================================================================================   
    //读取本地的私聊记录，加入缓存，并重新统计未读和密聊对象
    public bool LoadChatLog(bool bClearGangMsg, bool bFirstPostEnterScene = false)
    {
        SortedList<string, ChatMsg> sortedListChatMsg;
        bool ret = false;
        
        InitChatLog(bFirstPostEnterScene);

        sortedListChatMsg = new SortedList<string, ChatMsg>();
        if (LoadChatLogInternal(ref sortedListChatMsg, bClearGangMsg))
        {
            ret = true;
        }

        //分条加入 sortedListChatMsg ...
        IEnumerator<KeyValuePair<string, ChatMsg>> it = sortedListChatMsg.GetEnumerator();
        while (it.MoveNext())
        {
            ChatMsg chatmsg = it.Current.Value;
            AddChatMsg(chatmsg);
        }

        if (UpdateChatLog(true))
        {
            ret = true;
        }
        LoadNotReadSecretChatCounts();
        InitSecretChatTargetList();
        return ret;
    }



    //==============================================================================================   
    //================================================   
    public bool IsSecretChatTarget(string unique_key)
    {
        if (secret_chat_target_list.ContainsKey(unique_key))
            return true;

        return false;
    }
    //================================================   
    void OnChatMsgRcv(ChatMsg chatmsg)
    {
        //================================================   
        bool bOK = false;
        //================================================   
        //密聊用，标记一下本机上，能有谁给我发消息：   
        if (chatmsg.iChatType != entity.ChatDefs.CHAT_TYPE_SECRET)
        {
            return;
        }
        if (chatmsg.sender_gcid == 1)
        {
            bOK = secret_chat_target_list.ContainsKey("1");
            if (!bOK)
                secret_chat_target_list.Add("1", 1);
        }
        else if (chatmsg.sender_unique_key != "")
        {
            bOK = secret_chat_target_list.ContainsKey(chatmsg.sender_unique_key);
            if (!bOK)
                secret_chat_target_list.Add(chatmsg.sender_unique_key, 1);
        }
        if (chatmsg.recv_unique_key != "")
        {
            bOK = secret_chat_target_list.ContainsKey(chatmsg.recv_unique_key);
            if (!bOK)
                secret_chat_target_list.Add(chatmsg.recv_unique_key, 1);
        }
    }
    //================================================   
    void InitSecretChatTargetList()
    {
        int i=0;
        ChatMsg chatmsg = null;
        //===============================================   
        secret_chat_target_list.Clear();

        for (i = 0; i < list_chat_msg_secret.Count; i++)
        {
            chatmsg = ListUtils.SafeGet<ChatMsg>(list_chat_msg_secret, i);
            OnChatMsgRcv(chatmsg);
        }
    }

    public string getLogSecretAll()
    {
        string strAll = null;
        string path;
        DirectoryInfo theFolder;

        FileInfo[] fileInfos;
        StringBuilder sbFile;
        FileInfo fileInfo;
        string logFileName;
        string key;
        
        string[] sData;
        int i;
        int j;

        path = getChatLogFilePath();
        theFolder = new DirectoryInfo(path);
        fileInfos = null;
        if(theFolder.Exists)
        {
            fileInfos = theFolder.GetFiles();
        }
        sbFile = new StringBuilder();
        if (fileInfos != null && fileInfos.Length > 0)
        {
            for (i = 0; i < fileInfos.Length; i++)
            {
                fileInfo = fileInfos[i];
                logFileName = fileInfo.Name;
                key = getTargetUniquekeyFromLogFileName(logFileName, chatmsg_log_private);
                if (key != null)
                {
                    path = getLogFile(chatmsg_log_private, key);
                    if (File.Exists(path))
                    {
                        sData = File.ReadAllLines(path);
                        if (null != sData)
                        {
                            for (j = 0; j < sData.Length; j++)
                            {
                                sbFile.Append(Environment.NewLine + sData[j]);
                            }
                        }
                    }
                }
                
            }
        }

        strAll = sbFile.ToString();
        return strAll;
    }

    /// <summary>
    /// 从文件中读取并解析私聊记录，需要清理的文件会被重写
    /// </summary>
    /// <param name="bClearGangMsg">是否清除帮派指令消息</param>
    /// <returns>是否有文件被重写</returns>
    private bool LoadChatLogInternal(ref SortedList<string, ChatMsg> sortedListChatMsg, bool bClearGangMsg)
    {
        bool ret = false;
        List<ChatMsg> needRemoveChatMsgs = new List<ChatMsg>();
        SortedList<string, ChatMsg> fileChatMsgs = new SortedList<string, ChatMsg>();
        Dictionary<string, int> predt;

        int i;
        int idx;
        int iLineCount;
        string[] sData;
        string str2;

        bool bDTExpired;
        bool bOK;
        bool ignore;
        bool bRewrite;

        string strLine;
        ChatMsg chatmsg;

        DirectoryInfo theFolder;
        FileInfo fileInfo;
        FileInfo[] fileInfos = null;
        string logFileName, log_file, targetUniquekey;

        string strLocalSavePath = getChatLogFilePath();

        theFolder = new DirectoryInfo(strLocalSavePath);
        if (theFolder.Exists)
        {
            fileInfos = theFolder.GetFiles();
        }

        if (fileInfos != null && fileInfos.Length > 0)
        {
            for (i = 0; i < fileInfos.Length; i++)
            {
                fileInfo = fileInfos[i];
                logFileName = fileInfo.Name;
                if (null != logFileName)
                {
                    Log.AddTempLog("read data from {0}", logFileName);
                }

                targetUniquekey = getTargetUniquekeyFromLogFileName(logFileName, chatmsg_log_private);
                if (null == targetUniquekey)
                    continue;

                bDTExpired = false;
                bRewrite = false;
                log_file = getLogFile(chatmsg_log_private, targetUniquekey);
                if (!File.Exists(log_file))
                {
                    continue;
                }

                fileChatMsgs.Clear();
                sData = File.ReadAllLines(log_file);
                iLineCount = 0;
                predt = new Dictionary<string, int>();

                //从最新的一条开始读取，最多300条
                for (idx = sData.Length - 1; idx >= 0; idx--)
                {
                    iLineCount++;
                    strLine = sData[idx];
                    if (iLineCount > 300)
                    {
                        bRewrite = true;
                        break;
                    }

                    bOK = true;
                    ignore = false;
                    chatmsg = Line2ChatMsg(strLine, ref bDTExpired, ref predt, ref bOK, ref ignore);

                    if (ignore)
                    {
                        bRewrite = true;
                        continue;
                    }
                    if (!bOK)
                    {
                        bRewrite = true;
                        needRemoveChatMsgs.Add(chatmsg);
                        continue;
                    }
                    if (bClearGangMsg && chatmsg.bGangCmd)
                    {
                        bRewrite = true;
                        needRemoveChatMsgs.Add(chatmsg);
                        continue;
                    }

                    g_idx++;
                    str2 = string.Format("{0}_{1}_{2}", chatmsg.strRcvDT, g_idx, chatmsg.iChatType);
                    sortedListChatMsg.Add(str2, chatmsg);
                    fileChatMsgs.Add(str2, chatmsg);
                }

                if (null != logFileName)
                {
                    Log.AddTempLog("read data from {0} ,rewrite {1}", logFileName, bRewrite);
                }
                if (!bRewrite)
                {
                    continue;
                }

                //重写文件，只保留有效的聊天记录
                File.Delete(log_file);
                IEnumerator<KeyValuePair<string, ChatMsg>> it = fileChatMsgs.GetEnumerator();
                while (it.MoveNext())
                {
                    WriteChatLog(it.Current.Value);
                }
                ret = true;
                fileChatMsgs.Clear();
            }
        }

        RemoveVoiceFiles(needRemoveChatMsgs);
        return ret;
    }

    private string getTargetUniquekeyFromLogFileName(string filename, string strChatLogName)
    {
        string[] names;
        string[] parts;
        string strPrefex;

        if (null == filename)
        {
            return null;
        }

        names = filename.Split('-');
        if (names.Length < 2)
        {
            return null;
        }
        strPrefex = getRoleChatLogPrefex(strChatLogName);
        if (strPrefex != names[0])
        {
            return null;
        }
        parts = names[1].Split('.');
        if (parts.Length < 2)
        {
            return null;
        }
        return parts[0];
    }

    private string getChatMsgNotRoleUniquekey(ref ChatMsg chatmsg)
    {
        if (chatmsg.sender_unique_key != PluginMM.role.model.role.unique_key)
            return chatmsg.sender_unique_key;
        return chatmsg.recv_unique_key;
    }

    /// <summary>
    /// 限制各频道缓存的聊天条数，超出的部分从列表中移除并删除语音文件
    /// </summary>
    /// <param name="bLoading">是否来自加载</param>
    /// <returns>私聊记录是否被裁剪</returns>
    public bool UpdateChatLog(bool bLoading = false)
    {
        bool ret = false;
        int iMaxSecret;
        int iMaxChannel;
        int q;
        int iRemoveCount;
        ChatMsg chatmsg;
        List<ChatMsg> listChatMsgToRemove;

        if (!bLoading)
        {
            m_iIdx++;
            if (m_iIdx < 300)
            {
                return false;
            }
            m_iIdx = 0;
        }

        listChatMsgToRemove = new List<ChatMsg>();
        iMaxSecret = 5000;
        iMaxChannel = bLoading ? 10 : 1000;

        if (list_chat_msg_secret.Count > iMaxSecret || list_chat_msg_gang.Count > iMaxChannel
            || list_chat_msg_world.Count > iMaxChannel || list_chat_msg_team.Count > iMaxChannel)
        {
            int iSecretCount = 0;
            int iGangCount = 0;
            int iPkallCount = 0;
            int iWorldCount = 0;
            int iTeamCount = 0;
            bool bRemove;
            List<ChatMsg> listChatMsgAll = new List<ChatMsg>();

            //从最新的开始保留
            for (q = list_chat_msg_all.Count - 1; q >= 0; q--)
            {
                chatmsg = ListUtils.SafeGet<ChatMsg>(list_chat_msg_all, q);
                bRemove = false;
                if (chatmsg.iChatType == entity.ChatDefs.CHAT_TYPE_SECRET)
                    bRemove = ++iSecretCount > iMaxSecret;
                else if (chatmsg.iChatType == entity.ChatDefs.CHAT_TYPE_GANG)
                    bRemove = ++iGangCount > iMaxChannel;
                else if (chatmsg.iChatType == entity.ChatDefs.CHAT_TYPE_PKALL)
                    bRemove = ++iPkallCount > iMaxChannel;
                else if (chatmsg.iChatType == entity.ChatDefs.CHAT_TYPE_WORLD)
                    bRemove = ++iWorldCount > iMaxChannel;
                else if (chatmsg.iChatType == entity.ChatDefs.CHAT_TYPE_TEAM)
                    bRemove = ++iTeamCount > iMaxChannel;

                if (bRemove)
                    listChatMsgToRemove.Add(chatmsg);
                else
                    listChatMsgAll.Insert(0, chatmsg);
            }
            list_chat_msg_all = listChatMsgAll;
        }

        if (list_chat_msg_secret.Count > iMaxSecret)
        {
            ret = true;
            iRemoveCount = list_chat_msg_secret.Count - iMaxSecret;
            for (q = 0; q < iRemoveCount; q++)
            {
                listChatMsgToRemove.Add(ListUtils.SafeGet<ChatMsg>(list_chat_msg_secret, 0));
                list_chat_msg_secret.RemoveAt(0);
            }
        }
        if (list_chat_msg_gang.Count > iMaxChannel)
        {
            iRemoveCount = list_chat_msg_gang.Count - iMaxChannel;
            for (q = 0; q < iRemoveCount; q++)
            {
                listChatMsgToRemove.Add(ListUtils.SafeGet<ChatMsg>(list_chat_msg_gang, 0));
                list_chat_msg_gang.RemoveAt(0);
            }
        }
        if (list_chat_msg_world.Count > iMaxChannel)
        {
            iRemoveCount = list_chat_msg_world.Count - iMaxChannel;
            for (q = 0; q < iRemoveCount; q++)
            {
                listChatMsgToRemove.Add(ListUtils.SafeGet<ChatMsg>(list_chat_msg_world, 0));
                list_chat_msg_world.RemoveAt(0);
            }
        }
        if (list_chat_msg_team.Count > iMaxChannel)
        {
            iRemoveCount = list_chat_msg_team.Count - iMaxChannel;
            for (q = 0; q < iRemoveCount; q++)
            {
                listChatMsgToRemove.Add(ListUtils.SafeGet<ChatMsg>(list_chat_msg_team, 0));
                list_chat_msg_team.RemoveAt(0);
            }
        }
        if (list_chat_msg_pkall.Count > iMaxChannel)
        {
            iRemoveCount = list_chat_msg_pkall.Count - iMaxChannel;
            for (q = 0; q < iRemoveCount; q++)
            {
                listChatMsgToRemove.Add(ListUtils.SafeGet<ChatMsg>(list_chat_msg_pkall, 0));
                list_chat_msg_pkall.RemoveAt(0);
            }
        }

        RemoveVoiceFiles(listChatMsgToRemove);
        return ret;
    }

    /// <summary>
    /// 删除这些聊天信息的语音文件
    /// </summary>
    private void RemoveVoiceFiles(List<ChatMsg> listChatMsgToRemove)
    {
        for (int i = 0; i < ListUtils.SafeGetCount<ChatMsg>(listChatMsgToRemove); ++i)
        {
            ChatMsg c = ListUtils.SafeGet<ChatMsg>(listChatMsgToRemove, i);
            bool next;
            next = !((null != c.voice_id) && (c.voice_id.Length > 0));
            if(next)
            {
                continue;
            }
            var voice_file_path = RecordButtonBehaviourBase.getVoiceDataFilePath(c.voice_id);
            next = !File.Exists(voice_file_path);
            if(next)
            {
                continue;
            }
            File.Delete(voice_file_path);
        }
    }

    /// <summary>
    /// 把与 unique_key 相关的私聊消息写入日志
    /// </summary>
    private void SaveChatLog(string unique_key, ChatMsg needSaveChatMsgs, bool isClearNotread = false)
    {
        if (null == unique_key)
        {
            return;
        }

        needSaveChatMsgs.m_ignore = 1;
        if (needSaveChatMsgs.recv_unique_key == unique_key || needSaveChatMsgs.sender_unique_key == unique_key)
        {
            WriteChatLog(needSaveChatMsgs);
        }
    }

    //==============================================================================================   
    public void OnRcvChatMsg(ChatMsg chatmsg)
    {
        bool blackfriend_bool;
        bool bTalkingWithCurUser;

        //黑名单上的世界消息直接忽略
        if (chatmsg.iChatType == entity.ChatDefs.CHAT_TYPE_WORLD)
        {
            blackfriend_bool = PluginMM.blackfriend.isBlack(chatmsg.sender_unique_key);
            if (blackfriend_bool)
            {
                return;
            }
        }

        bTalkingWithCurUser = PluginMM.chat_sys.model.IsChattingWithCurUser(chatmsg);
        if (!bTalkingWithCurUser)
        {
            WriteChatLog(chatmsg);
        }
        AddChatMsg(chatmsg);
    }
    //==============================================================================================   
    void AddChatMsg( ChatMsg chatmsg )
    {
        //把数据写到缓存中（二次分发）
        if (chatmsg.iChatType == entity.ChatDefs.CHAT_TYPE_SECRET)
        {
            list_chat_msg_secret.Add(chatmsg);
        }
        if (chatmsg.iChatType == entity.ChatDefs.CHAT_TYPE_GANG)
        {
            list_chat_msg_gang.Add(chatmsg);
        }
        if (chatmsg.iChatType == entity.ChatDefs.CHAT_TYPE_WORLD
            || chatmsg.iChatType == entity.ChatDefs.CHAT_TYPE_PIGEON)
        {
            list_chat_msg_world.Add(chatmsg);
        }
        if (chatmsg.iChatType == entity.ChatDefs.CHAT_TYPE_TEAM)
        {
            list_chat_msg_team.Add(chatmsg);
        }
        if (chatmsg.iChatType == entity.ChatDefs.CHAT_TYPE_PKALL)
        {
            list_chat_msg_pkall.Add(chatmsg);
        }

        list_chat_msg_all.Add(chatmsg);
        OnChatMsgRcv(chatmsg);
    }
    void AppendTagToSB(StringBuilder sbLog, string tag, object val)
    {
        sbLog.Append(tag);
        sbLog.Append("[");

        sbLog.Append(val);
        sbLog.Append("]");
    
    }
    //==============================================================================================   
    public void WriteChatLog(ChatMsg chatmsg)
    {
        //=================================================   
        //记录个人聊天的日志
        string unique_key = null;
        string filename = null;
        ChatSysModel chatModel;
        //-------------------------------------   
        //是对方发过来的消息，记录目标为对方；自己发出的消息，记录目标为接收者
        if (chatmsg.sender_unique_key != PluginMM.role.model.role.unique_key)
        {
            unique_key = chatmsg.sender_unique_key;
        }
        else
        {
            chatmsg.bNotRead = false;
            unique_key = chatmsg.recv_unique_key;
        }

        chatModel = PluginMM.chat_sys.model;
        chatModel.AddGcid2UKey(chatmsg.sender_gcid, chatmsg.sender_unique_key);
        chatModel.AddGcid2UKey(chatmsg.recv_gcid, chatmsg.recv_unique_key);

        //只保存密聊
        if (chatmsg.iChatType != entity.ChatDefs.CHAT_TYPE_SECRET)
        {
            return;
        }

        sbLog.Remove(0, sbLog.Length);
        filename = chatmsg_log_private;
        sbLog.Append("ROLE_CHAT_DATE_CNT[2]");
        try
        {
            AppendTagToSB(sbLog, "ROLE_CHAT_CHAT_TYPE", chatmsg.iChatType);
            AppendTagToSB(sbLog, "ROLE_CHAT_DT", chatmsg.strRcvDT);
            AppendTagToSB(sbLog, "ROLE_CHAT_SENDER_NICK", chatmsg.sender_nick);
            AppendTagToSB(sbLog, "ROLE_CHAT_SENDER_UNIQUE_KEY", chatmsg.sender_unique_key);
            AppendTagToSB(sbLog, "ROLE_CHAT_RECV_UNIQUE_KEY", chatmsg.recv_unique_key);
            AppendTagToSB(sbLog, "ROLE_CHAT_SENDER_VIP", chatmsg.sender_vip);
            AppendTagToSB(sbLog, "g_chat_channel_from_gcid", chatmsg.sender_gcid);
            AppendTagToSB(sbLog, "ROLE_CHAT_SENDER_IS_GM", chatmsg.sender_is_gm ? 1 : 0);
            AppendTagToSB(sbLog, "ROLE_CHAT_RECV_NICK", chatmsg.recv_nick);
            AppendTagToSB(sbLog, "ROLE_CHAT_RECV_VIP", chatmsg.recv_vip);
            AppendTagToSB(sbLog, "ROLE_CHAT_RECV_GCID", chatmsg.recv_gcid);
            AppendTagToSB(sbLog, "ROLE_CHAT_RECV_IS_GM", chatmsg.recv_is_gm);
            AppendTagToSB(sbLog, "ROLE_CHAT_CONTENT", chatmsg.strContent);
            AppendTagToSB(sbLog, "ROLE_CHAT_FROM_SVR", (null == chatmsg.strFromSvr) ? "" : chatmsg.strFromSvr);
            AppendTagToSB(sbLog, "ROLE_CHAT_GANG_COMMAND", chatmsg.bGangCmd ? "1" : "0");
            AppendTagToSB(sbLog, "ROLE_CHAT_VOICE_ID", (null == chatmsg.voice_id) ? "" : chatmsg.voice_id);
            AppendTagToSB(sbLog, "g_chat_channel_from_prof", chatmsg.sender_prof);
            AppendTagToSB(sbLog, "ROLE_CHAT_SENDER_GENDER", chatmsg.sender_gender);
            AppendTagToSB(sbLog, "ROLE_CHAT_RECV_PROF", chatmsg.recv_prof);
            AppendTagToSB(sbLog, "ROLE_CHAT_RECV_GENDER", chatmsg.recv_gender);
            AppendTagToSB(sbLog, "ROLE_CHAT_NOT_READ", (chatmsg.bNotRead ? 1 : 0));
            AppendTagToSB(sbLog, "ROLE_CHAT_OLDTYPE", chatmsg.oldtype);
            AppendTagToSB(sbLog, "m_ignore", chatmsg.m_ignore);
            AppendTagToSB(sbLog, "ROLE_CHAT_SENDER_HEAD_ID", chatmsg.sender_head_id);
            AppendTagToSB(sbLog, "ROLE_CHAT_SENDER_HEAD_FRAME_ID", chatmsg.sender_head_frame_id);
            AppendTagToSB(sbLog, "ROLE_CHAT_RECV_HEAD_ID", chatmsg.recv_head_id);
            AppendTagToSB(sbLog, "ROLE_CHAT_RECV_HEAD_FRAME_ID", chatmsg.recv_head_frame_id);
            AppendTagToSB(sbLog, "ROLE_CHAT_TIMESTAMP", chatmsg.chat_timestamp);
        }
        catch (Exception e)
        {
            Log.LogError("ChatLog::WriteChatLog,Exception,e.{0}", e);
        }


        lock (_log_lock)
        {
            Log2File(sbLog.ToString(), filename, unique_key);
        }
    }
    //==============================================================================================   
    public void ClearLocalVoiceData()
    {
        int i;
        string strLocalSavePath;
        DirectoryInfo dir;
        FileInfo fileInfo;
        int iDotPos;
        string unique_key;
        HashSet<string> allChatVoiceId;
        ChatMsg chatmsg;
        FileInfo[] fileInfoArray;
        //-----------------------------------------------   
        allChatVoiceId = new HashSet<string>();
        for (i = 0; i < ListUtils.SafeGetCount<ChatMsg>(list_chat_msg_all); i++)
        {
            chatmsg = ListUtils.SafeGet<ChatMsg>(list_chat_msg_all, i);
            if (null == chatmsg.voice_id || chatmsg.voice_id.Length <= 0)
            {
                continue;
            }
            allChatVoiceId.Add(chatmsg.voice_id);
        }
        

        strLocalSavePath = Path.Combine(App.GetLocalSavePath(), "chat_voice");
        dir = new DirectoryInfo(strLocalSavePath);
        fileInfoArray = dir.GetFiles("*.amr");
        for (i = 0; i < fileInfoArray.Length; i++)
        {
            fileInfo = fileInfoArray[i];
            iDotPos = fileInfo.Name.IndexOf('.');
            if (0 > iDotPos)
            {
                continue;
            }
            unique_key = fileInfo.Name.Substring(0, iDotPos);
            if(!allChatVoiceId.Contains(unique_key))
            {
                File.Delete(fileInfo.FullName);
            }
        }
    }
    //==============================================================================================   
    static ChatLog()
    {
    }

    /**
	 *  need all the gcid we serialized  to reissue the groupchat
	 */
    public List<ulong> getAllGcidToFixUKey()
    {
        List<ulong> ret = new List<ulong>();
        SortedList<string, ChatMsg> sortedListChatMsg = new SortedList<string, ChatMsg>();

        LoadChatLogInternal(ref sortedListChatMsg, false);

        IEnumerator<KeyValuePair<string, ChatMsg>> it = sortedListChatMsg.GetEnumerator();
        while (it.MoveNext())
        {
            ChatMsg chatmsg = it.Current.Value;
            if (chatmsg.sender_gcid != 0)
            {
                if ("" == chatmsg.sender_unique_key)
                {
                    ret.Add(chatmsg.sender_gcid);
                }
            }
            if (chatmsg.recv_gcid != 0)
            {
                if ("" == chatmsg.recv_unique_key)
                {
                    ret.Add(chatmsg.recv_gcid);
                }
            }
        }

        if (ret.Count == 0)
        {
            ret = null;
            return null;
        }

        return ret;
    }
}
