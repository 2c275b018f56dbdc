using System.Collections.Generic;
namespace entity
{
	public class CharacterSlave
	{
		/// <summary>
		/// cid
		/// </summary>
		public long character_id;
		/// <summary>
		/// player_id
		/// </summary>
		public uint player_id;
		/// <summary>
		/// 昵称
		/// </summary>
		public string nick;
		/// <summary>
		/// 经验值
		/// </summary>
		public int slave_exp;
		/// <summary>
		/// 最近验证付出时间
		/// </summary>
		public int last_devote_exp_time;
		/// <summary>
		/// 徒弟类型，0:正常徒弟；1:金牌徒弟
		/// </summary>
		public int slave_type;
		/// <summary>
		/// 徒弟类型过期时间
		/// </summary>
		public int slave_type_expire;
		/// <summary>
		/// 安全过期时间
		/// </summary>
		public int safe_expire;
		/// <summary>
		/// 变蚩过期时间
		/// </summary>
		public int bianchi_expire;
		/// <summary>
		/// 逃亡过期时间
		/// </summary>
		public int taohao_expire;
		public int master_cid;
		public string master_nick;
		/// <summary>
		/// 统计
		/// </summary>
		public SlaveCounters counters;
		/// <summary>
		/// 按时间倒序
		/// </summary>
		public string my_losers;
		/// <summary>
		/// 仇人
		/// </summary>
		public string my_enemys;
		public string my_slaves;
		/// <summary>
		/// 消息列表
		/// </summary>
		public string msg_list;
		/// <summary>
		/// 我的叛徒
		/// </summary>
		public List<SlaveMyLoser> arr_loser = new List<SlaveMyLoser>();
		/// <summary>
		/// 仇人
		/// </summary>
		public List<SlaveMyEnemy> arr_enemy = new List<SlaveMyEnemy>();
		/// <summary>
		/// 我的徒弟
		/// </summary>
		public List<SlaveMySlave> arr_slave = new List<SlaveMySlave>();
		/// <summary>
		/// 师门战力
		/// </summary>
		public int master_fight_capacity;
		/// <summary>
		/// 师门性别
		/// </summary>
		public int master_gender;
		/// <summary>
		/// 师门职业
		/// </summary>
		public int master_prof;
		/// <summary>
		/// 是否显示特效光环 1：显示           0：不显示 
		/// </summary>
		public int is_display_texiao;
		/// <summary>
		/// 师门 雷魂衣回武器EID
		/// </summary>
		public int master_wuqi_eid;
		/// <summary>
		/// 师门 雷魂衣回衣服AVATARID
		/// </summary>
		public int master_yifu_avatar_eid;
		/// <summary>
		/// 师门雷魂武器
		/// </summary>
		public int master_qihun_wuqi;
		/// <summary>
		/// 师门雷魂衣服
		/// </summary>
		public int master_qihun_yifu;
	}
}
