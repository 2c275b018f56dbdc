using System.Collections;

namespace entity
{
public class BabelBase{
    public int id; //剧情副本ID        
    public int scene_id; //场景ID        
	public Hashtable reward; //通过奖励    
	public int montser_id_xuezu; //战神峰    
	public int montser_id_fashi; //圣女峰    
	public int montser_id_zhanshi; //疾风峰    
	public string question_ids; //考验答案    
	public int is_boss; //是否BOSS层    
	public int jump_fc; //战力阈值跳过    
	public int multi_reward_min; //最低多倍领取    
	public int multi; //倍数    
	public int first_win_gold; //第一次击败奖励    
	public int entry_fc; //进入推荐战力    
}
}
