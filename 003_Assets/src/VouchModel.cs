// The child ids VoucherPanel reads from VouchModel: named by themselves.
public static class VouchModel
{
    public const string Close_ID = "Close_ID";
}
