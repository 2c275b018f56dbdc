/*
 * Shows the arena fight history. On each show it asks the arena model to send a history request
 * and then rebuilds a list from the model's current history_list. Each row gets a win or loss
 * sprite, a localized result line and a time.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using mygui2;
using PackGlobalArena;

public class globalarenaLogPanel : MyPanel2
{
    /// <summary>
    /// Looked up once in OnInit; updateview uses it without a null check.
    /// </summary>
    UnityEngine.UI.List m_loglist = null;

protected override void OnInit()
		{
        m_loglist = FindChild (Text(672890), false, true).GetComponent<UnityEngine.UI.List>();
    }

protected override void OnShow()
		{
        PluginMM.globalarena.model.SendGetHistory();
        updateview();
    }

void updateview()
		{
        if (!base.Visible)
        {
            return;
        }

        globalArenaModel result = PluginMM.globalarena.model;
        GameObject gameObject = FindChild(Text(639006), false, false);
        if (gameObject != null)
        {
            mygui_ext.SetText(FindChild(Text(639006), false, true), Lang.GetString(Text(672952)));
        }

        // The list is cleared before the empty check, so a null or empty history leaves a blank
        // list rather than stale rows.
        m_loglist.RemoveAllItems(false);

        if (result.history_list == null || result.history_list.Count <= 0)
        {
            return;
        }

        m_loglist.UpdateItems<PackGlobalArena.ArenaPKLog>(result.history_list, updateitem, 0);
    }

void updateitem(GameObject item, PackGlobalArena.ArenaPKLog info)
		{
        // Any nonzero is_win counts as a win. Win text formats nick and score; loss text uses only
        // nick.
        if (info.is_win != 0)
        {
            mygui_ext.SetSprite(mygui_ext.FindChild(item, Text(267684), false, true), Text(415946));
            mygui_ext.SetText(mygui_ext.FindChild(item, Text(278322), false, true), Lang.GetString(Text(673052), info.nick, info.score));
        }
        else
        {
            mygui_ext.SetSprite(mygui_ext.FindChild(item, Text(267684), false, true), Text(415990));
            mygui_ext.SetText(mygui_ext.FindChild(item, Text(278322), false, true), Lang.GetString(Text(672992), info.nick));
        }

        // created is cast to long and read as a timestamp for display.
        mygui_ext.SetTextAndActive(mygui_ext.FindChild(item, Text(278342), false, true), TimeUtils.DateTimeToDisplayStr(TimeUtils.GetTimeFromStamp((long)info.created)));
    }

protected override void OnClick(string id)
		{
    }

    /// <summary>
    /// Maps a numeric id to the string used for child names, sprites and language keys.
    /// </summary>
    static string Text(int id)
    {
        return JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(id);
    }
}
