/*
 * Shows a closable panel listing equipment entries from the pet strong controller's model,
 * refreshing the list each time it is shown. UpdateUI hands each entry to SetEquipItemData, which
 * looks up its base record in the shared equip base map and fills the row from it. Entries without
 * a base record are logged and skipped.
 */
using UnityEngine;
using UnityEngine.UI;

partial class PetHuanhuaFanhuanPanel : mygui2.MyPanel2
{
    PetStrongControl _pet_strong_ctrl;
    SafeDictionary<int, entity.EquipBase> _equip_base_map = DB.EquipBaseMap;

    protected override void OnInit()
    {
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
        switch (id)
        {
            case nameof(CommonButtonIDs.CLOSE):
                {
                    this.PlayHide();
                    break;
                }
            default:
                break;
        }
    }
    void UpdateUI()
    {
        // A hidden panel skips the refresh, so its list is only rebuilt on show.
        if (!this.Visible)
        { return; }
        GameObject __list_obj = this.FindChild("panel/__list_equips");
        var list = __list_obj.GetComponent<UnityEngine.UI.List>();
        {
            // SetEquipItemData is the callback that fills each list row from one entry.
            list.UpdateItems<PetHuanhuaFHEquipItemData>(_pet_strong_ctrl.model.eated_fanhuan_equips, SetEquipItemData);
        }
    }
    void SetEquipItemData(GameObject equip_item, PetHuanhuaFHEquipItemData item_data)
    {
        entity.EquipBase equip_base = _equip_base_map[item_data.equip_id];
        bool has_equip = equip_base != null;
        var title = has_equip? equip_base.title : Lang.GetString("莲花噬魂");
        // When the id has no base record, the error is logged and this row is not updated.
        if (!has_equip)
        {
            Log.LogError("找不到燃灵ID", item_data.equip_id);
            return;
        }
        equip_ext.SetEquipItemUI(equip_item, equip_base.id, item_data.equip_num, true);
    }
}
