namespace entity
{
	public class CharacterListBase
	{
		/// <summary>
		/// 角色全局标示
		/// </summary>
		public long gcid;
		/// <summary>
		/// 头像数据
		/// </summary>
		public int picture;
		/// <summary>
		/// 性别
		/// </summary>
		public int gender;
		/// <summary>
		/// 昵称
		/// </summary>
		public string nick;
		/// <summary>
		/// 发色
		/// </summary>
		public int hair_color;
		/// <summary>
		/// 发型
		/// </summary>
		public int hairstyle;
		/// <summary>
		/// 衣服颜色
		/// </summary>
		public int cloth_color;
		/// <summary>
		/// 等级
		/// </summary>
		public int level;
		/// <summary>
		/// vip等级
		/// </summary>
		public int vip;
		/// <summary>
		/// 职业
		/// </summary>
		public int prof;
		/// <summary>
		/// 装备宠物剑：1 剑，0 宠物
		/// </summary>
		public int weaponid;
		/// <summary>
		/// 雷魂衣服form_id
		/// </summary>
		public int avatar_id;
		/// <summary>
		/// 骑宠id
		/// </summary>
		public int horse_id;
		/// <summary>
		/// 染色的翅膀equip_id
		/// </summary>
		public int wing_equip_id;
		/// <summary>
		/// 龙魂星级
		/// </summary>
		public int star_level;
		/// <summary>
		/// 封号类型
		/// </summary>
		public int ban_type;
		/// <summary>
		/// 封号过期日期
		/// </summary>
		public string ban_expire;
		public string last_login_time;
		public string gang_title;
		public int ds_level;
		public string created;
	}
}
