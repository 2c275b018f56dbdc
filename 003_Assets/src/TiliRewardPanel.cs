/*
 * A panel with two buttons whose labels are localized strings formatted with 50; the first calls
 * LingquTiti on the main role's model and closes, the second only closes.
 */
using mygui2;

public class TiliRewardPanel : MyPanel2
{
    /// <summary>
    /// Each call builds and shows a new panel and returns it to the caller.
    /// </summary>
    public static TiliRewardPanel ShowReward()
    {
        var obj = new TiliRewardPanel();
        obj.Show();
        return obj;
    }

    protected override void OnInit()
    {

    }

    protected override void OnShow()
    {
        base.SetText("btn1", Lang.GetString("TIPS_calc_integral", 50));
        base.SetText("btn2", Lang.GetString("TIPS_calc_energy", 50));
    }

    protected override void OnClick(string id)
    {
        if (id == "btn1")
        {
            PluginMM.mainRole.model.LingquTiti();
            Hide();
        }
        else if (id == "btn2")
        {
            Hide();
        }
    }
}
