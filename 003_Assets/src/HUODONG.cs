// Activity label type of the gift-sending activity (ActiveBase.label_type); value not fixed by the code,
// distinct from the other label types WanfaMainPanel switches on.
public static class HUODONG
{
    public const int HUODONG_GIFT_SEND = 1012;
}
