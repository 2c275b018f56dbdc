// 界面控件名 (PreShowPanel 的 OnChange/OnClick 比较的 id): name-as-value
static class UiObj
{
    public const string FLAGBITMAP = "FLAGBITMAP";
    public const string bt_hero = "bt_hero";
}
