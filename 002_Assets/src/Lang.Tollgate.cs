// Lang members the tollgate sweep result panel (TollgateMiaoshaRewardPanel) names. The difficulty prefix is the one
// EventScenePassOKPanel spells out ("@instance_difficulty_" + difficulty), LangId_Cn is BuilderConfig's simplified-Chinese
// id; the others are the name itself, like the Lang.MainUI piece (the panel also shows some as plain label text).
public static partial class Lang
{
    public const string TollgateUI_Difficulty = "@instance_difficulty_";
    public const string LangId_Cn = "cn";
    public const string TollgateUI_RoleInfo = "TollgateUI_RoleInfo";
    public const string TollgateUI_RecommendInfo = "TollgateUI_RecommendInfo";
    public const string TollgateUI_Level = "TollgateUI_Level";
    public const string TollgateUI_ExpLabel = "TollgateUI_ExpLabel";
    public const string TollgateUI_ExpLabel_Cn = "TollgateUI_ExpLabel_Cn";
    public const string TollgateUI_EnterTollgate_Exp = "TollgateUI_EnterTollgate_Exp";
}
