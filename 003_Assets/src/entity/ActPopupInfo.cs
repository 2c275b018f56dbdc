/*
 * Popup entry pairing an activity id with its sort order and module id.
 */
namespace entity
{
    public class ActPopupInfo
    {
        public int activity_id;//活动的ID        
        public int order_by;//活动排序        
        public int activity_model_id;// 活动的模块ID,保持UI局部名和backendActivity中模块Name一致    
    }
}
