/*
 * Defines a PackHeroWay message holding the status and end_timestamp ints, a list of match_member
 * entries and a nullable rank. GetPBMsgInfo registers these as fields 1 to 4. While it does so it
 * fetches match_member's metadata, then caches the finished result statically.
 */
using System.Collections.Generic;
using PBBase;

namespace PackHeroWay
{
	public class PKB2C_HERO_WAY_MATCH_STATUS : PBBase.IPBData
	{
		public int status {
			// Throws InvalidOperationException if read before being set; the end_timestamp getter
			// behaves the same way.
			get { return _status.Value; }
			set { _status = value; }
		}
		int? _status=null;

		public int end_timestamp {
			get { return _end_timestamp.Value; }
			set { _end_timestamp = value; }
		}
		int? _end_timestamp=null;

		/// <summary>
		/// Defaults to null, so a message whose list was never assigned yields null here, not an
		/// empty list.
		/// </summary>
		public List<match_member> members {
			get { return _members; }
			set { _members = value; }
		}
		List<match_member> _members=null;

		/// <summary>
		/// Typed as int?, so an unset rank reads as null instead of throwing. Its field info passes
		/// true as the fourth argument, as the members entry does.
		/// </summary>
		public int? rank {
			get { return _rank; }
			set { _rank = value; }
		}
		int? _rank=null;

		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo != null) {
							return gs_PBMsgInfo;
			}
			gs_PBMsgInfo = new CPBMessageInfo ();

			CPBFieldInfo kCPBFieldInfo;
			kCPBFieldInfo= new CPBFieldInfo(1, "status", false, false, null, typeof(int), 12, false, false);
			gs_PBMsgInfo.AddFldInfo(kCPBFieldInfo);
			kCPBFieldInfo= new CPBFieldInfo(2, "end_timestamp", false, false, null, typeof(int), 12, false, false);
			gs_PBMsgInfo.AddFldInfo(kCPBFieldInfo);
			kCPBFieldInfo= new CPBFieldInfo(3, "members", true, true, match_member.GetPBMsgInfo(), typeof(List<match_member>), 21, false, false);
			gs_PBMsgInfo.AddFldInfo(kCPBFieldInfo);
			kCPBFieldInfo= new CPBFieldInfo(4, "rank", false, true, null, typeof(int), 12, false, false);
			gs_PBMsgInfo.AddFldInfo(kCPBFieldInfo);
gs_PBMsgInfo.strPkgName = "PackHeroWay";
gs_PBMsgInfo.strMsgName = "PKB2C_HERO_WAY_MATCH_STATUS";
gs_PBMsgInfo.tpCreateMsg = typeof(PKB2C_HERO_WAY_MATCH_STATUS);
gs_PBMsgInfo.AddFldInfoFinished();
			return gs_PBMsgInfo;
		}

		private static CPBMessageInfo gs_PBMsgInfo = null;
	}
}
