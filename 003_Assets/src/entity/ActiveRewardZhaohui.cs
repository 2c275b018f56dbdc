namespace entity
{
    /// <summary>
    /// 活动找回奖励配置，文本ZhaoHuiGoldCost.lua
    /// </summary>
    public class ActiveRewardZhaohui
    {
        public int id;//因为涉及到半价优惠，用这个值      
        public string active_title;//活动名称      
        public int buy_type;//购买方式：1：免费；2：元宝      
        public int price;//购买方式：单价（元宝）      
        public int is_price_mul_value; //说明：是否乘数量计算总价：1：是；0：否      
        public float free_radius; //说明：免费战力自定义之1      
        public string tips; //什么条件下是免费找回      
        public int order_by; //排序字段      
    }
}
