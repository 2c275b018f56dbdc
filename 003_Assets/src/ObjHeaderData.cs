/// <summary>
/// 物件头顶显示的数据（红名、杀人数）
/// </summary>
public class ObjHeaderData
{
    public int red_name;
    public int kill_num;
}
