/// <summary>
/// Plain data record of integer ids plus parameter and tips strings, with no behavior.
/// </summary>
public class QiYuBase
{
    public int id;
    public int target_id;
    public int sort_id;
    public string param;
    public int partical_id;
    public string tips;
}
