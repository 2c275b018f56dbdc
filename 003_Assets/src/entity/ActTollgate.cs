namespace entity
{
    public class ActTollgate
    {
        public int id;//副本ID        
        public int batch_id; //批次ID（同一批只允许进入一个）        
        public int order_by;//排序,0 读失败        
        public int cost_vit;//消耗的体力，这个值是多少就不能改了，服务端要验证体力        
        public int recommend_fc;//推荐战斗力        
        public int pre_scene_id;//被挑战场景        
        public int scene_id;//进入队列场景        
        public System.Collections.ArrayList rewards;//通关奖励        
        public int res_id;//对应的美术资源包ID        
        public string npc_dialog;//副本入口npc对话内容    
    }
}
