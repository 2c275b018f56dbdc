/*
 * Shows a tip for one goddess: a 3D model rendered through a custom room into a RawImage, with her
 * name, first effect line and power. goddess_baseinfo must be set before the panel is shown, since
 * the update reads it directly. The room is created once in OnInit, refreshed on each show and
 * destroyed in OnTerm.
 */
using UnityEngine;
using mygui2;
using entity;

public class GoddessTipPanel : MyPanel2
{
    public GoddessBase goddess_baseinfo; 
    GuiAppearRoom m_godroom = null;
    private GameObject m_leftGo;
    /// <summary>
    /// The room renders into the god_view image and takes drag input from touch_char; RotateY is
    /// set to 0 so the model starts facing front.
    /// </summary>
    protected override void OnInit()
    {
        m_leftGo = FindChild("left", false, true);
        m_godroom = CustomRoom.CreateRoom<GuiAppearRoom>("goddessroom");
        m_godroom.SetImage(mygui_ext.FindChild<UnityEngine.UI.RawImage>(m_leftGo, "god_view", false, true));
        m_godroom.SetTouchArea(mygui_ext.FindChild(m_leftGo, "touch_char", false, true));
        m_godroom.ViewType = AppearViewType.All;
        m_godroom.RotateY = 0;
        m_godroom.SetCameraAdjust(0.28f, -1.43f, 7.75f);
    }
    protected override void OnShow()
    {
        updateview();
    }


    /// <summary>
    /// Destroys the room and clears the field so the check skips a second destroy.
    /// </summary>
    protected override void OnTerm()
    {
        if (m_godroom != null)
            m_godroom.Destroy();
        m_godroom = null;
    }

    /// <summary>
    /// Rebuilds the model from the goddess id on every show and resets rotation, so a drag from the
    /// last showing is not kept.
    /// </summary>
    private void updateview()
    {
        // 角色模型
        NvshenAppearData data = new NvshenAppearData();
        data.SetBaseId(goddess_baseinfo.id);
        m_godroom.SetAppearData(data);
        m_godroom.PrepareAnim(AnimConst.Render);
        m_godroom.RotateY = 0;

        mygui_ext.SetText(mygui_ext.FindChild(m_leftGo, "name_txt", false, true), GoddessUtils.GetGoddessName(goddess_baseinfo));
        // Index 0 picks the first entry for both the effect text and the power value.
        int index = 0;
        GameObject root = FindChild("name_panel", false, true);
        GameObject ills_root1 = mygui_ext.FindChild(root, "name_panel_mulity",false,true);
        GameObject ills_root2 = mygui_ext.FindChild(root, "name_panel_single",false,true);
        mygui_ext.SetText(mygui_ext.FindChild(ills_root1, "addill", false, true), GoddessUtils.GetGodEffectString(goddess_baseinfo, index));
        // Both name panels are hidden after their text is set, so only the power value and the
        // name beside the model stay visible.
        ills_root1.SetActive(false);
        FindChild("power_txt", false, true).GetComponent<UnityEngine.UI.ArtText>().text = GoddessUtils.getGoddessPower(goddess_baseinfo, index).ToString();
        ills_root2.SetActive(false);
    }

    // 处理按钮
    protected override void OnClick(string id)
    {
    }

}
