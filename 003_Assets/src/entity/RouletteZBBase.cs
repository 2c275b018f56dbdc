/*
 * Plain data holder for one equipment-roulette base row: an equipment to show, its count, a
 * currency flag and three display lists.
 */
using System.Collections;

/************************************************************
 *  装备抽奖基础表 luck_roulette_zb_base 
 ************************************************************/

namespace entity {
/// <summary>
/// No field is validated here, and is_use_gold is an int flag rather than a bool.
/// </summary>
public class RouletteZBBase
{
	
	/**
	 * int
	 */
	public int id;
	
	
	/**
	 * 控制显示的装备
	 */
	public int equip_id;
	
	
	/**
	 * 控制显示的装备件数
	 */
	public int equip_num;
	
	
	
	
	/**
	 * 是否使用 绑金代替转运币
	 */
	public int is_use_gold;
	
	
	/**
	 * 第1个控制物品显示
	 */
	public ArrayList show_ids_1;
	
	
	/**
	 * 第2个控制物品显示
	 */
	public ArrayList show_ids_2;
	
	
	/**
	 * 第3个控制物品显示
	 */
	public ArrayList show_ids_3;
		
}
	
}
