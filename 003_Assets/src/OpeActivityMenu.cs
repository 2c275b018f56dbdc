/// <summary>
/// Holds the settings of one operations-activity menu entry, and treats two entries with the same
/// id as equal, including as keys in hash-based collections.
/// </summary>
public class OpeActivityMenu
{
	public int id;

	public string title;

	public int stime;

	public int etime;

	public int order_by;

	public int panel_type_id;

	public int func_open_id;

	public bool is_fetch_finished;

	public bool is_has_redflag;

	public int ope_gourp_id;

	public int one_act_item_id;

	public bool is_new;

	public int diy_open_id;

	// 红色女神 (砸蛋) 活动的默认菜单项; OpeActivityPanel 以 panel_type_id 22 开它
	public static OpeActivityMenu Egg = new OpeActivityMenu { panel_type_id = 22 };

	public override bool Equals(object other)
	{
		OpeActivityMenu menu = other as OpeActivityMenu;
		// Null or a non-menu argument is never equal; every field except id is ignored.
		return menu != null && id == menu.id;
	}

	public override int GetHashCode()
	{
		// Agrees with Equals, which compares only id.
		return id;
	}
}
