// Lang members the guild / family views (juntuan top list, gang storage, jiazu) name: each is the name itself,
// like the Lang.MainUI piece. Language.cn.No_* are text the code does not hold.
public static partial class Lang
{
    public const string LANG_192 = "LANG_192";
    public const string LANG_194 = "LANG_194";
    public const string LANG_269 = "LANG_269";
    public const string LANG_363 = "LANG_363";
    public const string LANG_364 = "LANG_364";
    public const string LANG_943 = "LANG_943";

    public static class KEY
    {
        public const string GANGSTORAGE_BAG_FULL = "GANGSTORAGE_BAG_FULL";
        public const string GANGSTORAGE_BAG_NO_ITEM = "GANGSTORAGE_BAG_NO_ITEM";
    }

    public static class Language
    {
        public static class cn
        {
            public const string No_142 = "No_142";
            public const string No_213 = "No_213";
        }
    }
}
