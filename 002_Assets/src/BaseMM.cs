/// <summary>
/// Static holder of the loader's shared controller instances. Each is created by a field
/// initializer before the class is first used, and callers reach it through these public fields.
/// </summary>
public static class BaseMM
{
    public static BaseLoaderControl base_loader = new BaseLoaderControl();
    public static BigLoadingControl big_loading = new BigLoadingControl();
    public static LoginControl login = new LoginControl();
    public static ReportControl report = new ReportControl();
    public static QualityControl quality = new QualityControl();
    public static NoticeControl notice = new NoticeControl();
    public static SDKControl sdk = new SDKControl();
}
