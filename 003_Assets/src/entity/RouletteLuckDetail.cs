/************************************************************
 *  转运币抽奖包明细 luck_roulette_detail 数学期望明细表 [期望期望一定要准确] 
 ************************************************************/

namespace entity {
public class RouletteLuckDetail
{
	
	/**
	 * id
	 */
	public int id;
	
	
	/**
	 * 抽中物品id
	 */
	public int item_id;
	
	
	/**
	 * 抽中装备id
	 */
	public int equip_id;
	
	
	/**
	 * 总转出次数 [必须等于区下总次数]，终端物品需要用转运币兑换 1次
	 */
	public int totel_times;
	
	
	/**
	 * 一次同类物品数量
	 */
	public int once_num;
	
	
	/**
	 * 终端物品组排序
	 */
	public int order_by;
	
	
	
	/**
	 * 概率, 分子
	 */
	public int weight;
	
	/**
	 * int 表devequip品质 ,
	 */
	public int quality;
		
}
	
}
