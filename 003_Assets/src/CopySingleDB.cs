// Activity label types (ActiveBase.label_type) of the copies, as WanfaMainPanel switches on them.
// Values not fixed by the code: distinct, beside the literal types 1013, 1014, 1016 the switch also uses.
public static class CopySingleDB
{
    public const int ELITE_SINGLE_COPY = 1010;
    public const int COMMON_SINGLE_COPY = 1011;
    public const int STORY_COPY = 1017;
    public const int ELITE_BEGIN_MONEYFIGHT = 1018;
    public const int ELITE_BEGIN_LIFERACE = 1019;
    public const int ELITE_COPY = 1020;
    public const int COMMON_COPY = 1021;
    public const int DAILY_COPY = 1022;
    public const int RANK_LEVEL_COPY = 1023;
    public const int ELITE_BEGIN_NORMRACE = 1024;
    public const int MID_AUTUMN_COPY = 1028;
    public const int GONGLUE_COPY = 1029;
}
