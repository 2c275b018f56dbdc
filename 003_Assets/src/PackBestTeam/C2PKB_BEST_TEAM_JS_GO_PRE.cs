/*
 * Supplies metadata for a message type with no fields, building it on the first request and
 * returning that same shared static instance on every later call.
 */
using PBBase;

namespace PackBestTeam
{
	public class C2PKB_BEST_TEAM_JS_GO_PRE : PBBase.IPBData
	{
		static PBBase.CPBMessageInfo gs_PBMsgInfo;
		public C2PKB_BEST_TEAM_JS_GO_PRE()
		{
			this.OnInit();
		}

		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			bool flag = gs_PBMsgInfo == null;
			if (flag)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.tpCreateMsg = typeof(C2PKB_BEST_TEAM_JS_GO_PRE);
				gs_PBMsgInfo.strMsgName = "C2PKB_BEST_TEAM_JS_GO_PRE";
				gs_PBMsgInfo.strPkgName = "com.tencent.wstt.gt.packet.packetdefine";

				// Called with no fields added first, so the registered field layout stays empty.
				gs_PBMsgInfo.AddFldInfoFinished();
			}

			return gs_PBMsgInfo;
		}
	}
}
