/*
 * Message class with no instance fields, whose static accessor lazily builds and caches one shared
 * CPBMessageInfo naming this message, its package and its type.
 */
using PBBase;

namespace PackChristmas
{
	public class C2B_CHRISTMAS_SNOWMAN_INFO : IPBData
	{
		public C2B_CHRISTMAS_SNOWMAN_INFO()
		{
		}

		private static CPBMessageInfo gs_PBMsgInfo;

		public static CPBMessageInfo GetPBMsgInfo()
		{
			CPBMessageInfo result;
			// Only the first call fills the info; every later call returns that same cached
			// instance unchanged.
			if (C2B_CHRISTMAS_SNOWMAN_INFO.gs_PBMsgInfo == null)
			{
				C2B_CHRISTMAS_SNOWMAN_INFO.gs_PBMsgInfo = new CPBMessageInfo();
				C2B_CHRISTMAS_SNOWMAN_INFO.gs_PBMsgInfo.strMsgName = "C2B_CHRISTMAS_SNOWMAN_INFO";
				C2B_CHRISTMAS_SNOWMAN_INFO.gs_PBMsgInfo.strPkgName = "PackChristmas";
				C2B_CHRISTMAS_SNOWMAN_INFO.gs_PBMsgInfo.tpCreateMsg = typeof(C2B_CHRISTMAS_SNOWMAN_INFO);
				C2B_CHRISTMAS_SNOWMAN_INFO.gs_PBMsgInfo.AddFldInfoFinished();
			}
			result = C2B_CHRISTMAS_SNOWMAN_INFO.gs_PBMsgInfo;
			return result;
		}
	}
}
