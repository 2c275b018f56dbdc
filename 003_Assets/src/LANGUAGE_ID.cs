// Language ids of BuilderConfig.lang_id (WorldConfig.GetSdkLangId: "cn" is zh-cn).
static class LANGUAGE_ID
{
    public const string ZH_CH = "cn";
}
