namespace entity
{
	/// <summary>
	/// Holds the purchase time for one gift, along with the status of its free reward and its
	/// voucher reward.
	/// </summary>
	public class VoucherGiftGroupInfo
	{
		public int gift_id;
		public string ext_value1;
		public int voucher_amount;
		public int purchased_time;
		public int free_reward_status;
		public int voucher_reward_status;
	}
}
