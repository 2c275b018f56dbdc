// Activity ids (ActiveBase.id) of the divine-beast activities in label type 1014.
// Values not fixed by the code: three distinct ids.
public static class AnnounceData
{
    public const int SHENSHOU_UPGRADE = 10141;
    public const int SHENSHOU_COMPOSE = 10142;
    public const int SHENSHOU_DANLIAN = 10143;
}
