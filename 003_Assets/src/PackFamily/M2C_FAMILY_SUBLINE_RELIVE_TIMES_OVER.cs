/*
 * Describes a message that carries no fields: GetPBMsgInfo builds a CPBMessageInfo on its first
 * call, naming the package, the message and the class to create, and caches it for later calls.
 */
using PBBase;
namespace PackFamily
{
	public class M2C_FAMILY_SUBLINE_RELIVE_TIMES_OVER : IPBData
	{
		//COMPACT_FOR_UNITY BEGIN
		private static CPBMessageInfo gs_PBMsgInfo;

		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (gs_PBMsgInfo != null)
			{
				return gs_PBMsgInfo;
			}


			gs_PBMsgInfo = new CPBMessageInfo();
			gs_PBMsgInfo.strPkgName = "PackFamily";
			gs_PBMsgInfo.tpCreateMsg = typeof(M2C_FAMILY_SUBLINE_RELIVE_TIMES_OVER);
			gs_PBMsgInfo.strMsgName = "M2C_FAMILY_SUBLINE_RELIVE_TIMES_OVER";
			gs_PBMsgInfo.AddFldInfoFinished();
			
			return gs_PBMsgInfo;
		}
		//COMPACT_FOR_UNITY END
	}
}
