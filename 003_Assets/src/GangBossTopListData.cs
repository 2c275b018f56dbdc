/// <summary>
/// 商会boss排行数据
/// </summary>
public class GangBossTopListData
{
    public int rank;
    public string nick;
    public long harm;
}
