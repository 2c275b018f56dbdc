// Lang members the PvP views (shengyu betting) name: each is the name itself, like the Lang.MainUI piece.
public static partial class Lang
{
    public const string Key_Error_PopupTip = "Key_Error_PopupTip";
}
