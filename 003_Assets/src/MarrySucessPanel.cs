/*
 * Shows the result of an accepted marriage, using the model's marry_agree_data. It displays both
 * players' head images and names, a description built from the current server date and
 * marry_order_by, and a celebration effect. The requester and the accepter go into the self and
 * target slots according to the requester's gender.
 */
using UnityEngine;
using UnityEngine.UI;

class MarrySucessPanel : mygui2.MyPanel2 {

    LoversControl _lovers_ctrl;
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
    }

    private void UpdateUI ()
    {
        if (Visible == false) return;

        PackLovers.B2C_LOVERS_AGREE_MARRY  B2C_LOVERS_AGREE_MARRY_data = _lovers_ctrl.model.marry_agree_data;

        var obj_self_head = FindChild("self_head", false, true);
        var obj_target_head = FindChild("target_head", false, true);


        int head_id;
        int prof;
        int gender;

        int head_id2;
        int prof2;
        int gender2;

        string name;
        string name2;
        // When req_gender is 1, the requester fills the self slot (self_head and user_name) and
        // the accepter fills the target slot. Any other value swaps them, so placement follows
        // gender rather than which side the local player is on.
        if (B2C_LOVERS_AGREE_MARRY_data.req_gender == 1)
        {
            // Only the head ids are nullable here and fall back to 0; profession and gender are
            // used as given.
            head_id = B2C_LOVERS_AGREE_MARRY_data.req_head_id != null ? (int)B2C_LOVERS_AGREE_MARRY_data.req_head_id : 0;
            prof = B2C_LOVERS_AGREE_MARRY_data.req_prof;
            gender = B2C_LOVERS_AGREE_MARRY_data.req_gender;
            name = B2C_LOVERS_AGREE_MARRY_data.req_nick;

            head_id2 = B2C_LOVERS_AGREE_MARRY_data.agree_head_id != null ? (int)B2C_LOVERS_AGREE_MARRY_data.agree_head_id : 0;
            prof2 = B2C_LOVERS_AGREE_MARRY_data.agree_prof;
            gender2 = B2C_LOVERS_AGREE_MARRY_data.agree_gender;
            name2 = B2C_LOVERS_AGREE_MARRY_data.agree_nick;
        }
        else
        {
            head_id = B2C_LOVERS_AGREE_MARRY_data.agree_head_id != null ? (int)B2C_LOVERS_AGREE_MARRY_data.agree_head_id : 0;
            prof = B2C_LOVERS_AGREE_MARRY_data.agree_prof;
            gender = B2C_LOVERS_AGREE_MARRY_data.agree_gender;
            name = B2C_LOVERS_AGREE_MARRY_data.agree_nick;

            head_id2 = B2C_LOVERS_AGREE_MARRY_data.req_head_id != null ? (int)B2C_LOVERS_AGREE_MARRY_data.req_head_id : 0;
            prof2 = B2C_LOVERS_AGREE_MARRY_data.req_prof;
            gender2 = B2C_LOVERS_AGREE_MARRY_data.req_gender;
            name2 = B2C_LOVERS_AGREE_MARRY_data.req_nick;
        }

        mygui_ext.SetRawImage(obj_self_head, PluginMM.role.model.GetHeadPath(head_id, prof, gender));
        mygui_ext.SetRawImage(obj_target_head, PluginMM.role.model.GetHeadPath(head_id2, prof2, gender2));

        mygui_ext.SetText(FindChild("user_name", false, true), name);

        mygui_ext.SetText(FindChild("text_target_name", false, true), name2);

        // The date shown is the server's current date when the panel is drawn, formatted by
        // TimeUtils, not a time taken from the packet.
        string num_date = Lang.GetString("suc_marry_time", TimeUtils.Format_Date(TimeUtils.GetServerTimeAsDateTime()), B2C_LOVERS_AGREE_MARRY_data.marry_order_by);
        mygui_ext.SetText(FindChild("text_desc", false, true), num_date);


        // The effect plays again on every visible refresh of the panel.
        this.PlayEffect("ui_gongxichenggong_tx", this.gameObject, Vector2.zero, 5.0f, -5);
    }
}
