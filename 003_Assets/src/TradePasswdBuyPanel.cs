/*
 * Password prompt for a trade purchase. On show it writes desc into the prompt text. Pressing ok
 * sends trade_mall and the typed password through SendBuyBase, then hides the panel. desc and
 * trade_mall are read at show and click time, so they need to be set first.
 */
using UnityEngine;

using entity;
using mygui2;
internal class TradePasswdBuyPanel : MyPanel2
{
    TradeControl _trade_ctrl;
    public string desc;
    public entity.TradeMall trade_mall;
    protected override void OnInit()
    {

    }

    protected override void OnShow()
    {
      
        mygui_ext.SetText(base.FindChild("提示文字", false, true), this.desc);
        
    }

    protected override void OnHide()
    {
    }

    protected override void OnClick(string id)
    {
        string passwd_str = null;
        string click_id = id;

        switch(click_id)
        {
            case "ok":
            {
                passwd_str = mygui_ext.GetText(base.FindChild("password_text", false, true));
                _trade_ctrl.SendBuyBase(trade_mall, passwd_str);

                base.Hide();
                break;
            }
        }


    }
}
