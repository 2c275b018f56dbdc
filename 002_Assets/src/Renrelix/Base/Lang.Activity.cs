// Lang keys the activity and shop panels name by member: a key is the name itself (as Lang.MainUI.cs),
// and boshi is the text of its key, written straight in front of a price.
public static partial class Lang
{
    public const string TIP_RESOLVE_SUC = "TIP_RESOLVE_SUC";
    public static string boshi { get { return GetString("boshi"); } }
}
