/*
 * Shows a party goddess's name and 3D appearance, and lets the player choose her for a party.
 * OnInit creates a render room tied to a raw image and a touch area, and OnShow feeds it
 * appearance data built from the stored party info. OnTerm destroys the room. Create the panel
 * through ShowPanel, which stores the info before calling Show so that OnShow can read it.
 */
using UnityEngine;

public class GoddessDresspanel : mygui2.MyPanel2
{
    GuiAppearRoom m_godroom;

    GoddessPartyInfo _goddess_info;

    protected override void OnInit()
    {
        m_godroom = CustomRoom.CreateRoom<GuiAppearRoom>("u9yvXOKnCOZUIxoCNxZ");
        m_godroom.SetImage(FindChild<UnityEngine.UI.RawImage>("HztXI6yLuT", false, true));
        m_godroom.SetTouchArea(FindChild("DUkseCOnP", false, true));
        m_godroom.SetCameraAdjust(2.8f, 0.2f, 0.43f);
        m_godroom.ViewType = AppearViewType.All;
        m_godroom.RotateY = 0f;
    }

    protected override void OnShow()
    {
        FindChild("pTLNttOyqwOx7BTqAq", false, true).SetText(GoddessUtils.GetGoddessName(_goddess_info.baseinfo));
        var data = new NvshenAppearData();
        data.SetBaseId(_goddess_info.goddess_id);
        data.res_id = _goddess_info.sourceid;
        m_godroom.SetAppearData(data);
    }


    protected override void OnTerm()
    {
        if (m_godroom)
        {
            m_godroom.Destroy();
            m_godroom = null;
        }
    }

    protected override void OnClick(string id)
    {
        if (id == "SuZyDKkN7QKU5mWp")
        {
            // Sends the party choice first, then enters the team directly.
            PluginMM.goddess.model.SendC2M_GODDESS_MIHUI_CHOOSE_PARTY(_goddess_info.goddess_id);
            PluginMM.team.EnterDirect(23, 0);
        }
    }

    public static GoddessDresspanel ShowPanel(GoddessPartyInfo data)
    {

        GoddessDresspanel _temp_panel = new GoddessDresspanel();
        _temp_panel._goddess_info = data;
        _temp_panel.Show();
        return _temp_panel;
    }

}
