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
	}
}
