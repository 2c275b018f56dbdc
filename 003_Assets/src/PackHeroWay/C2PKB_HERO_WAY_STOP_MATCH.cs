/*
 * Declares a PackHeroWay message with no fields. Its metadata (package, message name, creatable
 * type) is built on the first GetPBMsgInfo call and kept in a static field for every later call.
 */
using PBBase;

namespace PackHeroWay
{
	public class C2PKB_HERO_WAY_STOP_MATCH : PBBase.IPBData
	{

		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo != null) {
							return gs_PBMsgInfo;
			}
			gs_PBMsgInfo = new CPBMessageInfo ();

gs_PBMsgInfo.strPkgName = "PackHeroWay";
gs_PBMsgInfo.strMsgName = "C2PKB_HERO_WAY_STOP_MATCH";
gs_PBMsgInfo.tpCreateMsg = typeof(C2PKB_HERO_WAY_STOP_MATCH);
gs_PBMsgInfo.AddFldInfoFinished();
			return gs_PBMsgInfo;
		}

		private static CPBMessageInfo gs_PBMsgInfo = null;
	}
}
