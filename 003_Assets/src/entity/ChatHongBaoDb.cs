namespace entity
{
	/// <summary>
	/// 聊天红包对象
	/// </summary>
	public class ChatHongBaoDb
	{
		/// <summary>
		/// 红包id
		/// </summary>
		public int id;
		public string unique_key;
		public string nick;
		/// <summary>
		/// 聊天内容
		/// </summary>
		public string chat_content;
		/// <summary>
		/// 聊天类型
		/// </summary>
		public int chat_type;
		/// <summary>
		/// 共计金币
		/// </summary>
		public int gold_num;
		/// <summary>
		/// 共计总引数
		/// </summary>
		public int hongbao_num;
		/// <summary>
		/// 所有被领走金币的人的unique_key列表，用以检查等重复性，逗号分割
		/// </summary>
		public string unique_key_golds;
		/// <summary>
		/// 过期时间
		/// </summary>
		public string expire_sec;
		/// <summary>
		/// 排序id（1：金币红包优先，2：银币红包优先，3:雷魂红包优先，数值越小，越优先显示）
		/// </summary>
		public int sort_id;
		/// <summary>
		/// 装备ID
		/// </summary>
		public int equip_id;
	}
}
