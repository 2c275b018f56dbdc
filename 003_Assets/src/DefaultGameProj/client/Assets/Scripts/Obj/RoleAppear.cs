namespace obj
{
    /// <summary>
    /// 角色的外观
    /// </summary>
    public class RoleAppear : ObjAppear
    {
        public int body_layer;
    }
}
