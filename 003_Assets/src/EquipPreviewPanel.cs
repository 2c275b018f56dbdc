/*
 * Shows a 3D preview of an equipment item, either on the player's character or as a horse skin,
 * inside a render room drawn to a RawImage. Show or ShowWingByFigureId builds a new panel, sets
 * equip_base and wing_firgure_id, and calls Show. OnShow then uses UpdateUI to pick one appearance
 * builder from those two fields. Every builder relies on _room, which OnInit creates and OnTerm
 * destroys.
 */
using System.Text;
using entity;
using UnityEngine;
using mygui2;
using UnityEngine.UI;

class EquipPreviewPanel : MyPanel2
{
    /// <summary>
    /// Created in OnInit and set to null in OnTerm, so a second OnTerm call does nothing.
    /// </summary>
    private GuiAppearRoom _room;
    public EquipBase equip_base;
    /// <summary>
    /// Any value above zero takes priority over equip_base in UpdateUI.
    /// </summary>
    public int wing_firgure_id;

    protected override void OnInit()
    {
        var touch_area = FindChild("GuiAppearRole/Cameras/TouchArea");
        _room = CustomRoom.CreateRoom<GuiAppearRoom>("GuiAppearRoom.prefab");
        _room.ViewType = AppearViewType.All;
        _room.SetImage(FindChild<RawImage>("GuiAppearRole/Cameras/Image"));

        _room.SetTouchArea(touch_area);
    }

    protected override void OnShow()
    {
        UpdateUI();
    }

    protected override void OnHide()
    {
    }

    protected override void OnClick(string id)
    {
    }

    protected override void OnTerm()
    {
        if (!_room) return;
        _room.Destroy();

        _room = null;
    }

    private void UpdateUI()
    {
        // The wing check comes first because ShowWingByFigureId leaves equip_base null, and the
        // switch below would dereference it.
        var bwc = (wing_firgure_id > 0);
        if (bwc) { UpdateWingUI(); return; }
        // Any sort id other than these three cases leaves the room as it is and shows nothing new.
        switch (equip_base.equip_sort_id)
        {
            case 1013:
                UpdateAvatarUI(equip_base);
                return;
            case 1015:
                UpdateShenbingUI(equip_base);
                return;
            case 2101:
                // A horse skin is previewed only when function_type is 51 or lower. Otherwise the
                // method returns with no preview.
                var good = (equip_base.function_type <= 51);
                if (good) { UpdateHorseSkinUI(equip_base); }
                return;
        }
        return;
    }

    private void UpdateShenbingUI(EquipBase equip_base)
    {
        SetText("UIPartExpRate/Exp", Lang.GetString("EQUIP_WEAPON_NAME_TEXT"));
        // Uses the gcid of the local role to read each current outfit slot from the other_role
        // model. Only the shenbing slot is replaced by the previewed item.
        var e = PluginMM.role.model.role;
        var g = e.gcid;
        _room.RotateY = 0;
        var a = new RoleAppearData();
        {
            a.shenbing_id = equip_base.id;
            a.weaponid = PluginMM.other_role.model.GetCharacterWeapon(g);
            a.hairstyle = PluginMM.other_role.model.GetHairStyle(g);
            a.avatar_id = PluginMM.other_role.model.GetCharacterAvatar(g);
            a.wing_equip_id = PluginMM.other_role.model.GetCharacterWing(g);
            a.cloth_color = PluginMM.other_role.model.GetClothColor(g);
            a.hair_color = PluginMM.other_role.model.GetHairColor(g);
            a.partical_expire = PluginMM.other_role.model.GetCharacterBodyParticalExpire(g);
            a.weapon_expire = PluginMM.other_role.model.GetCharacterWuqiParticalExpire(g);
            a.gender = (byte)e.gender;
            a.prof = (byte)e.prof;

            _room.SetCameraAdjust(2f, -4.8f, 0);
            _room.SetAppearData(a);
        }
    }
    private void UpdateAvatarUI(EquipBase equip_base)
    {
        SetText("UIPartExpRate/Exp", Lang.GetString("EQUIP_AVATAR_TEXT"));
        var e = PluginMM.role.model.role;
        var g = e.gcid;
        _room.RotateY = 0;
        var a = new RoleAppearData();
        {
            // Same pattern as UpdateShenbingUI, but the previewed id goes into avatar_id and
            // shenbing_id keeps the character's current value.
            a.avatar_id = equip_base.id;
            a.weaponid = PluginMM.other_role.model.GetCharacterWeapon(g);
            a.hairstyle = PluginMM.other_role.model.GetHairStyle(g);
            a.shenbing_id = PluginMM.other_role.model.GetCharacterShenbing(g);
            a.wing_equip_id = PluginMM.other_role.model.GetCharacterWing(g);
            a.cloth_color = PluginMM.other_role.model.GetClothColor(g);
            a.hair_color = PluginMM.other_role.model.GetHairColor(g);
            a.partical_expire = PluginMM.other_role.model.GetCharacterBodyParticalExpire(g);
            a.weapon_expire = PluginMM.other_role.model.GetCharacterWuqiParticalExpire(g);
            a.gender = (byte)e.gender;
            a.prof = (byte)e.prof;
            _room.SetCameraAdjust(2f, -4.8f, 0);
            _room.SetAppearData(a);
        }
    }

    private void UpdateWingUI()
    {
        SetText("UIPartExpRate/Exp", Lang.GetString("EQUIP_WING_TEXT"));
        var e = PluginMM.role.model.role;
        var g = e.gcid;
        _room.RotateY = 0;
        var a = new RoleAppearData();
        {
            // Hairstyle and cloth and hair colours are not set here, so they keep the defaults of
            // a new RoleAppearData.
            a.avatar_id = PluginMM.other_role.model.GetCharacterAvatar(g);
            a.weaponid = PluginMM.other_role.model.GetCharacterWeapon(g);
            a.shenbing_id = PluginMM.other_role.model.GetCharacterShenbing(g);
            a.wing_equip_id = wing_firgure_id;
            a.partical_expire = PluginMM.other_role.model.GetCharacterBodyParticalExpire(g);
            a.weapon_expire = PluginMM.other_role.model.GetCharacterWuqiParticalExpire(g);
            a.gender = (byte)e.gender;
            a.prof = (byte)e.prof;

            _room.SetCameraAdjust(2f, -4.8f, 0);
            _room.SetAppearData(a);
        }
    }
    private void UpdateHorseSkinUI(EquipBase equip_base)
    {
        SetText("UIPartExpRate/Exp", Lang.GetString("HORSE_SKIN_TEXT"));
        var a = new HorseSkinAppearData();
        a.SetBaseId(equip_base.id);

        // Horse skins are turned 90 degrees and keep whatever camera adjust the room already has,
        // unlike the role previews, which reset to 0 and 2, -4.8, 0.
        _room.RotateY = 90;
        _room.SetAppearData(a);
    }
    public static void Show(object equip_base)
    {
        var equip = (EquipBase)equip_base;
        // A chip item is replaced by the equipment it combines into, looked up through
        // chip_mix_eid. The preview therefore shows the finished item.
        if (EquipUtils.IsChip(equip))
        {
            equip = DB.EquipBaseMap[equip.chip_mix_eid];
        }

        // Any open preview is hidden first, so only the new panel is shown.
        UIManager.HidePanel("EquipPreviewPanel");
        var panel = new EquipPreviewPanel();
        panel.equip_base = equip;
        panel.wing_firgure_id = 0;
        if (equip.equip_sort_id == 1012) {
            // For sort id 1012 the last entry of figure_list becomes the wing figure. figure_list
            // must hold at least one entry, or indexing Length - 1 throws.
            panel.wing_firgure_id = equip.figure_list[equip.figure_list.Length - 1];
        }
        panel.Show();
    }

    public static void ShowWingByFigureId(int wing_firgure_id)
    {
        UIManager.HidePanel("EquipPreviewPanel");
        var panel = new EquipPreviewPanel();
        panel.wing_firgure_id = wing_firgure_id;
        panel.equip_base = null;
        panel.Show();
    }
}
