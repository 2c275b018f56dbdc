namespace entity
{
    public class MallItem
    {

        ///buy_gold 
        public int buy_gold;
        ///buy_gold_add 
        public int buy_gold_add;
        ///buy_gold_add_times_limit 
        public int buy_gold_add_times_limit;

        ///ch_buy_cnt 
        public int ch_buy_cnt;
        ///ch_limit_type 
        public int ch_limit_type;
        ///equip_id 
        public int equip_id;
        ///id 
        public int id;
        ///is_hot 
        public int is_hot;
        ///item_key 
        public string item_key;
        ///once_num 
        public int once_num;
        ///order_by 
        public int order_by;

        ///rebate_end 
        public int rebate_end;
        ///rebate_equip_id 
        public int rebate_equip_id;
        ///rebate_gold 
        public int rebate_gold;

        ///rebate_start 
        public int rebate_start;
        ///sale_end 
        public int sale_end;
        ///sale_start 
        public int sale_start;

        ///sort_id 
        public int sort_id;
        ///srv_buy_cnt 
        public int srv_buy_cnt;
        ///srv_limit_cnt 
        public int srv_limit_cnt;
        ///srv_limit_type 
        public int srv_limit_type;
        ///use_voucher_gold 
        public int use_voucher_gold;
        ///vip0 
        public int vip0;
        ///vip1 
        public int vip1;
        ///vip10 
        public int vip10;
        ///vip11 
        public int vip11;
        ///vip12 
        public int vip12;
        ///vip2 
        public int vip2;
        ///vip3 
        public int vip3;
        ///vip4 
        public int vip4;
        ///vip5 
        public int vip5;
        ///vip6 
        public int vip6;
        ///vip7 
        public int vip7;
        ///vip8 
        public int vip8;
        ///vip9 
        public int vip9;
        ///vip_level 
        public int vip_level;
    }
}
