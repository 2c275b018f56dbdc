/*
 * Describes a message with no fields. GetPBMsgInfo records its package name, message name and type
 * on the first call and returns that same descriptor on every later call.
 */
using PBBase;
namespace PackTitle
{
	public class C2M_TITLE_GET_INFO : IPBData
	{
		public C2M_TITLE_GET_INFO()
		{
		}

		public static CPBMessageInfo GetPBMsgInfo()
		{
			if (C2M_TITLE_GET_INFO.gs_PBMsgInfo == null)
			{
				C2M_TITLE_GET_INFO.gs_PBMsgInfo = new CPBMessageInfo();
				C2M_TITLE_GET_INFO.gs_PBMsgInfo.strMsgName = "C2M_TITLE_GET_INFO";
				C2M_TITLE_GET_INFO.gs_PBMsgInfo.strPkgName = "PackTitle";
				C2M_TITLE_GET_INFO.gs_PBMsgInfo.tpCreateMsg = typeof(C2M_TITLE_GET_INFO);
				// Runs last, after the names and type are set, with no field added before it.
				C2M_TITLE_GET_INFO.gs_PBMsgInfo.AddFldInfoFinished();
			}
			return C2M_TITLE_GET_INFO.gs_PBMsgInfo;
		}

		private static CPBMessageInfo gs_PBMsgInfo;
	}
}
