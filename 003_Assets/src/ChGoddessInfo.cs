using entity;

// 角色拥有的一个女神: PackGoddess.ChGoddess 的同名字段 (ConvertUtils.CopyProbufFields 复制) 加客户端算出的信息
public class ChGoddessInfo
{
	public int id;
	public int goddess_id;
	public int level;
	public int horse_id;
	public int horse_level;
	public int ch_tempid;   // 所在神殿 id
	public int placeid;     // 所在神殿的位置, GoddessPlace.NullPlace 为空闲
	public int fightforce;
	public bool redflag;
	public bool horse_redflag;
	public bool is_hidehole;   // 在神殿的隐藏位上 (效果减半)
	public GoddessBase baseinfo;
	public GoddessHoseBase horsebase;
}
