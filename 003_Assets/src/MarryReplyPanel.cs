/*
 * Shows an incoming marriage request that names the sender. Agree or refuse sends the matching
 * answer for the sender's req_cid through the lovers model, then hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;

class MarryReplyPanel : mygui2.MyPanel2 {

    LoversControl _lovers_ctrl;
    public PackLovers.B2C_LOVERS_APPLY_MARRY_TO_TARGET  mapply_from_sender_data;
    protected override void OnInit ()
    {
        
    }

    protected override void OnShow ()
    {
        UpdateUI();
    }

    protected override void OnHide ()
    {

    }

    protected override void OnClick(string id)
    {
        if (id == "btn_agree")
        {
            _lovers_ctrl.model.SendMarryAgree(mapply_from_sender_data.req_cid);
            PlayHide();
        }
        else if (id == "btn_refuse")
        {
            _lovers_ctrl.model.SendMarrayRefuse(mapply_from_sender_data.req_cid);
            PlayHide();
        }
    }

    public override bool OnPressBack()
    {
        return true;
    }

    private void UpdateUI ()
    {
        // Returns early when the panel is not visible, so no text is written then.
        if (this.Visible == false) return;

        var obj_text_desc = FindChild("text_desc", false, true);
        // The sender's nick is wrapped in double quotes and passed as the argument of the
        // marry_reply string.
        var content = Lang.GetString("marry_reply", "\"" + mapply_from_sender_data.nick + "\"");
        mygui_ext.SetText(obj_text_desc, content);
    }
}
