/*
 * Turns a typed chat message into a command. Text without one of two prefixes is ignored, and
 * GMCommand.ProcessLocalCommand may consume the message first. Otherwise the message is
 * normalized, tokenized and sent to one handler chosen by its leading word. Add_EquipCommand packs
 * four tokens into a Hashtable and sends them as a C2B_COMMON_GM packet.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

internal class ChatControl
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void GMTSendCmd(string msg)
    {
        bool flag1;
        string strTmpMsg;
        List<string> commandsList;
        bool isGmCommand;

        // Only messages that begin with one of these two prefixes are treated as commands, and all
        // other chat returns here untouched.
        flag1 = msg.StartsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(249306))
            || msg.StartsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(249314));
        if (!flag1)
            return;

        // Only the second prefix marks the message as a GM command, and this flag reaches only the
        // fallback handler.
        isGmCommand = msg.StartsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(249314));
        if (GMCommand.ProcessLocalCommand(msg))
            return;

        strTmpMsg = msg;
        // The message is trimmed of spaces, lowercased, and stripped of its first two characters;
        // if the trimmed text is shorter than two characters, Substring throws.
        char[] local3 = new char[1] { ' ' };
        strTmpMsg = strTmpMsg.Trim(local3);
        strTmpMsg = strTmpMsg.ToLower();
        strTmpMsg = strTmpMsg.Substring(2);
        commandsList = ChatSysControl.StringToList(strTmpMsg);

        // The first matching command word wins, so the order of these checks matters.
        if (strTmpMsg.StartsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(249322)))
        {
            Add_EquipCommand(commandsList);
            return;
        }

        if (strTmpMsg.StartsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(249346)))
        {
            PluginMM.chat_sys.ChangeCommand(commandsList);
            return;
        }

        if (strTmpMsg.StartsWith(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(249356)))
        {
            PluginMM.chat_sys.AddPetCommand(commandsList);
            return;
        }

        PluginMM.chat_sys.otherCommand(commandsList, isGmCommand);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private Hashtable GetSampleHt()
    {
        Hashtable hash = new Hashtable();
        return hash;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public bool Add_EquipCommand(List<string> commandList)
    {
        bool flag = commandList == null;
        if (flag)
            return false;

        // This modifies the caller's list: with three tokens, the current role id is inserted at
        // index 1, so [a, b, c] becomes [a, id, b, c].
        flag = 3 == commandList.Count;
        if (flag)
        {
            commandList.Insert(1, PluginMM.role.model.role.id.ToString());
        }

        flag = 4 == commandList.Count;
        if (!flag)
        {
            Log.LogError(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(249380), new object[0]);
            return false;
        }

        Hashtable sampleHt = GetSampleHt();
        sampleHt.Add((object) JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(249394), (object) commandList[0]);
        sampleHt.Add((object) JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(23464), (object) commandList[1]);
        sampleHt.Add((object) JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16634), (object) commandList[2]);
        sampleHt.Add((object) JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(16736), (object) commandList[3]);
        PluginApp.network.SendPacket(OpCodes_C2S.C2B_COMMON_GM, sampleHt);
        return true;
    }
}
