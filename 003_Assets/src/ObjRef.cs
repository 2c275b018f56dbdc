// 按 aoi_id 引用一个场景对象: 对象还在时有效
public class ObjRef
{
    int _aoi_id;

    public ObjRef(int aoi_id)
    {
        _aoi_id = aoi_id;
    }

    public bool IsValid
    {
        get { return GetObj() != null; }
    }

    public ObjBehaviour GetObj()
    {
        return _aoi_id == 0 ? null : PluginMM.obj.GetObject(_aoi_id, false);
    }

    // 不再引用
    public static void UnRef(ObjRef obj_ref)
    {
        if (obj_ref != null)
            obj_ref._aoi_id = 0;
    }
}
