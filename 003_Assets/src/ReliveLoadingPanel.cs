/*
 * Shows a countdown bar until the server time reaches ReliveTime, then revives the main role.
 * OnShow resets the bar and records the full wait; OnUpdate fills the bar from that wait, then
 * revives once. Revival is either a request through the role model or, when localRelive is set, a
 * local restore of full health with an optional move to relivePlace.
 */
using UnityEngine;
using System.Runtime.CompilerServices;
using mygui2;
using UnityEngine.UI;

public class ReliveLoadingPanel : mygui2.MyPanel2
{
    private ClipSlider m_slider;

    public bool localRelive = false;

    public long ReliveTime = 0;
    public Vector2 relivePlace = Vector2.zero;

    /// <summary>
    /// The full wait recorded at show, used as the progress divisor; zero or less stops OnUpdate.
    /// </summary>
    private long m_leavetime;

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnInit()
    {
        m_slider = FindChild("slider_relive_test", false, true).GetComponent<ClipSlider>();

    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnUpdate()
    {
        if (m_leavetime <= 0)
            return;
        long leavetime = (long)ReliveTime - TimeUtils.GetServerTimeMs();
        // Revival waits until 500 ms past ReliveTime, so the slider value briefly exceeds 1.
        bool showslider = leavetime > -500;
        if (showslider)
        {
            // For example, a 10000 ms wait with 2500 ms left gives 0.25, so the slider shows 0.75.
            float over_div = (float)leavetime / (float)m_leavetime;
            m_slider.Value = 1 - over_div;
        }
        else // time up
        {
            Log.LogInfo("OnUpdate SERVER T:{0}", TimeUtils.GetServerTimeMs());
            relive();
            // Zeroing stops later updates, so revival runs only once.
            m_leavetime = 0;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnShow()
    {
        m_slider.Value = 0;
        m_leavetime = (long)ReliveTime - TimeUtils.GetServerTimeMs();
        Log.LogInfo("OnShow SERVER  T:{0}, {1}, {2}",m_leavetime, TimeUtils.GetServerTimeMs(), ReliveTime);
        bool showslider = m_leavetime > 0;
        if (showslider)
            return;
        relive(); // time up
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void relive()
    {
        Log.LogInfo("relive");
        // The non-local path returns without hiding the panel.
        if (!localRelive)
        {
            PluginMM.mainRole.model.Relive(1);
            return;
        }
        Hide();
        ObjBehaviour mainRole = PluginMM.mainRole.GetMainRole();
        PluginMM.obj.DoRelive(mainRole, mainRole.Data.max_hp, mainRole.Data.max_hp_pet_in, mainRole.Data.max_hp_pet_out, (long)TimeUtils.GetGameTimeMs() + 2000);
        if (mainRole.FightPet != null)
            PluginMM.obj.DoRelive(mainRole.FightPet, mainRole.FightPet.Data.max_hp, 0, 0, (long)TimeUtils.GetGameTimeMs() + 2000);
        if (relivePlace != Vector2.zero)
        {
            mainRole.PlaySetPos(relivePlace.x, relivePlace.y);
            if (mainRole.FightPet != null)
                mainRole.FightPet.PlaySetPos(relivePlace.x - 2, relivePlace.y - 2);
        }
    }
}
