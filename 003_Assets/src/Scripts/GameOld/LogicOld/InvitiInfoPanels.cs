/*
 * Lifecycle and click handling for the invitee list panel. OnShow subscribes to invitee updates
 * and draws once, and OnHide removes that handler. A chat button click reads the invitee that
 * SetInviteeItemData attached to the button. It builds a global id from the invitee's area and
 * cid, picks the default portrait for their profession and gender, and opens a private chat.
 */
using System.Runtime.CompilerServices;
using entity;
using mygui2;

internal partial class InviteeListPanel : MyPanel2
{
    /// <summary>
    /// 邀请码控制器
    /// </summary>
    private InviteCodeControl _invite_code_ctrl;
    
    /// <summary>
    /// 特殊奖励控制器
    /// </summary>
    private RewardSpecialControl _reward_special_ctrl;
    /// <summary>
    /// 处理面板初始化事件
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnInit()
    {
    }

    /// <summary>
    /// 处理面板显示事件
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnShow()
    {
        _invite_code_ctrl.model.InviteeUpdateEvent += InviteeUpdateEvent;
        UpdateUI();
    }

    /// <summary>
    /// 处理面板隐藏事件
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnHide()
    {
        _invite_code_ctrl.model.InviteeUpdateEvent -= InviteeUpdateEvent;
    }

    /// <summary>
    /// 处理物体点击事件
    /// </summary>
    /// <param name="id"></param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnClick(string id)
    {
        base.OnClick(id);
        if (id == "btn_chat")
        {
            // _cur_sender is the clicked object; the chat button is only shown on rows whose cid
            // is a real player.
            InviteCodeInvitee invitee = mygui_ext.GetData(_cur_sender) as InviteCodeInvitee;
            ulong chat_cid = ObjUtils.GetGcid(invitee.invitee_area_id, invitee.invitee_cid);
            HeadPortraitBase prof_info = PluginMM.role.model.GetDefaultHeadInfo(invitee.invitee_prof, invitee.invitee_gender);
            int head_id = prof_info.id;

            PluginMM.chat_sys.OpenChatSecret(chat_cid, invitee.invitee_guid, invitee.invitee_nick, invitee.invitee_vip, invitee.invitee_gender, invitee.invitee_prof, head_id);
        }
    }
}
