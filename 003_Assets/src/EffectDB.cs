// Effects DHHTollgateControl plays when the drops fly into the drops panel (the resource name is its own name).
static class EffectDB
{
    public const string EB_XYW_FEIXING = "EB_XYW_FEIXING";
    public const string EB_XYW_KAIQI = "EB_XYW_KAIQI";
}
