using System.Collections.Generic;
namespace entity
{
	public  class CharacterTarget
	{
		public int peerage;
		/// <summary>
		/// 可以完成的成就
		/// </summary>
		public List<Target> next_targets = new List<Target>();
		/// <summary>
		/// 是否已经全部完成
		/// </summary>
		public bool achieve;
	}
}
