// Effect resources BabelControl plays on the result (the resource name is its own name).
static class ResPathDefine
{
    public const string eft_fail = "eft_fail";
    public const string eft_wintitle = "eft_wintitle";
}
