/*
 * Shows the popup that follows a gashapon draw. ShowResult builds the panel and stores the result
 * before showing it, because OnShow reads that result. OnShow lists the won equips only for single
 * draws and renders a scene room into ImageContainer. It fills the cost labels from the model's
 * BaseInfo, the equip price and the package count, so BaseInfo must already be loaded. OnHide
 * destroys the room. The buttons hide the panel and draw again through NiuDanLogic.
 */
using Net;
using mygui2;
using UnityEngine;
using UnityEngine.UI;

public class NiuDanResultPanel : MyPanel2
{
    private NiuDanModel _model;
    private PackGashapon.M2C_GASHAPON_GASHAPON _data;
    private GuiSceneRoom m_uiRoom;
    
    private List _item_list;

    public static void ShowResult(PackGashapon.M2C_GASHAPON_GASHAPON result)
    {
        var panel = new NiuDanResultPanel();
        panel._data = result;
        panel.Show();
    }

    protected override void OnInit()
    {
        _model = PluginMM.niudan.model;
        _item_list = FindChild<List>("list");

    }

    protected override void OnShow()
    {
        // A single draw shows its equips in the grid; multi-draw results hide the grid instead.
        if (_data.times <= 1)
        {
            SetActive("ListScroll/Grid", true);
            _item_list.UpdateItems(_data.equips, OnIntEquips);
        }
        else
        {
            SetActive("ListScroll/Grid", false);
        }

        var info = _model.BaseInfo;
        bool is_use_gold = info.gashapons.is_use_gold;
        string prefab_res_name = resource.PrefabBundle.GetResName("NiuDanImg");
        // A new room is created on every show; OnHide destroys it, which keeps shows and rooms
        // paired.
        m_uiRoom = CustomRoom.CreateRoom<GuiSceneRoom>("r_chouka");
        m_uiRoom.SetImage(this.FindChild("ImageContainer").GetComponent<RawImage>());
        m_uiRoom.LoadScene(prefab_res_name);

        int equip_item_id = info.gashapons.equip_id;
        int equip_item_count = info.gashapons.equip_num;
        int unit_price = PluginMM.equipControl.model.GetEquipPrice(equip_item_id);
        // Example: a unit price of 20 and an equip_num of 3 give 60.
        int item_total_price = unit_price * equip_item_count;
        int item_count_in_package = PluginMM.packageControl.model.GetEquipNumberByID(equip_item_id);

        // In item mode the gold label shows ten times the unit price (20 becomes 200), and the
        // cost label shows the required and owned item counts. Gold mode shows the total price and
        // ten times the item count instead.
        if (!is_use_gold)
        {
            int uint_coin_price = unit_price * 10;
            SetText("Cost_Gold/text", string.Format("{0}", uint_coin_price));

            SetText("Cost/text", Lang.GetString("nd_1st_text", equip_item_count, item_count_in_package));
        }
        else
        {
            SetText("Cost/text", string.Format("{0}", item_total_price));

            SetText("Cost_Gold/text", Lang.GetString("nd_10st_text", equip_item_count * 10, item_count_in_package));
        }

        SetText("my_chouka_text", Lang.GetString("Label_niudan_count", _data.times));

        // The ten-draw button appears only in gold mode.
        SetActive("Btn/BtnSure", is_use_gold);

        SetText("text_my_bd", Lang.GetString("bd_gold", PluginMM.role.model.role.gold));
    }

    void OnIntEquips(GameObject item, PackGashapon.equip equip)
    {
        equip_ext.SetEquipItemUI(item, equip.equip_id, equip.equip_num, true);
    }

    protected override void OnHide()
    {
        if (m_uiRoom)
        {
            m_uiRoom.Destroy();
            m_uiRoom = null;
        }
    }

    protected override void OnClick(string id)
    {
        switch(id)
        {
            case "BtnClose":
                Hide();
                break;

            case "cut_btn_qr":
                // The redraw happens only while the main gashapon panel is open; otherwise the
                // click just closes this popup.
                base.Hide();
                if (NiuDanLogic.Instance != null && NiuDanLogic.Instance.Visible)
                {
                    NiuDanLogic.Instance.Niudan(1);
                }
                break;

            case "BtnSure":
                {
                    base.Hide();
                    if (NiuDanLogic.Instance != null && NiuDanLogic.Instance.Visible)
                    {
                        NiuDanLogic.Instance.Niudan(10);
                    }
                }
                break;
        }
    }
}
