/*
 * Drives the game's chat user interface and the chat-related requests sent to the server. It opens
 * and closes the main chat dialog, its sub-panels and the pigeon dialogs, and opens private chats,
 * either directly or after the server returns a unique key for a gcid. It parses chat lines that
 * begin with ":" as GM commands, turns them into hashtables and sends them on the common GM
 * opcodes. It also sends team invites, item shares and ban or unban requests. OnAppInit must run
 * first: it builds the main dialog, fetches the pigeon panel and subscribes to the model events
 * that later members depend on.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using entity;

// -----------------------------------------------------------------------------

public class ChatSysControl : Control
{
  public ChatSysModel model;
  /// <summary>
  /// Pigeon display panel taken from the main UI in OnAppInit; PreparePigeonPanel and
  /// HidePigeonPanel use it without a null check.
  /// </summary>
  private ChatShowPigeonLogic m_chatshowpigeonpanel;
  public ChatMainDlg m_chat_main_dialog;
  private ChatSendPigeonDlg m_chat_send_pigeon_dlg;
  private ChatSendPigeonByGold m_chat_send_pigeon_by_gold;
  public bool isFirstEnterJiazuFuben;
  /// <summary>
  /// Details of the most recent OpenChatSecret call, kept so the asynchronous ukey reply can be
  /// matched by gcid and filled in with the stored nick, vip, profession and head data.
  /// </summary>
  private OPEN_CHAT_SECRET_INFO m_OpenChatSecretInfo = new OPEN_CHAT_SECRET_INFO();

  /// <summary>
  /// Creates the main chat dialog and subscribes to the model's link-click and ukey-reply events,
  /// so every later call that touches m_chat_main_dialog without a null check depends on this
  /// having run.
  /// </summary>
  public override void OnAppInit()
  {
    base.OnAppInit();

    m_chatshowpigeonpanel = PluginMM.mainui.main_panel.pigeon_logic;

    m_chat_main_dialog = new ChatMainDlg();
    PluginMM.chat_sys.model.OnClickLinkEvent += OnClickChatLink;

    PluginMM.chat_sys.model.OnQueryUkeyByGcid += OnQueryUkeyByGcid;
  }

  /// <summary>
  /// Clears any pigeon banner once the first scene has been entered.
  /// </summary>
  public override void OnPostFirstEnterScene()
  {
    HidePigeonPanel();
  }

  public void CloseChatSendPigeonByGold()
  {
    ShowPanel<ChatSendPigeonByGold>( ref m_chat_send_pigeon_by_gold, false );
  }

  /// <summary>
  /// Creates the gold pigeon panel on first use, then shows it before passing in the text, so
  /// InitParam always runs on a panel that is already visible.
  /// </summary>
  public void ShowChatSendPigeonByGold(string strTxt)
  {
    if( null == m_chat_send_pigeon_by_gold )
    {
      m_chat_send_pigeon_by_gold = new ChatSendPigeonByGold();
    }

    ShowPanel<ChatSendPigeonByGold>(ref m_chat_send_pigeon_by_gold, true);
    m_chat_send_pigeon_by_gold.InitParam(strTxt);
  }

  public void HideChatDisableChannelPanel()
  {
    ShowPanel<ChatDisableChannelPanel>(ref m_chat_main_dialog.m_chat_disable_channel_panel, false);
  }

  /// <summary>
  /// A panel that has not been created yet counts as hidden, so the first toggle shows it; each
  /// later call flips the current Visible state.
  /// </summary>
  public void ToggleChatDisableChannelPanel()
  {
    bool visible = null == m_chat_main_dialog.m_chat_disable_channel_panel ? false : m_chat_main_dialog.m_chat_disable_channel_panel.Visible;
    ShowPanel<ChatDisableChannelPanel>(ref m_chat_main_dialog.m_chat_disable_channel_panel, !visible);
  }

  public void HideChatDisableGangPanel()
  {
    ShowPanel<ChatDisableGangPanel>(ref m_chat_main_dialog.m_chat_disable_gang_panel, false);
  }

  public void ToggleChatDisableGangPanel()
  {
    bool visible = null == m_chat_main_dialog.m_chat_disable_gang_panel ? false : m_chat_main_dialog.m_chat_disable_gang_panel.Visible;
    ShowPanel<ChatDisableGangPanel>(ref m_chat_main_dialog.m_chat_disable_gang_panel, !visible);
  }

  public void HideChooseSendChannelDlg()
  {
    ShowPanel<ChatSendChannelChoosePanel>(ref m_chat_main_dialog.m_chat_send_channel_choose_panel, false);
  }

  public void ToggleChooseSendChannelDlg()
  {
    bool visible = null == m_chat_main_dialog.m_chat_send_channel_choose_panel ? false : m_chat_main_dialog.m_chat_send_channel_choose_panel.Visible;

    ShowPanel<ChatSendChannelChoosePanel>(ref m_chat_main_dialog.m_chat_send_channel_choose_panel, !visible);
  }

  public void SetChatTxt(string strTxt)
  {
    // Returns quietly while the dialog is absent, so text set before OnAppInit is dropped.
    bool isNull = (null == m_chat_main_dialog);
    if (isNull)
        {
      return;
    }
    m_chat_main_dialog.SetChatTxt(strTxt);
  }

    // 查询ukey后 打开私聊
  private void OnQueryUkeyByGcid(ulong gcid, string unique_key, int action)
  {
    if ( gcid == m_OpenChatSecretInfo.gcid)
        {
      if (action == 1)
            {
        // Same sequence as the direct path in OpenChatSecret: mark the key as the temp target,
        // register the target, focus it on the secret channel, then open that channel.
        PluginMM.chat_sys.model.setTempChatTarget(unique_key);
        ChatTargetInfo target = PluginMM.chat_sys.model.AddChatTarget(gcid, m_OpenChatSecretInfo.nick,
        m_OpenChatSecretInfo.vip, m_OpenChatSecretInfo.prof, m_OpenChatSecretInfo.gender, null, unique_key, 0,
        m_OpenChatSecretInfo.head_id, m_OpenChatSecretInfo.head_frame_id);
        PluginMM.chat_sys.model.SetChannelFoucsTarget(ChatDefs.CHAT_TYPE_SECRET, target);

        OpenChatWithChannel((uint)(ChatDefs.CHAT_TYPE_SECRET));
        }
    }
  }


    // ukey是openid  如果不知道ukey 可以传空 调用OnQueryUkeyByGcid然后设置对象
  public void OpenChatSecret(ulong gcid, string unique_key, string nick, int vip, int gender, int prof, int head_id=0, int head_frame_id=0)
  {
    // A zero gcid is accepted only with a non-empty unique key; gender 0 or profession 0 is logged
    // and rejected before any state is stored.
    if (gcid == 0)
        {
      bool isNotNull = (unique_key != null && unique_key != "");
      if (!isNotNull)
            {
        Log.LogError("INFO|OpenChatSecret error gcid and ukey is null");
        return;
        }
      }
    if (gender == 0)
        {
      Log.LogError("INFO|OpenChatSecret error gender:0");
      return;
    }
    if (prof == 0)
        {
      Log.LogError("INFO|OpenChatSecret error prof:0");
      return;
        }

      // Stored before the branch so that the asynchronous ukey reply can reuse these values when
      // the key must first be queried.
      m_OpenChatSecretInfo.gcid = gcid;
      m_OpenChatSecretInfo.unique_key = unique_key;
      m_OpenChatSecretInfo.nick = nick;
      m_OpenChatSecretInfo.vip = vip;
      m_OpenChatSecretInfo.gender = gender;
      m_OpenChatSecretInfo.prof = prof;
      m_OpenChatSecretInfo.head_id = head_id;
      m_OpenChatSecretInfo.head_frame_id = head_frame_id;

      // Opens at once when the key is known or the gcid is at most 10000; for example, gcid 20000
      // with an empty key goes to the server query with action 1, and OnQueryUkeyByGcid later
      // finishes the job.
      bool flag2 = (gcid <= 10000) || (unique_key != null && unique_key != "");
      if (flag2)
            {
        PluginMM.chat_sys.model.setTempChatTarget(unique_key);
        ChatTargetInfo target = PluginMM.chat_sys.model.AddChatTarget(gcid, m_OpenChatSecretInfo.nick,
        m_OpenChatSecretInfo.vip, m_OpenChatSecretInfo.prof, m_OpenChatSecretInfo.gender, null, unique_key, 0, head_id, head_frame_id);
        PluginMM.chat_sys.model.SetChannelFoucsTarget(ChatDefs.CHAT_TYPE_SECRET, target);
        OpenChatWithChannel((uint)(ChatDefs.CHAT_TYPE_SECRET));
      }
      else
            {
          PluginMM.chat_sys.model.sendReqQueryUKeyByGcid(gcid, 1);
          }
  }

  public void OpenChatWithChannel(uint uChannel)
  {
    // The channel is switched in the dialog only when it was hidden; when it is already open, only
    // the model's send and view types change.
    bool flag = !(m_chat_main_dialog.Visible);
    if (flag)
        {
      ShowPanel<ChatMainDlg>(ref m_chat_main_dialog, true);
      m_chat_main_dialog.SwitchToChannel((int)uChannel);
    }

    PluginMM.chat_sys.model.SetSendChatType((int)uChannel);
    PluginMM.chat_sys.model.SetViewChatType((int)uChannel);
  }

  public bool IsChatDlgShowing()
  {
    return null != m_chat_main_dialog && m_chat_main_dialog.Visible;
  }

  public void OpenChatDlg()
  {
    // Clearing the temp target on both open and close stops a private target set by OpenChatSecret
    // from carrying over into a plain open.
    PluginMM.chat_sys.model.setTempChatTarget("");
    ShowPanel<ChatMainDlg>(ref m_chat_main_dialog, true);
  }
  public void CloseChatDlg()
  {
    PluginMM.chat_sys.model.setTempChatTarget("");
    ShowPanel<ChatMainDlg>(ref m_chat_main_dialog, false);
  }

  public void OpenPigeonDlg()
  {
    // Returns early when the dialog is already visible. A role below VIP 1 is shown app message
    // 59010, and the dialog opens either way.
    bool visible = null == m_chat_send_pigeon_dlg ? false : m_chat_send_pigeon_dlg.Visible;
    if (visible)
        {
      return;
    }

    bool isVip1 = PluginMM.role.model.role.vip >= 1;
    if (!isVip1)
        {
      PluginMM.room.ShowAppMessage(59010, true);
    }

    ShowPanel<ChatSendPigeonDlg>(ref m_chat_send_pigeon_dlg, true);
  }

  public void ClosePigeonDlg()
  {
    ShowPanel<ChatSendPigeonDlg>(ref m_chat_send_pigeon_dlg, false);
  }

  /// <summary>
  /// Shows the pigeon banner and reports whether it is ready, so the caller can tell whether the
  /// panel can be used yet.
  /// </summary>
  public bool PreparePigeonPanel()
  {
    m_chatshowpigeonpanel.Show();
    return m_chatshowpigeonpanel.IsReady();
  }

  public void HidePigeonPanel()
  {
    m_chatshowpigeonpanel.Hide();
  }

  public void HideMainPanel()
  {
    // Saves the typed input before hiding, so the text is still there when the dialog is shown
    // again.
    m_chat_main_dialog.SaveChatTxtInput();
    ShowPanel<ChatMainDlg>( ref m_chat_main_dialog, false );
  }

  /// <summary>
  /// Returns true only when msg does not begin with ":"; every GM line returns false. A single ":"
  /// prefix goes to the common server opcode and "::" goes to the PK server opcode in otherCommand.
  /// </summary>
  public bool ProcessGMCommand(string msg)
  {
    bool isGM = (msg.StartsWith(":") || msg.StartsWith("::"));
    if (isGM)
        {
      string commandarr;

      bool toGM = msg.StartsWith("::");

      List<string> commandList;

      commandarr = msg;
      // Trim and lowercase run before the one or two prefix characters are cut, so ": Create
      // sword" becomes "create sword".
      commandarr = commandarr.Trim(new char[] { ' ' });
      commandarr = commandarr.ToLower();
      commandarr = commandarr.Substring(toGM ? 2 : 1);

      commandList = StringToList(commandarr);

      // Local commands are checked with the raw message, not the normalised text.
      if (GMCommand.ProcessLocalCommand(msg))
        return false;

      ///装备操作命令特殊判断
      bool isEquip = (commandarr.StartsWith("create"));
      if (isEquip)
      {
        Add_EquipCommand(commandList);
        return false;
      }

      bool isCHANGE = (commandarr.StartsWith("change"));
      if (isCHANGE)
          {
        ChangeCommand(commandList);
        return false;
          }

      bool isPET = (commandarr.StartsWith("peti"));
      if (isPET)
          {
        AddPetCommand(commandList);
        return false;
        }

      otherCommand(commandList, toGM);

      return false;
        }
    return true;
  }

   /// <summary>
   /// Sends the first token as "oper" and joins the remaining tokens with single spaces as "args";
   /// for example, ["additem","5","2"] gives args "5 2". A one-token list sends an empty args
   /// string.
   /// </summary>
   public bool otherCommand(List<string> commandList, bool bToPk)
  {

    if (null == commandList)
        {
      return false;
        }
    if (commandList.Count < 1)
        {
      return false;
        }

    Hashtable ht = GetSampleHt();


    ht.Add("oper", commandList[0]);

    string args = "";
    if (commandList.Count > 1)
    {
      for (int i = 1; i < commandList.Count; i++)
          {
        if (i != 1)
          {
          args += " ";
          }
        args += commandList[i];
      }
        }
    ht.Add("args", args);
    if (bToPk)
        {
            PluginApp.network.SendPacket(OpCodes_C2S.C2PKB_COMMON_GM, ht);
        }
  else
        {
      PluginApp.network.SendPacket(OpCodes_C2S.C2B_COMMON_GM, ht);
      }

    return true;
    }


  /// <summary>
  /// Splits on spaces and drops empty pieces, so repeated spaces do not create tokens, and returns
  /// null for null or empty input. A first token of the form a=b becomes two tokens: "level=70 x"
  /// gives ["level","70","x"].
  /// </summary>
  public static List<string> StringToList(string str)
    {

    if (!(!string.IsNullOrEmpty(str))) return null;

    string[] temp = str.Split(new char[] { ' ' });
    List<string> list = new List<string>();


    foreach (string s in temp)
    {
      if (s.Length < 1) continue;

      list.Add(s);
    }

    //如果第一个参数格式为 'oper=x'，拆成 oper 和 x 两个参数
    string st = list[0];
    temp = st.Split(new char[] { '=' });
    // A first token containing more than one "=" splits into more than two parts and is left
    // unchanged.
    if (2 == temp.Length)
        {
      list[0] = temp[0];
    list.Insert(1, temp[1]);
    }

    return list;
}

  static Hashtable GetSampleHt()
  {
    Hashtable ht = new Hashtable();
    return ht;
    }


  /// <summary>
  /// Builds the list into the form oper, cid, name, num: "create sword" gives ["create","sword"],
  /// then "10" is added as the count, then the role id is inserted at index 1, giving
  /// ["create",id,"sword","10"]. A list of four or more entries is sent as is, using its first
  /// four.
  /// </summary>
  public bool Add_EquipCommand(List<string> commandList)
  {
    if (null == commandList) return false;

    if (commandList.Count < 2)
    {
      Log.LogError("Add_EquipCommand param error");
      return false;
    }

    // The count default is added before the cid check, so a two-entry list becomes three entries
    // and then takes the cid insertion below.
    if (commandList.Count == 2)
        {
      commandList.Add("10");//默认10个
    }

    if (commandList.Count == 3)
    {
      ///统一插入所有角色都有的CID（统一由Server判断这个CID是否符合当前客户端角色）
      commandList.Insert(1, PluginMM.role.model.role.id.ToString());
    }

    Hashtable ht = GetSampleHt();

    ht.Add("oper", commandList[0]);
    ht.Add("cid", commandList[1]);
    ht.Add("name", commandList[2]);
    ht.Add("num", commandList[3]);

    PluginApp.network.SendPacket(OpCodes_C2S.C2B_COMMON_GM, ht);

    return true;
  }

   /// <summary>
   /// A list of three or four entries is sent as oper, cid, pro_name, num: "change level 70" gets
   /// the role id inserted and sends pro_name "level" and num "70". Any other length goes to the
   /// short form, which sends only oper and cid.
   /// </summary>
   public bool ChangeCommand(List<string> commandList)
  {
    if (null == commandList) return false;

     //api参数形式 change level 70
     if(3 == commandList.Count ||4 == commandList.Count)
     {
       //统一插入所有角色都有的CID（统一由Server判断这个CID是否符合当前客户端角色）
       if(3 == commandList.Count)
       {
         commandList.Insert(1, PluginMM.role.model.role.id.ToString());
       }
       if (4 != commandList.Count)
        {
        Log.LogError("Change Command param error");
        return false;
     }

     Hashtable ht = GetSampleHt();

     ht.Add("oper", commandList[0]);
     ht.Add("cid", commandList[1]);
     ht.Add("pro_name", commandList[2]);
     ht.Add("num", commandList[3]);
     PluginApp.network.SendPacket(OpCodes_C2S.C2B_COMMON_GM, ht);
     return true;
   }
   else
   {
       //api参数形式
       // change 70
     if(1 == commandList.Count)
     {
       // A single "change" gets the role id as its cid; a two-entry list is sent as is, with its
       // second entry used as the cid.
       commandList.Insert(1, PluginMM.role.model.role.id.ToString());
     }
     if (2 != commandList.Count)
        {
        Log.LogError("Change Command param error");
        return false;
     }

     Hashtable ht = GetSampleHt();

     ht.Add("oper", commandList[0]);
     ht.Add("cid", commandList[1]);
     PluginApp.network.SendPacket(OpCodes_C2S.C2B_COMMON_GM, ht);
     return true;
   }

  }

   public bool AddPetCommand(List<string> commandList)
  {
    // Only a list of exactly two entries is sent, with the second entry as "args"; any other
    // length returns false without sending anything.
    if (2 != commandList.Count)
        {
      return false;
    }

    Hashtable ht = GetSampleHt();


    ht.Add("oper", commandList[0]);

    string args = commandList[1];
    for (int i = 2; i < commandList.Count; i++)
      {
      args += (" " + commandList[i]);
      }
    ht.Add("args", args);

    PluginApp.network.SendPacket(OpCodes_C2S.C2B_COMMON_GM, ht);

    return true;
  }


  /// <summary>
  /// Both overloads end in SendTeamInviteOld; the string overload passes no param, so it never
  /// takes the gang-invite path.
  /// </summary>
  public void SendTeamInvite(TeamInviteParam param)
  {
    SendTeamInviteOld( param.content, param.target, param.team_info, param );
  }

  public void SendTeamInvite(string strContent, FriendsData target = null, PackTeam.team_detail_info info = null, bool is_gang = false)
  {
    SendTeamInviteOld(strContent, target, info, null);
  }

  private void SendTeamInviteOld(string content, FriendsData target = null, PackTeam.team_detail_info info = null, TeamInviteParam param = null)
  {
    // With a target, the invite goes only as a private chat to that friend, flagged as a team
    // invite, and the method returns before any team or gang packet is built.
    if (target != null)
        {
      PackChat.C2B_CHAT c2b_chat = new PackChat.C2B_CHAT ();
      c2b_chat.chat_content = content;
      c2b_chat.chat_type = (byte)ChatDefs.CHAT_TYPE_SECRET;
      c2b_chat.bTeamInvite = true;

      c2b_chat.recv_nick = target.friend_nick;
      c2b_chat.recv_gcid = target.friend_gcid;
      c2b_chat.recv_prof = (byte)target.prof;
      c2b_chat.recv_gender = (byte)target.gender;
      c2b_chat.recv_unique_key = target.friend_unique_key;

      c2b_chat.isonline_send = true;

      if (info != null)
            {
        c2b_chat.child_game_type_id = info.child_game_type_id;
      }

      PluginApp.network.SendProbuf(OpCodes_C2S.C2B_CHAT, c2b_chat);
      return;
    }

    // A missing param counts as a non-gang invite, so the team-invite packet is sent to the PK
    // server with the role's vip and a GM flag.
    bool is_gang = param != null;
    if (is_gang)
        {
      is_gang = param.is_gang_invite;
    }

    if (!is_gang)
        {
      PackTeam.C2PKB_TEAM_INVITE c2pkb_chat_team = new PackTeam.C2PKB_TEAM_INVITE();
      c2pkb_chat_team.content = content;
      c2pkb_chat_team.vip = PluginMM.role.model.role.vip;
      c2pkb_chat_team.is_gm = PluginMM.role.model.role.gm_level > 0;

      if (info != null)
            {
        c2pkb_chat_team.TeamInviteInfo = new PackTeam.TEAM_INVITE_INFO();
        c2pkb_chat_team.TeamInviteInfo.id = info.id;
        c2pkb_chat_team.TeamInviteInfo.child_game_type_id = info.child_game_type_id;
        c2pkb_chat_team.TeamInviteInfo.is_code = (byte)info.is_code;
      }

      PluginApp.network.SendProbuf(OpCodes_C2S.C2PKB_TEAM_INVITE, c2pkb_chat_team);
    }

    // This runs whatever the gang flag: a non-gang invite from a gang member sends both the team
    // invite and a gang-channel chat flagged as a team invite.
    bool is_in_gang = (PluginMM.role.model.role.gang_id != 0);
    if (!is_in_gang)
        {
      return;
    }

    PackChat.C2B_CHAT gang_chat = new PackChat.C2B_CHAT ();
    gang_chat.chat_content = content;
    gang_chat.chat_type = (byte)ChatDefs.CHAT_TYPE_GANG;
    gang_chat.bTeamInvite = true;

    PluginApp.network.SendProbuf(OpCodes_C2S.C2B_CHAT, gang_chat);
  }

  /// <summary>
  /// Sends a language-id message with empty content on the forbid chat type and always returns
  /// true, without checking whether the send worked.
  /// </summary>
  public bool SendMessage2World(string langid, params string[] args)
  {
    bool ret = true;
    PackChat.C2B_CHAT msg = new PackChat.C2B_CHAT ();
    msg.chat_content = "";
    msg.langid = langid;
    msg.langparams = args.ToList<string>();
    msg.chat_type = (byte)ChatDefs.CHAT_TYPE_FORBID;
    PluginApp.network.SendProbuf(OpCodes_C2S.C2B_CHAT, msg);
    return ret;
  }

  /// <summary>
  /// Routing follows the current send channel: team goes through the model's team chat and returns
  /// its result, while every other channel is built as a common chat packet and returns true once
  /// it is sent.
  /// </summary>
  public bool SendItemshare(string langid , params string[] args)
  {
        byte type = (byte)PluginMM.chat_sys.model.GetSendChatType();

        bool ret = false;
        if(type==(byte)ChatDefs.CHAT_TYPE_TEAM)
        {

          PackChat.C2PKB_CHAT_TEAM pkb_msg = new PackChat.C2PKB_CHAT_TEAM();

          pkb_msg.langid = langid;
          pkb_msg.langparams = args.ToList<string>();

          ret = PluginMM.chat_sys.model.SendTeamChatMsg("",true,null,pkb_msg);
          if(ret)
          {
            BaseMM.notice.ShowTip(Lang.GetString("20270"));
          }
        }
        else
        {
            PackChat.C2B_CHAT msg = new PackChat.C2B_CHAT ();
            msg.chat_content = "";
            msg.chat_type = type;
            if(type==(byte)ChatDefs.CHAT_TYPE_SECRET)
            {
              // The secret channel needs a focused target to fill in the receiver fields; without
              // one, the method returns false and nothing is sent.
              ChatTargetInfo target = PluginMM.chat_sys.model.GetChannelFoucsTarget(ChatDefs.CHAT_TYPE_SECRET);
              if(target==null)
              {
                BaseMM.notice.ShowTip(Lang.GetString("20270"));
                return ret;
              }
              msg.recv_gcid = target.gcid;
              msg.recv_nick = target.nick;
              msg.recv_prof = (byte)target.prof;
              msg.recv_gender = (byte)target.gender;
              msg.recv_unique_key = target.unique_key;
            }
            msg.langid = langid;
            msg.langparams = args.ToList<string>();
            PluginApp.network.SendProbuf(OpCodes_C2S.C2B_CHAT, msg);
            BaseMM.notice.ShowTip(Lang.GetString("20270"));

            ret = true;
        }
        return ret;
  }




  /// <summary>
  /// Returns the model's send result and shows tip 20270 only on success.
  /// </summary>
  public bool sendItemProhibit(string content)
  {
    bool ret = false;
        bool success = PluginMM.chat_sys.model.SendChatMsg(content,true);
        if(success)
        {
            BaseMM.notice.ShowTip(Lang.GetString("20270"));
            ret = true;
        }
    return ret;
  }


  /// <summary>
  /// Handles only links with the chat URL prefix; the "sm5" parameter parsed from the link is
  /// copied to the clipboard through the main dialog.
  /// </summary>
  private void OnClickChatLink(string id)
  {
    if (null == m_chat_main_dialog) return;

    if (null == id) return;

    if (id.StartsWith(GameCommon.Common.CHAT_URL_PREFIX))
    {
      Dictionary<string, string> param = TextParser.ParseUrl(id);
      string sm5 = StringDictUtils.GetString(param, "sm5");

      m_chat_main_dialog.SetClipboardText(sm5);
        }
    }

  public void ShowPigeonEditPanel()
  {
    ShowPanel<ChatMainDlg>(ref m_chat_main_dialog, true);
    PluginMM.chat_sys.OpenPigeonDlg();
  }

  public void ShowViewRoleMenuOnRcvBanStatus()
  {
    bool isDlgRdy = IsChatDlgShowing();

    if(isDlgRdy)
    {
      m_chat_main_dialog.ShowViewRoleMenuOnRcvBanStatus();
    }
  }

    /// <summary>
    /// Reports BAN_UNBAN with zero uses when feature 164 is closed, the chat dialog is hidden or
    /// the kill title is below 1. Otherwise it reports BAN_NONE with the remaining ban count, or
    /// BAN_BAN with the remaining unban count when the target is already banned.
    /// </summary>
    public void GetBanChatTimes(ulong gcid, out BAN_PERMISSION banPermission, out int iTimesLeft)
    {

        uint titleLevel = PluginMM.title.model.getKillTitle();
        // 杀气值不够，没有权限
        bool isShowChat = PluginMM.chat_sys.IsChatDlgShowing();
        bool isOpenFunc = PluginMM.func_open.IsFuncOpen(164);
        bool isKillTitle = titleLevel >= 1;
        if (!isOpenFunc
      || !isShowChat
            || !isKillTitle)
        {
            banPermission = BAN_PERMISSION.BAN_UNBAN;
            iTimesLeft = 0;
            return;
        }

        // 禁言次数状态
		iTimesLeft = (int)PluginMM.counter.GetRemainTime (CounterDefs.COUNTER_BASE_ID_CHAT_BAN);
        banPermission = BAN_PERMISSION.BAN_NONE;
        //跨区不能禁言
        bool isSameArea = PluginMM.mainRole.IsSameArea(gcid);
        // A target in another area keeps BAN_NONE and the ban count that was already set.
        if (!isSameArea )
        {
            return;
        }

        uint cid = (uint)ObjUtils.GetCidByGcid(gcid);
        bool isBanTalk = PluginMM.chat_sys.model.IsBanTalk(cid);
        if (isBanTalk)
        {
            banPermission = BAN_PERMISSION.BAN_BAN;
			iTimesLeft = (int)PluginMM.counter.GetRemainTime (CounterDefs.COUNTER_BASE_ID_CHAT_UNBAN);
        }
    }

    /// <summary>
    /// Sends the forbid request; BanChat calls it only after the player confirms.
    /// </summary>
    private void sendReqBanStatus(uint cid)
    {
    PackChat.C2B_CHAT_FORBID c2b_chat_forbid = new PackChat.C2B_CHAT_FORBID ();
    c2b_chat_forbid.forbid_cid = cid;
    PluginApp.network.SendProbuf (OpCodes_C2S.C2B_CHAT_FORBID, c2b_chat_forbid);
    }

  /// <summary>
  /// A target in another area gets a tip, which in the editor also shows both players' area ids,
  /// and nothing is sent. A zero kill title does nothing. An already banned target is unbanned at
  /// once, without a confirmation dialog.
  /// </summary>
  public void BanChat(ulong gcid, string nick)
  {
    //跨区不能禁言
    bool isSameArea = PluginMM.mainRole.IsSameArea(gcid);
    if (!isSameArea)
    {
      string content = Lang.GetString("501147");
      bool isEditor = UnityEngine.Application.isEditor;
      if (isEditor)
      {
        content += "20213" + ObjUtils.GetAidByGcid(PluginMM.role.model.role.gcid);
        content += "20213" + ObjUtils.GetAidByGcid(gcid);
      }
      BaseMM.notice.ShowTip(content);
      return;
    }

    uint cid = (uint)ObjUtils.GetCidByGcid(gcid);

    uint titleLevel = PluginMM.title.model.getKillTitle();
    if (titleLevel == 0)
    {
      return;
    }

    // 已经是被禁言状态，取消禁言
    bool isBanTalk = PluginMM.chat_sys.model.IsBanTalk(cid);
    if (isBanTalk)
    {
      PackChat.C2B_CHAT_UNFORBID c2b_chat_unforbid = new PackChat.C2B_CHAT_UNFORBID ();
      c2b_chat_unforbid.forbid_cid = cid;

      PluginApp.network.SendProbuf (OpCodes_C2S.C2B_CHAT_UNFORBID, c2b_chat_unforbid);
      return;
    }


    string  msg = Lang.GetString("501146", nick);
    // Only the yes answer sends the forbid request; the cid is captured by the delegate, so it is
    // the value computed before the dialog was shown.
    CommonMessagePanel.ShowYesNo(Lang.GetString("501148"), msg, delegate
    {
       sendReqBanStatus(cid);
    }, null, "501146");
  }

   /// <summary>
   /// Returns false only when BaseApp.IsJP is set.
   /// </summary>
   public bool isNeedShowVip()
  {
    return !BaseApp.IsJP;
  }


}
