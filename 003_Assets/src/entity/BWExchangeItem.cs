namespace entity
{
    public class BWExchangeItem
    {
        public int id; //唯一ID        
        public int money_type; //货币种类        
        public int money_num; //单次兑换物品的铜钱数        
        public int need_eid; //宝物编号        
        public int get_eid; //物品编号        
        public int is_exh; //是否兑换    
    }
} //膜拜兑换一览表
