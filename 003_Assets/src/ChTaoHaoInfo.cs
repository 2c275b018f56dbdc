using entity;

// 套号(装扮)列表里的一个女神: PackGoddess.Goddess 的同名字段加客户端信息
public class ChTaoHaoInfo
{
	public int id;
	public bool is_reward;
	public int level;
	public int num;
	public bool haveGet;
	public bool redflag;
	public GoddessBase baseinfo;
}
