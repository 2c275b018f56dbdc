using System.Collections.Generic;

// 又一种混淆器的字符串解码：AliasIndecor.Deobf_String(段, 偏移) 取回原字符串。密钥未知，
// 表里只有协议消息用到的包名、消息名 (由所在的命名空间、类名得来) 和字段名 (由属性名得来)；
// 表里没有的返回 "<AliasIndecor#段:偏移>"
public static class AliasIndecor
{
	private static readonly Dictionary<long, string> _table = new Dictionary<long, string>
	{
		// PackUseFunctionEquip.M2C_CH_EQUIP_GIFT_EQUIP_LIST
		{ Key(0x2d43, 0x1a), "PackUseFunctionEquip" },
		{ Key(0x2d43, 0x28), "M2C_CH_EQUIP_GIFT_EQUIP_LIST" },
		{ Key(0x4151, 0x11), "equips" },
	};

	private static long Key(int seg, int offset)
	{
		return ((long)seg << 32) | (uint)offset;
	}

	public static string Deobf_String(int seg, int offset)
	{
		string str;
		if (_table.TryGetValue(Key(seg, offset), out str))
			return str;
		return "<AliasIndecor#" + seg + ":" + offset + ">";
	}
}
