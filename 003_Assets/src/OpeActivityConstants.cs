/// <summary>
/// Lang keys of the operations activity pages: a key is the name itself (as Lang.MainUI.cs)
/// </summary>
public static class OpeActivityConstants
{
    public const string GO_GET_GIFT_TEXT = "GO_GET_GIFT_TEXT";
}
