// 语言表键名（Lang.GetString 的 key；values not fixed by the code）
public static class LangKey
{
    public const string COMMON_CANCEL = "COMMON_CANCEL";
    public const string COMMON_CONFIRM = "COMMON_CONFIRM";
    public const string DHHTOLLGATE_BUYDHH_TIP = "DHHTOLLGATE_BUYDHH_TIP";
    public const string DHHTOLLGATE_ENTRY_FC_TIP = "DHHTOLLGATE_ENTRY_FC_TIP";
    public const string DHHTOLLGATE_INFO = "DHHTOLLGATE_INFO";
    public const string DHHTOLLGATE_LEAVE_TIMES = "DHHTOLLGATE_LEAVE_TIMES";
    public const string DHHTOLLGATE_OPENCHAPTER_TIP = "DHHTOLLGATE_OPENCHAPTER_TIP";
    public const string DHHTOLLGATE_RAID_ANIM_REWARD = "DHHTOLLGATE_RAID_ANIM_REWARD";
    public const string GoddessAddMakeup = "GoddessAddMakeup";
    public const string GoddessExtendResult = "GoddessExtendResult";
    public const string InviteCode_DispFormater = "InviteCode_DispFormater";
    public const string InviteCode_Empty = "InviteCode_Empty";
    public const string InviteCode_NotEnoughRoleLevel = "InviteCode_NotEnoughRoleLevel";
    public const string PanelInvite_CopySuc = "PanelInvite_CopySuc";
    public const string PanelInvite_FriendSlotLevel = "PanelInvite_FriendSlotLevel";
    public const string PanelInvite_Help_Content = "PanelInvite_Help_Content";
    public const string PanelInvite_Help_Title = "PanelInvite_Help_Title";
    public const string PanelInvite_InviteeNum = "PanelInvite_InviteeNum";
    public const string PanelInvite_NoNewFriend = "PanelInvite_NoNewFriend";
    public const string SHOP_GOLD_AMOUNT_NUM = "SHOP_GOLD_AMOUNT_NUM";
    public const string SHOP_MONTHCARD_EXPIRED = "SHOP_MONTHCARD_EXPIRED";
    public const string SHOP_TITLE_ARTIFICAL = "SHOP_TITLE_ARTIFICAL";
    public const string SpecialStory_Btn_Not = "SpecialStory_Btn_Not";
    public const string SpecialStory_Btn_V = "SpecialStory_Btn_V";
}
