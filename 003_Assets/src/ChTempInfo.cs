using System.Collections.Generic;
using entity;

// 角色的一个神殿: PackGoddess.Temple 的同名字段加客户端算出的信息
public class ChTempInfo
{
	public int id;
	public int temple_id;
	public int seat_num;
	public List<int> AllGod = new List<int>();   // 神殿里的女神 (Temple.goddesses)
	public int placeid;
	public int level;    // 隐藏位的等级, 0 没开
	public int idtop;    // 同一组神殿的第一个 id
	public bool redflag;
	public bool shengqi_redflag;
	public List<Shengqi_data> shengqi_list;
	public GoddessTemple baseinfo;
}
