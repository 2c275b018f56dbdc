/// <summary>
/// Lang keys the consume toplist page names by member: a key is the name itself (as Lang.MainUI.cs);
/// the total-gold label is the text of its key, written straight in front of the sum; HTML_BREAK is the rich-text line break.
/// </summary>
public static class LangConstants
{
    public const string CONSUME_CTOP_MY_RANK_TEXT = "CONSUME_CTOP_MY_RANK_TEXT";
    public const string TOPLIST_RANK_NO_LIST = "TOPLIST_RANK_NO_LIST";
    public const string HTML_2 = "HTML_2";
    public const string USE_VOUCHER_GET_TIP = "USE_VOUCHER_GET_TIP";
    public const string GOTO_RANK = "GOTO_RANK";
    public const string HTML_BREAK = "<br>";
    public static string CONSUME_CTOP_MY_TOTAL_CGOLD_TEXT { get { return Lang.GetString("CONSUME_CTOP_MY_TOTAL_CGOLD_TEXT"); } }
}
