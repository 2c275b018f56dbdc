using System.Collections.Generic;

// 另一种混淆器的字符串解码：hz.ib7rudf(段) 取一段字符串，p57jbjf(编号, 校验) 取其中一条。
// 表里只有协议消息用到的包名、消息名 (由各消息所在的命名空间、类名得来)；表里没有的返回 "<hz#段:编号>"
public class hz
{
	private static readonly Dictionary<long, string> _table = new Dictionary<long, string>
	{
		{ Key(1036648899, 1034978244), "PKM2C_SHENGCUN_FIN_ZHANLING" },
		{ Key(1036648899, 1034978304), "PackShengcun" },
		{ Key(1036573965, 1034902244), "PKM2C_SHENGCUN_STOP_ZHANLING" },
		{ Key(1036573965, 1034902304), "PackShengcun" },
		{ Key(-498617499, -500154148), "C2PKM_SHENGCUN_FIN_ZHANLING" },
		{ Key(-498617499, -500154208), "PackShengcun" },
		{ Key(-498773466, -500310364), "C2PKM_SHENGCUN_STOP_ZHANLING" },
		{ Key(-498773466, -500310424), "PackShengcun" },
		{ Key(-330255531, -331399584), "believe_shenqi" },
		{ Key(-330255531, -331399644), "PackShenqi" },
		{ Key(-330197335, -331263780), "one_shenqi" },
		{ Key(-330197335, -331263720), "PackShenqi" },
		{ Key(-330582520, -329038676), "xilian" },
		{ Key(-330582520, -329038736), "PackShenqi" },
	};

	private readonly int _seg;

	private hz(int seg)
	{
		_seg = seg;
	}

	private static long Key(int seg, int id)
	{
		return ((long)seg << 32) | (uint)id;
	}

	public static object ib7rudf(int seg)
	{
		return new hz(seg);
	}

	public string p57jbjf(int id, int check)
	{
		string str;
		if (_table.TryGetValue(Key(_seg, id), out str))
			return str;
		return "<hz#" + _seg + ":" + id + ">";
	}
}
