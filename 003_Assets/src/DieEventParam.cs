/// <summary>
/// 物件死亡事件（ObjectControl.ObjAnimDeadEvent）的参数
/// </summary>
public struct DieEventParam
{
    public ObjBehaviour dead_obj;
    public ObjBehaviour killer;
}
