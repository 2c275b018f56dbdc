// 场景对象的查找
public static class ObjectManager
{
    // 自己 (主角), 宠物跟随的主人
    public static ObjBehaviour GetMasterSelf()
    {
        return PluginMM.mainRole.GetMainRole();
    }
}
