/*
 * Scene behavior that registers itself for scene id 54 at app start. On entering the scene it
 * shows JiazuBattleTopPanel, held in top_panel, and it logs on both enter and leave. It asks the
 * main UI for fight-scene mode with a Leave button, which opens the scene's leave flow.
 */
using UnityEngine;

internal class JiazuBattlePreControl : SceneBehavior
{
    private JiazuBattleTopPanel top_panel;

    public override void OnAppInit()
    {
        PluginMM.scene.RegisterBehavior(54, this);
    }

    public override void EnterScene()
    {
        Debug.Log(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(684028));
        // Passes the field by ref, so ShowPanel can assign the panel instance back into top_panel.
        ShowPanel<JiazuBattleTopPanel>(ref top_panel, true);
    }


    public override void LeaveScene()
    {
        Debug.Log(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(684102));
    }

    public override MainUIMode GetMainUIMode()
    {
        return MainUIMode.FightScene;
    }

    public override MainButtonMode GetMainButtonMode()
    {
        return MainButtonMode.Leave;
    }

    public override void OnClickLeave()
    {
        PluginMM.scene.ShowLeaveBehaviour(null, null);
    }

}
