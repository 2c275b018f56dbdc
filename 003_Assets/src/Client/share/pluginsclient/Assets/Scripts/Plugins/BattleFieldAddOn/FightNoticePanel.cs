/*
 * Shows queued kill notices one at a time on this panel. On show it records the main role's camp,
 * hides every child and starts a coroutine that drains the shared notice queue. For each notice,
 * the coroutine picks the child named after its sort_id and fills the killer and killed names,
 * coloured by camp relative to the main role. It may also set a kill-count text and play a sound,
 * then shows that child, yields and hides it again. When the queue is empty the panel hides
 * itself.
 */
using UnityEngine;
using System.Collections.Generic;
using entity;
using System.Collections;
using System;
using Object = UnityEngine.Object;
using mygui2;
using UnityEngine.UI;

public class FightNoticePanel : MyPanel2
{

    
    /// <summary>
    /// Main role's camp, read in OnShow; compared with killer_camp to pick text colours and the
    /// victory or defeated child.
    /// </summary>
    private int m_zhenyinid;
    protected override void OnShow()
    {
        m_zhenyinid = PluginMM.mainRole.GetMainRoleData().zhenyin;

        // Every child starts hidden so only the notice being shown is visible.
        for (int i = 0; i < gameObject.transform.childCount; i++)
        {
            gameObject.transform.GetChild(i).gameObject.SetActive(false);
        }
        StartTask("ShowKillEffect", ShowKillEffect());
    }
    private IEnumerator ShowKillEffect()
    {
        // The queue belongs to notice2's model; notices added to it while this loop runs are also
        // shown before Hide.
        Queue<KillNotice> KillNoticeQue = PluginMM.notice2.model.noticeQue;
        while (KillNoticeQue.Count >0)
        {
            KillNotice killnotice = KillNoticeQue.Dequeue();
            // The child name is the sort id as text, so sort_id 4 looks up child "4".
            var NoticeGo = FindChild(killnotice.sort_id.ToString());
            if (killnotice.sort_id == 2)
            {
                updateKiller(NoticeGo, killnotice);
                // A count of 1 continues before SetActive and the yield, so that notice is never
                // displayed.
                if (killnotice.count == 1)
                    continue;
                // Counts above 5 reuse the content5 string.
                if (killnotice.count <= 5)
                {
                    mygui_ext.SetText(mygui_ext.FindChild(NoticeGo, "killstips/killNums"), Lang.GetString("fight.notice2.content" + killnotice.count));
                }
                else
                {
                    mygui_ext.SetText(mygui_ext.FindChild(NoticeGo, "killstips/killNums"), Lang.GetString("fight.notice2.content" + 5));
                }
                if (killnotice.killer_gcid == PluginMM.role.model.role.gcid)
                {
                    // Sound id is offset by count: count 2 gives 50031 and count 5 gives 50034;
                    // the count is not clamped here as the text is.
                    SoundManager.PlayUISound(50031 + killnotice.count - 2, false, false);
                }
            }
            else if (killnotice.sort_id == 3)
            {
                updateKiller(NoticeGo, killnotice);
                // Counts below 3 are skipped without being displayed.
                if (killnotice.count < 3)
                    continue;
                if (killnotice.count <= 8)
                {
                    mygui_ext.SetText(mygui_ext.FindChild(NoticeGo, "killstips/killNums"), Lang.GetString("fight.notice2.content" + killnotice.count));
                }
                else
                {
                    mygui_ext.SetText(mygui_ext.FindChild(NoticeGo, "killstips/killNums"), Lang.GetString("fight.notice2.content" + 8));
                }
                if (killnotice.killer_gcid == PluginMM.role.model.role.gcid)
                {
                    // Count 3 gives 50035 and count 8 gives 50040.
                    SoundManager.PlayUISound(50035 + killnotice.count - 3, false, false);
                }
            }
            else if (killnotice.sort_id == 4)
            {
                updateKiller(NoticeGo, killnotice);
                updateKilled(NoticeGo, killnotice);
            }
            else if (killnotice.sort_id == 5)
            {
                updateKiller(NoticeGo, killnotice);
                updateKilled(NoticeGo, killnotice);
            }
            else if (killnotice.sort_id == 1)
            {
                updateKiller(NoticeGo, killnotice);
                if (killnotice.killer_gcid == PluginMM.role.model.role.gcid)
                {
                    SoundManager.PlayUISound(50041, false, false);
                }
            }
            else if (killnotice.sort_id == 8)
            {
                // A killer from another camp than the main role selects "defeated"; the same camp
                // selects "victory".
                bool killblue = m_zhenyinid != killnotice.killer_camp;
                if (killblue)
                {
                    mygui_ext.FindChild(NoticeGo, "victory").SetActive(false);
                    mygui_ext.FindChild(NoticeGo, "defeated").SetActive(true);
                }
                else
                {
                    mygui_ext.FindChild(NoticeGo, "defeated").SetActive(false);
                    mygui_ext.FindChild(NoticeGo, "victory").SetActive(true);
                }
                updateKilled(NoticeGo, killnotice);
            }

            // A sort_id with no branch above still shows its child, unchanged.
            NoticeGo.SetActive(true);
            yield return 1500;
            NoticeGo.SetActive(false);
        }
        // Reached only once the queue is empty.
        Hide();

    }
    /// <summary>
    /// Uses the same two colours as updateKiller but swapped: (240,107,126) when the killer shares
    /// the main role's camp, (136,209,243) otherwise.
    /// </summary>
    private void updateKilled(GameObject showGO, KillNotice noticeinfo)
    {
        var killed = mygui_ext.FindChild<UnityEngine.UI.Text>(showGO,"killed");
        killed.text = noticeinfo.killed;
        var killIsRed = m_zhenyinid == noticeinfo.killer_camp;
        if (killIsRed)
        {
            killed.color = new Color32(240, 107, 126, 255);
        }
        else
        {
            killed.color = new Color32(136, 209, 243, 255);
        }
    }
    /// <summary>
    /// Killer text gets (136,209,243) when the killer is in the main role's camp, (240,107,126)
    /// otherwise.
    /// </summary>
    private void updateKiller(GameObject showGO, KillNotice noticeinfo)
    {
        var killerText = mygui_ext.FindChild<UnityEngine.UI.Text>(showGO, "killer");
        killerText.text = noticeinfo.killer;
        var killIsBlue = m_zhenyinid == noticeinfo.killer_camp;
        if (killIsBlue)
        {
            killerText.color = new Color32(136, 209, 243, 255);
        }
        else
        {
            killerText.color = new Color32(240, 107, 126, 255);
        }

    }
}
