/*
 * Describes a message that carries three award lists: two of SnowmanAwardInfo and one of
 * SnowmanRankAwardInfo. Each list is exposed as a plain get/set property. GetPBMsgInfo builds one
 * shared static descriptor: it sets the package and message names and the type to create, adds one
 * field entry per list pointing at the element type's own descriptor, then closes registration.
 * Nothing here creates the lists, so each stays null until assigned.
 */
using System.Collections.Generic;
namespace PackChristmas
{
	public class B2C_CHRISTMAS_SNOWMAN_AWARD_INFO : PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo;
		private List<SnowmanAwardInfo> _award_random;
		private List<SnowmanAwardInfo> _award_fixed;
		private List<SnowmanRankAwardInfo> _award_rank;
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			// The descriptor is built only while the static cache is null; every later call
			// returns that same instance.
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(57626);
				gs_PBMsgInfo.strMsgName = JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(59478);
				gs_PBMsgInfo.tpCreateMsg = typeof(B2C_CHRISTMAS_SNOWMAN_AWARD_INFO);
				// Each list entry passes the element type's descriptor, so
				// SnowmanAwardInfo.GetPBMsgInfo runs first and is cached too; fields 1 and 2 share
				// it.
				PBBase.CPBFieldInfo cPBFieldInfo = new PBBase.CPBFieldInfo(1, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(58948), true, true, SnowmanAwardInfo.GetPBMsgInfo(), typeof(List<SnowmanAwardInfo>), 21, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new PBBase.CPBFieldInfo(2, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(58976), true, true, SnowmanAwardInfo.GetPBMsgInfo(), typeof(List<SnowmanAwardInfo>), 21, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				cPBFieldInfo = new PBBase.CPBFieldInfo(3, JLSGUbWRWlHBPFk832.sIUofD4GjFdvBpIyHZ.AiVF0Wc6T(59546), true, true, SnowmanRankAwardInfo.GetPBMsgInfo(), typeof(List<SnowmanRankAwardInfo>), 21, false, false);
				gs_PBMsgInfo.AddFldInfo(cPBFieldInfo);
				// Called only after all three fields have been added.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
		public List<SnowmanAwardInfo> award_random
		{
			get
			{
				return this._award_random;
			}
			set
			{
				this._award_random = value;
			}
		}
		public List<SnowmanAwardInfo> award_fixed
		{
			get
			{
				return this._award_fixed;
			}
			set
			{
				this._award_fixed = value;
			}
		}
		public List<SnowmanRankAwardInfo> award_rank
		{
			get
			{
				return this._award_rank;
			}
			set
			{
				this._award_rank = value;
			}
		}
	}
}
