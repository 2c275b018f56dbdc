/*
 * Describes a message with no fields, building its metadata (name, package and the type to create)
 * on the first request and returning that same cached object afterwards.
 */
using PBBase;

#pragma warning disable 1591

namespace PackGangWar
{
	public class C2B_GANGWAR_INFO : PBBase.IPBData
	{
		private static PBBase.CPBMessageInfo gs_PBMsgInfo = null;
		public C2B_GANGWAR_INFO()
		{
		}
		public static PBBase.CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new PBBase.CPBMessageInfo();
				gs_PBMsgInfo.strMsgName = "C2B_GANGWAR_INFO";
				gs_PBMsgInfo.strPkgName = "GangWar";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2B_GANGWAR_INFO);
				// No field descriptors are added before field registration is closed, so this
				// message carries no fields.
				gs_PBMsgInfo.AddFldInfoFinished();
				return gs_PBMsgInfo;
			}
			else
			{
				return gs_PBMsgInfo;
			}
		}
	}
}
#pragma warning restore 1591
