/// <summary>
/// Plain data holder with five public fields and no behavior.
/// </summary>
public class ChAreaInfo
{
    public int pid;
    public string area_sign;
    public int area_zone;
    public long area_login_time;
    public string area_login_date;
}
