using System.Collections.Generic;

// 另一种混淆器的字符串解码：ScriptEncode.Get("密文") 取回原字符串。密钥未知，
// 表里只有协议消息用到的包名、消息名 (由所在的命名空间、类名得来) 和字段名 (字段号与属性的先后、类型一一对应)；
// 表里没有的返回 "<ScriptEncode:密文>"
public static class ScriptEncode
{
	private static readonly Dictionary<string, string> _table = new Dictionary<string, string>
	{
		// HitLog
		{ "QCOqrQ==", "PackPetRefresh" },
		{ "XzTQ6urNlA==", "HitLog" },
		{ "X6OzdFaBa9Z", "egg_type" },
		{ "XTD=", "counter" },
		{ "XDqg6vc=", "today_hit_num" },
		{ "XDqg6riphpqh5JI=", "free_hit_num_max" },
		{ "XDqg6q29hItg", "remain_free_hit_num" },
		{ "XDqg6rKuh6ep6KE=", "total_hit_num" },
		{ "XDqg6qyQhsO4wtU=", "last_hit_date" },
		{ "XDqg6q6HhsSo2Nk=", "next_free_hit_date" },
		{ "XDqg6q6HhsSo+t4=", "hit_times" },
		// PetData
		{ "XzbA6vjfeZa958Y=", "PetData" },
		{ "C3AlZRov", "id" },
		{ "iXA=", "sort_id" },
		{ "XzbA6vjfeQ==", "nick" },
		{ "XTKh", "res_id" },
		{ "XTyM", "quality" },
		{ "XTmg", "aptitude" },
		{ "XT28", "is_xianji" },
		// RefreshList
		{ "WXQmNiYFJ1SZlC+ppoakAQ==", "RefreshList" },
		{ "C3A5QRwIPg==", "id" },
		{ "XDqg6qIv", "equip_id" },
		{ "XTq/4XIpJQ==", "is_exchange" },
		{ "WTkvciIg", "order_by" },
	};

	public static string Get(string enc)
	{
		string str;
		if (enc != null && _table.TryGetValue(enc, out str))
			return str;
		return "<ScriptEncode:" + enc + ">";
	}
}
