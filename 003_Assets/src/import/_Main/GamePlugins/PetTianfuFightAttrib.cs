/// <summary>
/// Plain container of combat modifiers, most of them float rates or multipliers. Several come in
/// pairs of an unprefixed field and a pet_ field, and there is one bool flag and three int fields.
/// Its only behaviour is Clear, which sets every float field to 0 and the flag to false so the
/// object can be filled again. Clear leaves the int fields left_kill_add_num, pet_left_lill_add_num
/// and tfsm46 unchanged, so their values survive a reset.
/// </summary>
public class PetTianfuFightAttrib
{
	public float critical_hit_rate_perc;                //暴击率加成  
	public float pet_critical_hit_rate_perc;            //暴击率加成  
	public float bj_harm_perc_target;                   //宠物暴击加成目标
	public float pet_bj_harm_perc_target;               //宠物暴击加成目标
	public float hp_more_harm_perc_target;              //生命上限加成目标
	public float parry_rate_perc;                       //招架率加成（本方佣兵）
	public float pet_parry_rate_perc;                   //招架率加成（佣兵）
	public float harm_target_inc_buff_multi_physic;     //物理伤害倍增
	public float harm_target_inc_buff_multi_magic;      //魔法伤害倍增
	public float dodge_rate_perc;                       //闪躲率加成  
	public float pet_dodge_rate_perc;                   //闪躲率加成  
	public float harm_perc_in_beast;                    //兽域伤害加成
	public bool zibao_multi_attack_perc;               //忽略多过减少
	public float kill_add_hp_perc;                      //杀死一个敌方单位，自己增加生命百分比
	public int left_kill_add_num; 						//剩余杀敌加血次数
	public int pet_left_lill_add_num;                   //剩余杀敌加血次数
	public float parry_fanji_attack_perc;               //被招架后反击伤害
	public float pet_parry_fanji_attack_perc;           //被招架后反击伤害
	public float tf_fendan_harm_perc;
	public float tf_fendan_harm;
	public int tfsm46;                                  //职业转换
	
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void Clear()
	{
		critical_hit_rate_perc = 0f;
		pet_critical_hit_rate_perc = 0f;
		bj_harm_perc_target = 0f;
		pet_bj_harm_perc_target = 0f;
		hp_more_harm_perc_target = 0f;
		tf_fendan_harm_perc = 0f;
		parry_rate_perc = 0f;
		pet_parry_rate_perc = 0f;
		harm_target_inc_buff_multi_physic = 0f;
		harm_target_inc_buff_multi_magic = 0f;
		dodge_rate_perc = 0f;
		pet_dodge_rate_perc = 0f;
		harm_perc_in_beast = 0f;
		zibao_multi_attack_perc = false;
		kill_add_hp_perc = 0f;
		pet_parry_fanji_attack_perc = 0f;
		parry_fanji_attack_perc = 0f;
		tf_fendan_harm = 0f;
	}
}
