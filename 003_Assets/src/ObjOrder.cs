// 对象收到的一条移动指令
public class ObjOrder
{
    public int order_id;
}
