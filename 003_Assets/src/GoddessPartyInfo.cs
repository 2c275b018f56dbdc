using entity;

// 女神派对里的一个女神 (PackGoddess.goddess_party 加所穿的衣服/姿势)
public class GoddessPartyInfo
{
	public int goddess_id;
	public int times;
	public int mark;
	public int sourceid;
	public int yifuid;
	public int zishiid;
	public GoddessBase baseinfo;
}
