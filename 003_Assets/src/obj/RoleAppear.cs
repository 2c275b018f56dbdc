using UnityEngine;

namespace obj
{
    /// <summary>
    /// 角色的外观
    /// </summary>
    public class RoleAppear : ObjAppear
    {
        // 场景中身体模型的层 (ObjBehaviour 设): 主角 22, 其他角色 20 (点选物件的射线只打 20 层, 见
        // ObjectControl.FindObjByScreenPos); 没设 (0) 的外观 (界面里的模型) 保留模型自己的层
        public int body_layer;

        protected override void OnBodySet(GameObject body)
        {
            if (body_layer != 0)
                GameObjectUtils.SetLayerRecursively(body, body_layer);
        }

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
