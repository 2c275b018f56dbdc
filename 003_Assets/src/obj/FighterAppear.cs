namespace obj
{
    /// <summary>
    /// 怪物、宠物、女神等战斗物件的外观
    /// </summary>
    public class FighterAppear : ObjAppear
    {
    }
}
