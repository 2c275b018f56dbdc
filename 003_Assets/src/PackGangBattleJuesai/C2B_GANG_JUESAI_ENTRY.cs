/*
 * Declares the empty request message C2B_GANG_JUESAI_ENTRY, whose static GetPBMsgInfo lazily
 * creates and caches metadata naming its package, message and concrete type.
 */
using System.Runtime.InteropServices;
using PBBase;

namespace PackGangBattleJuesai
{
	[StructLayout(LayoutKind.Sequential, Pack = 1)]
	public class C2B_GANG_JUESAI_ENTRY : IPBData
	{
		public C2B_GANG_JUESAI_ENTRY()
		{
		}

		private static CPBMessageInfo gs_PBMsgInfo;

		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo == null)
			{
				gs_PBMsgInfo = new CPBMessageInfo();
				gs_PBMsgInfo.strPkgName = "PackGangBattleJuesai";

				gs_PBMsgInfo.strMsgName = "C2B_GANG_JUESAI_ENTRY";
				gs_PBMsgInfo.tpCreateMsg = typeof(C2B_GANG_JUESAI_ENTRY);

				// No field info is added before this, so the description finishes with no fields.
				gs_PBMsgInfo.AddFldInfoFinished();
			}
			return gs_PBMsgInfo;
		}
	}
}
