namespace obj
{
    /// <summary>
    /// 角色的外观
    /// </summary>
    public class RoleAppear : ObjAppear
    {
        public int body_layer;

        // 角色的身体是它的衣服 (外观数据的 res_id 总是 0)
        protected override int GetBodyResId()
        {
            RoleAppearData data = _appear_data as RoleAppearData;
            if (data == null)
                return base.GetBodyResId();
            return ObjUtils.GetRoleResId(data.avatar_id, data.gender, data.prof, 0, false, data.cloth_color);
        }
    }
}
