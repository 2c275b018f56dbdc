/*
 * Describes a message with no fields; the first GetPBMsgInfo call builds its descriptor from the
 * package, message name and class type, and later calls return the cached one.
 */
using PBBase;
namespace PackFcNotify
{
	public class C2B_FC_NOTIFY : IPBData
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
			gs_PBMsgInfo.strPkgName = "PackFcNotify";
			gs_PBMsgInfo.tpCreateMsg = typeof(C2B_FC_NOTIFY);
			gs_PBMsgInfo.strMsgName = "C2B_FC_NOTIFY";
			gs_PBMsgInfo.AddFldInfoFinished();
			
			return gs_PBMsgInfo;
		}
		//COMPACT_FOR_UNITY END
	}

}
