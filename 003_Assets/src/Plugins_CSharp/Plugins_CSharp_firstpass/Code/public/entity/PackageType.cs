/*
 * Plain data record for one package category row: id, parent id, title, pic and flags. It also
 * defines integer constants for the panel types.
 */
using System.Runtime.CompilerServices;

namespace entity
{
	public class PackageType
	{
		public int id;

		public int parent_id;

		public string title;

		public int pic;

		public int func_open_id;

		public int sale_flag;

		public int give_flag;

		// 背包面板的类型 (PackagePanel.m_type): 1背包, 2仓库, 3礼盒
		public const int BAG = 1;
		public const int SPECIAL_BOX = 3;
		public const int ALLITEM = 4;
		public const int REPLACEEQUIP = 5;

		// 附魔卷轴所在的分页 (道具)
		public const int FUMOQUANZHOU = PackageTypeDefs.SORT_ID_DAOJU;
	}
}
