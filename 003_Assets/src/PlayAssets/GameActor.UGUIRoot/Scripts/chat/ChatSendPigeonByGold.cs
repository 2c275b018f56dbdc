/*
 * Confirmation panel for sending a pigeon message paid with gold: InitParam stores the text,
 * OnShow displays the cost, and OK sends it.
 */
using UnityEngine;
using UnityEngine.UI;
using mygui2;

public class ChatSendPigeonByGold : MyPanel2 {

	private string m_strTxt;

    /// <summary>
    /// Must be called before OK is clicked, otherwise m_strTxt is still null when sent.
    /// </summary>
    public void InitParam(string strTxt) {
        m_strTxt = strTxt;
    }
    protected override void OnInit() {
        
    }

    protected override void OnClick(string id) {
        // Close and Cancel both just close the panel without sending.
        if (id == "BtnClose") {
            PluginMM.chat_sys.CloseChatSendPigeonByGold();
        } else if (id == "BtnCancel") {
            PluginMM.chat_sys.CloseChatSendPigeonByGold();
        } else if (id == "BtnOK") {
            PluginMM.chat_sys.model.SendPigeonMsg(m_strTxt);
            // A checked choose toggle turns this prompt off, so the flag stores the toggle's
            // inverse.
            PluginMM.chat_sys.model.m_bShowSendByGoldDlg = !FindChild("choose", false, true).GetComponent<Toggle>().isOn;
            PluginMM.chat_sys.CloseChatSendPigeonByGold();
        }
    }

    protected override void OnShow() {
        // The cost shown is the price of equipment 21010019, formatted by GetConsumeTips.
        int nPrice = PluginMM.equipControl.model.GetEquipPrice(21010019);
        GameObject cost = FindChild("cost", false, true);
        mygui_ext.SetTextByArgs(cost, new object[] { TipsUtils.GetConsumeTips(nPrice, true) });
    }
}
