// Lang keys the main UI and the daily task panels name by member: each key is the name itself,
// as their sibling calls write such keys (Lang.GetString("UI_DAILYTASK_TIPS_ITEM")).
public static partial class Lang
{
    public const string Str_AutoPlay1 = "Str_AutoPlay1";
    public const string Str_AutoPlay2 = "Str_AutoPlay2";
    public const string TASK_CLOCK_TIP_CARD_GAIN_DESC_NEW_I = "TASK_CLOCK_TIP_CARD_GAIN_DESC_NEW_I";
    public const string TASK_CLOCK_TIPS_REWARD_GAIN_NEW_I = "TASK_CLOCK_TIPS_REWARD_GAIN_NEW_I";
    public const string TASK_CLOCK_TIPS_REWARD_NEW_II = "TASK_CLOCK_TIPS_REWARD_NEW_II";
    public const string UI_DAILYTASK_TIPS = "UI_DAILYTASK_TIPS";
    public const string TEXT_CLOSETASK = "TEXT_CLOSETASK";
    public const string FORMATE_TEXT_2 = "{0}";   // format of the progress text (string.Format(.., title)); value not fixed by the code
}
