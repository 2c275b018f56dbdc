// Lang keys the activity and shop panels name by member: a key is the name itself (as Lang.MainUI.cs),
// and boshi is the text of its key, written straight in front of a price; lang holds the texts the route luck page
// shows by member (the text of the key of the same name).
public static partial class Lang
{
    public const string TIP_RESOLVE_SUC = "TIP_RESOLVE_SUC";
    public static string boshi { get { return GetString("boshi"); } }
    public const string OpeAct_MagicPea_Btn_Unlock = "OpeAct_MagicPea_Btn_Unlock";
    public const string OpeAct_MagicPea_Can_Fetch = "OpeAct_MagicPea_Can_Fetch";
    public const string OpeAct_MagicPea_CurFetchNeedGems = "OpeAct_MagicPea_CurFetchNeedGems";
    public const string OpeAct_MagicPea_Dont_Show_Vipmall = "OpeAct_MagicPea_Dont_Show_Vipmall";
    public const string OpeAct_MagicPea_IntroVIPPrerogative = "OpeAct_MagicPea_IntroVIPPrerogative";
    public const string OpeAct_MagicPea_Notice_Award_Has_Fetched = "OpeAct_MagicPea_Notice_Award_Has_Fetched";
    public const string OpeAct_MagicPea_Notice_Func_Ban = "OpeAct_MagicPea_Notice_Func_Ban";
    public const string OpeAct_MagicPea_Notice_Have_Get_Reward = "OpeAct_MagicPea_Notice_Have_Get_Reward";
    public const string OpeAct_MagicPea_Notice_Not_Buy = "OpeAct_MagicPea_Notice_Not_Buy";
    public const string OpeAct_MagicPea_Notice_Not_Reach = "OpeAct_MagicPea_Notice_Not_Reach";
    public const string OpeAct_MagicPea_Show_Vipmall = "OpeAct_MagicPea_Show_Vipmall";
    public const string OpeAct_VIP_VoucherExchange = "OpeAct_VIP_VoucherExchange";

    public static class lang
    {
        public static string guide__free { get { return GetString("guide__free"); } }
        public static string guide_msg_confirm { get { return GetString("guide_msg_confirm"); } }
    }
}
