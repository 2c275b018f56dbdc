using System.Collections;

// 每一项目标的基础数据
namespace entity
{
	public class TargetBase
	{
		public int id;					// 间隔1000id的增加，对应于制定的称号id
		public int peerage;				// 爵位等级(用于显示)
		public int open_level;			// 开启等级
		public string title_m;			// 称号名称男
		public string title_f;			// 称号名称女
		public float fight_hp_add;		// 战斗中hp加成
		public float nei_hp_add;		// 室内合体hp加成
		public float wai_hp_add;		// 野外合体hp加成
		public Hashtable fight_addi_effect;	// 战斗属性加成
		public int title_reward;		// 称号奖励
	}
}
