namespace entity
{
    public class BWExchangeBase
    {
        public int id; //唯一ID        
        public int[] bw_equip_ids; //宝物编号        
        public int proba; //概率        
        public int money_type; //货币种类        
        public int money_num; //单次兑换某宝物的铜钱数        
        public int open_ch_level; //开放最小装备        
    } //膜拜兑换一览表    
}
