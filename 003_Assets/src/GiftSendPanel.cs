/*
 * Lets the player pick how many of a held item to give into a box, then sends that gift. The
 * caller sets ch_info, base_info and boxid before showing. OnShow fills the icon, name, title and
 * count input, and a click submits the count with the typed message.
 */
using UnityEngine;
using mygui2;
using UnityEngine.UI;

public class GiftSendPanel : MyPanel2
{
    public entity.ChItemPackage ch_info;
    public entity.EquipBase base_info;
    public int boxid;
    private NumberInput m_input;
    private Button m_addbtn;

    protected override void OnInit()
    {
        GameObject frame;

        frame = FindChild("圣诞树/赠送おお/frame");
        m_input = FindChild<NumberInput>("圣诞树/赠送おお/Panel/num/Slider");
        m_addbtn = frame.GetComponent<Button>();
    }

    protected override void OnShow()
    {
        updateview();
    }

    private void updateview()
    {
        // Skips the rebuild while the panel is hidden.
        if (!Visible) return;
        GameObject frame = FindChild("圣诞树/赠送おお/Panel");
        equip_ext.SetEquipBoxNoTips(frame.FindChild("spr_khung1"), base_info.id, 1, 0, 2);
        m_input.MinValue = 1;
        // The maximum is the smaller of the held stack and the gift limit; for example, 7 held
        // with a limit of 5 gives 5.
        m_input.MaxValue = ch_info.stack_num > base_info.gift_exchange_limit ? base_info.gift_exchange_limit : ch_info.stack_num;
        // Resets to 1 on every show, so an earlier choice does not carry over.
        m_input.Value = 1;

        frame.FindChild("name").SetText(base_info.intro);

        updatebtnstate();

        equip_ext.SetEquipTitle(frame.FindChild("title"), base_info);
    }

    protected override void OnClick(string id)
    {
        if (id == "Title/close")
        {
            string extra_msg = FindChild("圣诞树/赠送おお/Panel/num/InputField").GetComponent<UnityEngine.UI.InputField>().text;
            // The sent id comes from this lookup by the held item's equip id, not from base_info.
            var ei = DB.EquipBaseMap[ch_info.equip_id];
            PluginMM.christmas.model.SendPutGift(boxid, ei.id, m_input.Value, ch_info.ch_equip_id, extra_msg);
            Hide();
        }
        else if (id == "圣诞树/赠送おお/frame")
        {
            // Jumps to the cap set in updateview.
            m_input.Value = m_input.MaxValue;
        }
    }
    void updatebtnstate()
    {
        int number = m_input.Value;
    }

    protected override void OnChange(string id)
    {
        if (id == "圣诞树/赠送おお/Panel/num/Slider" )
        {
            updatebtnstate();
        }
    }
}
