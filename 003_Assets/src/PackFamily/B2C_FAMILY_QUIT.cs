/*
 * Describes a message named B2C_FAMILY_QUIT in package PackFamily that carries no fields.
 * GetPBMsgInfo builds its CPBMessageInfo on the first call, marks the field list finished without
 * adding any fields, and caches the descriptor in a static for later calls.
 */
using System.Runtime.CompilerServices;
using PBBase;

namespace PackFamily
{
	public class B2C_FAMILY_QUIT : IPBData
	{
		private static CPBMessageInfo gs_PBMsgInfo;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public B2C_FAMILY_QUIT()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (B2C_FAMILY_QUIT.gs_PBMsgInfo == null)
			{
				B2C_FAMILY_QUIT.gs_PBMsgInfo = new CPBMessageInfo();
				B2C_FAMILY_QUIT.gs_PBMsgInfo.strPkgName = "PackFamily";
				B2C_FAMILY_QUIT.gs_PBMsgInfo.strMsgName = "B2C_FAMILY_QUIT";
				B2C_FAMILY_QUIT.gs_PBMsgInfo.tpCreateMsg = typeof(B2C_FAMILY_QUIT);
				B2C_FAMILY_QUIT.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return B2C_FAMILY_QUIT.gs_PBMsgInfo;
		}
	}
}
