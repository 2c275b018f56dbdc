/*
 * Opens a panel for another role's yalong data, keyed by gcid, only when the other-role model
 * returns info with at least one possessed entry whose id is positive; otherwise it shows the
 * failure tip. The gcid is stored on the panel before Show, and OnShow then passes it to the logic
 * object.
 */
using UnityEngine;
using mygui2;
using PackYalong;

public class OtherRoleYalongPanel : MyPanel2 {
    YalongMainLogic _yalong_logic;
    ulong _gcid;

	#region static
	
	public static void ShowOtherRoleYalong(ulong gcid)
	{
        var worldmodel = PluginMM.other_role.model;

        M2C_YALONG_GET_INFO yalong_info = worldmodel.GetYalong(gcid);

        if (yalong_info == null)
        {
            BaseMM.notice.ShowTip(Lang.GetString("show_yalong_failed"), false, false);
            return;
        }

        // One positive id is enough: ids {0, 0, 5} enable the panel, while all zeros or an empty
        // list do not.
        bool enable = false;
        foreach (var v in yalong_info.possess)
        {            
            if(v.id > 0)
            {
                enable = true;
                break;
            }            
        }

        if (!enable)
        {
            BaseMM.notice.ShowTip(Lang.GetString("show_yalong_failed"), false, false);
            return;
        }

        OtherRoleYalongPanel panel = new OtherRoleYalongPanel();

        // Set before Show, because OnShow reads it.
        panel._gcid = gcid;

        panel.Show();
	}
	
	#endregion
	
	#region MyPanel2
	
	protected override void OnInit()
	{
        
	}
	
	protected override void OnShow()
	{
        _yalong_logic.Gcid = _gcid;
	}
	
	protected override void OnClick(string id)
	{
        // Only this id hides the panel; other clicks do nothing.
        if(id == "백째갛")
        {
            Hide();
            return;
        }
	}
	
	#endregion
}
