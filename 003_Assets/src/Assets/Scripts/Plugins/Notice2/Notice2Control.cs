/*
 * Decides where server broadcast text is shown and shows the kill-notice panel. ShowBroadcast can
 * drop a message for three reasons: the role's level is too low, the current scene, or a game
 * function that is not open. Otherwise it sends the message either to the on-screen broadcast or
 * to a chat channel. Clicks on chat links can jump to a game function. OnAppInit must run first to
 * hook up the chat-link and scene-leave handlers. Leaving a scene hides the panel and empties the
 * model's kill-notice queue.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;
public class Notice2Control : Control
{
    public Notice2Model model;
    /// <summary>
    /// In each of these regexes, capture group 1 of the first match is read and converted to an
    /// integer.
    /// </summary>
    Regex m_matchString = new Regex(StringCipher.Decrypt("Vwe1ZYo7wf9}tZ5JY4oqnQ=="));
    Regex m_matchActive=new Regex(StringCipher.Decrypt("4NmrlL77WJOD1ii3LRu2Yo6l5MGOfUbIHKXFsYhvRzY="));
    Regex m_matchLevel=new Regex(StringCipher.Decrypt("GY2YVbDexgc9JegLZNp0NNKqBNMCfYQjiFFctAhfTrU=")); //等级限制 : 30 的正则表达式
    /// <summary>
    /// Created on the first kill notice and hidden again when the scene is left.
    /// </summary>
    FightNoticePanel m_fightnotice;
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void OnAppInit()
    {
        PluginMM.chat_sys.model.OnClickLinkEvent += OnClickChatLink;
        PluginMM.scene.LeaveSceneEvent += leaveScene;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void leaveScene()
    {
        // Hiding the panel and clearing the queue together keeps kill notices queued in one scene
        // from showing in the next.
        ShowPanel(ref m_fightnotice,false);
        model.noticeQue.Clear();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void OnClickChatLink(string id)
    {
        Dictionary<string, string> dict = null;

        // Links without this prefix are ignored.
        if(id.StartsWith(StringCipher.Decrypt("qLBLfMHDwLyrtibWecIk6nXfiGDIBD5aK1lQgQ==")))
        {
            // The jump only works in the main city or the newcomer scene; anywhere else the player
            // gets a tip.
            if(PluginMM.scene.IsMainCityOrNewCommer)
            {
                dict = TextParser.ParseUrl(id);
                int function_id = StringDictUtils.GetInt(dict, StringCipher.Decrypt("ImGPOFFANv5aQTGFsWukoA=="));
                int function_param1 = StringDictUtils.GetInt(dict, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(36342));
                int function_param2 = StringDictUtils.GetInt(dict, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(169718));
                PluginMM.dailytask.GotoFunction(function_id, function_param1, function_param2);
            }
            else
            {
                BaseMM.notice.ShowTip(Lang.GetString(StringCipher.Decrypt("+WpBsEpkTZAKauTl2Y6a5A==")));
            }
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void ShowBroadcast(string msg,int messagetype = 1)
    {
        string value = "";
        int channel_index = 0;

        // The level check runs before any type check, so a message whose required level is above
        // the role's level is dropped on every path.
        var matches = m_matchLevel.Matches(msg);
        if (matches.Count > 0)
        {
            value = matches[0].Groups[1].Value;
            if (PluginMM.role.model.role.level < ConvertUtils.ToInt(value))
            {
                return;
            }
        }

        // Types 1, 3, 4 and 5 up to 100 take the broadcast path; type 2 and every type above 100
        // go to chat.
        bool param = messagetype != 2 && messagetype <= 100;
        if (param)
        {
            // Type 5 goes to chat channel 3 with type 0. It does this before the scene check, so
            // scene sort 4 does not suppress it.
            if (messagetype == 5)
            {
                channel_index = 3;
                PluginMM.chat_sys.model.ShowSystemMsg(channel_index, msg, 0);
                return;
            }

            // In scenes of sort 4, every other broadcast type is silently dropped.
            if (PluginMM.scene.model.scene_base.scene_sort_id == 4)
            {
                return;
            }

            // Type 3 is shown only when the function id it names is open.
            if (messagetype == 3)
            {
                matches = m_matchActive.Matches(msg);
                if (matches.Count > 0)
                {
                    value = matches[0].Groups[1].Value;
                    Log.LogInfo(StringCipher.Decrypt("NG1aCqq+Tu8r0VUhRR3WcB4wW45Y/4zjhby3LDEbPuU="), value, PluginMM.func_open.GetLevelLimit(ConvertUtils.ToInt(value)));
                    if (!PluginMM.func_open.IsFuncOpen(ConvertUtils.ToInt(value)))
                    {
                        Log.LogInfo(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(424516));
                        return;
                    }
                }
            }

            BaseMM.notice.ShowBroadcast(msg, messagetype);
            return;
        }

        // Types above 100 encode their channel: 103 becomes channel 3. Type 2 stays on channel 5.
        channel_index = 5;
        if (messagetype > 100)
        {
            channel_index = messagetype - 100;
        }

        // A chat message that names a function is dropped when that function is closed.
        matches = m_matchString.Matches(msg);
        if (matches.Count > 0)
        {
            value = matches[0].Groups[1].Value;
            int function_id = ConvertUtils.ToInt(value);

            if (!PluginMM.func_open.IsFuncOpen(function_id))
            {
                return;
            }

            // Function 53 is also dropped while team game 17 can be entered.
            if (function_id == 53)
            {
                var game_info = PluginMM.team.model.GetGameInfo(17u);
                if (game_info != null && game_info.can_entry)
                {
                    Log.LogInfo(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(424426));
                    return;
                }
            }
        }

        PluginMM.chat_sys.model.ShowSystemMsg(channel_index, msg, messagetype);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void ShowKillNotice()
    {
        // The panel is built lazily and opened only when hidden, so a burst of notices does not
        // reopen it.
        if (m_fightnotice == null)
        {
            m_fightnotice = new FightNoticePanel();
        }
        if (!m_fightnotice.Visible)
        {
            ShowPanel<FightNoticePanel>(ref m_fightnotice, true);
        }
    }
}
