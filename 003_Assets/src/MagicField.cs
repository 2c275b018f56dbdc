// 魔法列表的一项
public class MagicField
{
    public string id;
}
