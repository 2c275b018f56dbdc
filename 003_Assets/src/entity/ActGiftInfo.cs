/*
 * Gift pack record with one extra string field, a platform voucher amount, and purchase and claim
 * times stored as ints.
 */
namespace entity
{
    public class ActGiftInfo
    {
        public int gift_id;//礼包ID        
        public string ext_value1;//扩展字段1        
        public int voucher_amount;//平台币数量        
        public int purchased_time; //第三方兑换时间        
        public int reward_time; //领取时间    
    }
}
