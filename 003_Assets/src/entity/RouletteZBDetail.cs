/************************************************************
 *  装备抽奖装备物品 luck_roulette_zb_detail 
 ************************************************************/

namespace entity {
public class RouletteZBDetail
{
	/**
	 * int map表
	 */
	public int id;
	
	
	/**
	 * mapicon指向的某装备奖励
	 */
	public int item_id;
	
	
	/**
	 * 这组组合第1个装备
	 */
	public int equip_id_1;
	
	
	/**
	 * 这组组合第2个装备
	 */
	public int equip_id_2;
	
	
	/**
	 * 这组组合第3个装备
	 */
	public int equip_id_3;
	
	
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
		 * 品质
		 */
	public int quality;
}
	
}
