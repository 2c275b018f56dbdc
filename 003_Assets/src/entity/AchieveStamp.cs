namespace entity
{
    public class AchieveStamp
    {
        public int id; //主键    
        public string name; //成就名    
        public int top_type; //大类    
        public string type_name; //大类名字    
        public int open_function_id;//对应开启的功能    
        public int achieve_id;//对应的成就ID    
        public int achieve_lv;//需要赋值该值才能完整标示    
        public string cond; //成就条件    >=  >    
        public int cond_value; //成就条件数    
        public int cond_value2; //成就条件数2    
        public System.Collections.ArrayList rewards; //奖励,精确到64级功法    
    }
}
