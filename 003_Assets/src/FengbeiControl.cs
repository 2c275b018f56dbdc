/*
 * Opens and closes the mobai panel, showing a tip instead of opening it while
 * model.data_valid_flag is false. movetoFengbei finds the scene object Fengbei_moveto_Location and
 * walks the main role there in one reusable Task. Once the role stops within 7 units of it, the
 * panel is opened through PluginMM.fengbei.
 */
using System.Collections;
using UnityEngine;

public class FengbeiControl: Control
{
    public FengbeiModel model;
    private Fengbei_mobaiPanel m_mobaipanel;

    private Task m_movetask;

    public override void OnAppInit()
    {
        
    }
    
    public void show_mobaipanel()
    {
        if(!model.data_valid_flag)
        {
            BaseMM.notice.ShowTip(Lang.GetString("Fengbei_mobaiPanel_tips_98"), false, false);
            return;
        }

        ShowPanel(ref m_mobaipanel,true);
    }

    public void hide_mobaipanel()
    {
        ShowPanel(ref m_mobaipanel, false);
    }

    public void movetoFengbei()
    {
        GameObject roleposGO = PluginMM.scene.FindGo("Fengbei_moveto_Location", true);

        if (roleposGO == null)
        {
            return;
        }

        // The task is created once and reused, so calls made while a walk is running start no
        // second walk.
        if (m_movetask == null)
        {
            m_movetask = new Task(true);
        }

        if (!m_movetask.IsRunning)
        {
            m_movetask.Start(_MoveToTarget(roleposGO));
        }
    }

    IEnumerator _MoveToTarget(GameObject roleposGO)
    {
        ObjBehaviour navRole = PluginMM.mainRole.GetMainRole();
        // The path is found on the x/z plane only and is passed with the same target to
        // StartMoveTo.
        float[] path = PluginMM.scene.FindPath(navRole.Data.pos.x, navRole.Data.pos.z, roleposGO.transform.position.x, roleposGO.transform.position.z, 5f);
        navRole.StartMoveTo(roleposGO.transform.position.x, roleposGO.transform.position.z, path);
        yield return 100;

        while (navRole != null && navRole.IsMoving)
        {
            yield return null;
        }

        // If the role is gone or stopped more than 7 units away, the coroutine ends without
        // opening the panel.
        bool targetNearBy = (navRole != null && navRole.IsNearBy(roleposGO.transform.position, 7));
        if (!targetNearBy)
        {
            yield break;
        }

        PluginMM.fengbei.show_mobaipanel();
    }
}
