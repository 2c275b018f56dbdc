/*
 * Shows the player's fight capacity and four buttons, each tied to a numeric function id. OnShow
 * hides a button when its id is not open in PluginMM.func_open. OnClick sends the matching id to
 * PluginMM.dailytask.GotoFunction and then hides the panel.
 */
using mygui2;
using UnityEngine;

public class StrongPanel : MyPanel2
{
    protected override void OnInit()
    {
    }

    protected override void OnShow()
    {
        int power = PluginMM.role.model.role.fight_capacity;

        FindChild(TextIDEnum.CombatPowerIcon__Content1).SetTextByArgs(power);

        // Each check pairs with an OnClick branch using the same id: Content2 with 39, Content4
        // with 10, Content5 with 5 and Content3 with 17.
        if (!PluginMM.func_open.IsFuncOpen(39))
        {
            FindChild(TextIDEnum.CombatPowerIcon__Content2).SetActive(false);
        }

        if (!PluginMM.func_open.IsFuncOpen(10))
        {
            FindChild(TextIDEnum.CombatPowerIcon__Content4).SetActive(false);
        }

        if (!PluginMM.func_open.IsFuncOpen(5))
        {
            FindChild(TextIDEnum.CombatPowerIcon__Content5).SetActive(false);
        }

        if (!PluginMM.func_open.IsFuncOpen(17))
        {
            FindChild(TextIDEnum.CombatPowerIcon__Content3).SetActive(false);
        }
    }

    protected override void OnClick(string id)
    {
        if (id == TextIDEnum.CombatPowerIcon__Content2)
        {
            PluginMM.dailytask.GotoFunction(39, 0, 0);

            Hide();
        }
        else if (id == TextIDEnum.CombatPowerIcon__Content4)
        {
            PluginMM.dailytask.GotoFunction(10, 0, 0);

            Hide();
        }
        else if (id == TextIDEnum.CombatPowerIcon__Content5)
        {
            PluginMM.dailytask.GotoFunction(5, 0, 0);

            Hide();
        }
        else if (id == TextIDEnum.CombatPowerIcon__Content3)
        {
            PluginMM.dailytask.GotoFunction(17, 0, 0);

            Hide();
        }
    }

}
