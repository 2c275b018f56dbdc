/*
 * Defines a PackHeroWay message for one side: the total_fc, zhenying and jidi_aoi_id ints plus a
 * list of member_vs entries. GetPBMsgInfo registers these under field numbers 1, 3, 4 and 5 and
 * caches the metadata in a static field.
 */
using System.Collections.Generic;
using PBBase;

namespace PackHeroWay
{
	public class camp_vs : PBBase.IPBData
	{
		public int total_fc {
			// Reading total_fc, zhenying or jidi_aoi_id before assigning it throws
			// InvalidOperationException, because each getter reads Nullable.Value.
			get { return _total_fc.Value; }
			set { _total_fc = value; }
		}
		int? _total_fc=null;

		public List<member_vs> members {
			get { return _members; }
			set { _members = value; }
		}
		List<member_vs> _members=null;

		public int zhenying {
			get { return _zhenying.Value; }
			set { _zhenying = value; }
		}
		int? _zhenying=null;

		public int jidi_aoi_id {
			get { return _jidi_aoi_id.Value; }
			set { _jidi_aoi_id = value; }
		}
		int? _jidi_aoi_id=null;

		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo != null) {
							return gs_PBMsgInfo;
			}
			gs_PBMsgInfo = new CPBMessageInfo ();

			CPBFieldInfo kCPBFieldInfo;
			kCPBFieldInfo= new CPBFieldInfo(1, "total_fc", false, false, null, typeof(int), 12, false, false);
			gs_PBMsgInfo.AddFldInfo(kCPBFieldInfo);
			// Calling member_vs.GetPBMsgInfo builds member_vs's metadata, or returns its cached
			// copy, so the element type is described before this list field is added.
			kCPBFieldInfo= new CPBFieldInfo(3, "members", true, true, member_vs.GetPBMsgInfo(), typeof(List<member_vs>), 21, false, false);
			gs_PBMsgInfo.AddFldInfo(kCPBFieldInfo);
			kCPBFieldInfo= new CPBFieldInfo(4, "zhenying", false, false, null, typeof(int), 12, false, false);
			gs_PBMsgInfo.AddFldInfo(kCPBFieldInfo);
			kCPBFieldInfo= new CPBFieldInfo(5, "jidi_aoi_id", false, false, null, typeof(int), 12, false, false);
			gs_PBMsgInfo.AddFldInfo(kCPBFieldInfo);
gs_PBMsgInfo.strPkgName = "PackHeroWay";
gs_PBMsgInfo.strMsgName = "camp_vs";
gs_PBMsgInfo.tpCreateMsg = typeof(camp_vs);
gs_PBMsgInfo.AddFldInfoFinished();
			return gs_PBMsgInfo;
		}

		private static CPBMessageInfo gs_PBMsgInfo = null;
	}
}
