/*
 * A panel that sets two localized labels on init. Its open button shows the mystery shop and hides
 * the panel, and its go button only hides it.
 */
using mygui2;
using entity;
using UnityEngine.UI;

public class MysteryShopOpenPanel : MyPanel2
{
    protected override void OnInit()
    {
        FindChild("ShopOpenViewItem/img_green_head/text_info").SetText(Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(370083)));
        FindChild("right_panel/right_bg/mask_effect/text_title").SetText(Lang.GetString(JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(370084)));

    }

    protected override void OnShow()
    {
        updateview();
    }

    void updateview()
    {

    }

    protected override void OnClick(string id)
    {
        switch (id)
        {
            case "btn_open":
                // The mystery shop is shown before this panel hides.
                PluginMM.shop.ShowMyster();
                Hide();
                break;
            case "btn_go":
                Hide();
                break;

        }

        

    }


}
