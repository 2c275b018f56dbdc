/*
 * Shows an OK message built from the model's stored data. Clicking OK sends the model's request.
 */
using UnityEngine;

public class JichengControl : Control
{
    public JichengModel model;
    // 提示面板==============================
    public CommonMessagePanel _message_panel;

    public override void OnAppInit()
    {

    }

    public override void OnRestart()
    {
        _message_panel = null;
    }

    public void ShowJichengPanel()
    {
        // Reads model._jicheng directly. It must be non-null here, but it is cleared on restart
        // and by the reply to the request.
        _message_panel = CommonMessagePanel.ShowOk(Lang.GetString("JI_CHENG_TITLE"), Lang.GetString("JI_CHENG_INFO", model._jicheng.day_num, model._jicheng.area_vip), ClickJicheng);
    }

    public void ClickJicheng()
    {
        model.SendC2M_AREA_JI_CHENG_JICHENG();
    }
}
