// 对象属性的配置数据
public class ObjAttrInfo
{
    public JsonInfo data = new JsonInfo();
}
