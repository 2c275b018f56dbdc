using System.Collections;

/************************************************************
 *  转运宝箱 luck_roulette_bx 
 ************************************************************/

namespace entity {
public class RouletteLuckBx
{
	/**
	 * id
	 */
	public int id;

	
	/**
	 * 对应转运趣区号id
	 */
	public int bx_sort_id;


	/**
	 * int 抽中几个兑换装备
	 */
	public int times;


	/**
	 * 装备概率 Pitemid_1=0.5, Pitemid_2=0.5
	 */
	public Hashtable equips;
	
		
}
	
}
