/*
 * Defines a PackHeroWay entry for one member: fc, nick, prof, gender and a nullable head_id,
 * registered as fields 1 to 5. GetPBMsgInfo builds this metadata on the first call and caches it.
 * camp_vs uses it to describe its members list.
 */
using PBBase;

namespace PackHeroWay
{
	public class member_vs : PBBase.IPBData
	{
		public int fc {
			// fc, prof and gender throw InvalidOperationException when read before being assigned.
			get { return _fc.Value; }
			set { _fc = value; }
		}
		int? _fc=null;

		public string nick {
			// nick defaults to null and, unlike the int properties, reads without throwing when
			// unset.
			get { return _nick; }
			set { _nick = value; }
		}
		string _nick=null;

		public int prof {
			get { return _prof.Value; }
			set { _prof = value; }
		}
		int? _prof=null;

		public int gender {
			get { return _gender.Value; }
			set { _gender = value; }
		}
		int? _gender=null;

		/// <summary>
		/// head_id keeps int? in its public type, so callers can test whether it is absent. Its
		/// field info is the only one here with true as the fourth argument.
		/// </summary>
		public int? head_id {
			get { return _head_id; }
			set { _head_id = value; }
		}
		int? _head_id=null;

		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo != null) {
							return gs_PBMsgInfo;
			}
			gs_PBMsgInfo = new CPBMessageInfo ();

			CPBFieldInfo kCPBFieldInfo;
			kCPBFieldInfo= new CPBFieldInfo(1, "fc", false, false, null, typeof(int), 12, false, false);
			gs_PBMsgInfo.AddFldInfo(kCPBFieldInfo);
			kCPBFieldInfo= new CPBFieldInfo(2, "nick", false, false, null, typeof(string), 20, false, false);
			gs_PBMsgInfo.AddFldInfo(kCPBFieldInfo);
			kCPBFieldInfo= new CPBFieldInfo(3, "prof", false, false, null, typeof(int), 12, false, false);
			gs_PBMsgInfo.AddFldInfo(kCPBFieldInfo);
			kCPBFieldInfo= new CPBFieldInfo(4, "gender", false, false, null, typeof(int), 12, false, false);
			gs_PBMsgInfo.AddFldInfo(kCPBFieldInfo);
			kCPBFieldInfo= new CPBFieldInfo(5, "head_id", false, true, null, typeof(int), 12, false, false);
			gs_PBMsgInfo.AddFldInfo(kCPBFieldInfo);
gs_PBMsgInfo.strPkgName = "PackHeroWay";
gs_PBMsgInfo.strMsgName = "member_vs";
gs_PBMsgInfo.tpCreateMsg = typeof(member_vs);
gs_PBMsgInfo.AddFldInfoFinished();
			return gs_PBMsgInfo;
		}

		private static CPBMessageInfo gs_PBMsgInfo = null;
	}
}
