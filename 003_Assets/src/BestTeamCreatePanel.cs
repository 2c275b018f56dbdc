/*
 * Shows a localized room-rule description built from the best-team config's jie value, and routes
 * each create button to a new password panel opened in Normal or King_Normal mode.
 */
using mygui2;

using PackBestTeam;




public class BestTeamCreatePanel : MyPanel2
{
    protected override void OnShow()
    {
        var conf = PluginMM.best_team.model.Config;
        SetText("mode", Lang.GetString("BT_CREATE_ROOM_RULE_CONFIG_DESC", conf.jie));
    }
    protected override void OnHide()
    {
    }
    protected override void OnClick(string id)
    {
        if (id == "create_equal")
        {
            new BT_PasswdPanel().Show((int)BT_PasswdPanel.OpenType.Normal, null);
        }
        else if (id == "create_nequal")
        {
            // Same as the equal path, differing only in the open type passed.
            new BT_PasswdPanel().Show((int)BT_PasswdPanel.OpenType.King_Normal, null);
        }
    }
}
