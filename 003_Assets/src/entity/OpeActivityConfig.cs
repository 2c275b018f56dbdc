/*
 * Gathers fixed numeric settings for operational activities as constants, declares untyped
 * instance fields that this class never assigns (so each starts as null), and builds one shared
 * lookup table once, in the static constructor, before the class is first used.
 */
using System;
using System.Collections;


namespace entity
{
public class OpeActivityConfig {
	public const Int32 redgodd_equipid = 21010835;
	public const Int32 redgodd_id1 = 113;
	public const Int32 redgodd_id10 = 122;
	public const Int32 redgodd_id9 = 121;
	public const Int32 redgodd_id7 = 119;
	public const Int32 voucher_top_player_num = 10;
	public const Int32 redgodd_id4 = 116;
	public const Int32 redgodd_top_player_num_max = 50;
	public const Int32 redgodd_top_player_num = 10;
	public const Int32 goldegg_top_player_num_max = 50;
	public const Int32 redgodd_id8 = 120;
	public const Int32 eday7_ope_act_id_mubao = 5000200;
	public const Int32 redgodd_id3 = 115;
	public const Int32 redgodd_id6 = 118;
	public const Int32 redgodd_id5 = 117;
	public const Int32 redgodd_id2 = 114;
	public const Int32 voucher_top_player_num_max = 50;
	public const Int32 goldegg_top_player_num = 10;
	public const Int32 day_sec = 86400;    // 一天的秒数
	public object rand_drop_cond_confs;
	public object voucher_top_gold_mins;
	public object fix_activitys_confs;
	public object global_voucher_top_gold_mins;
	/// <summary>
	/// Shared by all instances, with string keys and boxed Int32 values, so a lookup needs a string
	/// key and a cast of the result.
	/// </summary>
	public static Hashtable voucher_top_activity_ids;
	public object goldegg_id_2_petid;
	public object needBroadCostEquipId;
	public object redgodd_randomrewards;
	public object en_fix_activitys_confs;
	public object redgodd_give_every_time;
	public object eday7_ope_act_ids;
	public object global_consume_top_gold_mins;
	/// <summary>
	/// Hashtable.Add throws on a duplicate key, so keys must stay distinct or type initialization
	/// fails.
	/// </summary>
	static OpeActivityConfig()
	{
		Hashtable ids = new Hashtable();
		ids.Add("46304", 5095000);
		ids.Add("46332", 5099990);
		ids.Add("46350", 5090000);
		ids.Add("46360", 5098000);
		ids.Add("46376", 5000100);
		// Published only after every entry is added, so readers never see a half-filled table.
		OpeActivityConfig.voucher_top_activity_ids = ids;
	}
}
}
