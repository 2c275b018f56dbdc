/*
 * Shows how many of a goddess's required equipment item the player holds, then lets them enter the
 * date or close. GoddessnsId must be set before showing, because OnShow looks it up in
 * DB.GoddessBaseMap.
 */
using mygui2;
using entity;

public class GoddnessDateEnterPanel : MyPanel2
{
    public int GoddessnsId;    

    protected override void OnInit()
    {
        base.OnInit();
        
    }

    protected override void OnShow()
    {
        GoddessBase gb = DB.GoddessBaseMap[GoddessnsId];
        SetText("Label_date", Lang.GetString("date_go_goddness_nick", gb.goddess_nick));
        int equip_id = gb.mihui_equip_id;
        int num = PluginMM.packageControl.model.GetEquipNumberByID(equip_id, false);
        // The format receives 1 as the needed amount and num as the amount owned.
        SetText("Label_num_enter", string.Format(Lang.GetString("goddness_date_need_item"), 1, num));
    }

    protected override void OnHide()
    {
        
    }

    protected override void OnClick(string id)
    {
        switch (id)
        {
            case "Button_go":
                // Entering does not hide this panel; only Button_close does.
                PluginMM.goddness_date.model.Enter(GoddessnsId);
                break;
            case "Button_close":
                Hide();
                return;
        }
    }
}
