// Left-tab button ids of WanfaMainPanel the daily wanfa logic flags. Value not fixed by the code: its own name.
public static class DataConst
{
    public const string WANFA_CENTER_PANEL = "WANFA_CENTER_PANEL";
}
